/*
 * Keeps the main window's lists, mode buttons and status bar in step with the music database and
 * the saved settings. OpenCon opens the shared Con connection, and every database call below goes
 * through it. ScanFolders counts files, removes or wipes database entries, then scans the paths
 * while FS_NewFile and FS_NewFolder report progress and pass back the stop flag; afterwards it
 * rebuilds the playlist and folder lists. LoadFiles fills lstFiles, and the party list, from a
 * folder or a playlist, writing each row's Tag as semicolon-separated fields that FindPlaying and
 * FindFile split again. On close, CloseCon and SaveSettings persist the layout, settings, radio
 * stations and colour schemes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using vbAccelerator.Components.HotKey;
using System.Drawing.Drawing2D;
using System.Data.OleDb;
using System.Collections;
using TagLib;

namespace Universal_JukeBox
{
	public partial class frmMain : HotKeyForm
	{
		
		/// <summary>
		/// Party mode takes precedence over everything else; otherwise a non-negative
		/// RadioStationIndex puts both buttons into radio mode, and only without a station do the
		/// track and list modes set the captions.
		/// </summary>
		private void ShowPlayMode()
		{
			if (Settings.PartyMode) {
				cmdTrackMode.Text = "Next";
				cmdListMode.Text = "Clear";
				lcd4.DisplayText = "Party-Mode";
			} else {
				if (Settings.RadioStationIndex < 0) {
					switch (Settings.TrackMode) {
						case cSettings.TrackModes.NextTrack:
							cmdTrackMode.Text = "Next";
							break;
						case cSettings.TrackModes.RandomTrack:
							cmdTrackMode.Text = "Random";
							break;
						case cSettings.TrackModes.RandomTrackRandomList:
							cmdTrackMode.Text = "Random (auto)";
							break;
						case cSettings.TrackModes.Repeat:
							cmdTrackMode.Text = "Repeat";
							break;
						case cSettings.TrackModes.Stop:
							cmdTrackMode.Text = "Stop";
							break;
						default:
							cmdTrackMode.Text = "Unknown Enum";
							break;
					}
					// RandomTrackRandomList also chooses the next list, so the list mode is not
					// shown and the list button mirrors the track button.
					if (Settings.TrackMode != cSettings.TrackModes.RandomTrackRandomList) {
						switch (Settings.ListMode) {
							case cSettings.ListModes.NextList:
								cmdListMode.Text = "Next";
								break;
							case cSettings.ListModes.RandomList:
								cmdListMode.Text = "Random";
								break;
							case cSettings.ListModes.RepeatList:
								cmdListMode.Text = "Repeat";
								break;
							case cSettings.ListModes.Stop:
								cmdListMode.Text = "Stop";
								break;
							default:
								cmdListMode.Text = "Unknown Enum";
								break;
						}
					} else {
						cmdListMode.Text = "Random (auto)";
					}
					cmdTrackMode.Enabled = true;
					cmdListMode.Enabled = true;
					// Uses the button captions just set, e.g. NextTrack with RepeatList gives
					// "EOT-EOL:NEXT, REPEAT".
					lcd4.DisplayText = ("EOT-EOL:" + cmdTrackMode.Text + ", " + cmdListMode.Text).ToUpper();
					if (Settings.TrackMode == cSettings.TrackModes.RandomTrackRandomList) {
						picRadio.Image = Universal_JukeBox.Properties.Resources.radio_recycle;
					} else {
						picRadio.Image = Universal_JukeBox.Properties.Resources.radio_logo;
					}
				} else {
					cmdTrackMode.Text = "Radio (auto)";
					cmdListMode.Text = "Radio (auto)";
					// Both buttons are disabled while a radio station drives playback, and the
					// station entry is looked up by RadioStationIndex in _RadioStations.
					cmdTrackMode.Enabled = false;
					cmdListMode.Enabled = false;
					lcd4.DisplayText = ("RADIO:" + this._RadioStations[Settings.RadioStationIndex].StationName + " (" + this._RadioStations[Settings.RadioStationIndex].NumberOfTracks + " tracks)").ToUpper();
				}
			}
		}
		
		/// <summary>
		/// Writes tmrSpectrum.Enabled only when the requested state differs from the current one.
		/// </summary>
		public void SetSpectrumTimer(bool enabled)
		{
			if (enabled) {
				if (!tmrSpectrum.Enabled) {
					tmrSpectrum.Enabled = true;
				}
			} else if (tmrSpectrum.Enabled) {
				tmrSpectrum.Enabled = false;
			}
		}
		
		/// <summary>
		/// Opens the Jet OLE DB connection into the shared Con field and returns false when the
		/// database cannot be used, whether it failed to open, the user declined an upgrade, or the
		/// upgrade failed.
		/// </summary>
		private bool OpenCon()
		{
			try {
				string ConString;
				
				ConString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + m_DatabasePath + "';";
				Con = new OleDbConnection(ConString);
				Con.Open();
				// An outdated database is closed again unless the user agrees to upgrade, so
				// callers only go on with a current schema.
				if (cDBMaintenance.NeedsUpgrade(ref Con)) {
					if (MessageBox.Show("This database needs to be upgraded to version " + cDBMaintenance.DB_VERSION.ToString() + ".\n\nYou should always make a backup of the database, before trying to upgrade it.\n\nDo you want to upgrade the datbase now?", "Upgrade database?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) {
						Con.Close();
						return false;
					}

					// UpgradeDatabase signals success with null; any other value is an error text
					// shown to the user.
					string Result = cDBMaintenance.UpgradeDatabase(ref Con);
					if (Result == null) {
						MessageBox.Show("The Database was successfully upgraded to version " + cDBMaintenance.DB_VERSION.ToString() + ".", "Database Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return true;
					} else {
						MessageBox.Show("Error upgrading database!\n\n" + Result + "\n\nPlease check that you have permissions to access the file.", "Upgrade Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Con.Close();
						return false;
					}
				}
				return true;
			} catch (Exception ex) {
				// Any exception while opening or upgrading ends up here and reports the path and
				// the message.
				MessageBox.Show("Unable to open connection to '" + this.m_DatabasePath + "'" + Environment.NewLine + ex.Message, "Error opening database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Returns true when there is nothing to close (no connection, or one already closed) and
		/// false only if Close or Dispose throws.
		/// </summary>
		private bool CloseCon()
		{
			if (Con == null) {
				return true;
			}

			if (Con.State == System.Data.ConnectionState.Closed) {
				return true;
			}

			try {
				Con.Close();
				Con.Dispose();
				GC.Collect();
				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// The short overloads scan the enabled settings paths recursively, with ClearPlaylists
		/// false in the first.
		/// </summary>
		private void ScanFolders(cFileSystem.ScanModes SM)
		{
			ScanFolders(SM, null, true, false);
		}

		private void ScanFolders(cFileSystem.ScanModes SM, bool ClearPlaylists)
		{
			ScanFolders(SM, null, true, ClearPlaylists);
		}

		/// <summary>
		/// Paths null means "use the enabled paths from Settings"; the three lists are emptied
		/// first because the database changes underneath them, and the finally block always refills
		/// them.
		/// </summary>
		private void ScanFolders(cFileSystem.ScanModes SM, ArrayList Paths, bool Recursive, bool ClearPlaylists)
		{

			// Recorded before Paths is replaced from the settings, so the removal step below can
			// still tell that no explicit paths were passed.
			bool NoPaths = (Paths == null);

			cFileSystem FileSystem;
			cFilesAndFolders Scan = null;
			cFilesAndFolders AllScans = new cFilesAndFolders();

			cFileSystem.RemoveInformation Removed = new cFileSystem.RemoveInformation();

			Cursor = Cursors.WaitCursor;
			lstSystemFolders.Items.Clear();
			lstFiles.Items.Clear();
			lstPlayLists.Items.Clear();
			
			try {
				m_StopScan = false;
				m_FilesProgress = 0;
			
				StatusBarStripA.Text = "Estimating files to scan...";
				Application.DoEvents();

				FileSystem = new cFileSystem(true);
							
				//IF No Paths is specified THEN use paths from settings
				if (Paths == null) {
					ArrayList FullPaths = new ArrayList();
					// ScanPathsEnabled and ScanPaths are parallel lists matched by index.
					for (int i = 0; i <= Settings.ScanPathsEnabled.Count - 1; i++) {
						if ((bool)(Settings.ScanPathsEnabled[i])) {
							FullPaths.Add(Settings.ScanPaths[i]);
						}
					}
					Paths = GetUniqueScanArray(FullPaths);
				}

				//Count Folders and Files
				for (int i = 0; i <= Paths.Count - 1; i++) {
					// The counting pass only feeds the progress bar and the summary; a null result
					// for a path is skipped.
					Scan = FileSystem.CountFoldersAndFiles((string)Paths[i], ScanExt, Recursive, SM, Con);
					if (Scan != null) {
						AllScans.Files += Scan.Files;
						AllScans.Folders += Scan.Folders;
						AllScans.TotalBytes += Scan.TotalBytes;
					}
				}
				m_TotalFiles = AllScans.Files;
				// m_TotalFiles is also read by FS_NewFile for the percentage and the estimated end
				// time.
				StatusProgress.Maximum = m_TotalFiles;
				StatusProgress.Minimum = 0;
				StatusProgress.Value = 0;
				StatusProgress.Visible = true;
				Application.DoEvents();
				// Subscribed only after counting, so only the removal and scan calls below can
				// reach FS_NewFolder and FS_NewFile.
				FileSystem.NewFolder += FS_NewFolder;
				FileSystem.NewFile += FS_NewFile;


				// Incremental modes prune entries for files that no longer exist; smComplete wipes
				// the database via ClearDB, passing ClearPlaylists along, and rescans everything.
				if (SM != cFileSystem.ScanModes.smComplete) {
					if (ClearPlaylists) {
						FileSystem.ClearPlaylists(Con);
					}
					StatusBarStripA.Text = "Removing non-existing files from database...";
					Application.DoEvents();
                    if (NoPaths)
                    {
						
						//Remove all as there are no paths
						Removed = FileSystem.RemoveNonExistingFilesFromDB(Settings.ScanPaths, Settings.ScanPathsEnabled, null, Con);
					} else {
						//Only remove the given paths
						for (int i = 0; i <= Paths.Count - 1; i++) {
							// Each call overwrites Removed, so after the loop it holds the counts
							// from the last path only, and those are what the final status text
							// reports.
							Removed = FileSystem.RemoveNonExistingFilesFromDB(Settings.ScanPaths, Settings.ScanPathsEnabled, (string)Paths[i], Con);
						}
					}
				} else {
					FileSystem.ClearDB(Con, ClearPlaylists);
				}
				
				// Reset here so the rate shown by FS_NewFile and computed below measures only the
				// scan, not the counting and removal.
				StartTime = DateTime.Now;
				// Cleared so the error dialog lists only problems from this scan.
				FileSystem.FileErrors.Clear();
				StatusBarStripA.Text = "Scanning for changes...";
				Application.DoEvents();
				
				//Do the actual full search
				if (Paths != null) {
					for (int i = 0; i <= Paths.Count - 1; i++) {
						FileSystem.ScanPath((string)Paths[i], ScanExt, Recursive, Con, SM);
					}
				}
								
				//do we have errors?
				if (FileSystem.FileErrors.Count > 0) {
					frmFileErrors frmErrors = new frmFileErrors();
					for (int i = 0; i <= FileSystem.FileErrors.Count - 1; i++) {
						ListViewItem lvErrors = new ListViewItem(FileSystem.FileErrors[i].FilePath);
						lvErrors.SubItems.Add(FileSystem.FileErrors[i].FileProblem);
						frmErrors.lstErrors.Items.Add(lvErrors);
					}
					frmErrors.ShowDialog(this);
					frmErrors.Dispose();
				}
				
				StatusProgress.Visible = false;
				string FPS;
				TimeSpan TotalDuration = DateTime.Now - StartTime;
				FPS = (m_FilesProgress / TotalDuration.TotalSeconds).ToString("0.00") + " f/s";
				// The finally block replaces this text once the lists are reloaded.
				StatusBarStripA.Text = AllScans.Files + " file" + (((AllScans.Files > 1)) ? "s" : "") + "  in " + AllScans.Folders + " folder" + (((AllScans.Folders > 1)) ? "s" : "") + " (" + FileSystem.ConvBytes(AllScans.TotalBytes) + " - " + FPS + ") Successfully added.";

			} catch (Exception ex) {
				// The error is only shown; the finally block still reloads the lists and resets
				// the cursor.
				MessageBox.Show(ex.Message);
			} finally {
				m_LastFolderID = "";
				StatusBarStripA.Text = "Reloading folders....";
				Application.DoEvents();
				LoadPlaylists();
				LoadSystemFolders();
				Cursor = Cursors.Default;
				StatusBarStripA.Text = AllScans.Files + " file" + (((AllScans.Files > 1)) ? "s" : "") + " in " + AllScans.Folders + " folder" + (((AllScans.Folders > 1)) ? "s" : "") + " added. And (" + Removed.Files + " file" + (((Removed.Files > 1)) ? "s" : "") + " and " + Removed.Folders + " folder" + (((Removed.Folders > 1)) ? "s" : "") + " removed.)";
			}
		}
		
		public void LoadPlaylists()
		{
			LoadPlaylists(-1);
		}
		
		/// <summary>
		/// With -1 the whole playlist list is rebuilt; with a playlist ID only that row's count and
		/// size columns are refreshed, and its files are reloaded when it is the selected row.
		/// </summary>
		public void LoadPlaylists(int OnlyUpdateCountFor_ID)
		{
			cFileSystem FS = new cFileSystem();
			if (OnlyUpdateCountFor_ID > -1) {
				cPlaylist Playlist = FS.GetPlaylist(OnlyUpdateCountFor_ID, Con);
				for (int i = 0; i <= (lstPlayLists.Items.Count - 1); i++) {
					if ((int)(lstPlayLists.Items[i].Tag) == OnlyUpdateCountFor_ID) {
						lstPlayLists.Items[i].SubItems[1].Text = Playlist.FilesCount.ToString();
						lstPlayLists.Items[i].SubItems[2].Text = Playlist.WavSizeText;
						if (lstPlayLists.SelectedItems.Count == 1) {
							// Both Tags are typed object, so == compares references, which holds
							// when the single selected item is this same row.
							if (lstPlayLists.SelectedItems[0].Tag == lstPlayLists.Items[i].Tag) {
								LoadSelectedPlaylist((int)(lstPlayLists.Items[i].Tag));
							}
						} else if (Settings.PartyMode) {
							LoadSelectedPlaylist((int)(lstPlayLists.Items[i].Tag));
						}
						break;
					}
				}
			} else {
				List<cPlaylist> PlayLists = FS.GetPlaylists(Con);
				lstPlayLists.Items.Clear();
				foreach (cPlaylist Playlist in PlayLists) {
					ListViewItem lvPlayLists = lstPlayLists.Items.Add(Playlist.PlaylistName, 2);
					lvPlayLists.SubItems.Add(Playlist.FilesCount.ToString());
					lvPlayLists.SubItems.Add(Playlist.WavSizeText);
					// The Tag holds the playlist ID as an int, which FindPlaying and the update
					// branch above cast back.
					lvPlayLists.Tag = Playlist.PlaylistID;
				}
			}
		}

		private void LoadSystemFolders()
		{
			// BeginUpdate and EndUpdate stop the list from redrawing after every added item.
			lstSystemFolders.BeginUpdate();
			lstSystemFolders.Items.Clear();
			cFileSystem FS = new cFileSystem();

			List<cFolder> Folders = FS.GetDBFolders("", false, Con);
			foreach (cFolder oFolder in Folders) {
				ListViewItem lvFolders = new ListViewItem(oFolder.FolderName);
				lvFolders.SubItems.Add(oFolder.NumberOfFiles.ToString());
				lvFolders.SubItems.Add(oFolder.FolderSizeFormatted);
				lvFolders.SubItems.Add(oFolder.FolderPath);

				// A three-character path such as "C:\" is treated as a drive root and gets an icon
				// for its drive type; any other folder gets image 1.
				if (oFolder.FolderPath.Length == 3) {
					DriveInfo DrvInfo = new DriveInfo(oFolder.FolderPath);
					switch (DrvInfo.DriveType) {
						case System.IO.DriveType.CDRom:
							lvFolders.ImageIndex = 4;
							break;
						case System.IO.DriveType.Fixed:
							lvFolders.ImageIndex = 6;
							break;
						case System.IO.DriveType.Network:
							lvFolders.ImageIndex = 7;
							break;
						case System.IO.DriveType.Removable:
							lvFolders.ImageIndex = 5;
							break;
						default:
							lvFolders.ImageIndex = 1;
							break;
					}
				} else {
					lvFolders.ImageIndex = 1;
				}
				// The folder path doubles as the folder ID that FindPlaying and FindFile match
				// against.
				lvFolders.Tag = oFolder.FolderPath;
				lstSystemFolders.Items.Add(lvFolders);
			}
			lstSystemFolders.EndUpdate();
		}

		/// <summary>
		/// Selects the given folder in the folder list, which loads its files.
		/// </summary>
		private void _SelectFolderItem(ListViewItem Item)
		{
			// Clearing first leaves this item as the only selection.
			lstSystemFolders.SelectedItems.Clear();
			Item.Selected = true;
			Item.EnsureVisible();
		}

		/// <summary>
		/// Returns true only when both the container (folder or playlist) and the file row were
		/// found and selected.
		/// </summary>
		private bool FindPlaying()
		{
			int Results = 0;
			if (!Settings.PlayingFromPlaylist) {
				for (int i = 0; i <= lstSystemFolders.Items.Count - 1; i++) {
					if ((string)(lstSystemFolders.Items[i].Tag) == Settings.LastFolderID) {
						lstFiles.SelectedItems.Clear();
						lstSystemFolders.Items[i].Selected = true;
						lstSystemFolders.Items[i].EnsureVisible();
						Results += 1;
						break;
					}
				}
				// Relies on lstFiles already holding the rows of the folder selected above.
				for (int i = 0; i <= lstFiles.Items.Count - 1; i++) {
					// Field 1 of the row Tag is the file name, so LastFileID is matched against
					// file names.
					if (Settings.LastFileID == ((string)(lstFiles.Items[i].Tag)).Split(new char[] { ';' })[1]) {
						lstFiles.SelectedItems.Clear();
						lstFiles.Items[i].Selected = true;
						lstFiles.Items[i].EnsureVisible();
						Results += 1;
						break;
					}
				}

				if (Results == 2) {
					return true;
				} else {
					return false;
				}

			} else {
				for (int i = 0; i <= lstPlayLists.Items.Count - 1; i++) {
					if ((int)(lstPlayLists.Items[i].Tag) == Settings.LastPlaylistID) {
						lstPlayLists.Items[i].Selected = true;
						lstPlayLists.Items[i].EnsureVisible();
						Results += 1;
						break;
					}
				}
				for (int i = 0; i <= lstFiles.Items.Count - 1; i++) {
					// Field 2 is the playlist file ID; folder rows carry -1 there.
					if (Settings.LastPlaylistFileID == Convert.ToInt32(((string)(lstFiles.Items[i].Tag)).Split(new char[] { ';' })[2])) {
						lstFiles.SelectedItems.Clear();
						lstFiles.Items[i].Selected = true;
						lstFiles.Items[i].EnsureVisible();
						Results += 1;
						break;
					}
				}
				if (Results == 2) {
					return true;
				} else {
					return false;
				}
			}
		}

		/// <summary>
		/// Same two-step search as the folder branch of FindPlaying, using the given IDs instead of
		/// the saved ones; the folder ID is the folder path stored in each folder row's Tag.
		/// </summary>
		public bool FindFile(string FileID, string FolderID)
		{
			int Results = 0;
			for (int i = 0; i <= lstSystemFolders.Items.Count - 1; i++) {
				if ((string)(lstSystemFolders.Items[i].Tag) == FolderID) {
					lstFiles.SelectedItems.Clear();
					lstSystemFolders.Items[i].Selected = true;
					lstSystemFolders.Items[i].EnsureVisible();
					Results += 1;
					break;
				}
			}
			for (int i = 0; i <= lstFiles.Items.Count - 1; i++) {
				if (((string)(lstFiles.Items[i].Tag)).Split(new char[] { ';' })[1] == FileID) {
					lstFiles.SelectedItems.Clear();
					lstFiles.Items[i].Selected = true;
					lstFiles.Items[i].EnsureVisible();
					Results += 1;
					break;
				}
			}
			if (Results == 2) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// For a playlist FolderID is a numeric playlist ID and the list accepts drops; for a
		/// folder it is the folder path and drops are off.
		/// </summary>
		private void LoadFiles(string FolderID, bool isPlayList)
		{
			int PlayListIDInt = 0;

			cFileSystem FS = new cFileSystem();
			cFolder oFolder;
			List<cFile> Files;


			lstFiles.Items.Clear();
			lstFiles.Groups.Clear();
			lstPartyMode.Items.Clear();

			if (isPlayList) {
				PlayListIDInt = Convert.ToInt32(FolderID);
				oFolder = new cFolder("", 0, 0m, 0, "");
				Files = oFolder.GetDBPlaylistFiles(Convert.ToInt32(FolderID), m_PlaylistSort, Con);
				lstFiles.Tag = Convert.ToInt32(FolderID);
				lstFiles.AllowDrop = true;
			} else {
				Files = new List<cFile>();
				oFolder = FS.GetDBFolder(FolderID, Con);
				if (oFolder != null) {
					Files = oFolder.GetDBFiles(m_FileListSort, false, Con);
					// When the folder is not found the file list stays empty and lstFiles.Tag
					// keeps its previous value.
					lstFiles.Tag = oFolder.ID;
				}
				lstFiles.AllowDrop = false;
			}

			// A null result ends the method early, so UpdatePartyTimes and SetFileIcons are not
			// run.
			if (Files == null) {
				return;
			}
            
			int i = 0;
			foreach (cFile oFile in Files) {
                i++;
                // Only playlist ID 2 fills the party list, and only in party mode; PlayListIDInt
                // is 0 for folders, so folder loads never reach it.
                if (PlayListIDInt == 2 & Settings.PartyMode) {
                    // The 1-based row number is zero-padded, e.g. 7 becomes "0007".
                    ListViewItem lvPartyFiles = new ListViewItem(i.ToString("0000"));
					lvPartyFiles.SubItems.Add(oFile.Attributes.Title);
					lvPartyFiles.SubItems.Add(oFile.Attributes.Album);
					lvPartyFiles.SubItems.Add(oFile.Attributes.Artist);
					lvPartyFiles.SubItems.Add(oFile.Attributes.Genre);
					lvPartyFiles.SubItems.Add(oFile.Attributes.FormattedDuration);
					// Two extra columns are left empty here.
					lvPartyFiles.SubItems.Add("");
                    lvPartyFiles.SubItems.Add("");

					lvPartyFiles.ImageIndex = 0;

					lvPartyFiles.Tag = ((oFile.FolderPath + ";" + oFile.FileName + (!isPlayList ? ";-1" : ";" + oFile.ID.ToString())) + (isPlayList ? ";" + PlayListIDInt.ToString() : ";-1"));
					lstPartyMode.Items.Add(lvPartyFiles);
				}

                ListViewItem lvFiles = new ListViewItem(i.ToString("0000"));
				// Track numbers are padded to two digits, e.g. 7 becomes "07".
				lvFiles.SubItems.Add(oFile.Attributes.TrackNumber.ToString("00"));
				lvFiles.SubItems.Add(oFile.Attributes.Title);
				lvFiles.SubItems.Add(oFile.Attributes.Album);
				lvFiles.SubItems.Add(oFile.Attributes.Artist);
				lvFiles.SubItems.Add(oFile.Attributes.Genre);
				lvFiles.SubItems.Add(oFile.Attributes.FormattedDuration);
				lvFiles.SubItems.Add(FS.ConvBytes(oFile.Attributes.DataSize));
                lvFiles.SubItems.Add(oFile.Attributes.Mode);
                lvFiles.SubItems.Add(oFile.Attributes.Layer);
                lvFiles.SubItems.Add(oFile.Attributes.BitRate);
                lvFiles.SubItems.Add(oFile.Attributes.Frequency);

				lvFiles.SubItems.Add(Path.Combine(oFile.FolderPath, oFile.FileName));

				lvFiles.ImageIndex = 0;

				// Tag format is folder;file;fileID;playlistID, with -1 for the IDs of folder rows:
				// "C:\Music;a.mp3;-1;-1" for a folder, "C:\Music;a.mp3;12;5" for file 12 of
				// playlist 5.
				lvFiles.Tag = ((oFile.FolderPath + ";" + oFile.FileName + (isPlayList ? (";" + oFile.ID.ToString()) : ";-1") + (isPlayList ? (";" + PlayListIDInt.ToString()) : ";-1")));
				lstFiles.Items.Add(lvFiles);
			}
			if (Settings.PartyMode) {
				UpdatePartyTimes();
			}
			SetFileIcons();
		}

		/// <summary>
		/// Called by the scanner for each file; copying m_StopScan into StopScan is how a stop
		/// request reaches the scan.
		/// </summary>
		private void FS_NewFile(string FilePath, string FileName, long FileSize, ref bool StopScan)
		{
			StopScan = m_StopScan;

			string FPS;
			string EOS_Time;

			TimeSpan Duration = DateTime.Now - StartTime;
			FPS = (m_FilesProgress / Duration.TotalSeconds).ToString("0.00");
			// Remaining time is the average seconds per file times the files left: 50 done in 25 s
			// with 150 in total gives 25 / 50 * 100 = 50 s.
			TimeSpan EOS_Duration = new TimeSpan(0, 0, (int)(Duration.TotalSeconds / m_FilesProgress * (m_TotalFiles - m_FilesProgress)));
			EOS_Time = (DateTime.Now.AddSeconds(EOS_Duration.TotalSeconds).ToLongTimeString() + " - " + EOS_Duration.Hours.ToString("00") + "h, " + EOS_Duration.Minutes.ToString("00") + "m, " + EOS_Duration.Seconds.ToString("00") + "s");

			// The counter is raised after the text is built, so the figures show the files done
			// before this one; 50 of 150 shows 33.33 %.
			StatusBarStripA.Text = "PGS[" + m_FilesProgress + "/" + m_TotalFiles + " (" + (100d / m_TotalFiles * m_FilesProgress).ToString("0.00") + " %)] FS[" + FPS + "] EOS[" + EOS_Time + "] " + FilePath;
			// The empty catch swallows an out-of-range Value, e.g. when the scan meets more files
			// than were counted.
			try {
				m_FilesProgress += 1;
				StatusProgress.Value = m_FilesProgress;
			} catch {
			}
			// Lets pending window messages run during the scan, so the status text repaints and UI
			// input can set m_StopScan.
			Application.DoEvents();
		}

		private void FS_NewFolder(string FolderPath, ref bool StopScan)
		{
			StopScan = m_StopScan;
		}

		private void frmMain_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			tmrFMOD.Enabled = false;
			AppIsRunnig = false;
			CloseCon();
			SaveSettings();
		}

		private void SaveSettings()
		{
			int i;

			Settings.m_FMOD_SpectrumSeparation = FMODDisplay.SpectrumSeparation;
			Settings.m_FMOD_SPECTRUMSIZE = FMODDisplay.SpectrumSize;
			Settings.m_FMOD_WAVEDATASIZE = FMODDisplay.WaveSize;
			Settings.m_FMOD_UseExternalVU = FMODDisplay.UseExternalVU;
			Settings.m_FMOD_DrawPeak = FMODDisplay.DrawPeak;
			Settings.m_FMOD_DrawGrid = FMODDisplay.DrawGrid;

			// Size is saved only in the normal state, so a minimized or maximized size does not
			// replace the restored one.
			if (WindowState == FormWindowState.Normal) {
				Settings.WindowHeight = Height;
				Settings.WindowWidth = Width;
			}
			Settings.RandomPlayedTracks = m_Random_PlayedTracks;

			Settings.WindowState = (int)WindowState;

			// The width lists are emptied and rebuilt in column order, so their indexes match the
			// columns.
			Settings.SystemFolderColumnWidths.Clear();
			Settings.SystemFolderColumnWidths.Clear();
			Settings.FileColumnWidths.Clear();
			Settings.PlaylistColumnWidths.Clear();
			Settings.PartylistColumnWidths.Clear();
			for (i = 0; i <= (lstSystemFolders.Columns.Count - 1); i++) {
				Settings.SystemFolderColumnWidths.Add(lstSystemFolders.Columns[i].Width);
			}
			for (i = 0; i <= (lstFiles.Columns.Count - 1); i++) {
				Settings.FileColumnWidths.Add(lstFiles.Columns[i].Width);
			}
			for (i = 0; i <= (lstPlayLists.Columns.Count - 1); i++) {
				Settings.PlaylistColumnWidths.Add(lstPlayLists.Columns[i].Width);
			}
			for (i = 0; i <= (lstPartyMode.Columns.Count - 1); i++) {
				Settings.PartylistColumnWidths.Add(lstPartyMode.Columns[i].Width);
			}

			Settings.SplitterHDistance = SplitH.SplitterDistance;
			Settings.SplitterVDistance = SplitV.SplitterDistance;
			// The playback position is stored in milliseconds.
			Settings.LastPosition = GetSongPos().TotalMilliseconds;
			Settings.VisualizationMode = (int)Visualization;

			// The fade mode and fade speed are stored as their integer values in text form; every
			// custom property value is a string.
			Settings.CustomProperties["CrossFader", true, ((int)_FadeMode).ToString()].Value = ((int)_FadeMode).ToString();
			Settings.CustomProperties["CrossFaderSpeed", true, ((int)_FadeSpeed).ToString()].Value = ((int)_FadeSpeed).ToString();
			Settings.CustomProperties["ShowPopupWhenMinimized", true, true.ToString()].Value = mnuShowPopupWhenMinimized.Checked.ToString();
			Settings.CustomProperties["MinimizeWarning", true, true.ToString()].Value = ShowMinimizeWarning.ToString();
			Settings.CustomProperties["OldSearchString", true, ""].Value = OldSearchString;
			Settings.CustomProperties["G15_LCD", true, "1"].Value = G15_LCD_TYPE.ToString();
			Settings.CustomProperties["G15_LCD_SCROLL_VERTICAL", true, true.ToString()].Value = mnuLCD_SCROLL_VERTICAL.Checked.ToString();
			Settings.CustomProperties["G15_LCD_SCROLL_HORISONTAL", true, false.ToString()].Value = mnuLCD_SCROLL_HORISONTAL.Checked.ToString();
			Settings.CustomProperties["G15_LCD_SCROLL_OFF", true, false.ToString()].Value = mnuLCD_SCROLL_OFF.Checked.ToString();
			Settings.CustomProperties["G15_LCD_SCROLL_TEXTS", true, false.ToString()].Value = mnuLCD_SCROLL_TEXTS.Checked.ToString();
			Settings.CustomProperties["G15_LCD_TOPMOST", true, true.ToString()].Value = mnuLCD_TopMost.Checked.ToString();

			// Settings go to m_SettingsPath; radio stations and colour schemes are saved to their
			// own paths.
			Settings.SaveSettings(m_SettingsPath);

			cRadioHelper.SaveRadioStations(_RadioStations, m_RadioStationsPath);
			cColorSchemeHelper.SaveColorSchemes(ColorSchemes, m_ColorSchemesPath);
		}

	}

}
