/*
 * Reads the radio buttons and check box into two public fields when OK is clicked, for the caller
 * to read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Asks how the scan runs: ScanMode and ClearPlaylists are valid after OK.
    /// </summary>
    public partial class frmScanMethod : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays at this default on Cancel, since the OK handler is the only shown code that writes
        /// it.
        /// </summary>
        public cFileSystem.ScanModes ScanMode = cFileSystem.ScanModes.smFilesDifferential;
        public bool ClearPlaylists = false;
        public frmScanMethod()
        {
            InitializeComponent();
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (this.rbComplete.Checked)
            {
                ScanMode = cFileSystem.ScanModes.smComplete;
            }
            else if (this.rbFolders.Checked)
            {
                ScanMode = cFileSystem.ScanModes.smFoldersDifferential;
            }
            else
            {
                // Used whenever neither rbComplete nor rbFolders is checked, which gives the same
                // mode as the field's default.
                ScanMode = cFileSystem.ScanModes.smFilesDifferential;
            }
            ClearPlaylists = this.chkClearPlaylists.Checked;
        }
    }
}
