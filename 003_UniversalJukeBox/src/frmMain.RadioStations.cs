/*
 * Edits the radio station list and recounts the tracks each station can draw from, either on a
 * background worker or in the foreground behind a progress window. Both counting routes store
 * GetRandomTracksCount's result in each station's NumberOfTracks, which the radio menu shows.
 * Errors while counting are swallowed, so stations already counted keep their new number and the
 * rest keep the old one.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        /// <summary>
        /// Creates the list when none exists so the dialog always gets one; on OK the counts are
        /// refreshed in the background, and StartRadio(false) updates logo and mode for the current
        /// station without starting playback.
        /// </summary>
        private void EditRadioStations()
        {
            frmRadioSchemes frmRS = new frmRadioSchemes();
            if (_RadioStations == null)
            {
                _RadioStations = new List<cRadioStation>();
            }
            frmRS.RadioStations = _RadioStations;
            if (frmRS.ShowDialog(this) == DialogResult.OK)
            {
                StartUpdateRadioStationTrackCount(true);
                StartRadio(false);
            }
            frmRS.Dispose();
        }

        private void UpdateRadioStationTrackCountInBackground()
        {
            // A new worker is created for each call and started at once; no completion or progress
            // handler is attached.
            RadioStationBackgroundUpdater = new System.ComponentModel.BackgroundWorker();
            RadioStationBackgroundUpdater.DoWork += new System.ComponentModel.DoWorkEventHandler(RadioStationBackgroundUpdater_DoWork);
            RadioStationBackgroundUpdater.RunWorkerAsync();
        }

        private void RadioStationBackgroundUpdater_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (_RadioStations == null)
            {
                return;
            }
            try
            {
                cFileSystem FS = new cFileSystem();
                for (int i = 0; i < _RadioStations.Count; i++)
                {
                    _RadioStations[i].NumberOfTracks = FS.GetRandomTracksCount(_RadioStations[i], Con);
                }
            }
            catch { }
        }

        /// <summary>
        /// SilentMode picks the background count; otherwise the count runs on the calling thread
        /// with a progress window.
        /// </summary>
        private void StartUpdateRadioStationTrackCount(bool SilentMode)
        {
            if (SilentMode)
            {
                UpdateRadioStationTrackCountInBackground();
            }
            else
            {
                UpdateRadioStationTrackCount();
            }
        }

        private void UpdateRadioStationTrackCount()
        {
            cFileSystem FS;
            frmRadioCount frmRC = null;
            if (_RadioStations == null)
            {
                return;
            }
            try
            {
                FS = new cFileSystem();
                frmRC = new frmRadioCount();
                frmRC.progressBar1.Maximum = _RadioStations.Count;
                frmRC.Show(this);
                Application.DoEvents();
                for (int i = 0; i < _RadioStations.Count; i++)
                {
                    if (_RadioStations[i].StationLogo == null)
                    {
                        frmRC.picRadio.Image = Properties.Resources.radio_radio2;
                    }
                    else
                    {
                        frmRC.picRadio.Image = _RadioStations[i].StationLogo;
                    }
                    frmRC.lbTitle.Text = _RadioStations[i].StationName;
                    // The bar runs from 1 to the station count and is set before each station is
                    // counted.
                    frmRC.progressBar1.Value = i + 1;
                    Application.DoEvents();
                    _RadioStations[i].NumberOfTracks = FS.GetRandomTracksCount(_RadioStations[i], Con);
                }
            }
            catch { }
            finally
            {
                // The progress window is closed even when counting failed part way.
                if (frmRC != null)
                {
                    frmRC.Close();
                    frmRC.Dispose();
                }
            }
        }

    }
}
