/*
 * Restores saved settings into the main form's display, window, list columns, random-play history
 * and menu checks, and wires the folder, playlist and file lists to loading and playback.
 * Selecting a folder or playlist fills lstFiles through LoadFiles, while m_LastFolderID and
 * m_LastPlaylistID stop the same list from loading twice in a row. Picking a file goes from
 * HandleFileSelect to HandleFilePick, which writes the chosen IDs into Settings, resets the random
 * history when needed, then loads and plays. Enter on any of the three lists is gated by the
 * shared m_EnterIsDown flag, so a held key acts once until it is released. Other handlers cover
 * the seek bar, rescanning with playback restored afterwards, text search, copying the playing
 * file and adding tracks to playlists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using FMOD;
using vbAccelerator.Components.HotKey;
using System.Drawing.Drawing2D;
using LCDDotMatrix;
using FI_PlugIn;
using System.Management;
using Universal_JukeBox;


namespace Universal_JukeBox
{
    public partial class frmMain : HotKeyForm
    {
        #region "Settings"

        /// <summary>
        /// Settings.LoadSettings must run first, because every later line reads values it fills in;
        /// the rest copies those values into the display, the window, the lists, the fields and the
        /// menus.
        /// </summary>
        private void LoadSettings()
        {
            Settings.LoadSettings(m_SettingsPath);

            // CustomProperties hands back text, so each flag is converted here; the third index
            // argument is the text default for the key.
            ShowMinimizeWarning = Convert.ToBoolean(Settings.CustomProperties["MinimizeWarning", true, true.ToString()].Value);

            // The spectrum and wave display takes its drawing options straight from the saved FMOD
            // settings before anything is drawn.
            FMODDisplay.AutoRedraw = Settings.m_FMOD_AutoRedraw;
            FMODDisplay.SmoothingMode = (SmoothingMode)Settings.m_FMOD_SmoothingMode;
            FMODDisplay.SpectrumSeparation = Settings.m_FMOD_SpectrumSeparation;
            FMODDisplay.SpectrumSize = Settings.m_FMOD_SPECTRUMSIZE;
            FMODDisplay.WaveSize = Settings.m_FMOD_WAVEDATASIZE;
            FMODDisplay.UseExternalVU = Settings.m_FMOD_UseExternalVU;
            FMODDisplay.DrawPeak = Settings.m_FMOD_DrawPeak;
            FMODDisplay.DrawGrid = Settings.m_FMOD_DrawGrid;

            LoadColorSchemes();

            //loadsetting form height, width, state if it remember from last time
            if (Settings.WindowWidth > 0)
            {
                // Size and state are restored only when a width greater than zero was saved, so on
                // a first run the designer size is kept.
                this.Width = Settings.WindowWidth;
                this.Height = Settings.WindowHeight;
                this.WindowState = (FormWindowState)Settings.WindowState;
            }

            //now put it in the center of the screen
            this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - Width / 2;
            // Together with the Left line above, this centres the form in the primary screen's
            // working area; for example, a 1920 by 1040 area and an 800 by 600 form give Left =
            // 960 - 400 = 560 and Top = 520 - 300 = 220.
            this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - Height / 2;

            //check if we are playing from playlist
            if (Settings.PlayingFromPlaylist)
            {
                // The history is tied to one list: in playlist mode the folder ID is blanked, and
                // in folder mode the playlist ID is -1; -1 and "" mark the unused side.
                m_Random_PlayedTracks = Settings.RandomPlayedTracks;
                m_Random_PlayedTracksPlayListID = Settings.LastPlaylistID;
                m_Random_PlayedTracksSystemListID = "";
            }
            else
            {
                m_Random_PlayedTracks = Settings.RandomPlayedTracks;
                m_Random_PlayedTracksPlayListID = -1;
                m_Random_PlayedTracksSystemListID = Settings.LastFolderID;
            }

            // Saved widths are applied by index, so each saved list may have no more entries than
            // its ListView has columns; columns beyond the saved count keep their designer widths.
            for (int i = 0; i < Settings.SystemFolderColumnWidths.Count; i++)
            {
                lstSystemFolders.Columns[i].Width = (int)Settings.SystemFolderColumnWidths[i];
            }

            for (int i = 0; i < Settings.FileColumnWidths.Count; i++)
            {
                lstFiles.Columns[i].Width = (int)Settings.FileColumnWidths[i];
            }

            for (int i = 0; i < Settings.PlaylistColumnWidths.Count; i++)
            {
                lstPlayLists.Columns[i].Width = (int)Settings.PlaylistColumnWidths[i];
            }

            for (int i = 0; i < Settings.PartylistColumnWidths.Count; i++)
            {
                lstPartyMode.Columns[i].Width = (int)Settings.PartylistColumnWidths[i];
            }

            //Visualization
            Visualization = (cFMODDisplay.VisType)Settings.VisualizationMode;

            // Called after the visualization mode is set, so the volume bar is drawn with the
            // restored settings.
            UpdateVolumeBar();

            //Options
            menuOptionsMinimizeToTray.Checked = Settings.MinimizeToTray;
            menuOptionsAllowOneInstanceOnly.Checked = Settings.AllowOneInstanceOnly;

            //Advanced settings
            mnuAlwaysTrackPlaying.Checked = Convert.ToBoolean(Settings.CustomProperties["AlwaysTrackPlaying", true, true.ToString()].Value);

            //hotkeys
            RegisterHotkeys();

            //Radio
            _RadioStations = cRadioHelper.LoadRadioStations(m_RadioStationsPath);
            // With no stations loaded, the index is set to -1, so the later `RadioStationIndex >
            // -1` checks treat the radio as off.
            if (_RadioStations.Count == 0)
            {
                Settings.RadioStationIndex = -1;
            }

            //menu stuff
            mnuShowPopupWhenMinimized.Checked = Convert.ToBoolean(Settings.CustomProperties["ShowPopupWhenMinimized", true, true.ToString()].Value);

            // The current field values serve as defaults, so when no cross-fade keys are stored
            // yet the field initialisers stay in force.
            _FadeMode = (cFMODDisplayWaveForm.enCrossFade)Convert.ToInt32(Settings.CustomProperties["CrossFader", true, ((int)_FadeMode).ToString()].Value);
            _FadeSpeed = (cFMODDisplayWaveForm.enCrossFadeSpeed)Convert.ToInt32(Settings.CustomProperties["CrossFaderSpeed", true, ((int)_FadeSpeed).ToString()].Value);

            // This restores the text that F3 searches for again through Find.
            OldSearchString = Settings.CustomProperties["OldSearchString", true, ""].Value;

            enableVuMetersToolStripMenuItem.Checked = Settings.EnableVuMeters;
            enableSpectrumToolStripMenuItem.Checked = Settings.EnableSpectrum;
            showWavePressureVisualizationToolStripMenuItem.Checked = bool.Parse(Settings.CustomProperties["showWavePressure", true, false.ToString()].Value);
            autoSaveWaveformsToolStripMenuItem.Checked = bool.Parse(Settings.CustomProperties["AutoSaveWaveforms", true, true.ToString()].Value);
            autoGenerateWaveformToolStripMenuItem.Checked = bool.Parse(Settings.CustomProperties["AutoGenerateWaveform", true, false.ToString()].Value);


            // The LCD type defaults to 1; VisG15Type at the end of this method turns it into the
            // matching menu check.
            G15_LCD_TYPE = int.Parse(Settings.CustomProperties["G15_LCD", true, 1.ToString()].Value);
            mnuLCD_SCROLL_VERTICAL.Checked = bool.Parse(Settings.CustomProperties["G15_LCD_SCROLL_VERTICAL", true, true.ToString()].Value);
            mnuLCD_SCROLL_HORISONTAL.Checked = bool.Parse(Settings.CustomProperties["G15_LCD_SCROLL_HORISONTAL", true, false.ToString()].Value);

            mnuLCD_SCROLL_OFF.Checked = bool.Parse(Settings.CustomProperties["G15_LCD_SCROLL_OFF", true, false.ToString()].Value);
            mnuLCD_SCROLL_TEXTS.Checked = bool.Parse(Settings.CustomProperties["G15_LCD_SCROLL_TEXTS", true, false.ToString()].Value);

            mnuLCD_TopMost.Checked = bool.Parse(Settings.CustomProperties["G15_LCD_TOPMOST", true, true.ToString()].Value);

            // This must come after G15_LCD_TYPE is read above, since the menu checks are taken
            // from it.
            VisG15Type();
        }

        /// <summary>
        /// Clears all four LCD menu checks, then sets the one matching G15_LCD_TYPE, so exactly one
        /// is checked: 0, 1 and 2 pick their own items, and any other value, such as 3 or -1,
        /// checks the off item.
        /// </summary>
        private void VisG15Type()
        {
            mnu_LCD_MV.Checked = false;
            mnu_LCD_TI.Checked = false;
            mnu_LCD_BL.Checked = false;
            mnu_LCD_OFF.Checked = false;

            switch (G15_LCD_TYPE)
            {
                case 0:
                    mnu_LCD_MV.Checked = true;
                    break;
                case 1:
                    mnu_LCD_TI.Checked = true;
                    break;
                case 2:
                    mnu_LCD_BL.Checked = true;
                    break;
                default:
                    mnu_LCD_OFF.Checked = true;
                    break;
            }
        }


        #endregion

        #region "Main Form Events"
        private void StatusProgress_Click(object sender, System.EventArgs e)
        {
            // Sets the stop flag when the status progress area is clicked; nothing in this file
            // sets it back to false.
            m_StopScan = true;
        }

        private void lstSystemFolders_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Acts only on a single selection, so clearing the selection does nothing here.
            if (lstSystemFolders.SelectedItems.Count == 1)
            {
                // Forgetting the last playlist ID makes the next playlist pick reload even if it
                // is the same playlist as before.
                m_LastPlaylistID = -1;

                // Clearing the playlist selection raises its SelectedIndexChanged with a count of
                // zero, which that handler ignores.
                lstPlayLists.SelectedItems.Clear();
                LoadSelectedFolder();
            }
        }

        private void LoadSelectedPlaylist()
        {
            LoadSelectedPlaylist(-1);
        }

        /// <summary>
        /// An ID of 0 or more loads that playlist straight away and skips the selection and the
        /// cache; with -1 it reloads only when the selected playlist's Tag differs from
        /// m_LastPlaylistID, so picking playlist 4 twice loads it once.
        /// </summary>
        private void LoadSelectedPlaylist(int ExplicitID)
        {
            if (ExplicitID > -1)
            {
                LoadFiles(ExplicitID.ToString(), true);
            }
            else
            {
                if (lstPlayLists.SelectedItems.Count == 1)
                {
                    if (m_LastPlaylistID != (int)lstPlayLists.SelectedItems[0].Tag)
                    {
                        m_LastPlaylistID = (int)lstPlayLists.SelectedItems[0].Tag;
                        LoadFiles(m_LastPlaylistID.ToString(), true);
                    }
                }
            }
        }

        private void LoadSelectedFolder()
        {
            LoadSelectedFolder("");
        }
        /// <summary>
        /// Same scheme as the playlist version: a non-empty folder is loaded directly, and an empty
        /// string falls back to the single selected folder, loading only if its Tag differs from
        /// m_LastFolderID.
        /// </summary>
        private void LoadSelectedFolder(string ExplicitFolder)
        {
            if (ExplicitFolder.Length > 0)
            {
                LoadFiles(ExplicitFolder, false);
            }
            else
            {
                if (lstSystemFolders.SelectedItems.Count == 1)
                {
                    if (m_LastFolderID != (string)lstSystemFolders.SelectedItems[0].Tag)
                    {
                        m_LastFolderID = (string)lstSystemFolders.SelectedItems[0].Tag;
                        LoadFiles(m_LastFolderID, false);
                    }
                }
            }
        }

        private void lstFiles_DoubleClick(object sender, System.EventArgs e)
        {
            // A double click passes true, so the play mode follows whichever list is selected and
            // the radio is turned off.
            HandleFileSelect(true);
        }

        public void HandleFileSelect(bool ChangePlayType)
        {
            // The empty IDs and -1 make the overload below take the file from lstFiles instead of
            // from its arguments.
            HandleFileSelect("", "", ChangePlayType, -1, false);
        }

        /// <summary>
        /// Only when both FolderID and FileID are non-empty are they used directly; otherwise party
        /// mode takes the first row of lstFiles and normal mode needs exactly one selected row.
        /// </summary>
        public void HandleFileSelect(string FolderID, string FileID, bool ChangePlayType, int PlaylistFileID, bool FromRandom)
        {
            if (ChangePlayType)
            {
                // Playing from a playlist is decided only by whether any playlist row is selected,
                // and the playlist's ID is taken from the first selected row's Tag.
                Settings.PlayingFromPlaylist = lstPlayLists.SelectedItems.Count > 0;
                if (Settings.PlayingFromPlaylist)
                {
                    Settings.LastPlaylistID = (int)lstPlayLists.SelectedItems[0].Tag;
                }

                if (Settings.RadioStationIndex > -1)
                {
                    TurnRadioOFF();
                }
            }


            if (FolderID.Length != 0 && FileID.Length != 0)
            {
                HandleFilePick(FileID, FolderID, PlaylistFileID, true, FromRandom);
            }
            else
            {
                if (Settings.PartyMode)
                {
                    if (lstFiles.Items.Count > 0)
                    {
                        // File rows carry the Tag "folder;file;playlistFileID", so a Tag of
                        // "Music;a.mp3;5" becomes HandleFilePick("a.mp3", "Music", 5, ...);
                        // parts[2] must be an integer or Convert.ToInt32 throws.
                        string[] parts = ((string)lstFiles.Items[0].Tag).Split(';');
                        HandleFilePick(parts[1], parts[0], Convert.ToInt32(parts[2]), true, FromRandom);
                    }
                }
                else
                {
                    if (lstFiles.SelectedItems.Count == 1)
                    {
                        string[] parts = ((string)lstFiles.SelectedItems[0].Tag).Split(';');
                        HandleFilePick(parts[1], parts[0], Convert.ToInt32(parts[2]), true, FromRandom);
                    }
                    else
                    {
                        // Reached when no row or several rows are selected.
                        MessageBox.Show("Please select a file to play");
                    }
                }

            }
        }

        /// <summary>
        /// Records the pick in Settings, resets the random-play history for manual picks in random
        /// mode, then loads the file and plays it only when StartPlay is true and the load
        /// succeeded.
        /// </summary>
        public void HandleFilePick(string FileID, string FolderID, int PlaylistFileID, bool StartPlay, bool FromRandom)
        {
            if (Settings.PlayingFromPlaylist)
            {
                Settings.LastPlaylistFileID = PlaylistFileID;
            }

            m_LastFileID = FileID;
            // For example, FolderID "Music" and FileID "a.mp3" give "Music\a.mp3", which is the
            // path LoadFile opens below.
            Settings.LastFilePath = Path.Combine(FolderID, FileID);
            Settings.LastFolderID = FolderID;
            Settings.LastFileID = FileID;


            // Picks that come from random play pass FromRandom, so they keep the history that
            // chose them and do not start a new one.
            if (!FromRandom && Settings.TrackMode == cSettings.TrackModes.RandomTrack)
            {
                if (!Settings.PlayingFromPlaylist)
                {
                    // The reset switches to folder mode and sets the history to null; the new list
                    // then starts with this file, so it counts as already played.
                    ResetRandomToCurrentFolder(false);
                    m_Random_PlayedTracks = new ArrayList();
                    m_Random_PlayedTracksSystemListID = Settings.LastFolderID;
                    m_Random_PlayedTracks.Add(FileID);
                }
                else
                {
                    ResetRandomToCurrentPlaylist(false);
                    m_Random_PlayedTracks = new ArrayList();
                    // The reset clears the playlist id to -1 and the folder and file ids to "", so
                    // they are set again after the reset, not before.
                    m_Random_PlayedTracksPlayListID = Settings.LastPlaylistID;
                    Settings.LastFolderID = FolderID;
                    Settings.LastFileID = FileID;
                    // Playlist histories hold playlist entry IDs as strings, such as "5", while
                    // folder histories hold file names.
                    m_Random_PlayedTracks.Add(PlaylistFileID.ToString());
                }

                // The list icons are redrawn because the played-track history behind them has
                // changed.
                SetFileIcons();
            }

            bool Loaded = LoadFile(Settings.LastFilePath);
            if (StartPlay == true)
            {
                if (Loaded == true)
                {
                    Play();
                }
            }
        }

        private void tmrSpectrum_Tick(object sender, System.EventArgs e)
        {
            // While minimised, the spectrum is drawn for the tray through UpdateSpectrumTray
            // instead of the form's own display.
            if (WindowState == FormWindowState.Minimized)
            {
                UpdateSpectrumTray();
            }
            else
            {
                UpdateSpectrum();
            }
        }

        private void playButton_Click(object sender, System.EventArgs e)
        {
            Play();
        }

        private void pauseButton_Click(object sender, System.EventArgs e)
        {
            Pause();
        }

        private void Draw()
        {
            // Keeps redrawing until AppIsRunnig turns false, so the caller is blocked for that
            // whole time.
            while (AppIsRunnig)
            {
                UpdateSpectrum();
            }
        }

        private void tmrFMOD_Tick(object sender, System.EventArgs e)
        {

            FMOD_TICK();
        }

        private void lstFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Holding Enter sends repeated KeyDown events; the shared m_EnterIsDown flag lets
                // only the first one act until KeyUp clears it.
                if (!(m_EnterIsDown))
                {
                    m_EnterIsDown = true;

                    HandleFileSelect(true);
                }
            }
        }

        private void lstFiles_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Releasing Enter re-arms the guard for this list and for the folder and playlist
                // lists, since they share the flag.
                m_EnterIsDown = false;
            }
        }

        /// <summary>
        /// When FromListPick is true, the selected folder's Tag is read, so exactly one folder must
        /// be selected; either way the random history ends up null, with no playlist or folder
        /// attached.
        /// </summary>
        private void ResetRandomToCurrentFolder(bool FromListPick)
        {
            Settings.PlayingFromPlaylist = false;

            if (FromListPick)
            {
                Settings.LastFolderID = (string)lstSystemFolders.SelectedItems[0].Tag;
            }

            if (m_Random_PlayedTracks != null)
            {
                // The list is cleared before the reference is dropped, so other code still holding
                // the same ArrayList sees it empty.
                m_Random_PlayedTracks.Clear();
            }

            m_Random_PlayedTracks = null;
            m_Random_PlayedTracksPlayListID = -1;
            m_Random_PlayedTracksSystemListID = "";
        }

        /// <summary>
        /// Mirror of the folder reset for playlists; when FromListPick is true, a playlist row must
        /// be selected for its Tag to be read.
        /// </summary>
        private void ResetRandomToCurrentPlaylist(bool FromListPick)
        {
            Settings.PlayingFromPlaylist = true;

            Settings.LastFolderID = "";

            if (m_Random_PlayedTracks != null)
            {
                m_Random_PlayedTracks.Clear();
            }

            m_Random_PlayedTracks = null;
            m_Random_PlayedTracksPlayListID = -1;
            m_Random_PlayedTracksSystemListID = "";
            Settings.LastFileID = "";

            if (FromListPick)
            {
                Settings.LastPlaylistID = (int)lstPlayLists.SelectedItems[0].Tag;
            }
        }


        /// <summary>
        /// Runs only when one folder is selected and its files are already in lstFiles; it turns
        /// the radio off, resets the random history to this folder, then starts playback according
        /// to the track mode.
        /// </summary>
        private void HandleSystemFolderPick()
        {
            if (lstSystemFolders.SelectedItems.Count == 1 && lstFiles.Items.Count > 0)
            {
                if (Settings.RadioStationIndex > -1)
                {
                    TurnRadioOFF();
                }

                ResetRandomToCurrentFolder(true);


                // NextTrack calls PlayFirstTrack, Stop and Repeat call PlayNextTrack, RandomTrack
                // calls EndOfTrack(false, false), and RandomTrackRandomList falls back to
                // EndOfList when RandomTrack returns false.
                switch (Settings.TrackMode)
                {
                    case cSettings.TrackModes.NextTrack:
                        PlayFirstTrack();
                        break;
                    case cSettings.TrackModes.Stop:
                        PlayNextTrack();
                        break;
                    case cSettings.TrackModes.RandomTrack:
                        EndOfTrack(false, false);
                        break;
                    case cSettings.TrackModes.RandomTrackRandomList:
                        if (RandomTrack() == false)
                        {
                            EndOfList();
                        }
                        break;
                    case cSettings.TrackModes.Repeat:
                        PlayNextTrack();
                        break;
                }
            }
        }


        /// <summary>
        /// Like the folder pick, with two differences: the last playlist entry is cleared to -1
        /// first, and NextTrack goes through EndOfTrack(false, false) rather than PlayFirstTrack.
        /// </summary>
        private void HandlePlaylistPick()
        {
            if (lstPlayLists.SelectedItems.Count == 1 && lstFiles.Items.Count > 0)
            {
                Settings.LastPlaylistFileID = -1;

                if (Settings.RadioStationIndex > -1)
                {
                    TurnRadioOFF();
                }

                ResetRandomToCurrentPlaylist(true);

                switch (Settings.TrackMode)
                {
                    case cSettings.TrackModes.NextTrack:
                        EndOfTrack(false, false);
                        break;
                    case cSettings.TrackModes.Stop:
                        PlayNextTrack();
                        break;
                    case cSettings.TrackModes.RandomTrack:
                        EndOfTrack(false, false);
                        break;
                    case cSettings.TrackModes.RandomTrackRandomList:
                        if (RandomTrack() == false)
                        {
                            EndOfList();
                        }
                        break;
                    case cSettings.TrackModes.Repeat:
                        PlayNextTrack();
                        break;
                }
            }
        }

        private void lstSystemFolders_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!(m_EnterIsDown))
                {
                    // Sets the shared guard before the pick, so key repeats during a slow load are
                    // ignored.
                    m_EnterIsDown = true;
                    HandleSystemFolderPick();
                }
            }
        }

        private void lstSystemFolders_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                m_EnterIsDown = false;
            }
        }

        /// <summary>
        /// Steps to the next visualization and wraps from SpectrumLinearGradient back to Spectrum;
        /// adding 1 relies on the enum values between those two being consecutive.
        /// </summary>
        private void SwitchVisualization()
        {
            if (Visualization < cFMODDisplay.VisType.SpectrumLinearGradient)
            {
                Visualization = Visualization + 1;
            }
            else
            {
                Visualization = cFMODDisplay.VisType.Spectrum;
            }
        }

        private void cmdPlaying_Click(object sender, System.EventArgs e)
        {
            FindPlaying();
        }


        private void PosPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // In party mode the seek bar ignores the mouse unless master mode is on; the same
            // check opens all three position handlers.
            if (Settings.PartyMode == true && Settings.MasterMode == false)
            {
                return;
            }
            
            if (e.Button == MouseButtons.Left)
            {
                // The flag marks a drag in progress, so MouseMove previews the position only while
                // the button is held.
                m_IsPositioning = true;
            }
        }

        private void PosPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (Settings.PartyMode == true && Settings.MasterMode == false)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                m_IsPositioning = false;

                // During a drag the mouse can leave the panel, so X is clamped; with a 300-pixel
                // panel, 350 becomes 300 and -20 becomes 0.
                int x = e.X;
                if (e.X > PosPanel.Width)
                {
                    x = PosPanel.Width;
                }
                if (e.X < 0)
                {
                    x = 0;
                }

                // Seeking happens only here on release; the move handler below only redraws.
                SetPosFromPosBar(x);

                DrawPosBar();
            }
        }

        private void PosPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (Settings.PartyMode == true && Settings.MasterMode == false)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                int X = e.X;
                if (m_IsPositioning == true)
                {
                    if (e.X > PosPanel.Width)
                    {
                        X = PosPanel.Width;
                    }
                    if (e.X < 0)
                    {
                        X = 0;
                    }
                    // Draws the bar at the pointer without changing the playback position.
                    DrawPosBar(X);
                }
            }
        }


        private void cmdPrev_Click(object sender, System.EventArgs e)
        {
            PlayPreviousTrack();
        }

        private void cmdNext_Click(object sender, System.EventArgs e)
        {
            // Next goes through the end-of-track logic with its second flag set, unlike Previous,
            // which has its own method.
            EndOfTrack(false, true);
        }

        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            // Passing -1 redraws the bar after a resize.
            DrawPosBar(-1);
        }


        /// <summary>
        /// Counts the scan paths whose entry in ScanPathsEnabled is true; that list is read by the
        /// same index, so it needs at least as many entries as ScanPaths.
        /// </summary>
        private int EnabledScanPaths()
        {
            int count = 0;

            for (int i = 0; i < Settings.ScanPaths.Count; i++)
            {
                if ((bool)Settings.ScanPathsEnabled[i] == true)
                {
                    count += 1;
                }
            }

            return count;
        }

        /// <summary>
        /// Asks for a scan mode, stops playback, disables the buttons and top menus while
        /// ScanFolders runs, then re-enables them, reloads the current list and tries to return to
        /// the file that was playing.
        /// </summary>
        private void DefineScanFoldersAndScan()
        {
            cFileSystem.ScanModes mode;
            bool clear_playlists = false;

            frmScanMethod frmScan = new frmScanMethod();
            frmScan.ShowDialog(this);

            if (frmScan.DialogResult == DialogResult.OK)
            {
                mode = frmScan.ScanMode;
                clear_playlists = frmScan.ClearPlaylists;

                // The play and pause state is read before Stop so the restore step below can use
                // it.
                bool WasPlayingOnStart = IsPlaying();
                bool WasPausedOnStart = IsPaused();

                Stop();

                #region "Disabled Controls"

                foreach (Control ctl in this.dispPanel.Controls)
                {
                    if (ctl is Button)
                    {
                        ctl.Enabled = false;
                    }
                }

                // The foreach casts every top-level menu item to ToolStripMenuItem, so any other
                // item type there would throw.
                foreach (ToolStripMenuItem ctl in this.MainMenu.Items)
                {
                    ctl.Enabled = false;
                }

                #endregion

                ScanFolders(mode, clear_playlists);

                #region "Enabled Controls"

                foreach (Control ctl in this.dispPanel.Controls)
                {
                    if (ctl is Button)
                    {
                        ctl.Enabled = true;
                    }
                }

                foreach (ToolStripMenuItem ctl in this.MainMenu.Items)
                {
                    ctl.Enabled = true;
                }

                #endregion

                StartUpdateRadioStationTrackCount(true);

                ShowPlayMode();

                // Reloading by explicit ID skips the last-ID check, so the list is refreshed even
                // though its ID did not change during the scan.
                if (Settings.PlayingFromPlaylist)
                {
                    LoadSelectedPlaylist(Settings.LastPlaylistID);
                }
                else
                {
                    LoadSelectedFolder(Settings.LastFolderID);
                }

                #region "Revert Back Playing file..."

                // The restore runs only when FindPlaying returns true; the file is reloaded and
                // played only if it was playing when the scan began.
                if (FindPlaying())
                {
                    if (Settings.LastFilePath.Length > 0)
                    {
                        if (WasPlayingOnStart == true)
                        {
                            if (LoadFile(Settings.LastFilePath) == true)
                            {
                                Play(true);
                                // LastPosition is in milliseconds and is cast to uint for FMOD's
                                // setPosition on the primary channel.
                                channel[_PrimaryChannelIndex].setPosition((uint)Settings.LastPosition, TIMEUNIT.MS);

                                // Pause(0) is called when playback was running and not paused at
                                // the start.
                                if (WasPlayingOnStart == true && WasPausedOnStart == false)
                                {
                                    Pause(0);
                                }
                            }
                        }
                    }
                    // The icons are refreshed whenever FindPlaying succeeds, even when nothing was
                    // reloaded.
                    SetFileIcons();
                }
                #endregion
            }
        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void menuPlugins_Click(object sender, System.EventArgs e)
        {
            frmPlugins frm = new frmPlugins();
            frm.Show(this);
        }

        private void cmdFindTrack_Click(object sender, System.EventArgs e)
        {
            FindTrack();
        }

        private void FindTrack()
        {
            frmFindTrack frm = new frmFindTrack();
            // The search form gets the form's database connection and opens modeless, so the main
            // form stays usable.
            frm.Con = Con;
            frm.Show(this);
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps each shortcut from also reaching the focused control.
            if (e.KeyCode == Keys.F4)
            {
                e.SuppressKeyPress = true;
                FindTrack();
            }
            else if (e.KeyCode == Keys.F3)
            {
                e.SuppressKeyPress = true;
                Find(OldSearchString);
            }
            else if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                e.SuppressKeyPress = true;
                Find("");
            }
            else if (e.KeyCode == Keys.F1)
            {
                e.SuppressKeyPress = true;
                FindPlaying();
            }
        }

        /// <summary>
        /// An empty SearchFor opens the search dialog prefilled with the last text and searches
        /// from the top; a non-empty one searches again from the row after the current selection.
        /// </summary>
        private void Find(string SearchFor)
        {
            bool NextTry = true;

            if (SearchFor.Length == 0)
            {
                NextTry = false;
                frmSearchString frm = new frmSearchString();
                frm.SearchString = OldSearchString;
                frm.ShowDialog(this);

                if (frm.DialogResult == DialogResult.OK)
                {
                    OldSearchString = frm.SearchString;
                    SearchFor = OldSearchString;
                }
                else
                {
                    // Cancelling the dialog leaves OldSearchString unchanged.
                    return;
                }
            }

            if (Settings.PartyMode == true)
            {
                if (lstPartyMode.Items.Count == 0)
                {
                    MessageBox.Show("Not found!", "Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int StartIndex;

                if (NextTry)
                {
                    if (lstPartyMode.SelectedItems.Count == 1)
                    {
                        // Repeat searches start just past the selected row, so the same match is
                        // not found twice.
                        StartIndex = lstPartyMode.SelectedItems[0].Index + 1;
                    }
                    else
                    {
                        StartIndex = lstPartyMode.Items[0].Index;
                    }
                }
                else
                {
                    StartIndex = 0;
                }

                for (int i = StartIndex; i < lstPartyMode.Items.Count; i++)
                {
                    // Matching ignores case by lower-casing both sides; it checks sub-item 1 in
                    // the party list and sub-item 2 in the file list.
                    if (lstPartyMode.Items[i].SubItems[1].Text.ToLower().IndexOf(SearchFor.ToLower()) > -1)
                    {
                        lstPartyMode.SelectedItems.Clear();
                        lstPartyMode.Items[i].Selected = true;
                        lstPartyMode.Items[i].EnsureVisible();
                        return;
                    }
                }

                // The search does not wrap: with row 3 selected the scan starts at 4, and a match
                // only at row 1 still ends in "Not found!".
                MessageBox.Show("Not found!", "Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else
            {
                if (lstFiles.Items.Count == 0)
                {
                    MessageBox.Show("Not found!", "Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int StartIndex;

                if (NextTry)
                {
                    if (lstFiles.SelectedItems.Count == 1)
                    {
                        StartIndex = lstFiles.SelectedItems[0].Index + 1;
                    }
                    else
                    {
                        StartIndex = lstFiles.Items[0].Index;
                    }
                }
                else
                {
                    StartIndex = 0;
                }

                for (int i = StartIndex; i < lstFiles.Items.Count; i++)
                {
                    if (lstFiles.Items[i].SubItems[2].Text.ToLower().IndexOf(SearchFor.ToLower()) > -1)
                    {
                        lstFiles.SelectedItems.Clear();
                        lstFiles.Items[i].Selected = true;
                        lstFiles.Items[i].EnsureVisible();
                        return;
                    }
                }

                MessageBox.Show("Not found!", "Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Copies the playing file to another directory
        /// If the direcotry or the filename isn't defined it will do nothng
        /// </summary>
        /// <remarks></remarks>
        public void CopyPlayingFile()
        {
            if (Settings.CopyToFolder.Length == 0 || Settings.LastFilePath.Length == 0)
            {
                return;
            }

            // A one-of-one progress form is shown, and DoEvents lets it paint before the blocking
            // copy starts.
            frmCopyFile frmCopyFile = new frmCopyFile();
            frmCopyFile.lbCaption.Text = "Copying file...";
            frmCopyFile.lbCurProgress.Text = "...";
            frmCopyFile.lbOverallProgress.Text = "...";
            frmCopyFile.lbOverallProgress.Text = "1 / 1";
            frmCopyFile.ProgressBar1(1, 1);
            frmCopyFile.Show(this);
            Application.DoEvents();

            // The progress form is passed by reference so CopyFileTo can update it; it is closed
            // and disposed once the copy returns.
            CopyFileTo(Settings.LastFilePath, Settings.CopyToFolder, m_FileCopy_BufferSize, ref frmCopyFile, false);

            frmCopyFile.Close();
            frmCopyFile.Dispose();

        }

        private void lstFiles_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Creates a playlist through the dialog and then adds every file of the selected folder to
        /// it; a cancelled dialog returns before anything else runs.
        /// </summary>
        private void AddSystemFolderToNewPlaylist(object Sender, System.EventArgs e)
        {
            frmPlaylists frm = new frmPlaylists();
            cFileSystem fileSystem = new cFileSystem();

            int NewPlaylistID = -1;

            //just show the frmPlaylists
            //get the playlist id or cancel
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                NewPlaylistID = frm.NewPlaylistID;
            }
            else
            {
                frm.Dispose();
                return;
            }

            frm.Dispose();


            //select the track
            cFolder Folder = fileSystem.GetDBFolder((string)lstSystemFolders.SelectedItems[0].Tag, Con);
            if (Folder == null)
            {
                return;
            }

            // Files come back in the file list's current sort order, which becomes their playlist
            // order.
            List<cFile> fileList = Folder.GetDBFiles(m_FileListSort, false, Con);

            if (fileList.Count == 0)
            {
                return;
            }

            int count = 0;

            //retreive parameters
            foreach (cFile file in fileList)
            {
                count += 1;

                //add to new playlist
                fileSystem.AddTrackToPlayList(NewPlaylistID, file.FileName, file.FolderPath, count, Con);

            }

            LoadPlaylists();
        }

        /// <summary>
        /// The target playlist's ID is the Tag of the menu item that raised the event, so each
        /// playlist menu item must carry its ID as an int.
        /// </summary>
        private void AddSystemFolderToPlaylist(object Sender, System.EventArgs e)
        {
            cFileSystem fileSystem = new cFileSystem();

            //select the track
            cFolder Folder = fileSystem.GetDBFolder((string)lstSystemFolders.SelectedItems[0].Tag, Con);
            if (Folder == null)
            {
                return;
            }

            List<cFile> fileList = Folder.GetDBFiles(m_FileListSort, false, Con);

            if (fileList.Count == 0)
            {
                return;
            }

            ToolStripItem mnu = (ToolStripItem)Sender;

            //retreive parameters
            foreach (cFile file in fileList)
            {
                //add to playlist
                fileSystem.AddTrackToPlayList((int)mnu.Tag, file.FileName, file.FolderPath, -1, Con);
            }

            // The playlists are reloaded with the changed playlist's ID.
            LoadPlaylists((int)mnu.Tag);
        }
        /// <summary>
        /// Adds the selected file rows, in selection order, to a playlist created through the
        /// dialog, with positions numbered from 1.
        /// </summary>
        public void AddTrackToNewPlaylist(object Sender, System.EventArgs e)
        {
            frmPlaylists frm = new frmPlaylists();
            cFileSystem fileSystem = new cFileSystem();

            int Position = 0;
            int NewPlaylistID = -1;

            //just show the frmPlaylists
            //get the playlist id or cancel
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                NewPlaylistID = frm.NewPlaylistID;
            }
            else
            {
                frm.Dispose();
                return;
            }

            frm.Dispose();

            //select the track
            if (lstFiles.SelectedItems.Count > 0)
            {
                for (int i = 0; i < lstFiles.SelectedItems.Count; i++)
                {
                    Position += 1;

                    // The first two Tag fields are the folder and the file name, as in
                    // "Music;a.mp3;5".
                    string filePath = ((string)lstFiles.SelectedItems[i].Tag).Split(';')[0];
                    string fileName = ((string)lstFiles.SelectedItems[i].Tag).Split(';')[1];

                    //add to new playlist
                    fileSystem.AddTrackToPlayList(NewPlaylistID, fileName, filePath, Position, Con);
                }

                LoadPlaylists();
            }
        }

        /// <summary>
        /// The playlist is created by name with AutoRenameConflict before the paths are checked, so
        /// it exists even when Paths is empty; the list is reloaded only when tracks were added.
        /// </summary>
        public void AddTracksToNewPlaylist(string PlaylistName, ArrayList Paths, bool AutoRenameConflict)
        {
            cFileSystem fileSystem = new cFileSystem();

            int Position = 0;
            int NewPlaylistID = fileSystem.AddPlaylist(PlaylistName, AutoRenameConflict, Con);


            if (Paths.Count > 0)
            {
                for (int i = 0; i < Paths.Count; i++)
                {
                    Position += 1;

                    // Full paths are split here, so "Music\a.mp3" becomes folder "Music" and file
                    // "a.mp3".
                    string filePath = Path.GetDirectoryName((string)Paths[i]);
                    string fileName = Path.GetFileName((string)Paths[i]);

                    //add to new playlist
                    fileSystem.AddTrackToPlayList(NewPlaylistID, fileName, filePath, Position, Con);
                }

                LoadPlaylists();
            }
        }

        public void AddTrackToPlaylist(object Sender, System.EventArgs e)
        {
            // Appends every selected file to the playlist whose ID is in the clicked menu item's
            // Tag.
            if (lstFiles.SelectedItems.Count > 0)
            {
                ToolStripItem mnu = (ToolStripItem)Sender;
                cFileSystem fileSystem = new cFileSystem();

                for (int i = 0; i < lstFiles.SelectedItems.Count; i++)
                {
                    string filePath = ((string)lstFiles.SelectedItems[i].Tag).Split(';')[0];
                    string fileName = ((string)lstFiles.SelectedItems[i].Tag).Split(';')[1];

                    fileSystem.AddTrackToPlayList((int)mnu.Tag, fileName, filePath, -1, Con);
                }

                LoadPlaylists((int)mnu.Tag);
            }
        }

        /// <summary>
        /// Adds the playing track to playlist 1 and gives feedback by sound: a beep when it is
        /// added, a buzzer when it is already there, and a separate sound when playback comes from
        /// playlist 1 itself.
        /// </summary>
        public void AddPlayingTrackToDefaultPlaylist()
        {
            //when playing from the default playlist do nothing and play the tudtud sound
            if (Settings.PlayingFromPlaylist && Settings.LastPlaylistID == 1)
            {
                // Sound files are opened by paths relative to the current working directory.
                SoundPlayer tada = new SoundPlayer("sounds\\wav_tudtud.wav");
                tada.Play();
                return;
            }

            cFileSystem fileSystem = new cFileSystem();

            // The duplicate check uses the last file and folder IDs, which HandleFilePick records.
            if (fileSystem.TrackExistsInPlayList(1, Settings.LastFileID, Settings.LastFolderID, Con) == false)
            {
                fileSystem.AddTrackToPlayList(1, Settings.LastFileID, Settings.LastFolderID, -1, Con);
                LoadPlaylists(1);

                // Sound failures are caught and ignored, so a missing wave file does not stop the
                // track from being added.
                try
                {
                    SoundPlayer ding = new SoundPlayer("sounds\\wav_beep.wav");
                    ding.Play();
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    SoundPlayer ding = new SoundPlayer("sounds\\wav_buzzer.wav");
                    ding.Play();
                }
                catch
                {
                }
            }
        }

        private void lstPlayLists_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Mirror of the folder handler: it forgets the last folder so a later pick of the same
            // folder reloads, then clears the folder selection and loads the playlist.
            if (lstPlayLists.SelectedItems.Count == 1)
            {
                m_LastFolderID = "";

                lstSystemFolders.SelectedItems.Clear();
                LoadSelectedPlaylist();
            }
        }

        private void lstPlayLists_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                m_EnterIsDown = false;
            }
        }

        private void lstPlayLists_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!(m_EnterIsDown))
                {
                    // Uses the same shared Enter guard as the file and folder lists.
                    m_EnterIsDown = true;
                    HandlePlaylistPick();
                }
            }
        }

        private void lstPlayLists_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click picks the playlist without the Enter guard, since no key repeat is
            // involved.
            HandlePlaylistPick();
        }

        #endregion
    }
}
