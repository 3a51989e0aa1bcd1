using System;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Edits the owner's FMODDisplay directly in a PropertyGrid, so every change is live; the
    /// caller redraws the position and volume bars after the dialog closes.
    /// </summary>
    public partial class frmFMODProperties : System.Windows.Forms.Form
    {
        public frmFMODProperties()
        {
            InitializeComponent();
        }
        private void frmFMODProperties_Load(object sender, EventArgs e)
        {
            this.propertyGrid1.SelectedObject = ((frmMain)this.Owner).FMODDisplay;
        }
    }
}
