using System;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Modeless progress while the radio stations' track counts update. The caller fills
    /// progressBar1, picRadio and lbTitle for each station and closes the form at the end.
    /// </summary>
    public partial class frmRadioCount : System.Windows.Forms.Form
    {
        public frmRadioCount()
        {
            InitializeComponent();
        }
    }
}
