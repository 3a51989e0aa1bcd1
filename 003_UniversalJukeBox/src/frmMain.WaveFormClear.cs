/*
 * Drops the cached waveform and its image, disposing both and setting them to null so later null
 * checks skip redrawing.
 */
using System;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearWaveForm();
        }

        private void ClearWaveForm()
        {
            if (_WaveForm != null)
            {
                _WaveForm.Dispose();
            }
            if (_WaveFormImage != null)
            {
                _WaveFormImage.Dispose();
            }
            _WaveForm = null;
            _WaveFormImage = null;
        }
    }
}
