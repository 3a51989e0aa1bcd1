using System;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Changes the party-mode password in the owner's Settings. The current password must be
    /// typed first when one is set; an empty new password removes it, so party mode toggles
    /// without asking.
    /// </summary>
    public partial class frmPassword : System.Windows.Forms.Form
    {
        public frmPassword()
        {
            InitializeComponent();
        }
        private void frmPassword_Load(object sender, EventArgs e)
        {
            txtOldPassword.Enabled = ((frmMain)this.Owner).Settings.Password.Length > 0;
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            cSettings Settings = ((frmMain)this.Owner).Settings;
            if (!cSettings.PasswordMatches(txtOldPassword.Text, Settings.Password))
            {
                MessageBox.Show("The current password is wrong!", "Wrong password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOldPassword.Focus();
                return;
            }
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                MessageBox.Show("The new password and its confirmation differ!", "Change password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtConfirmPassword.Focus();
                return;
            }
            Settings.Password = cSettings.HashPassword(txtNewPassword.Text);
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
