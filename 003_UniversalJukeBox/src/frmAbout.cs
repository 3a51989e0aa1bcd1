/*
 * Dialog that, on load, replaces the placeholder caption, product and version texts with the
 * application's product name and version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    public partial class frmAbout : System.Windows.Forms.Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }
        private void frmAbout_Load(object sender, EventArgs e)
        {
            this.Text = "About " + Application.ProductName;
            this.lbProduct.Text = Application.ProductName;
            this.lbVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
