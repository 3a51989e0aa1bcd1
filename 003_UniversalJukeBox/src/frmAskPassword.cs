using System;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Asks for the password. The dialog closes with OK only when the typed text is the password
    /// that PasswordToAsk (Settings.Password) was made from; a wrong password keeps it open, and
    /// Cancel closes it with Cancel.
    /// </summary>
    public partial class frmAskPassword : System.Windows.Forms.Form
    {
        public string PasswordToAsk = "";
        public frmAskPassword()
        {
            InitializeComponent();
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (cSettings.PasswordMatches(txtPassword.Text, PasswordToAsk))
            {
                this.DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show("Wrong password!", "Wrong password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtPassword.Text = "";
            txtPassword.Focus();
        }
    }
}
