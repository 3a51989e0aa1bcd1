/*
 * Chooses and starts the next piece of audio for the player form and keeps the playback controls
 * in step with the FMOD channel. The sequential moves (first, next and previous track; next,
 * previous and random list) read the current folder or playlist from the database. They find the
 * current track through Settings.LastFolderID, LastFileID, LastPlaylistID and LastPlaylistFileID,
 * then pass the chosen file to HandleFileSelect. FMOD_TICK polls the primary channel, redraws the
 * position bar and calls EndOfTrack when a track runs out. EndOfTrack applies Settings.TrackMode;
 * at the end of a list, EndOfList applies Settings.ListMode and calls back into EndOfTrack with
 * FromEOL set, so the pair does not recurse again. Random play keeps the tracks it has already
 * picked in m_Random_PlayedTracks, which is tied to one folder or playlist ID at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using FI_PlugIn;
using FMOD;
using LCDDotMatrix;
using TagLib;
using vbAccelerator.Components.HotKey;

namespace Universal_JukeBox
{
    public partial class frmMain : HotKeyForm
    {
        /// <summary>
        /// Returns the primary channel's playback position in PCM samples rather than milliseconds.
        /// This gives FMOD_TICK a finer end-of-track test than the TimeSpan-based GetSongPos. With
        /// no channel it reports 0.
        /// </summary>
        private uint GetSongPos_Precise()
        {
            uint pos = 0;
            if (channel[this._PrimaryChannelIndex] != null)
            {
                channel[this._PrimaryChannelIndex].getPosition(ref pos, TIMEUNIT.PCM);
                return pos;
            }
            return 0;
        }

        #region Functions

        #region PlayFirstTrack - Playing the first track of the current DB object! simple, huh?
        /// <summary>
        /// Plays the first track of the current DB object.
        /// </summary>
        private void PlayFirstTrack()
        {
            // Plays the first file of the folder or playlist named in Settings, in the same sort
            // order the file list uses (m_FileListSort or m_PlaylistSort). In folder mode firstID
            // stays -1. In playlist mode it holds the ID of the playlist's first entry and is
            // passed to HandleFileSelect with the path. A missing ID, folder or file list ends the
            // call without playing anything.
            int firstID = -1; // just used to save time to find lastid
            cFileSystem clsFileSystem = new cFileSystem();
            cFolder clsFolder;
            List<cFile> Files;

            if (!this.Settings.PlayingFromPlaylist)
            {
                if (this.Settings.LastFolderID.Length == 0) return;
                clsFolder = clsFileSystem.GetDBFolder(this.Settings.LastFolderID, this.Con);
                if (clsFolder == null) return;
                Files = clsFolder.GetDBFiles(m_FileListSort, false, this.Con);
                if (Files == null) return;
            }
            else
            {
                // A playlist ID below 1 is treated as having no current playlist.
                if (this.Settings.LastPlaylistID < 1) return;
                clsFolder = new cFolder();
                Files = clsFolder.GetDBPlaylistFiles(this.Settings.LastPlaylistID, m_PlaylistSort, this.Con);
                if (Files == null) return;
                if (Files.Count == 0) return;
                if (this.Settings.LastPlaylistID == 0) { MessageBox.Show("Fatal error, we need to investigate this!"); }
                firstID = clsFileSystem.GetPlaylistFirstID(this.Settings.LastPlaylistID, this.Con);
            }

            if (Files.Count > 0)
            {
                HandleFileSelect(Files[0].FolderPath, Files[0].FileName, false, firstID, false);

                // FindPlaying runs only when lstFiles is showing the list being played (its Tag
                // holds that list's ID) or the user has chosen to always follow the playing track.
                // Otherwise the list the user is browsing is left alone.
                if (this.Settings.PlayingFromPlaylist)
                {
                    if ((int)lstFiles.Tag == this.Settings.LastPlaylistID || mnuAlwaysTrackPlaying.Checked)
                    {
                        this.FindPlaying();
                    }
                }
                else
                {
                    if ((int)lstFiles.Tag == clsFolder.ID || mnuAlwaysTrackPlaying.Checked)
                    {
                        this.FindPlaying();
                    }
                }
            }
        }
        #endregion

        #region PlayNextTrack - Playing the next track of the current DB object in sequence

        /// <summary>
        /// Plays the next track of the current DB object in sequence,
        ///  if we have no files to play in the current DB object we will play nothing :D
        /// </summary>
        private void PlayNextTrack()
        {
            // Finds the current track in the list and plays the entry after it. If the current
            // track is the last one, or is not in the list, it wraps around to the first. Example:
            // with files A, B, C and B playing, the loop sets get_next at B and plays C on the
            // next pass. With C playing, the loop ends with newone false and A is played.
            int firstID = -1; // just used to save time to find firstID
            cFileSystem clsFileSystem = new cFileSystem();
            cFolder clsFolder;
            List<cFile> Files;

            if (!this.Settings.PlayingFromPlaylist)
            {
                if (this.Settings.LastFolderID.Length == 0) return;
                clsFolder = clsFileSystem.GetDBFolder(this.Settings.LastFolderID, this.Con);
                if (clsFolder == null) return;
                Files = clsFolder.GetDBFiles(m_FileListSort, false, this.Con);
                if (Files == null) return;
            }
            else
            {
                if (this.Settings.LastPlaylistID < 1) return;
                clsFolder = new cFolder();
                Files = clsFolder.GetDBPlaylistFiles(this.Settings.LastPlaylistID, m_PlaylistSort, this.Con);
                if (Files == null) return;
                if (Files.Count == 0) return;
                if (this.Settings.LastPlaylistID == 0) { MessageBox.Show("Fatal error, we need to investigate this!"); }
                firstID = clsFileSystem.GetPlaylistFirstID(this.Settings.LastPlaylistID, this.Con);
            }

            // get_next is set on the entry that matches the current track, so the play happens one
            // iteration later, on the following entry. newone records whether that happened.
            bool get_next = false;
            bool newone = false;
            foreach (var file in Files)
            {
                if (get_next)
                {
                    newone = true;
                    HandleFileSelect(file.FolderPath, file.FileName, false, file.ID, false);
                    if (this.Settings.PlayingFromPlaylist)
                    {
                        if ((int)lstFiles.Tag == this.Settings.LastPlaylistID || mnuAlwaysTrackPlaying.Checked)
                        {
                            this.FindPlaying();
                        }
                    }
                    else
                    {
                        if ((int)lstFiles.Tag == clsFolder.ID || mnuAlwaysTrackPlaying.Checked)
                        {
                            this.FindPlaying();
                        }
                    }
                    // The break stops the scan once one file has been started, so no later entry
                    // is started as well.
                    break;
                }
                // Playlist entries are matched by entry ID against LastPlaylistFileID, so two
                // entries for the same file can be told apart as long as their IDs differ. Folder
                // entries are matched by file name against LastFileID.
                if (this.Settings.PlayingFromPlaylist)
                {
                    if (file.ID == this.Settings.LastPlaylistFileID)
                    {
                        get_next = true;
                    }
                }
                else
                {
                    if (file.FileName == this.Settings.LastFileID)
                    {
                        get_next = true;
                    }
                }
            }

            if (!newone)
            {
                // The wrap-around goes to the first file. In folder mode firstID stays -1.
                HandleFileSelect(Files[0].FolderPath, Files[0].FileName, false, firstID, false);
                if (this.Settings.PlayingFromPlaylist)
                {
                    if ((int)lstFiles.Tag == this.Settings.LastPlaylistID || mnuAlwaysTrackPlaying.Checked)
                    {
                        this.FindPlaying();
                    }
                }
                else
                {
                    if ((int)lstFiles.Tag == clsFolder.ID || mnuAlwaysTrackPlaying.Checked)
                    {
                        this.FindPlaying();
                    }
                }
            }
        }
        #endregion

        #region PlayPreviousTrack - Playing the previous track of the current DB object in sequence
        /// <summary>
        /// Plays the previous track of the current DB object in sequence,
        ///  if we have no files to play in the current DB object we will play nothing :D
        /// </summary>
        private void PlayPreviousTrack()
        {
            // Walks the list, keeping the previous entry in last, and plays that previous entry on
            // reaching the current track. When the current track is the first entry, it wraps to
            // the last file. Both LCD_ANIM_OFFSET direction fields are set to 1 here, while
            // EndOfTrack sets them to 0.
            LCD_ANIM_OFFSET_X_DIR = 1;
            LCD_ANIM_OFFSET_Y_DIR = 1;

            // lastid is the ID of the playlist's last entry and is used only by the wrap-around.
            // In folder mode it stays -1.
            int lastid = -1; // just used to save time to find lastid
            cFileSystem clsFileSystem = new cFileSystem();
            cFolder clsFolder;
            List<cFile> Files;

            if (!this.Settings.PlayingFromPlaylist)
            {
                if (this.Settings.LastFolderID.Length == 0) return;
                clsFolder = clsFileSystem.GetDBFolder(this.Settings.LastFolderID, this.Con);
                if (clsFolder == null) return;
                Files = clsFolder.GetDBFiles(m_FileListSort, false, this.Con);
                if (Files == null) return;
                if (Files.Count == 0) return;
            }
            else
            {
                clsFolder = new cFolder();
                Files = clsFolder.GetDBPlaylistFiles(this.Settings.LastPlaylistID, m_PlaylistSort, this.Con);
                lastid = clsFileSystem.GetPlaylistLastID(this.Settings.LastPlaylistID, this.Con);
                if (Files == null) return;
                if (Files.Count == 0) return;
            }

            // The null tests on last.FileName and last.FolderPath below treat a freshly
            // constructed cFile as "no earlier entry stored yet".
            cFile last = new cFile();
            bool newone = false;
            foreach (var file in Files)
            {
                if (this.Settings.PlayingFromPlaylist)
                {
                    if (file.ID == this.Settings.LastPlaylistFileID)
                    {
                        // When the current track is the first entry, continue skips both the play
                        // and the assignment to last. The scan then runs on without another match
                        // and ends with newone false, which triggers the wrap to the last file.
                        // Example: files A, B, C with A playing; A is skipped, last becomes B and
                        // then C, and C is played.
                        if (last.FileName == null) continue;
                        newone = true;
                        HandleFileSelect(last.FolderPath, last.FileName, false, last.ID, false);
                        if ((int)lstFiles.Tag == this.Settings.LastPlaylistID || mnuAlwaysTrackPlaying.Checked)
                        {
                            this.FindPlaying();
                        }
                        break;
                    }
                    last = file;
                }
                else
                {
                    if (file.FileName == this.Settings.LastFileID)
                    {
                        // Folder mode tests FolderPath here for the same purpose. It passes -1 as
                        // the ID below, as the other folder-mode calls do.
                        if (last.FolderPath == null) continue;
                        newone = true;
                        HandleFileSelect(last.FolderPath, last.FileName, false, -1, false);
                        if ((int)lstFiles.Tag == clsFolder.ID || mnuAlwaysTrackPlaying.Checked)
                        {
                            this.FindPlaying();
                        }
                        break;
                    }
                    last = file;
                }
            }
            // With no earlier entry found, the last file of the list is played. In folder mode
            // FindPlaying runs here without the list-selection test used in the other branches.
            if (!newone)
            {
                HandleFileSelect(Files[Files.Count - 1].FolderPath, Files[Files.Count - 1].FileName, false, lastid, false);
                if (this.Settings.PlayingFromPlaylist)
                {
                    if ((int)lstFiles.Tag == this.Settings.LastPlaylistID || mnuAlwaysTrackPlaying.Checked)
                    {
                        this.FindPlaying();
                    }
                }
                else
                {
                    this.FindPlaying();
                }
            }
        }
        #endregion

        #region DrawPosBar - Ticks
        /// <summary>
        /// Redraws the bar for the real playback position. The -1 tells the overload that no
        /// pointer position is given.
        /// </summary>
        private void DrawPosBar()
        {
            DrawPosBar(-1);
        }

        /// <summary>
        /// Renders the seek bar into a new bitmap and writes the time text to lcd5. Pos is a pixel
        /// offset into the bar. At -1, the filled part and the text follow the playback position;
        /// otherwise they follow Pos, and the text shows the time under it. Drawing is skipped
        /// while the form is minimised, but the LCD text is still updated.
        /// </summary>
        private void DrawPosBar(int Pos)
        {
            string posText = "";
            TimeSpan pos = this.GetSongPos();
            TimeSpan length = this.GetSongLength();
            TimeSpan selected = new TimeSpan();

            if (this.WindowState != FormWindowState.Minimized)
            {
                Bitmap bmp = new Bitmap(this.PosPanel.Width, this.PosPanel.Height);
                Graphics g = Graphics.FromImage(bmp);
                Rectangle elapsedRect = new Rectangle();
                Rectangle borderRect = new Rectangle();
                Pen seekPen = new Pen(this.ColorSchemes[this.Settings.ColorSchemeIndex].SeekLine);
                Rectangle fullRect = new Rectangle(0, 0, this.PosPanel.Width, this.PosPanel.Height);

                // A waveform image, when present, becomes the bar's background; otherwise the bar
                // is cleared to the scheme's background colour.
                if (_WaveForm != null && _WaveFormImage != null)
                {
                    try
                    {
                        g.DrawImage(_WaveFormImage, fullRect);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    g.Clear(this.ColorSchemes[this.Settings.ColorSchemeIndex].SeekBarBackgroundColor);
                }

                // Nothing is filled until playback has moved or a pointer position is given, so an
                // idle bar shows only the background and the border.
                if (Pos > -1 || pos.TotalMilliseconds > 0)
                {
                    elapsedRect.X = 0;
                    elapsedRect.Y = 0;
                    if (Pos > -1)
                    {
                        elapsedRect.Width = Pos;
                        // Each pixel stands for the track length divided by the panel width.
                        // Example: a 400-pixel bar and a 200 000 ms track give 500 ms per pixel,
                        // so Pos 100 selects 50 000 ms, shown as 00:00:50.
                        double selectedMs = (length.TotalMilliseconds / this.PosPanel.Width) * Pos;
                        selected = new TimeSpan(0, 0, 0, 0, (int)selectedMs);
                    }
                    else
                    {
                        // This is the inverse mapping, from time to pixels. Example: a 400-pixel
                        // bar, a 200 000 ms track and 50 000 ms played give 0.002 × 50 000 = 100
                        // filled pixels.
                        elapsedRect.Width = Convert.ToInt32((this.PosPanel.Width / length.TotalMilliseconds) * pos.TotalMilliseconds);
                    }
                    elapsedRect.Height = this.PosPanel.Height;

                    // Over a waveform, the elapsed area is filled with alpha 180 out of 255 so the
                    // waveform stays visible beneath it. Without a waveform the fill is opaque.
                    if (_WaveForm != null && !this.BW.IsBusy)
                    {
                        System.Drawing.Color elapsedColor = System.Drawing.Color.FromArgb(180, this.ColorSchemes[this.Settings.ColorSchemeIndex].SeekBarElapsedColor);
                        using (SolidBrush elapsedBrush = new SolidBrush(elapsedColor)) g.FillRectangle(elapsedBrush, elapsedRect);
                    }
                    else if (this.BW.IsBusy)
                    {
                        // While the background worker BW is busy, any waveform image that exists
                        // is drawn unscaled and clipped to the panel. A centred notice is written
                        // over it before the translucent fill.
                        try
                        {
                            if (_WaveFormImage != null)
                            {
                                g.DrawImageUnscaledAndClipped(_WaveFormImage, fullRect);
                            }
                        }
                        catch
                        {
                        }
                        System.Drawing.Color elapsedColor = System.Drawing.Color.FromArgb(180, this.ColorSchemes[this.Settings.ColorSchemeIndex].SeekBarElapsedColor);
                        System.Drawing.Font busyFont = new System.Drawing.Font(this.Font.FontFamily, 16f, FontStyle.Bold);
                        string busyText = "Reading & analyzing wave data...";
                        SizeF busySize = g.MeasureString(busyText, busyFont);
                        PointF busyPoint = new PointF(this.PosPanel.Width / 2f - busySize.Width / 2f, this.PosPanel.Height / 2 - busySize.Height / 2f);
                        g.DrawString(busyText, busyFont, Brushes.White, busyPoint);
                        busyFont.Dispose();
                        using (SolidBrush elapsedBrush = new SolidBrush(elapsedColor)) g.FillRectangle(elapsedBrush, elapsedRect);
                    }
                    else
                    {
                        using (SolidBrush elapsedBrush = new SolidBrush(this.ColorSchemes[this.Settings.ColorSchemeIndex].SeekBarElapsedColor)) g.FillRectangle(elapsedBrush, elapsedRect);
                    }
                    // A one-pixel seek line marks the right edge of the filled part, which is the
                    // current or pointed-at position.
                    g.DrawLine(seekPen, elapsedRect.Right - 1, elapsedRect.Top, elapsedRect.Right - 1, elapsedRect.Bottom);
                }

                borderRect.X = 0;
                borderRect.Y = 0;
                // The border rectangle is one pixel smaller than the panel because DrawRectangle
                // includes its right and bottom edges, which would otherwise fall outside the
                // bitmap.
                borderRect.Width = this.PosPanel.Width - 1;
                borderRect.Height = this.PosPanel.Height - 1;
                using (Pen borderPen = new Pen(this.ColorSchemes[this.Settings.ColorSchemeIndex].SeekBarBorderColor)) g.DrawRectangle(borderPen, borderRect);
                g.Dispose();
                seekPen.Dispose();
                // The previous bitmap is disposed before the new one is assigned. This method runs
                // on each tick that is not positioning, and every replaced Bitmap holds GDI+
                // resources.
                if (this.PosPanel.Image != null) this.PosPanel.Image.Dispose();
                this.PosPanel.Image = bmp;
            }

            // The text shows hours:minutes:seconds for the shown time, then " <> ", then the track
            // length, e.g. "00:00:50 <> 00:03:20".
            TimeSpan shown = (Pos > -1) ? selected : pos;
            posText = shown.Hours.ToString("00") + ":" + shown.Minutes.ToString("00") + ":" + shown.Seconds.ToString("00")
                + " <> "
                + length.Hours.ToString("00") + ":" + length.Minutes.ToString("00") + ":" + length.Seconds.ToString("00");
            this.lcd5.DisplayText = posText.ToUpper();
        }
        #endregion

        #region SetPosFromPosBar - set pos

        /// <summary>
        /// Seeks the primary channel to the time under pixel X of the bar, using the same
        /// milliseconds-per-pixel scale as DrawPosBar. Nothing happens when the length is 0.
        /// </summary>
        private void SetPosFromPosBar(int X)
        {
            TimeSpan total = this.GetSongLength();
            if (total.TotalMilliseconds > 0)
            {
                double newpos = ((total.TotalMilliseconds / this.PosPanel.Width) * X);
                // A click at the very end lands exactly on the track length, so the position is
                // stepped back 1 ms to stay inside the sound. Example: a 400-pixel bar, a 200 000
                // ms track and X = 400 give 200 000, which becomes 199 999. A negative X, from a
                // pointer left of the bar, is clamped to 0 before the cast to uint.
                if (newpos == total.TotalMilliseconds) newpos--;
                if (newpos < 0) newpos = 0;
                channel[this._PrimaryChannelIndex].setPosition((uint)newpos, TIMEUNIT.MS);
            }
        }
        #endregion
        #region FMOD_TICK - FMOD tick
        /// <summary>
        /// Polls the FMOD playback state on a timer. It redraws the position bar unless the user is
        /// positioning, and calls EndOfTrack when the end is reached. It mirrors the channel's
        /// playing and paused flags onto the play and pause buttons and the spectrum timer. Last,
        /// it calls system.update, which FMOD needs called regularly.
        /// </summary>
        private void FMOD_TICK()
        {
            // With no sound loaded, the controls return to their idle state and the method returns
            // at once, so system.update is not called on those ticks.
            if (sound[_PrimaryChannelIndex] == null)
            {
                // Each button's Tag holds the state it last showed. Text, colour and font are
                // changed only when the Tag differs, which avoids creating a new Font on every
                // tick.
                if ((string)this.playButton.Tag != "Play")
                {
                    this.playButton.Tag = "Play";
                    this.playButton.Text = "4";
                }
                if ((string)this.pauseButton.Tag != "Pause")
                {
                    this.pauseButton.Tag = "Pause";
                    this.pauseButton.ForeColor = System.Drawing.Color.Black;
                    this.pauseButton.Font = new System.Drawing.Font(this.pauseButton.Font, FontStyle.Regular);
                }
                this.SetSpectrumTimer(false);
                return;
            }
            else
            {
                if (!this.m_IsPositioning)
                {
                    this.DrawPosBar();
                }

                // dontend is true only when reaching the end will move on to another track. Party
                // mode with a single listed item, Repeat mode and Stop mode clear it, so those
                // cases wait for the precise end rather than ending early.
                bool dontend = true;
                if (this.Settings.PartyMode && lstFiles.Items.Count == 1) dontend = false;
                if ((this.Settings.TrackMode == cSettings.TrackModes.Repeat) || (this.Settings.TrackMode == cSettings.TrackModes.Stop)) dontend = false;
                // With fade-in or fade-out-in crossfading, the track is ended early by the fade
                // time so the next one can overlap it. Example: a 180 s track with a 5 s fade time
                // calls EndOfTrack once the position reaches 175 s.
                if ((_FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeIn || _FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeOutIn) && dontend)
                {
                    TimeSpan pos = this.GetSongPos();
                    TimeSpan length = this.GetSongLength();
                    if (pos.TotalSeconds + this.GetFadeTime() >= length.TotalSeconds)
                    {
                        this.EndOfTrack(false, false);
                    }
                }
                else
                {
                    // Otherwise the end is detected by comparing the PCM sample position with
                    // GetSongLength_Precise.
                    uint pos = this.GetSongPos_Precise();
                    uint length = this.GetSongLength_Precise();

                    if (pos >= length)
                    {
                        this.EndOfTrack(false, false);
                    }

                }
                if (channel[this._PrimaryChannelIndex] != null)
                {
                    bool playing = false;
                    bool paused = false;
                    // The spectrum timer runs only while the channel is playing and not paused.
                    // The playing branch enables it, the paused branch disables it again, and the
                    // unpaused branch repeats the playing state.
                    channel[this._PrimaryChannelIndex].isPlaying(ref playing);
                    if (!playing)
                    {
                        if ((string)this.playButton.Tag != "Play")
                        {
                            this.playButton.Tag = "Play";
                            this.playButton.Text = "4";
                        }
                        this.SetSpectrumTimer(false);
                    }
                    else
                    {
                        if ((string)this.playButton.Tag != "Stop")
                        {
                            this.playButton.Tag = "Stop";
                            this.playButton.Text = "<";
                        }
                        this.SetSpectrumTimer(true);
                    }

                    channel[this._PrimaryChannelIndex].getPaused(ref paused);
                    if (!paused)
                    {
                        if ((string)this.pauseButton.Tag != "Pause")
                        {
                            this.pauseButton.Tag = "Pause";
                            this.pauseButton.ForeColor = System.Drawing.Color.Black;
                            this.pauseButton.Font = new System.Drawing.Font(this.pauseButton.Font, FontStyle.Regular);
                        }
                        this.SetSpectrumTimer(playing);
                    }
                    else
                    {
                        if ((string)this.pauseButton.Tag != "Resume")
                        {
                            this.pauseButton.Tag = "Resume";
                            this.pauseButton.ForeColor = System.Drawing.Color.Blue;
                            this.pauseButton.Font = new System.Drawing.Font(this.pauseButton.Font, FontStyle.Bold);
                        }
                        this.SetSpectrumTimer(false);
                    }
                }
                else
                {
                    if ((string)this.playButton.Tag != "Play")
                    {
                        this.playButton.Tag = "Play";
                        this.playButton.Text = "4";
                    }
                    if ((string)this.pauseButton.Tag != "Pause")
                    {
                        this.pauseButton.Tag = "Pause";
                        this.pauseButton.ForeColor = System.Drawing.Color.Black;
                        this.pauseButton.Font = new System.Drawing.Font(this.pauseButton.Font, FontStyle.Regular);
                    }
                    this.SetSpectrumTimer(false);
                }

            }
            if (system != null)
            {
                // Any failure from system.update is treated as fatal. The timer is stopped first
                // so no further ticks arrive while the message box is open, and then the
                // application exits.
                if (system.update() != FMOD.RESULT.OK)
                {
                    this.tmrFMOD.Enabled = false;
                    MessageBox.Show("FMOD error.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                }
            }
        }
        #endregion
        #region ResetRandomTrackObject
        /// <summary>
        /// Discards the random-play history and the list IDs it was tied to, so the next
        /// RandomTrack call starts a fresh history. RandomTrack returns early for an empty folder
        /// ID or a negative playlist ID, so these reset values never equal the list it compares
        /// them with. Icons are refreshed only when there was history to clear.
        /// </summary>
        private void ResetRandomTrackObject()
        {
            if (this.m_Random_PlayedTracks != null)
            {
                this.m_Random_PlayedTracks = null;
                this.m_Random_PlayedTracksPlayListID = -1;
                this.m_Random_PlayedTracksSystemListID = "";
                this.SetFileIcons();
            }
        }
        #endregion

        #region EndOfTrack
        /// <summary>
        /// This procedure handles the all
        ///  scenarios which can transpire when the
        ///  currently played track has entered its EOL (end of length)
        /// </summary>
        private void EndOfTrack(bool FromEOL, bool ExplicitNext)
        {
            // Decides what plays after the current track. In party mode the first party-list entry
            // is deleted and playback continues. Otherwise Settings.TrackMode decides, and
            // Settings.ListMode takes over through EndOfList at the end of a list. FromEOL is true
            // when EndOfList calls back in. ExplicitNext makes Repeat and Stop modes advance
            // instead of replaying or stopping.
            LCD_ANIM_OFFSET_X_DIR = 0;
            LCD_ANIM_OFFSET_Y_DIR = 0;
            cFileSystem clsFileSystem = new cFileSystem();
            if (this.Settings.PartyMode)
            {
                if (lstPartyMode.Items.Count > 0)
                {
                    int i;
                    // The first item of the party list is the one removed. Its Tag is a
                    // ';'-separated string whose fields 3 and 2 are passed to RemovePlaylistTrack.
                    // If the removal fails, nothing more happens.
                    string[] tagFields = ((string)lstPartyMode.Items[0].Tag).Split(new char[] { ';' });
                    int ind = -1;
                    // The selected row index is remembered so that, after the list reloads one row
                    // shorter, the selection moves up one row to follow the same entry as the rows
                    // shift. Example: with row 4 selected, row 3 is selected after the reload.
                    if (lstPartyMode.SelectedItems.Count != 0)
                        ind = lstPartyMode.SelectedItems[0].Index;

                    // delete current item from the DB ( yes just delete it simple as that, not like normal playlists
                    if (!clsFileSystem.RemovePlaylistTrack(Convert.ToInt32(tagFields[3]), Convert.ToInt32(tagFields[2]), this.Con))
                    {
                        return;
                    }

                    this.LoadFiles("2", true);
                    // The test ind > 0 skips this step when nothing, or the removed first row, was
                    // selected.
                    if (lstPartyMode.Items.Count > 0 && ind > 0)
                        if (lstPartyMode.Items.Count - 1 >= ind - 1)
                        {
                            lstPartyMode.Items[ind - 1].Selected = true;
                            lstPartyMode.Items[ind - 1].EnsureVisible();
                        }
                    // With the party list empty, the last-file settings are cleared and every
                    // sound and channel slot is emptied. The LCDs then prompt for tracks.
                    if (lstPartyMode.Items.Count == 0)
                    {
                        //clearing player...
                        this.Settings.LastFileID = "";
                        this.Settings.LastFileName = "";
                        this.Settings.LastFilePath = "";
                        for (i = 0; i < channel.Length; i++)
                        {
                            if (channel[i] != null)
                            {
                                channel[i] = null;
                            }
                            if (sound[i] != null)
                            {
                                sound[i].release();
                                sound[i] = null;
                            }
                        }
                        this.lcd1.DisplayText = " - PLEASE ADD TRACKS TO LIST - ";
                        this.lcd2.DisplayText = "";
                        this.lcd3.DisplayText = "";
                        this.lcd4.DisplayText = "";
                        this.lcd5.DisplayText = "";
                    }
                    else
                    {
                        this.PlayNextTrack();
                    }
                }
            }
            else
            {
                bool LastOne = false;
                // Random-list play and radio stations bypass the end-of-list logic entirely. The
                // history is cleared and RandomListRandomTrack draws a new track at every end of
                // track.
                if (this.Settings.TrackMode == cSettings.TrackModes.RandomTrackRandomList || this.Settings.RadioStationIndex > -1)
                {
                    this.ResetRandomTrackObject();
                    this.RandomListRandomTrack();
                    this.SetFileIcons();
                    return;
                }
                else if ((this.Settings.PlayingFromPlaylist && clsFileSystem.GetPlaylistLastID(this.Settings.LastPlaylistID, this.Con) == this.Settings.LastPlaylistFileID) ||
                   (!this.Settings.PlayingFromPlaylist && clsFileSystem.GetSystemFolderLastTrack(this.Settings.LastFolderID, this.m_FileListSort, false, this.Con) == this.Settings.LastFileID))
                {
                    // LastOne is true when the current track is the last entry of its playlist or
                    // folder in the current sort order. Playlists compare by entry ID and folders
                    // by file name.
                    LastOne = true;
                    this.StatusBar.Items[0].Text = "END OF " + (this.Settings.PlayingFromPlaylist ? "Playlist" : "SystemFolder") + " - DETECTED.";
                }
                else
                {
                    this.StatusBar.Items[0].Text = "Playing from " + (this.Settings.PlayingFromPlaylist ? "Playlist" : "SystemFolder");
                }
                switch (this.Settings.TrackMode)
                {
                    case cSettings.TrackModes.NextTrack:
                        this.ResetRandomTrackObject();
                        // At the last track, a natural end hands over to EndOfList; with ListMode
                        // NextList, PlayFirstTrack then runs as well. When FromEOL is set, the
                        // call came from EndOfList, so nothing is done at the last track and the
                        // two methods stop calling each other.
                        if (LastOne)
                        {
                            if (!FromEOL)
                            {
                                this.EndOfList();
                                if (this.Settings.ListMode == cSettings.ListModes.NextList)
                                {
                                    this.PlayFirstTrack();
                                }
                            }
                        }
                        else
                        {
                            // Traced with FromEOL set: after NextList changes LastFolderID,
                            // LastFileID still names a file of the old folder. LastOne is then
                            // normally false, and PlayNextTrack, not finding that file, wraps to
                            // the first file of the new folder.
                            this.PlayNextTrack();
                        }
                        break;

                    case cSettings.TrackModes.RandomTrack:
                        // RandomTrack returns false once every track of the list has been picked.
                        // That moves on through EndOfList unless this call already came from it.
                        if (!RandomTrack()) { if (!FromEOL) this.EndOfList(); }
                        this.SetFileIcons();
                        break;

                    case cSettings.TrackModes.Repeat:
                        this.ResetRandomTrackObject();
                        // Repeat replays the same track on a natural end. With ExplicitNext it
                        // advances instead, going through EndOfList first when at the last track.
                        if (ExplicitNext)
                        {
                            if (LastOne)
                            {
                                this.EndOfList();
                                this.PlayNextTrack();
                            }
                            else
                            {
                                this.PlayNextTrack();
                            }
                        }
                        else
                        {
                            this.Play(false);
                        }
                        break;

                    case cSettings.TrackModes.Stop:
                        this.ResetRandomTrackObject();
                        // Stop ends playback on a natural end. With ExplicitNext it advances the
                        // same way as Repeat.
                        if (ExplicitNext)
                        {
                            if (LastOne)
                            {
                                this.EndOfList();
                                this.PlayNextTrack();
                            }
                            else
                            {
                                this.PlayNextTrack();
                            }
                        }
                        else
                        {
                            this.Stop();
                        }
                        break;
                }
            }
        }
        #endregion

        #region CurrentPlayingListSelected
        private bool CurrentPlayingListSelected()
        {
            // Returns true when the first selected item of the current source's list box is the
            // list being played. Playlists compare the item's Tag as an int against
            // LastPlaylistID; folders compare it as a string against LastFolderID. With nothing
            // selected it returns false.
            bool selected = false;
            if (this.Settings.PlayingFromPlaylist)
            {
                if (lstPlayLists.SelectedItems.Count > 0)
                {
                    if (this.Settings.LastPlaylistID == (int)lstPlayLists.SelectedItems[0].Tag)
                    {
                        selected = true;
                    }
                }
            }
            else
            {
                if (lstSystemFolders.SelectedItems.Count > 0)
                {
                    if (this.Settings.LastFolderID == (string)lstSystemFolders.SelectedItems[0].Tag)
                    {
                        selected = true;
                    }
                }
            }
            return selected;
        }
        #endregion

        #region EndOfList
        private void EndOfList()
        {
            // Applies Settings.ListMode once a list is finished. NextList and RandomList switch
            // Settings to another list, and RepeatList keeps the same one. Each then calls
            // ResetRandomToCurrentPlaylist or ResetRandomToCurrentFolder and EndOfTrack with
            // FromEOL true, which never calls back into this method. Stop halts playback.
            switch (this.Settings.ListMode)
            {
                case cSettings.ListModes.NextList:
                    this.NextList();
                    if (this.Settings.PlayingFromPlaylist)
                    {
                        this.ResetRandomToCurrentPlaylist(false);
                    }
                    else
                    {
                        this.ResetRandomToCurrentFolder(false);
                    }
                    this.EndOfTrack(true, false);
                    // FindPlaying follows when the played list is the selected one or always-track
                    // is checked.
                    if (CurrentPlayingListSelected() || mnuAlwaysTrackPlaying.Checked) this.FindPlaying();
                    break;

                case cSettings.ListModes.RandomList:
                    if (this.Settings.PlayingFromPlaylist)
                    {
                        this.ResetRandomToCurrentPlaylist(false);
                    }
                    else
                    {
                        this.ResetRandomToCurrentFolder(false);
                    }
                    this.RandomList();
                    this.EndOfTrack(true, false);
                    this.SetFileIcons();
                    if (CurrentPlayingListSelected() || mnuAlwaysTrackPlaying.Checked) this.FindPlaying();
                    break;

                case cSettings.ListModes.RepeatList:
                    if (this.Settings.PlayingFromPlaylist)
                    {
                        this.ResetRandomToCurrentPlaylist(false);
                    }
                    else
                    {
                        this.ResetRandomToCurrentFolder(false);
                    }
                    this.EndOfTrack(true, false);
                    // RepeatList returns early, so unlike the two cases above it never calls
                    // FindPlaying.
                    return;

                case cSettings.ListModes.Stop:
                    this.Stop();
                    return;
            }
        }
        #endregion

        #region NextList
        private void NextList()
        {
            // Moves Settings to the folder or playlist after the current one, in the order
            // returned by GetDBFolders or GetPlaylists. It wraps to the first when the current one
            // is the last or absent. Folders are identified by FolderPath, which is what
            // LastFolderID holds. Example: with folders X, Y, Z and Z current, no successor is
            // found, so GetSystemFolderFirstFolder supplies X.
            cFileSystem clsFileSystem = new cFileSystem();
            List<cFolder> Folders;
            List<cPlaylist> Playlists;
            string newFolderPath = "";
            int newPlaylistID = -1;
            bool get_next = false;
            if (!this.Settings.PlayingFromPlaylist)
            {
                Folders = clsFileSystem.GetDBFolders("", false, this.Con);
                foreach (var item in Folders)
                {
                    if (get_next)
                    {
                        newFolderPath = item.FolderPath;
                        break;
                    }
                    if (item.FolderPath == this.Settings.LastFolderID)
                    {
                        get_next = true;
                    }
                }
                // An empty newFolderPath, or a newPlaylistID of -1 below, means no successor was
                // found.
                if (newFolderPath.Length > 0)
                {
                    this.Settings.LastFolderID = newFolderPath;
                    return;
                }
                this.Settings.LastFolderID = clsFileSystem.GetSystemFolderFirstFolder("", false, this.Con);
            }
            else
            {
                Playlists = clsFileSystem.GetPlaylists(this.Con);
                foreach (var item in Playlists)
                {
                    if (get_next)
                    {
                        newPlaylistID = item.PlaylistID;
                        break;
                    }
                    if (item.PlaylistID == this.Settings.LastPlaylistID)
                    {
                        get_next = true;
                    }
                }
                if (newPlaylistID > -1)
                {
                    this.Settings.LastPlaylistID = newPlaylistID;
                    return;
                }
                this.Settings.LastPlaylistID = clsFileSystem.GetPlaylistFirstPlaylistID(this.Con);
            }
        }
        #endregion

        #region PreviousList
        private void PreviousList()
        {
            // Works like NextList in reverse. newFolderPath or newPlaylistID trails one entry
            // behind the loop, so it holds the predecessor when the current list is reached.
            // Example: X, Y, Z with Y current gives X. With X current the loop breaks at once,
            // nothing is stored, and the last list is fetched instead. If the current list is
            // absent, the trailing value ends as the final entry.
            cFileSystem clsFileSystem = new cFileSystem();
            List<cFolder> Folders;
            List<cPlaylist> Playlists;
            string newFolderPath = "";
            int newPlaylistID = -1;
            if (!this.Settings.PlayingFromPlaylist)
            {
                Folders = clsFileSystem.GetDBFolders("", false, this.Con);
                foreach (var item in Folders)
                {
                    if (item.FolderPath == this.Settings.LastFolderID)
                    {
                        break;
                    }
                    newFolderPath = item.FolderPath;
                }
                if (newFolderPath.Length > 0)
                {
                    this.Settings.LastFolderID = newFolderPath;
                    return;
                }
                this.Settings.LastFolderID = clsFileSystem.GetSystemFolderLastFolder("", false, this.Con);
            }
            else
            {
                Playlists = clsFileSystem.GetPlaylists(this.Con);
                foreach (var item in Playlists)
                {
                    if (item.PlaylistID == this.Settings.LastPlaylistID)
                    {
                        break;
                    }
                    newPlaylistID = item.PlaylistID;
                }
                if (newPlaylistID > -1)
                {
                    this.Settings.LastPlaylistID = newPlaylistID;
                    return;
                }
                this.Settings.LastPlaylistID = clsFileSystem.GetPlaylistLastPlaylistID(this.Con);
            }
        }
        #endregion

        #region RandomList
        private void RandomList()
        {
            // Picks a random folder or playlist other than the current one and stores it in
            // Settings. The do-while redraws until the pick differs and runs only when there is
            // more than one entry. With one entry or none, the current folder or playlist ID stays
            // as it is.
            cFileSystem clsFileSystem = new cFileSystem();
            List<cFolder> Folders;
            List<cPlaylist> Playlists;
            if (!this.Settings.PlayingFromPlaylist)
            {
                Folders = clsFileSystem.GetDBFolders("", false, this.Con);
                if (Folders.Count > 1)
                {
                    cFolder tempFolder;
                    do
                    {
                        tempFolder = Folders[this._RandomObj.Next(Folders.Count)];
                    }
                    while (tempFolder.FolderPath == this.Settings.LastFolderID);
                    this.Settings.LastFolderID = tempFolder.FolderPath;
                }
            }
            else
            {
                Playlists = clsFileSystem.GetPlaylists(this.Con);
                int newID = 0;
                if (Playlists.Count > 1)
                {
                    do
                    {
                        // A playlist is drawn from the list, so IDs with gaps are no problem; the
                        // redraw loop makes sure the pick differs from the current ID.
                        newID = Playlists[this._RandomObj.Next(Playlists.Count)].PlaylistID;
                    }
                    while (newID == this.Settings.LastPlaylistID);
                }
                else
                {
                    newID = this.Settings.LastPlaylistID;
                }
                this.Settings.LastPlaylistID = newID;
            }

        }
        #endregion

        #region SetFileIcons
        /// <summary>
        /// Sets Icons for tracks in list
        /// (small optimization)
        /// </summary>
        private void SetFileIcons()
        {
            // Without a random history, every row gets image 0.
            if (m_Random_PlayedTracks == null)
            {
                for (int i = 0; i < lstFiles.Items.Count; i++)
                {
                    if (lstFiles.Items[i].ImageIndex != 0)
                    {
                        lstFiles.Items[i].ImageIndex = 0;
                    }
                }
                return;
            }
            else
            {
                // With a history, rows are marked only when lstFiles shows the list being played:
                // image 3 for tracks already picked, image 0 for the rest. Playlist rows compare
                // Tag field 2 with the stored entry-ID strings; folder rows compare Tag field 1
                // with the stored file names. These are the keys RandomTrack adds.
                if (CurrentPlayingListSelected())
                {
                    for (int i = 0; i < lstFiles.Items.Count; i++)
                    {
                        if (this.Settings.PlayingFromPlaylist)
                        {
                            if (m_Random_PlayedTracks.IndexOf(((string)lstFiles.Items[i].Tag).Split(new char[] { ';' })[2]) > -1)
                            {
                                if (lstFiles.Items[i].ImageIndex != 3)
                                {
                                    lstFiles.Items[i].ImageIndex = 3;
                                }
                            }
                            else
                            {
                                if (lstFiles.Items[i].ImageIndex != 0)
                                {
                                    lstFiles.Items[i].ImageIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            if (m_Random_PlayedTracks.IndexOf(((string)lstFiles.Items[i].Tag).Split(new char[] { ';' })[1]) > -1)
                            {
                                if (lstFiles.Items[i].ImageIndex != 3)
                                {
                                    lstFiles.Items[i].ImageIndex = 3;
                                }
                            }
                            else
                            {
                                if (lstFiles.Items[i].ImageIndex != 0)
                                {
                                    lstFiles.Items[i].ImageIndex = 0;
                                }
                            }
                        }
                    }
                }
            }
            // The final Refresh is reached only on this path, because the no-history branch
            // returns before it.
            this.lstFiles.Refresh();
        }
        #endregion

        #region RandomTrack
        private bool RandomTrack()
        {
            // Plays a random track from the current list that has not been picked since the
            // history was last reset. It returns false when the list is unavailable or no unpicked
            // tracks are left, which is the signal EndOfTrack uses to call EndOfList. The
            // m_Random_PlayedTracks history belongs to one list, so switching folder or playlist
            // starts a new one.
            cFileSystem clsFileSystem = new cFileSystem();
            cFolder clsFolder;
            List<cFile> Files;

            if (!this.Settings.PlayingFromPlaylist)
            {
                if (this.Settings.LastFolderID.Length == 0) return false;
                // The history restarts whenever the folder differs from the one it was built for.
                // Otherwise the database is asked how many files remain outside the history, and 0
                // ends random play for this list.
                if (m_Random_PlayedTracksSystemListID != this.Settings.LastFolderID)
                {
                    this.m_Random_PlayedTracks = new ArrayList();
                    m_Random_PlayedTracksSystemListID = this.Settings.LastFolderID;
                }
                else
                {
                    if (this.m_Random_PlayedTracks.Count > 0)
                    {
                        if (clsFileSystem.GetSystemFolderFilesLeft(this.Settings.LastFolderID, this.m_Random_PlayedTracks, this.Con) == 0)
                        {
                            return false;
                        }
                    }
                }
                clsFolder = clsFileSystem.GetDBFolder(this.Settings.LastFolderID, this.Con);
                if (clsFolder == null) return false;
                Files = clsFolder.GetDBFiles(m_FileListSort, false, this.Con);
                if (Files == null) return false;
            }
            else
            {
                if (this.Settings.LastPlaylistID < 0) return false;
                if (m_Random_PlayedTracksPlayListID != this.Settings.LastPlaylistID)
                {
                    this.m_Random_PlayedTracks = new ArrayList();
                    m_Random_PlayedTracksPlayListID = this.Settings.LastPlaylistID;
                }
                else
                {
                    if (this.m_Random_PlayedTracks.Count > 0)
                    {
                        if (clsFileSystem.GetPlaylistFilesLeft(this.Settings.LastPlaylistID, this.m_Random_PlayedTracks, this.Con) == 0)
                        {
                            return false;
                        }
                    }
                }

                clsFolder = new cFolder();
                Files = clsFolder.GetDBPlaylistFiles(this.Settings.LastPlaylistID, m_PlaylistSort, this.Con);
                if (Files == null) return false;
                if (Files.Count == 0) return false;
                if (this.Settings.LastPlaylistID == 0) { MessageBox.Show("Fatal error, we need to investigate this!"); }
            }

            cFile tempFile;
            // The track playing now is skipped only while another unplayed track is left; when it
            // is the only one left, it is picked again rather than drawing for ever.
            bool OtherLeft;
            // Example: files A, B, C with A playing and B already picked. OtherLeft is true
            // because C is unpicked, so draws of A or B are rejected until C comes up. Playlist
            // entries are keyed by their ID as a string, and folder files by file name. A
            // single-file list accepts its only file at once.
            if (this.Settings.PlayingFromPlaylist)
            {
                OtherLeft = Files.Exists(f => f.FileName != this.Settings.LastFileID && m_Random_PlayedTracks.IndexOf(f.ID.ToString()) < 0);
                do
                {
                    tempFile = Files[this._RandomObj.Next(Files.Count)];
                }
                while (Files.Count > 1 && ((OtherLeft && tempFile.FileName == this.Settings.LastFileID) || m_Random_PlayedTracks.IndexOf(tempFile.ID.ToString()) > -1));
            }
            else
            {
                OtherLeft = Files.Exists(f => f.FileName != this.Settings.LastFileID && m_Random_PlayedTracks.IndexOf(f.FileName) < 0);
                do
                {
                    tempFile = Files[this._RandomObj.Next(Files.Count)];
                }
                while (Files.Count > 1 && ((OtherLeft && tempFile.FileName == this.Settings.LastFileID) || m_Random_PlayedTracks.IndexOf(tempFile.FileName) > -1));
            }

            HandleFileSelect(tempFile.FolderPath, tempFile.FileName, false, tempFile.ID, true);

            if (this.Settings.PlayingFromPlaylist)
            {
                // The pick is recorded in the same key form that the draw loop and SetFileIcons
                // look up.
                this.m_Random_PlayedTracks.Add(tempFile.ID.ToString());
                if ((int)lstFiles.Tag == this.Settings.LastPlaylistID || mnuAlwaysTrackPlaying.Checked)
                {
                    this.FindPlaying();
                }
            }
            else
            {
                this.m_Random_PlayedTracks.Add(tempFile.FileName);
                if ((int)lstFiles.Tag == clsFolder.ID || mnuAlwaysTrackPlaying.Checked)
                {
                    this.FindPlaying();
                }
            }
            return true;
        }
        #endregion
        #region RandomListRandomTrack
        private void RandomListRandomTrack()
        {
            // Plays a random track from a wider pool. In folder mode, _RandomRadioTracks is loaded
            // from GetRandomTracks, for the selected radio station when one is set and with null
            // otherwise. Each call removes and plays one random entry, so no track repeats until
            // the pool runs out. The empty pool is set to null so the next call loads it again. In
            // playlist mode a random playlist is chosen, then a random track in it.
            if (!this.Settings.PlayingFromPlaylist)
            {
                if (_RandomRadioTracks == null)
                {
                    cFileSystem clsFileSystem = new cFileSystem();
                    if (this.Settings.RadioStationIndex != -1)
                    {
                        _RandomRadioTracks = clsFileSystem.GetRandomTracks(this._RadioStations[this.Settings.RadioStationIndex], this.Con);
                    }
                    else
                    {
                        _RandomRadioTracks = clsFileSystem.GetRandomTracks(null, this.Con);
                    }
                }
                if (_RandomRadioTracks.Count > 0)
                {
                    // Example: a pool of 3 gives an index from 0 to 2. That entry is removed, the
                    // status bar reports 2 left, and the pool is dropped after the third call.
                    int _index = this._RandomObj.Next(_RandomRadioTracks.Count);
                    cFile tempFile = _RandomRadioTracks[_index];
                    _RandomRadioTracks.RemoveAt(_index);
                    this.StatusBarStripA.Text = _RandomRadioTracks.Count.ToString() + " matching tracks left in Push-Pop stack. (Radio-list)";
                    if (_RandomRadioTracks.Count == 0) _RandomRadioTracks = null;
                    if (tempFile != null)
                    {
                        // LastFolderID is set to the track's folder so that later folder-based
                        // steps, such as EndOfTrack's checks, work on the folder holding the
                        // playing track.
                        this.Settings.LastFolderID = tempFile.FolderPath;
                        HandleFileSelect(tempFile.FolderPath, tempFile.FileName, false, -1, true);

                        if ((int)lstFiles.Tag == tempFile.ID || mnuAlwaysTrackPlaying.Checked)
                        {
                            this.FindPlaying();
                        }
                    }
                }
            }
            else
            {
                // When RandomList changes the playlist, RandomTrack sees a new ID and starts a
                // fresh history. With a single playlist the history carries on.
                RandomList();
                RandomTrack();
            }
        }
        #endregion
        #endregion
    }
}
