using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Edits the scan folders of Settings (which the caller sets before showing the form): each
    /// folder with its enabled flag (a check mark), plus the extension and exclusion lists. The
    /// changes go into Settings only on OK or Scan; DoScan tells the caller to scan afterwards.
    /// </summary>
    public partial class frmFolders : System.Windows.Forms.Form
    {
        public cSettings Settings = null;
        public bool DoScan = false;
        public frmFolders()
        {
            InitializeComponent();
        }
        private void frmFolders_Load(object sender, EventArgs e)
        {
            // ScanPaths and ScanPathsEnabled are parallel lists, read by the same index.
            for (int i = 0; i < Settings.ScanPaths.Count; i++)
            {
                this.lstFolders.Items.Add((string)Settings.ScanPaths[i], (bool)Settings.ScanPathsEnabled[i]);
            }
            this.txtExtensions.Text = string.Join(";", (string[])Settings.ScanExtensions.ToArray(typeof(string)));
            this.txtExclutions.Text = string.Join(";", (string[])Settings.ScanExclutions.ToArray(typeof(string)));
            this.cmdRemove.Enabled = false;
        }
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string path = this.folderBrowserDialog1.SelectedPath;
                if (!this.lstFolders.Items.Contains(path))
                {
                    this.lstFolders.Items.Add(path, true);
                }
            }
        }
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (this.lstFolders.SelectedIndex >= 0)
            {
                this.lstFolders.Items.RemoveAt(this.lstFolders.SelectedIndex);
            }
        }
        private void lstFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmdRemove.Enabled = (this.lstFolders.SelectedIndex >= 0);
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            SaveFolders();
            this.DialogResult = DialogResult.OK;
        }
        private void cmdScan_Click(object sender, EventArgs e)
        {
            SaveFolders();
            DoScan = true;
            this.DialogResult = DialogResult.OK;
        }
        private void SaveFolders()
        {
            Settings.ScanPaths.Clear();
            Settings.ScanPathsEnabled.Clear();
            for (int i = 0; i < this.lstFolders.Items.Count; i++)
            {
                Settings.ScanPaths.Add((string)this.lstFolders.Items[i]);
                Settings.ScanPathsEnabled.Add(this.lstFolders.GetItemChecked(i));
            }
            SplitList(this.txtExtensions.Text, Settings.ScanExtensions);
            SplitList(this.txtExclutions.Text, Settings.ScanExclutions);
        }
        /// <summary>
        /// Fills List with the non-empty ";"-separated parts of Text.
        /// </summary>
        private void SplitList(string Text, ArrayList List)
        {
            List.Clear();
            foreach (string s in Text.Split(';'))
            {
                if (s.Trim().Length > 0)
                {
                    List.Add(s.Trim());
                }
            }
        }
    }
}
