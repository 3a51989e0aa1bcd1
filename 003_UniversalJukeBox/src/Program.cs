using System;
using System.Threading;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    static class Program
    {
        /// <summary>
        /// Starts the jukebox. A second start ends at once while another one runs, when the saved
        /// settings allow one instance only.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool FirstInstance;
            using (Mutex Instance = new Mutex(true, "Universal_JukeBox", out FirstInstance))
            {
                Application.EnableVisualStyles();
                frmMain frm = new frmMain();
                if (!FirstInstance && frm.Settings.AllowOneInstanceOnly)
                    return;
                Application.Run(frm);
            }
        }
    }
}
