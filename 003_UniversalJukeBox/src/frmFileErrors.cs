using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Lists the files a scan could not read; the scan fills lstErrors (path, problem) before
    /// showing the form.
    /// </summary>
    public partial class frmFileErrors : System.Windows.Forms.Form
    {
        public frmFileErrors()
        {
            InitializeComponent();
        }
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
