/*
 * Lets the user edit a colour scheme in a property grid; after each edit or reset it asks the
 * owning form to preview the scheme and retitles the window with the scheme's name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    public partial class frmColorScheme : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because Load reads its SchemeName.
        /// </summary>
        public cColorScheme ColorScheme = null;
        public frmColorScheme()
        {
            InitializeComponent();
        }
        private void frmColorScheme_Load(System.Object sender, System.EventArgs e)
        {
            this.propertyGrid1.SelectedObject = ColorScheme;
            this.Text = ColorScheme.SchemeName + " - Edit Color Scheme";
        }
        private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Owner must be a frmColorSchemes for the cast below to succeed.
            this.Cursor = Cursors.WaitCursor;
            ((frmColorSchemes)this.Owner).PreviewScheme();
            this.Text = ColorScheme.SchemeName + " - Edit Color Scheme";
            this.Cursor = Cursors.Default;
        }
        private void cmdReset_Click(System.Object sender, System.EventArgs e)
        {
            ColorScheme.ResetToDefault();
            this.propertyGrid1.Refresh();
            // The handler ignores its arguments, so nulls are passed just to rerun the preview and
            // title refresh.
            propertyGrid1_PropertyValueChanged(null, null);
        }
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
