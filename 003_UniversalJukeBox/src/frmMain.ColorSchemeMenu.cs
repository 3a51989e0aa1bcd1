/*
 * Saves the clicked item's Tag as the colour scheme index in Settings, then applies that scheme.
 */
using System;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        private void ColorSchemeMenuItem_Click(object sender, EventArgs e)
        {
            Settings.ColorSchemeIndex = (int)((System.Windows.Forms.ToolStripItem)(sender)).Tag;
            LoadColorScheme(ColorSchemes[Settings.ColorSchemeIndex]);
        }
    }
}
