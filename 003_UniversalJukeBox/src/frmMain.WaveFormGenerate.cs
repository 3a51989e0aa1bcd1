/*
 * Builds the seek bar waveform for Settings.LastFilePath, keeping it in _WaveForm and its picture
 * in _WaveFormImage, while a progress handler paints a filling bar as audio is read. With
 * auto-save on, a stored waveform is tried first, and one computed from the audio is saved.
 * Only_UWF true restricts it to stored waveforms, leaving both fields null when none loads.
 * Colours come from the scheme at Settings.ColorSchemeIndex.
 */
using System;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        private void GenerateWaveForm(bool Only_UWF)
        {
            try
            {

                _WaveForm = new cFMODDisplayWaveForm();
                _WaveForm.ReadingAudioData += new cFMODDisplayWaveForm.ReadingAudioDataHandler(_WaveForm_ReadingAudioData);
                System.Drawing.Bitmap Bmp;
                // A panel narrower than 1 pixel still gets a 10-pixel-wide bitmap so the waveform
                // has a width to draw to; a zero height makes the Bitmap constructor throw, which
                // ends in the catch.
                if (PosPanel.Width < 1)
                {
                    Bmp = new System.Drawing.Bitmap(10, PosPanel.Height);
                }
                else
                {
                    Bmp = new System.Drawing.Bitmap(PosPanel.Width, PosPanel.Height);
                }
                if (autoSaveWaveformsToolStripMenuItem.Checked)
                {
                    // A waveform loaded for this file and quality only needs redrawing at the
                    // panel size.
                    if (_WaveForm.LoadWaveForm(Settings.LastFilePath, Settings.WaveFormQuality))
                    {
                        Bmp = _WaveForm.Redraw(ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormA, ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormB, Bmp.Width, Bmp.Height, ColorSchemes[Settings.ColorSchemeIndex].SeekBarBackgroundColor, showWavePressureVisualizationToolStripMenuItem.Checked, _FadeMode);
                    }
                    else
                    {
                        if (!Only_UWF)
                        {
                            Bmp = _WaveForm.DisplayWaveForm(Bmp.Width, Bmp.Height, Settings.LastFilePath, ColorSchemes[Settings.ColorSchemeIndex].SeekBarBackgroundColor, ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormA, ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormB, showWavePressureVisualizationToolStripMenuItem.Checked, Settings.WaveFormQuality, _FadeMode);
                        }
                        else
                        {
                            _WaveForm = null;
                            Bmp = null;
                        }
                        // Bmp is null only when Only_UWF dropped the waveform, so a freshly
                        // computed waveform is saved for later loads.
                        if (Bmp != null)
                        {
                            if (autoSaveWaveformsToolStripMenuItem.Checked)
                            {
                                _WaveForm.SaveWaveForm(Settings.LastFilePath, true);
                            }
                        }
                    }
                }
                else
                {
                    if (!Only_UWF)
                    {
                        // Without auto-save the waveform is computed from the audio every time,
                        // unless Only_UWF is set.
                        Bmp = _WaveForm.DisplayWaveForm(Bmp.Width, Bmp.Height, Settings.LastFilePath, ColorSchemes[Settings.ColorSchemeIndex].SeekBarBackgroundColor, ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormA, ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormB, showWavePressureVisualizationToolStripMenuItem.Checked, Settings.WaveFormQuality, _FadeMode);
                    }
                    else
                    {
                        _WaveForm = null;
                        Bmp = null;
                    }
                }
                // Storing the result replaces the progress image set by
                // _WaveForm_ReadingAudioData.
                _WaveFormImage = Bmp;
            }
            catch (Exception)
            {
                // A failed waveform leaves neither the unfilled one nor the last track's image.
                _WaveForm = null;
                _WaveFormImage = null;
            }
        }

        /// <summary>
        /// Paints reading progress as a 5-pixel line, in waveform colour B at alpha 180, 8 pixels
        /// above the panel's bottom, from the left edge to Progress percent of the width: for a
        /// 400-pixel panel at Progress 25, W = 400 / 100 × 25 = 100.
        /// </summary>
        void _WaveForm_ReadingAudioData(int Progress)
        {
            System.Drawing.Bitmap Bmp;
            try
            {
                Bmp = new System.Drawing.Bitmap(PosPanel.Width, PosPanel.Height);
                System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Bmp);
                G.Clear(ColorSchemes[Settings.ColorSchemeIndex].SeekBarBackgroundColor);

                int W = Convert.ToInt32((Bmp.Width / 100d)*Progress);
                
                G.DrawLine(new System.Drawing.Pen(System.Drawing.Color.FromArgb(180,ColorSchemes[Settings.ColorSchemeIndex].SeekBarWaveFormB),5f),0,Bmp.Height - 8,W,Bmp.Height - 8);

                G.Dispose();
                _WaveFormImage = Bmp;
            }
            catch
            {
                // Any failure here, such as a zero-sized panel, clears the image instead.
                _WaveFormImage = null;
            }
        }
    }
}
