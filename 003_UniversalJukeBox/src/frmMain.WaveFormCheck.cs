using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmMain
    {

        /// <summary>
        /// Redraws the cached waveform with the current colour scheme and panel size. It is skipped
        /// while minimized, since the panel size may not be usable then. Errors are ignored, so the
        /// previous image stays, and the cursor is set back.
        /// </summary>
        private void CheckAndUpdateWaveForm()
        {
            try
            {
                if (this.WindowState != FormWindowState.Minimized && _WaveForm != null)
                {
                    if (_WaveFormImage == null)
                    {
                        _WaveFormImage = new System.Drawing.Bitmap(PosPanel.Width, PosPanel.Height);
                    }
                    this.Cursor = Cursors.WaitCursor;
                    _WaveFormImage = _WaveForm.Redraw(ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormA, ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormB, PosPanel.Width, PosPanel.Height, ColorSchemes[Settings.ColorSchemeIndex].SeekBarBackgroundColor, this.showWavePressureVisualizationToolStripMenuItem.Checked, _FadeMode);
                    this.Cursor = Cursors.Default;

                }
            }
            catch
            {
                this.Cursor = Cursors.Default;
            }

        }
    }
}
