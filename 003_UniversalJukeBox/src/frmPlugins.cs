/*
 * Builds one row per handler that the cFileSystem returns and keeps the handler object in that
 * row's Tag. The About button can then call ShowAbout on it directly. That button is enabled only
 * while exactly one row is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FI_PlugIn;
namespace Universal_JukeBox
{
    /// <summary>
    /// Lists the attribute plug-ins that the scan loads (or the built-in handler when none loads)
    /// and shows the selected one's About.
    /// </summary>
    public partial class frmPlugins : System.Windows.Forms.Form
    {
        public frmPlugins()
        {
            InitializeComponent();
        }
        private void frmPlugins_Load(object sender, EventArgs e)
        {
            cFileSystem fs = new cFileSystem(true);
            foreach (iAttributeHandler plugin in fs.Get_iA_Plugins)
            {
                ListViewItem it = new ListViewItem(plugin.PluginName);
                it.SubItems.Add(plugin.PluginAuthor);
                it.SubItems.Add(plugin.PluginDescription);
                // All handled extensions share one cell, so ".mp3" and ".ogg" show as ".mp3,
                // .ogg".
                it.SubItems.Add(string.Join(", ", plugin.HandledExtensions.ToArray()));
                it.Tag = plugin;
                this.lstPlugins.Items.Add(it);
            }
            // Starts disabled because nothing is selected after loading;
            // lstPlugins_SelectedIndexChanged enables it.
            this.cmdAbout.Enabled = false;
        }
        private void lstPlugins_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmdAbout.Enabled = (this.lstPlugins.SelectedItems.Count == 1);
        }
        private void cmdAbout_Click(object sender, EventArgs e)
        {
            // Guards SelectedItems[0] below, which fails when no row is selected.
            if (this.lstPlugins.SelectedItems.Count == 1)
            {
                ((iAttributeHandler)this.lstPlugins.SelectedItems[0].Tag).ShowAbout();
            }
        }
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
