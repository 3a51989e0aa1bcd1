/*
 * Drives the radio mode: the radio menu is rebuilt from _RadioStations each time it opens, and a
 * click on it edits the stations, switches the radio off or starts a station. Menu items carry
 * their meaning in Tag: -2 for edit, -1 for off, and the station index otherwise. Starting a
 * station records it in Settings, shows its logo and play mode, and can pick a random track at
 * once. A RadioStationIndex of -1 in Settings marks the radio as off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        /// <summary>
        /// Handles MouseUp, not Click, on each radio menu item; choosing a station also turns off
        /// playing from the playlist.
        /// </summary>
        private void RadioClick(object sender, MouseEventArgs e)
        {
            int StationIndex = (int)((ToolStripItem)sender).Tag;
            if (StationIndex == -2)
            {
                EditRadioStations();
            }
            else if (StationIndex == -1)
            {
                TurnRadioOFF();
            }
            else
            {
                Settings.PlayingFromPlaylist = false;
                Settings.RadioStationIndex = StationIndex;
                StartRadio(true);
            }
        }

        private void TurnRadioOFF()
        {
            Settings.RadioStationIndex = -1;
            // The random track list is cleared along with the index, as StartRadio also does
            // before each start.
            _RandomRadioTracks = null;
            ShowPlayMode();
        }

        /// <summary>
        /// Applies the station at Settings.RadioStationIndex; StartPlay false only refreshes logo
        /// and play mode, as after editing stations. Any exception, e.g. an index past the end of
        /// _RadioStations or a null list, switches the radio off by resetting the index to -1.
        /// </summary>
        private void StartRadio(bool StartPlay)
        {
            try
            {
                if (Settings.RadioStationIndex > -1)
                {
                    _RandomRadioTracks = null;

                    if (_RadioStations[Settings.RadioStationIndex].StationLogo != null)
                    {
                        picRadio.Image = _RadioStations[Settings.RadioStationIndex].StationLogo;
                    }
                    else
                    {
                        picRadio.Image = Properties.Resources.radio_radio2;
                    }

                    ShowPlayMode();
                    // DoEvents lets the new logo and mode paint before a track is picked.
                    Application.DoEvents();
                    if (StartPlay)
                    {
                        RandomListRandomTrack();
                    }
                }
            }
            catch
            {
                Settings.RadioStationIndex = -1;
            }
        }

        /// <summary>
        /// Rebuilds the whole radio menu on each opening, so names, track counts and logos follow
        /// the current station list.
        /// </summary>
        private void mnuRadio_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripItem TI;
            System.Drawing.Graphics G;
            Resizer res;
            // The items of the last opening and their images are released as the menu is rebuilt.
            ToolStripItem[] OldItems = new ToolStripItem[mnuRadio.DropDownItems.Count];
            mnuRadio.DropDownItems.CopyTo(OldItems, 0);
            mnuRadio.DropDownItems.Clear();
            foreach (ToolStripItem Old in OldItems) { if (Old.Image != null) Old.Image.Dispose(); Old.Dispose(); }
            TI = mnuRadio.DropDownItems.Add("Edit Radio Stations...");
            TI.Tag = -2;
            TI.Image = Universal_JukeBox.Properties.Resources.edit_radio.ToBitmap();
            TI.MouseUp += new MouseEventHandler(RadioClick);

            TI = mnuRadio.DropDownItems.Add("-");

            TI = mnuRadio.DropDownItems.Add("Radio Off");
            TI.Tag = -1;
            TI.Image = Universal_JukeBox.Properties.Resources.turn_off;
            // Radio Off is enabled only while a station is set.
            TI.Enabled = Settings.RadioStationIndex > -1;
            TI.MouseUp += new MouseEventHandler(RadioClick);

            TI = mnuRadio.DropDownItems.Add("-");

            if (_RadioStations != null)
            {
                for (int i = 0; i < _RadioStations.Count; i++)
                {
                    // Ampersands are doubled so a name like "Rock & Roll" shows the & instead of
                    // forming a mnemonic; the label also carries the track count, e.g. "Jazz [120
                    // tracks]".
                    TI = mnuRadio.DropDownItems.Add(_RadioStations[i].StationName.Replace("&", "&&") + " [" + _RadioStations[i].NumberOfTracks.ToString() + " tracks]");
                    if (_RadioStations[i].StationLogo != null)
                    {
                        // Logos are scaled to 16×16 menu images, and a dark one-pixel frame is
                        // drawn along the bitmap's edges.
                        res = new Resizer(_RadioStations[i].StationLogo);
                        TI.Image = res.GetBitmap(16, 16, true, System.Drawing.Drawing2D.SmoothingMode.None, System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear, System.Drawing.Drawing2D.CompositingQuality.HighSpeed, System.Drawing.Imaging.ImageFormat.Bmp, 100);
                        G = System.Drawing.Graphics.FromImage(TI.Image);
                        G.DrawRectangle(SystemPens.ControlDarkDark, 0, 0, TI.Image.Width-1, TI.Image.Height-1);
                        G.Dispose();
                    }
                    else
                    {
                        res = new Resizer(Universal_JukeBox.Properties.Resources.radio_radio2);
                        TI.Image = res.GetBitmap(16, 16, true, System.Drawing.Drawing2D.SmoothingMode.None, System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear, System.Drawing.Drawing2D.CompositingQuality.HighSpeed, System.Drawing.Imaging.ImageFormat.Bmp, 100);
                    }
                    // The station's position in _RadioStations becomes its Tag, which RadioClick
                    // stores as RadioStationIndex.
                    TI.Tag = i;
                    TI.MouseUp += new MouseEventHandler(RadioClick);
                }
            }
        }
    }
}
