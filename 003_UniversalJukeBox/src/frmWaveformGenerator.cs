using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Makes and saves the .uwf waveform of every file in the list, the way frmMain does for the
    /// playing track, with the settings' quality and pressure look and the given colours. Files
    /// that already have a waveform of this quality are skipped. The work runs on the UI thread
    /// once the form is shown; Cancel (or closing the form) stops after the current file.
    /// </summary>
    public partial class frmWaveformGenerator : System.Windows.Forms.Form
    {
        private List<cFile> m_Files;
        private cSettings m_Settings;
        private cColorScheme m_Scheme;
        private cFMODDisplayWaveForm.enCrossFade m_Fade;
        private bool m_Running = false;
        private bool m_Cancel = false;

        public frmWaveformGenerator(List<cFile> Files, ref cSettings Settings, cColorScheme Scheme, cFMODDisplayWaveForm.enCrossFade Fade)
        {
            InitializeComponent();
            m_Files = Files;
            m_Settings = Settings;
            m_Scheme = Scheme;
            m_Fade = Fade;
        }
        private void frmWaveformGenerator_Shown(object sender, EventArgs e)
        {
            Generate();
        }
        private void Generate()
        {
            int Made = 0, Skipped = 0, Failed = 0;
            m_Running = true;
            picWave.BackColor = m_Scheme.SeekBarBackgroundColor;
            progressFiles.Maximum = m_Files.Count;
            // The same setting frmMain keeps in its "show wave pressure" menu item.
            bool Smooth = bool.Parse(m_Settings.CustomProperties["showWavePressure", true, false.ToString()].Value);
            double Quality = m_Settings.WaveFormQuality;
            cWaveFormTools WFT = new cWaveFormTools();
            for (int i = 0; i < m_Files.Count && !m_Cancel; i++)
            {
                string FilePath = Path.Combine(m_Files[i].FolderPath, m_Files[i].FileName);
                lbCount.Text = "File " + (i + 1).ToString() + " of " + m_Files.Count.ToString();
                lbFile.Text = FilePath;
                progressFiles.Value = i;
                progressFile.Value = 0;
                Application.DoEvents();
                // A waveform saved for this file with this quality is still valid.
                if (WFT.LoadWaveFormData(FilePath, Quality, true) != null)
                {
                    Skipped++;
                    continue;
                }
                cFMODDisplayWaveForm WF = new cFMODDisplayWaveForm();
                try
                {
                    WF.ReadingAudioData += new cFMODDisplayWaveForm.ReadingAudioDataHandler(WF_ReadingAudioData);
                    Bitmap Bmp = WF.DisplayWaveForm(picWave.Width, picWave.Height, FilePath, m_Scheme.SeekBarBackgroundColor,
                        m_Scheme.SeekBarWaveFormA, m_Scheme.SeekBarWaveFormB, Smooth, Quality, m_Fade);
                    if (Bmp != null && WF.SaveWaveForm(FilePath, true))
                    {
                        // A copy, since the bitmap belongs to WF.
                        Image Old = picWave.Image;
                        picWave.Image = new Bitmap(Bmp);
                        if (Old != null) Old.Dispose();
                        Made++;
                    }
                    else
                    {
                        Failed++;
                    }
                }
                catch (Exception)
                {
                    Failed++;
                }
                finally
                {
                    WF.Dispose();
                }
            }
            m_Running = false;
            if (m_Cancel)
            {
                Close();
                return;
            }
            progressFiles.Value = progressFiles.Maximum;
            lbCount.Text = "Done.";
            lbFile.Text = Made.ToString() + " waveform(s) made, " + Skipped.ToString() + " already saved, " + Failed.ToString() + " failed.";
            cmdCancel.Text = "Close";
        }
        void WF_ReadingAudioData(int Progress)
        {
            progressFile.Value = Math.Max(0, Math.Min(100, Progress));
            Application.DoEvents();
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (m_Running)
            {
                m_Cancel = true;
                cmdCancel.Enabled = false;
            }
            else
            {
                Close();
            }
        }
        private void frmWaveformGenerator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while a file is decoded would free the controls the loop still uses, so
            // the form closes itself when the loop stops.
            if (m_Running)
            {
                m_Cancel = true;
                e.Cancel = true;
            }
        }
    }
}
