using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Asks a playlist name and creates the playlist on the owner's connection. Every caller shows
    /// it with frmMain as owner (frmFindTrack passes its own owner) and, on OK, adds tracks to
    /// NewPlaylistID, so OK is given only once the playlist exists.
    /// </summary>
    public partial class frmPlaylists : System.Windows.Forms.Form
    {
        public int NewPlaylistID = -1;
        public frmPlaylists()
        {
            InitializeComponent();
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            string name = this.txtPlaylistName.Text.Trim();
            // An empty name creates nothing; the dialog stays open for a name or Cancel.
            if (name.Length == 0)
            {
                this.txtPlaylistName.Focus();
                return;
            }
            // A name that exists already gets " (1)", " (2)"... as AddPlaylist does for dropped files.
            cFileSystem fs = new cFileSystem();
            NewPlaylistID = fs.AddPlaylist(name, true, ((frmMain)this.Owner).Con);
            // AddPlaylist has already shown the error when it returns -1.
            if (NewPlaylistID != -1)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
