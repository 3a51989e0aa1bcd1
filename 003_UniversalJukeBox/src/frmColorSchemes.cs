using System;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Lists the owner's ColorSchemes to add, edit and remove them. While a scheme is edited,
    /// PreviewScheme shows it on the main window; when the editor closes, the scheme that was
    /// in use comes back. The list is saved to the owner's scheme file when this form closes.
    /// </summary>
    public partial class frmColorSchemes : System.Windows.Forms.Form
    {
        private frmMain m_Main = null;
        // The scheme in use when the form opened; restored after a preview.
        private int m_OrgIndex = 0;
        // The scheme open in frmColorScheme, or null.
        private cColorScheme m_Edited = null;
        private bool m_Previewed = false;
        public frmColorSchemes()
        {
            InitializeComponent();
        }
        private void frmColorSchemes_Load(object sender, EventArgs e)
        {
            m_Main = (frmMain)this.Owner;
            m_OrgIndex = m_Main.Settings.ColorSchemeIndex;
            FillList(m_OrgIndex);
        }
        private void FillList(int SelectIndex)
        {
            lstSchemes.Items.Clear();
            for (int i = 0; i < m_Main.ColorSchemes.Count; i++)
            {
                lstSchemes.Items.Add(m_Main.ColorSchemes[i].SchemeName);
            }
            if (SelectIndex >= 0 && SelectIndex < lstSchemes.Items.Count)
                lstSchemes.SelectedIndex = SelectIndex;
            lstSchemes_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Called by frmColorScheme after each change: shows the edited scheme on the main window.
        /// The main window's drawing reads ColorSchemes[Settings.ColorSchemeIndex], so the index
        /// points at the edited scheme until the editor closes.
        /// </summary>
        public void PreviewScheme()
        {
            if (m_Edited == null) return;
            m_Main.Settings.ColorSchemeIndex = m_Main.ColorSchemes.IndexOf(m_Edited);
            m_Main.LoadColorScheme(m_Edited);
            m_Previewed = true;
        }
        private void EditScheme(int Index)
        {
            m_Edited = m_Main.ColorSchemes[Index];
            frmColorScheme frm = new frmColorScheme();
            frm.ColorScheme = m_Edited;
            frm.ShowDialog(this);
            frm.Dispose();
            m_Edited = null;
            if (m_Previewed)
            {
                m_Main.Settings.ColorSchemeIndex = m_OrgIndex;
                m_Main.LoadColorScheme(m_Main.ColorSchemes[m_OrgIndex]);
                m_Previewed = false;
            }
            FillList(Index);
        }
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            m_Main.ColorSchemes.Add(new cColorScheme("New Color Scheme"));
            EditScheme(m_Main.ColorSchemes.Count - 1);
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (lstSchemes.SelectedIndex < 0) return;
            EditScheme(lstSchemes.SelectedIndex);
        }
        private void lstSchemes_DoubleClick(object sender, EventArgs e)
        {
            cmdEdit_Click(sender, e);
        }
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            int Index = lstSchemes.SelectedIndex;
            if (Index < 0) return;
            // The main window always needs one scheme to draw with.
            if (m_Main.ColorSchemes.Count < 2)
            {
                MessageBox.Show("The last color scheme cannot be removed.", "Remove color scheme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Remove the color scheme \"" + m_Main.ColorSchemes[Index].SchemeName + "\"?", "Remove color scheme",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            m_Main.ColorSchemes.RemoveAt(Index);
            if (Index == m_OrgIndex)
            {
                // The scheme in use is gone: the first one takes its place.
                m_OrgIndex = 0;
                m_Main.Settings.ColorSchemeIndex = 0;
                m_Main.LoadColorScheme(m_Main.ColorSchemes[0]);
            }
            else if (Index < m_OrgIndex)
            {
                m_OrgIndex--;
                m_Main.Settings.ColorSchemeIndex = m_OrgIndex;
            }
            FillList(Math.Min(Index, m_Main.ColorSchemes.Count - 1));
        }
        private void lstSchemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmdEdit.Enabled = lstSchemes.SelectedIndex >= 0;
            cmdRemove.Enabled = lstSchemes.SelectedIndex >= 0;
        }
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void frmColorSchemes_FormClosed(object sender, FormClosedEventArgs e)
        {
            cColorSchemeHelper.SaveColorSchemes(m_Main.ColorSchemes, m_Main.m_ColorSchemesPath);
        }
    }
}
