using System;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// One-line text input. The caller sets Text, lbEditCaption and txtStationName before
    /// ShowDialog and reads txtStationName back when DialogResult is OK.
    /// </summary>
    public partial class frmEditRadioStation : System.Windows.Forms.Form
    {
        public frmEditRadioStation()
        {
            InitializeComponent();
        }
    }
}
