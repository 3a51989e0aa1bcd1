using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Modeless progress of a copy: bar 1 is the current file, bar 2 the whole batch. The copy
    /// loops in frmMain fill the labels and bars and read Aborted, which Cancel sets.
    /// </summary>
    public partial class frmCopyFile : System.Windows.Forms.Form
    {
        public bool Aborted = false;
        public frmCopyFile()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The value is kept within 0..max, because the caller's percentage is NaN (cast to a
        /// negative int) for an empty file and ProgressBar.Value throws outside its range.
        /// </summary>
        public void ProgressBar1(int value, int max)
        {
            this.progressBar1.Maximum = max;
            this.progressBar1.Value = Math.Min(Math.Max(value, 0), max);
        }
        public void ProgressBar2(int value, int max)
        {
            this.progressBar2.Maximum = max;
            this.progressBar2.Value = Math.Min(Math.Max(value, 0), max);
        }
        public void Progress1Clear()
        {
            this.progressBar1.Value = 0;
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Aborted = true;
            this.cmdCancel.Enabled = false;
        }
    }
}
