/*
 * Starts waveform generation from the menu: a running BW job is asked to cancel and waited on, the
 * current waveform and image are disposed, and BW is started with Only_UWF.
 */
using System;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        private void generateWaveFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadWaveForm(false);
        }

        private void LoadWaveForm(bool Only_UWF)
        {
            try
            {
                System.DateTime t = System.DateTime.Now;

                if (BW.IsBusy)
                {
                    BW.CancelAsync();
                        // Messages are pumped while waiting, for at most 5 seconds; if BW is still
                        // busy then, the code goes on regardless, and any exception from the calls
                        // is swallowed by the empty catch.
                        while (BW.IsBusy)
                        {
                            if ((System.DateTime.Now - t).TotalSeconds > 5)
                            {
                                break;
                            }
                            System.Windows.Forms.Application.DoEvents();
                        }
                }
                if (_WaveForm != null)
                {
                    _WaveForm.Dispose();
                }
                if (_WaveFormImage != null)
                {
                    _WaveFormImage.Dispose();
                }
                BW.RunWorkerAsync(Only_UWF);
            }
            catch
            {
            }
        }
    }
}
