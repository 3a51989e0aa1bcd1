using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Shows the first Windows performance score set (WinSAT) that cVista reads. The menu that
    /// opens it is enabled only on Windows 6.x.
    /// </summary>
    public partial class frmVistaPerformance : System.Windows.Forms.Form
    {
        public frmVistaPerformance()
        {
            InitializeComponent();
        }
        private void frmVistaPerformance_Load(object sender, EventArgs e)
        {
            List<sVistaScore> Scores = new cVista().GetPerformanceScore();
            if (Scores.Count == 0) return;
            lbCPU.Text = Scores[0].index_CPU.ToString("0.0");
            lbMemory.Text = Scores[0].index_MEMORY.ToString("0.0");
            lb2D.Text = Scores[0].index_2D.ToString("0.0");
            lb3D.Text = Scores[0].index_3D.ToString("0.0");
            lbDisk.Text = Scores[0].index_DISK.ToString("0.0");
            lbBase.Text = Scores[0].index_BASE.ToString("0.0");
        }
    }
}
