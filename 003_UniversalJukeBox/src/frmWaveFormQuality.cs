using System;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// The caller sets wfQ.Value from Settings.WaveFormQuality before ShowDialog and stores it back
    /// when DialogResult is OK.
    /// </summary>
    public partial class frmWaveFormQuality : System.Windows.Forms.Form
    {
        public frmWaveFormQuality()
        {
            InitializeComponent();
        }
    }
}
