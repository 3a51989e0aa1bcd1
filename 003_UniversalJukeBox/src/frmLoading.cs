using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Splash shown by frmMain_Load while the player starts; the caller writes each step into
    /// lbInfo and closes the form when loading ends.
    /// </summary>
    public partial class frmLoading : System.Windows.Forms.Form
    {
        public frmLoading()
        {
            InitializeComponent();
            this.lbTitle.Text = Application.ProductName + " V" + Application.ProductVersion;
        }
    }
}
