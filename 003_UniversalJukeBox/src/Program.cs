using System;
using System.IO;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    static class Program
    {
        /// <summary>
        /// Starts the jukebox. While another one runs it holds the lock on the instance file, and a
        /// second start ends at once when the saved settings allow one instance only.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            frmMain frm = new frmMain();
            FileStream Instance = new FileStream(Path.Combine(Path.GetTempPath(), "Universal_JukeBox.lock"), FileMode.OpenOrCreate);
            try
            {
                Instance.Lock(0, 1);
            }
            catch (IOException)
            {
                if (frm.Settings.AllowOneInstanceOnly)
                    return;
            }
            Application.Run(frm);
        }
    }
}
