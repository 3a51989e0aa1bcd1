/*
 * Shows and sets which tray visualisation is chosen, VU meters, scope or a static icon, kept in
 * Settings.TrayVisType.
 */
using System;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        private void trayVisualizationToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // On each opening exactly one of the three items is checked to match the setting; any
            // value other than VU meters or scope checks the static icon.
            switch (Settings.TrayVisType)
            {
                case cSettings.TrayVisTypes.tvVUMeters:
                    vuMetersToolStripMenuItem.Checked = true;
                    scopeToolStripMenuItem.Checked = false;
                    staticIconToolStripMenuItem.Checked = false;
                    break;
                case cSettings.TrayVisTypes.tvScope:
                    vuMetersToolStripMenuItem.Checked = false;
                    scopeToolStripMenuItem.Checked = true;
                    staticIconToolStripMenuItem.Checked = false;
                    break;
                default:
                    vuMetersToolStripMenuItem.Checked = false;
                    scopeToolStripMenuItem.Checked = false;
                    staticIconToolStripMenuItem.Checked = true;
                    break;
            }
        }
        /// <summary>
        /// The click handlers only store the choice; the check marks follow at the next opening of
        /// the menu.
        /// </summary>
        private void vuMetersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.TrayVisType = cSettings.TrayVisTypes.tvVUMeters;
        }
        private void scopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.TrayVisType = cSettings.TrayVisTypes.tvScope;
        }
        private void staticIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.TrayVisType = cSettings.TrayVisTypes.tvStaticIcon;
        }
    }
}
