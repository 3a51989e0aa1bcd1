/*
 * Drives the player form's cross-fading, party mode, drag-and-drop scanning and playlist list
 * files. Playback alternates between channel slots 0 and 1. One timer raises the primary slot's
 * volume, and another lowers the other slot's volume, then stops and releases it; both use a step
 * set by the chosen fade speed, and UpdateChannelVis redraws a volume meter per slot. Party mode
 * turns the form into a borderless full-screen view of the party list, whose start times a timer
 * refreshes, and master mode re-enables seeking and skipping there. Playlists are exported to, and
 * imported from, a binary file of names and sizes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;
using FMOD;
using Microsoft.Win32;
using vbAccelerator.Components.HotKey;

namespace Universal_JukeBox
{
	public partial class frmMain : HotKeyForm
	{

		#region Event handlers

		private void mnuOptions_DropDownOpening(object sender, EventArgs e)
		{
			// The submenu is rebuilt on every opening so that it reflects the current schemes and
			// checks the active one. Each item's Tag carries its scheme index for ColorSchemeMenuItem_Click.
			mnuChooseColorScheme.DropDownItems.Clear();

			ToolStripMenuItem ti;

			ti = (ToolStripMenuItem)mnuChooseColorScheme.DropDownItems.Add(
				"Reset Color Schemes...");
			ti.Click += ResetColorSchemesMenuItem_Click;
			mnuChooseColorScheme.DropDownItems.Add("-");
			for (int i = 0; i < ColorSchemes.Count; i++)
			{
				ti = (ToolStripMenuItem)mnuChooseColorScheme.DropDownItems.Add(
					ColorSchemes[i].SchemeName);
				if (i == Settings.ColorSchemeIndex)
					ti.Checked = true;
				ti.Tag = i;
				ti.Click += ColorSchemeMenuItem_Click;
			}
		}

		/// <summary>
		/// Replaces the schemes with the defaults loaded from m_ColorSchemesPathOrg and applies the
		/// first one, so at least one scheme must load for index 0 to exist.
		/// </summary>
		private void ResetColorSchemesMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Load default color-schemes?", "Load default?",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;
			ColorSchemes = cColorSchemeHelper.LoadColorSchemes(
				m_ColorSchemesPathOrg, null);
			Settings.ColorSchemeIndex = 0;
			LoadColorScheme(ColorSchemes[Settings.ColorSchemeIndex]);
		}

		private void tmrAutoFadeIn_Tick(object sender, EventArgs e)
		{
			float CurVolume = 0;
			bool ChannelIsPlaying = false;
			bool ChannelIsPaused = false;
			float NewVolume;
			// Ticks per fade is 1000 / Interval * fade seconds, and each tick adds one share of
			// full volume; e.g. a 50 ms interval and the normal 4 s gives 20 * 4 = 80 ticks, so a
			// step of 0.0125. The step is recomputed every tick, so a speed change takes effect
			// mid-fade.
			float VolumeStep = 1f / (1000f / tmrAutoFadeIn.Interval * GetFadeTime());

			int PrimCh = _PrimaryChannelIndex;
			if (channel[PrimCh] == null || sound[PrimCh] == null)
			{
				//this should not happen...
				tmrAutoFadeIn.Enabled = false;
				return;
			}
			// While paused, the tick returns without changing volume or redrawing the meter, so
			// the fade resumes where it stopped.
			channel[PrimCh].getPaused(ref ChannelIsPaused);
			if (ChannelIsPaused)
				return;

			channel[PrimCh].isPlaying(ref ChannelIsPlaying);
			channel[PrimCh].getVolume(ref CurVolume);
			// The fade ends once the volume reaches the configured volume or the channel has
			// stopped playing; the timer then disables itself.
			if ((CurVolume < (Settings.Volume)) && (ChannelIsPlaying != false))
			{
				NewVolume = CurVolume + VolumeStep;
				channel[PrimCh].setVolume(NewVolume);
			}
			else
			{
				//end of fade-in reached
				tmrAutoFadeIn.Enabled = false;
			}
			UpdateChannelVis();
		}

		private void tmrAutoFadeOut_Tick(object sender, EventArgs e)
		{
			float CurVolume = 0;
			bool ChannelIsPlaying = false;
			bool ChannelIsPaused = false;
			float NewVolume;
			// The step is derived exactly as in the fade-in tick, so in and out fades of the same
			// speed move at the same rate.
			float VolumeStep = 1f / (1000f / tmrAutoFadeIn.Interval * GetFadeTime());

			// The outgoing slot is whichever of 0 and 1 is not primary, so this assumes exactly
			// two channel slots.
			int PrevCh = (_PrimaryChannelIndex == 0) ? 1 : 0;
			if (channel[PrevCh] == null || sound[PrevCh] == null)
			{
				//this should not happen...
				tmrAutoFadeOut.Enabled = false;
				return;
			}
			else
			{
				channel[PrevCh].getPaused(ref ChannelIsPaused);
				if (ChannelIsPaused)
					return;

				channel[PrevCh].isPlaying(ref ChannelIsPlaying);
				channel[PrevCh].getVolume(ref CurVolume);
				// Once the volume is no longer above zero, or playback has ended, the outgoing
				// channel is stopped and its sound released. Both slots are nulled so later ticks
				// and the meter treat the slot as empty.
				if ((CurVolume > 0) && (ChannelIsPlaying != false))
				{
					NewVolume = CurVolume - VolumeStep;
					channel[PrevCh].setVolume(NewVolume);
				}
				else
				{
					//end of fade-out reached
					if (sound[PrevCh] != null)
					{
						if (channel[PrevCh] != null)
						{
							channel[PrevCh].stop();
							channel[PrevCh] = null;
						}
						sound[PrevCh].release();
						sound[PrevCh] = null;
					}
					tmrAutoFadeOut.Enabled = false;
				}
			}
			UpdateChannelVis();
		}

		private void mnuFadeOut_Click(object sender, EventArgs e)
		{
			// Each fade-mode item stores the mode and then calls CheckAndUpdateWaveForm; the speed
			// items further down only store the speed.
			_FadeMode = cFMODDisplayWaveForm.enCrossFade.FadeOut;
			CheckAndUpdateWaveForm();
		}

		private void mnuFadeIn_Click(object sender, EventArgs e)
		{
			_FadeMode = cFMODDisplayWaveForm.enCrossFade.FadeIn;
			CheckAndUpdateWaveForm();
		}

		private void mnuFadeOutIn_Click(object sender, EventArgs e)
		{
			_FadeMode = cFMODDisplayWaveForm.enCrossFade.FadeOutIn;
			CheckAndUpdateWaveForm();
		}

		private void mnuFadeDisabled_Click(object sender, EventArgs e)
		{
			_FadeMode = cFMODDisplayWaveForm.enCrossFade.Disabled;
			CheckAndUpdateWaveForm();
		}

		/// <summary>
		/// Syncs the check marks with _FadeMode so that exactly one item is checked; it runs each
		/// time the cross-fader menu opens. An unknown mode leaves the checks as they were.
		/// </summary>
		private void SetCrossFaderMenu()
		{
			switch (_FadeMode)
			{
				case cFMODDisplayWaveForm.enCrossFade.Disabled:
					mnuFadeDisabled.Checked = true;
					mnuFadeIn.Checked = false;
					mnuFadeOut.Checked = false;
					mnuFadeOutIn.Checked = false;
					break;
				case cFMODDisplayWaveForm.enCrossFade.FadeIn:
					mnuFadeDisabled.Checked = false;
					mnuFadeIn.Checked = true;
					mnuFadeOut.Checked = false;
					mnuFadeOutIn.Checked = false;
					break;
				case cFMODDisplayWaveForm.enCrossFade.FadeOut:
					mnuFadeDisabled.Checked = false;
					mnuFadeIn.Checked = false;
					mnuFadeOut.Checked = true;
					mnuFadeOutIn.Checked = false;
					break;
				case cFMODDisplayWaveForm.enCrossFade.FadeOutIn:
					mnuFadeDisabled.Checked = false;
					mnuFadeIn.Checked = false;
					mnuFadeOut.Checked = false;
					mnuFadeOutIn.Checked = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Same scheme as SetCrossFaderMenu, but for _FadeSpeed and the three speed items.
		/// </summary>
		private void SetCrossFaderSpeedMenu()
		{
			switch (_FadeSpeed)
			{
				case cFMODDisplayWaveForm.enCrossFadeSpeed.Fast:
					mnuFadeSpeedFast.Checked = true;
					mnuFadeSpeedNormal.Checked = false;
					mnuFadeSpeedSlow.Checked = false;
					break;
				case cFMODDisplayWaveForm.enCrossFadeSpeed.Normal:
					mnuFadeSpeedFast.Checked = false;
					mnuFadeSpeedNormal.Checked = true;
					mnuFadeSpeedSlow.Checked = false;
					break;
				case cFMODDisplayWaveForm.enCrossFadeSpeed.Slow:
					mnuFadeSpeedFast.Checked = false;
					mnuFadeSpeedNormal.Checked = false;
					mnuFadeSpeedSlow.Checked = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Draws one meter per channel slot from the live FMOD volume. A slot with no channel or
		/// sound shows only background and border.
		/// </summary>
		void UpdateChannelVis()
		{
			Bitmap bmp;
			float CurVolume = 0.0f;
			bool IsPlaying = false;
			Graphics gr;
			Pen HasVolPen = new Pen(ColorSchemes[Settings.ColorSchemeIndex].VolumeActiveDotColor);
			Pen NoVolPen = new Pen(ColorSchemes[Settings.ColorSchemeIndex].VolumeInActiveDotColor);
			int VolY;
			// Index 0 is drawn into picChannelA and every other index into picChannelB. A new
			// bitmap is built each call and replaces the previous image, which is released.
			for (int i = 0; i < channel.Length; i++)
			{
				if (i == 0)
				{
					bmp = new Bitmap(picChannelA.Width, picChannelA.Height);
				}
				else
				{
					bmp = new Bitmap(picChannelB.Width, picChannelB.Height);
				}
				gr = Graphics.FromImage(bmp);
				gr.Clear(ColorSchemes[Settings.ColorSchemeIndex].VolumeBackground);

				if ((channel[i] != null) && (sound[i] != null))
				{
					channel[i].isPlaying(ref IsPlaying);
					channel[i].getVolume(ref CurVolume);
					// VolY is the lit height in pixels. Lines are drawn every 2 px from the bottom
					// up, and a line is lit while its distance from the bottom is below VolY; e.g.
					// height 40 and volume 0.5 give VolY 20, so rows 40 down to 22 are lit and 20
					// and above are not.
					VolY = (int)((bmp.Height / (1f)) * CurVolume);
					for (int Vol = bmp.Height; Vol > 0; Vol -= 2)
					{
						if ((bmp.Height - Vol) >= (VolY))
						{
							gr.DrawLine(NoVolPen, 0, Vol, bmp.Width, Vol);
						}
						else
						{
							gr.DrawLine(HasVolPen, 0, Vol, bmp.Width, Vol);
						}
					}
				}

				using (Pen BorderPen = new Pen(
					ColorSchemes[Settings.ColorSchemeIndex].VolumeBorderColor)) gr.DrawRectangle(BorderPen, 0, 0,
					bmp.Width - 1, bmp.Height - 1);

				gr.Dispose();

				// The old image is disposed before being replaced, so each call leaves one bitmap
				// per picture box.
				if (i == 0)
				{
					if (picChannelA.Image != null) picChannelA.Image.Dispose();
					picChannelA.Image = bmp;
				}
				else
				{
					if (picChannelB.Image != null) picChannelB.Image.Dispose();
					picChannelB.Image = bmp;
				}
			}
			HasVolPen.Dispose();
			NoVolPen.Dispose();

		}

		private void cmdNext_MouseUp(object sender, MouseEventArgs e)
		{
			// A right click skips to the next track with fading disabled for that call only; the
			// saved mode is put back afterwards.
			cFMODDisplayWaveForm.enCrossFade CurFade = _FadeMode;
			if (e.Button == MouseButtons.Right)
			{
				//instant change:
				_FadeMode = cFMODDisplayWaveForm.enCrossFade.Disabled;
				EndOfTrack(false, true);
				_FadeMode = CurFade;
			}
		}

		private void cmdPrev_MouseUp(object sender, MouseEventArgs e)
		{
			// Same as the right click on Next, but for the previous track.
			cFMODDisplayWaveForm.enCrossFade CurFade = _FadeMode;
			if (e.Button == MouseButtons.Right)
			{
				//instant change:
				_FadeMode = cFMODDisplayWaveForm.enCrossFade.Disabled;
				PlayPreviousTrack();
				_FadeMode = CurFade;
			}
		}

		private void mnuCrossFader_DropDownOpening(object sender, EventArgs e)
		{
			SetCrossFaderMenu();
		}

		private void mnuFadeSpeed_DropDownOpening(object sender, EventArgs e)
		{
			SetCrossFaderSpeedMenu();
		}

		private void mnuFadeSpeedFast_Click(object sender, EventArgs e)
		{
			_FadeSpeed = cFMODDisplayWaveForm.enCrossFadeSpeed.Fast;
		}

		private void mnuFadeSpeedNormal_Click(object sender, EventArgs e)
		{
			_FadeSpeed = cFMODDisplayWaveForm.enCrossFadeSpeed.Normal;
		}

		private void mnuFadeSpeedSlow_Click(object sender, EventArgs e)
		{
			_FadeSpeed = cFMODDisplayWaveForm.enCrossFadeSpeed.Slow;
		}

		/// <summary>
		/// Fade duration in seconds for the current speed: 2 for fast, 4 for normal, 8 for slow,
		/// and 4 for any other value. Both fade ticks and the party schedule use it.
		/// </summary>
		int GetFadeTime()
		{
			switch (_FadeSpeed)
			{
				case cFMODDisplayWaveForm.enCrossFadeSpeed.Fast:
					return 2;
				case cFMODDisplayWaveForm.enCrossFadeSpeed.Normal:
					return 4;
				case cFMODDisplayWaveForm.enCrossFadeSpeed.Slow:
					return 8;
				default:
					return 4;
			}
		}

		#endregion

		#region Private Utils

		/// <summary>
		/// Applies the current Settings.PartyMode without the initial-start flag, so switching on
		/// starts the first party entry.
		/// </summary>
		private void SetPartymodeStyle()
		{
			SetPartymodeStyle(false);
		}

		/// <summary>
		/// AppInitial suppresses starting the first party entry, so applying the stored mode at
		/// startup only changes the layout.
		/// </summary>
		private void SetPartymodeStyle(bool AppInitial)
		{
			if (Settings.PartyMode)
			{
				SplitV.Visible = false;
				// Party mode always plays from playlist ID 2. The matching list item is selected,
				// and if the party list is empty while files are listed, that playlist is loaded.
				Settings.PlayingFromPlaylist = true;
				Settings.LastPlaylistID = 2;
				lstPlayLists.SelectedItems.Clear();
				for (int i = 0; i < lstPlayLists.Items.Count; i++)
				{
					if ((int)lstPlayLists.Items[i].Tag == 2)
					{
						lstPlayLists.Items[i].Selected = true;
						lstPlayLists.Items[i].EnsureVisible();
						break;
					}
				}
				if ((lstPartyMode.Items.Count == 0) && (lstFiles.Items.Count != 0))
				{
					LoadFiles("2", true);
				}
				if ((lstPartyMode.Items.Count > 0) && (!AppInitial))
				{
					// The party item's Tag holds semicolon-separated fields; field 1, field 0 and
					// the integer field 2 are passed to HandleFilePick in that order.
					string[] SelectedItemData = 
						((string)lstPartyMode.Items[0].Tag).Split(';');
					HandleFilePick(SelectedItemData[1], SelectedItemData[0],
						Convert.ToInt32(SelectedItemData[2]), false, true);
				}

				lstPartyMode.Visible = true;
				tmrPartyMode.Enabled = true;

				// The normal panel layout and the window size and position are saved here, so that
				// the else branch can restore them when party mode is left.
				_dispPanelLocation = dispPanel.Location;
				_dispPanelSize = dispPanel.Size;
				_cmdPanelLocation = cmdPanel.Location;
				_cmdPanelSize = cmdPanel.Size;

				dispPanel.Location = new Point(50, 50);
				dispPanel.Width = this.ClientRectangle.Width - 100;
				cmdPanel.Location = new Point(50, dispPanel.Top + dispPanel.Height + 6);
				cmdPanel.Width = this.ClientRectangle.Width - 100;
				lstPartyMode.Location = new Point(50, cmdPanel.Top + cmdPanel.Height + 6);
				lstPartyMode.Size = new Size(cmdPanel.Width, this.ClientRectangle.Height - lstPartyMode.Top - 50);

				lstPartyMode.Anchor =
					AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

				_oldSize = Size;
				_OldLocation = Location;
				FormBorderStyle = FormBorderStyle.None;
				ControlBox = false;
				Location = new Point(0, 0);
				Size = new Size(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
				StatusBar.Visible = false;
			}
			else
			{
				// Master mode is always cleared when party mode ends, so the seek and next buttons
				// below come back enabled.
				Settings.MasterMode = false;
				tmrPartyMode.Enabled = false;
				lstPartyMode.Anchor = AnchorStyles.None;
				lstPartyMode.Visible = false;
				SplitV.Visible = true;
				lstPartyMode.Items.Clear();
				FormBorderStyle = FormBorderStyle.Sizable;
				ControlBox = true;
				Size = _oldSize;
				Location = _OldLocation;
				TopMost = false;

				dispPanel.Location = _dispPanelLocation;
				dispPanel.Size = _dispPanelSize;
				cmdPanel.Location = _cmdPanelLocation;
				cmdPanel.Size = _cmdPanelSize;

				StatusBar.Visible = true;
			}
			cmdListMode.Enabled = !Settings.PartyMode;
			cmdTrackMode.Enabled = !Settings.PartyMode;
			// Seek and next are disabled while either party or master mode is set here; only
			// cmdPartyMode_MouseUp enables them during master mode.
			cmdSeekForward.Enabled = !(Settings.PartyMode || Settings.MasterMode);
			cmdSeekBackward.Enabled = !(Settings.PartyMode || Settings.MasterMode);
			cmdNext.Enabled = !(Settings.PartyMode || Settings.MasterMode);
			cmdPlaying.Enabled = !Settings.PartyMode;
			cmdPrev.Enabled = !Settings.PartyMode;
			MainMenu.Visible = !Settings.PartyMode;

			ShowPlayMode();
		}

		/// <summary>
		/// Refreshes the party list's schedule. Item 0 is the playing track and fixes the end time,
		/// and each later item gets its start time (column 6) and the time until it starts (column
		/// 7). Then its duration from column 5, which must read "h:m:s", is added to find the next
		/// start.
		/// </summary>
		private void UpdatePartyTimes()
		{
			string[] PLTime;
			DateTime CurTime = DateTime.Now;
			lstPartyMode.BeginUpdate();
			TimeSpan Duration;
			TimeSpan TimeToPlay, TotalTime;
			for (int i = 0; i < lstPartyMode.Items.Count; i++)
			{
				if (i > 0)
				{
					// E.g. at 12:00:00 with 2:00 left on the current track and fading out at
					// normal speed, item 1 starts at 12:01:56 (4 s fade overlap subtracted). If it
					// lasts 3:30, item 2 starts at 12:05:22.
					PLTime = lstPartyMode.Items[i].SubItems[5].Text.Split(':');
					Duration = new TimeSpan(Convert.ToInt32(PLTime[0]), Convert.ToInt32(PLTime[1]), Convert.ToInt32(PLTime[2]));
					lstPartyMode.Items[i].SubItems[6].Text = CurTime.ToString("HH:mm:ss");
					TimeToPlay = (CurTime - DateTime.Now);
					lstPartyMode.Items[i].SubItems[7].Text =
						TimeToPlay.Hours.ToString("00") + ":" + TimeToPlay.Minutes.ToString("00")
						+ ":" + TimeToPlay.Seconds.ToString("00");
					CurTime = CurTime.Add(Duration);

					// With a fade-out, the next track starts during the fade, so each gap shrinks
					// by the fade time.
					if (_FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeOut
						|| _FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeOutIn)
					{
						CurTime = CurTime.Subtract(new TimeSpan(0, 0, GetFadeTime()));
					}
				}
				else
				{
					PLTime = lstPartyMode.Items[i].SubItems[5].Text.Split(':');
					TotalTime = GetSongLength();
					TimeSpan SongPos = GetSongPos();
					// The first start time is now plus what remains of the current track.
					CurTime = DateTime.Now.Add(TotalTime - SongPos);

					if (_FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeOut
						|| _FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeOutIn)
					{
						CurTime = CurTime.Subtract(new TimeSpan(0, 0, GetFadeTime()));
					}
					// The text is written only on change, so each tick does not rewrite the
					// playing row.
					if (lstPartyMode.Items[i].SubItems[6].Text != "Playing")
					{
						lstPartyMode.Items[i].SubItems[6].Text = "Playing";
					}
				}
			}
			lstPartyMode.EndUpdate();
		}

		private void tmrPartyMode_Tick(object sender, EventArgs e)
		{
			UpdatePartyTimes();
		}

		private void mnuChangePassword_Click(object sender, EventArgs e)
		{
			var ChangePassForm = new frmPassword();
			ChangePassForm.ShowDialog(this);
			ChangePassForm.Dispose();
		}

		/// <summary>
		/// With an empty stored password, party mode toggles without a prompt. Otherwise the toggle
		/// happens only if the password dialog returns OK.
		/// </summary>
		private void cmdPartyMode_Click(object sender, EventArgs e)
		{
			TopMost = false;
			bool IsOKey = false;
			if (Settings.Password.Length > 0)
			{
				var frmAsk = new frmAskPassword();
				frmAsk.PasswordToAsk = Settings.Password;
				frmAsk.ShowDialog(this);
				IsOKey = frmAsk.DialogResult == DialogResult.OK;
				frmAsk.Dispose();
				if (!IsOKey) return;
			}
			Settings.PartyMode = !Settings.PartyMode;
			SetPartymodeStyle();
		}

		/// <summary>
		/// A right click in party mode asks for the password, even if it is empty, and on OK
		/// toggles master mode, which enables or disables next and both seek buttons.
		/// </summary>
		private void cmdPartyMode_MouseUp(object sender, MouseEventArgs e)
		{
			if (!Settings.PartyMode) return;
			if (e.Button == MouseButtons.Right)
			{
				var frmAsk = new frmAskPassword();
				frmAsk.PasswordToAsk = Settings.Password;
				frmAsk.Text = "Master Mode - Key:";
				if (frmAsk.ShowDialog(this) == DialogResult.OK)
				{
					Settings.MasterMode = !Settings.MasterMode;
					if (Settings.MasterMode)
					{
						cmdNext.Enabled = true;
						cmdSeekBackward.Enabled = true;
						cmdSeekForward.Enabled = true;
					}
					else
					{
						cmdNext.Enabled = false;
						cmdSeekBackward.Enabled = false;
						cmdSeekForward.Enabled = false;
					}
				}
				frmAsk.Dispose();
			}
		}

		/// <summary>
		/// The drop is accepted only when exactly one file-system item is dragged; any other data
		/// or count shows no effect.
		/// </summary>
		private void lstSystemFolders_DragEnter(object sender, DragEventArgs e)
		{
			string[] Dropped = new string[] { };
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
			{
				Dropped = (string[])e.Data.GetData(DataFormats.FileDrop);
			}
			if (Dropped.Length == 1)
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// An existing file contributes its folder, and anything else is taken as a folder path.
		/// Each path is added once to the scan list and to Settings.ScanPaths; an already known
		/// path is re-enabled instead.
		/// </summary>
		private void lstSystemFolders_DragDrop(object sender, DragEventArgs e)
		{
			string CurPath = "";
			string[] Dropped = (string[])e.Data.GetData(DataFormats.FileDrop);
			var Paths = new System.Collections.ArrayList();
			foreach (string Drop in Dropped)
			{
				var DropInfo = new FileInfo(Drop);
				if (DropInfo.Exists)
				{
					CurPath = DropInfo.DirectoryName;
				}
				else
				{
					CurPath = DropInfo.FullName;
				}
				if (Paths.IndexOf(CurPath) < 0)
				{
					Paths.Add(CurPath);
				}
				if (Settings.ScanPaths.IndexOf(CurPath) < 0)
				{
					Settings.ScanPaths.Add(CurPath);
					// ScanPaths and ScanPathsEnabled are parallel lists, so both must grow
					// together to keep indexes aligned.
					Settings.ScanPathsEnabled.Add(true);
				}
				else
				{
					Settings.ScanPathsEnabled[Settings.ScanPaths.IndexOf(CurPath)] = true;
				}
			}
			DragDropScan(Paths, true);
		}

		/// <summary>
		/// Disables the panel's buttons and the main menu items during a differential scan of the
		/// given paths, then enables them all. Afterwards it refreshes play mode and reloads
		/// whichever playlist or folder was current before locating the playing track.
		/// </summary>
		private void DragDropScan(System.Collections.ArrayList Paths, bool Recursive)
		{
			foreach (Control c in dispPanel.Controls)
			{
				if (c is Button)
				{
					c.Enabled = false;
				}
			}
			foreach (ToolStripMenuItem ti in MainMenu.Items)
			{
				ti.Enabled = false;
			}
			ScanFolders(cFileSystem.ScanModes.smFilesDifferential, Paths, Recursive, false);
			foreach (Control c in dispPanel.Controls)
			{
				if (c is Button)
				{
					c.Enabled = true;
				}
			}
			foreach (ToolStripMenuItem ti in MainMenu.Items)
			{
				ti.Enabled = true;
			}
			
			StartUpdateRadioStationTrackCount(true);
			ShowPlayMode();

			if (Settings.PlayingFromPlaylist)
			{
				LoadSelectedPlaylist(Settings.LastPlaylistID);
			}
			else
			{
				LoadSelectedFolder(Settings.LastFolderID);
			}
			FindPlaying();
		}

		/// <summary>
		/// Exports the one selected playlist. Yes copies its tracks into a folder and writes
		/// filelist.ujl beside them; No writes only the list to a chosen .ujl file; Cancel aborts.
		/// </summary>
		private void GenerateImportFileForSelectedPlaylist()
		{
			if (lstPlayLists.SelectedItems.Count != 1) return;

			int FileNo = 0;
			string tgtFileName = "";

			int FileSize = 0;
			bool DoCopy = false;
			bool Exported = true;
			string tgtPath = "";

			var PLFileList = new System.Collections.ArrayList();

			DialogResult Res = MessageBox.Show("Export files as well?",
				"Export Playlist Files?",
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			if (Res == DialogResult.Cancel) return;

			if (Res == DialogResult.Yes) DoCopy = true;

			if (DoCopy)
			{
				FolderBrowserDialog folBrw = new FolderBrowserDialog();
				folBrw.SelectedPath = LastExportFolder;
				Res = folBrw.ShowDialog();
				if (Res == DialogResult.OK)
				{
					LastExportFolder = folBrw.SelectedPath;
				}
				else
				{
					return;
				}

			}
			else
			//write the list file only, without copying the files
			{
				SaveFileDialog dlgSave = new SaveFileDialog();
				dlgSave.OverwritePrompt = true;
				dlgSave.CheckPathExists = true;
				dlgSave.Filter = "UJ Playlist (*.ujl)|*.ujl";
				dlgSave.InitialDirectory = LastExportFolder;

				Res = dlgSave.ShowDialog();
				if (Res == DialogResult.OK)
				{
					tgtPath = dlgSave.FileName;
				}
				else
				{
					return;
				}

			}

			if (DoCopy)
			{
				var selDir = new DirectoryInfo(LastExportFolder);
				try
				{
					FileInfo[] files = selDir.GetFiles();
					if (files.Length > 0)
					{
						// Only the files of the same names as the exported ones are overwritten, below.
						if (MessageBox.Show("The selected folder '" + selDir.FullName + "' is not empty!\n\nExisting files will be overwritten!\n\nContinue?",
							"Overwrite?",
							MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			frmCopyFile frmCF;
			var fSys = new cFileSystem(false);

			this.Cursor = Cursors.WaitCursor;
			Application.DoEvents();

			//get playlist files
			int plSel = (int)lstPlayLists.SelectedItems[0].Tag;
			// The playlist's tracks are read from the database in SortID order, so the exported
			// list keeps that order.
			var fol = new cFolder("", 0, 0m, 0, "");
			List<cFile> PlaylistFiles = fol.GetDBPlaylistFiles(plSel, "SortID", Con);

			if (DoCopy)
			{
				frmCF = new frmCopyFile();
				frmCF.lbCaption.Text = "Copying files...";
				frmCF.lbCurProgress.Text = "...";
				frmCF.lbOverallProgress.Text = "...";
				frmCF.Show(this);
				foreach (cFile f in PlaylistFiles)
				{
					FileNo++;
					frmCF.lbOverallProgress.Text = FileNo.ToString() + " / " + PlaylistFiles.Count.ToString();
					frmCF.ProgressBar2(FileNo, PlaylistFiles.Count);
					Application.DoEvents();
					// A file name already handled is not copied again; its name is just listed
					// once more, so duplicates stay in the list.
					if (PLFileList.IndexOf(f.FileName) < 0)
					{
						// An existing file of that name is overwritten by the track, unless it is the
						// track itself or the track is missing.
						string Track = Path.Combine(f.FolderPath, f.FileName);
						string Existing = Path.Combine(LastExportFolder, f.FileName);
						if (File.Exists(Track) && Path.GetFullPath(Existing) != Path.GetFullPath(Track)) File.Delete(Existing);
						// A failed copy or an abort from the progress form stops the loop. The
						// list file is still written with the files copied so far, but no success
						// message is shown.
						if (!CopyFileTo(Path.Combine(f.FolderPath, f.FileName),
							LastExportFolder,
							m_FileCopy_BufferSize,
							ref frmCF,
							true,
							ref tgtFileName))
						{
							Exported = false;
							break;
						}
						if (frmCF.Aborted)
						{
							Exported = false;
							break;
						}
						PLFileList.Add(Path.GetFileName(tgtFileName));
					}
					else
					{
						PLFileList.Add(f.FileName);
					}

				}
				frmCF.Close();
				frmCF.Dispose();
			}

			Stream TempStream = null;
			BinaryWriter FileWriter = null;
			try
			{
				cPlaylist p = fSys.GetPlaylist(
					(int)lstPlayLists.SelectedItems[0].Tag, Con);

				if (DoCopy)
				{
					TempStream = File.Open(Path.Combine(LastExportFolder, "filelist.ujl"), FileMode.Create);
					FileWriter = new BinaryWriter(TempStream);
					// Format, read back by ImportPlaylist: the playlist name without square
					// brackets, an Int32 count, then for each entry a length-prefixed file name
					// and an Int32 size. In copy mode sizes come from the copied files, otherwise
					// from the stored DataSize.
					FileWriter.Write(p.PlaylistName.Replace("[", "").Replace("]", ""));
					FileWriter.Write(PLFileList.Count);
					for (int i = 0; i < PLFileList.Count; i++)
					{
						FileWriter.Write(PLFileList[i].ToString());
						FileSize = (int)new FileInfo(
							Path.Combine(LastExportFolder, (string)PLFileList[i])).Length;
						FileWriter.Write(FileSize);
					}
				}
				else
				{
					TempStream = File.Open(tgtPath, FileMode.OpenOrCreate);
					FileWriter = new BinaryWriter(TempStream);
					FileWriter.Write(p.PlaylistName.Replace("[", "").Replace("]", ""));
					FileWriter.Write(PlaylistFiles.Count);
					for (int i = 0; i < PlaylistFiles.Count; i++)
					{
						FileWriter.Write(PlaylistFiles[i].FileName);
						FileWriter.Write((int)PlaylistFiles[i].Attributes.DataSize);
					}

				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Exported = false;
			}
			finally
			{
				if (FileWriter != null)
				{
					FileWriter.Close();
				}
				if (TempStream != null)
				{
					TempStream.Close();
				}
			}

			// Success is reported only when every file was copied and the list file written.
			if (Exported)
			{
				MessageBox.Show("Playlist successfully exported.", "Export successfully",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			this.Cursor = Cursors.Default;
		}

		private void mnuPlaylistGenerateImportFile_Click(object sender, EventArgs e)
		{
			GenerateImportFileForSelectedPlaylist();
		}

		/// <summary>
		/// Reads a list written by GenerateImportFileForSelectedPlaylist, taking each entry as a
		/// file in the list file's own folder. It then either remaps entries to tracks already in
		/// the database or scans that folder, and finally creates a new playlist from the paths.
		/// </summary>
		private void ImportPlaylist()
		{
			string PLName = "";
			Stream TempStream = null;
			BinaryReader FileReader = null;
			int NoOfEntries = 0;
			string CurEntry = "";
			int CurEntrySize = 0;

			OpenFileDialog dlgOpen = new OpenFileDialog();
			dlgOpen.InitialDirectory = LastImportFolder;
			dlgOpen.CheckPathExists = true;
			dlgOpen.Filter = "UJ Playlist (*.ujl)|*.ujl";

			if (dlgOpen.ShowDialog() != DialogResult.OK) return;

			LastImportFolder = Path.GetDirectoryName(dlgOpen.FileName);
			var Paths = new System.Collections.ArrayList();
			var FileSizes = new System.Collections.ArrayList();
			var Scanned = new System.Collections.ArrayList();

			try
			{
				TempStream = File.Open(dlgOpen.FileName, FileMode.Open);
				FileReader = new BinaryReader(TempStream);
				PLName = FileReader.ReadString();
				NoOfEntries = FileReader.ReadInt32();
				for (int i = 0; i < NoOfEntries; i++)
				{
					CurEntry = FileReader.ReadString();
					Paths.Add(Path.Combine(LastImportFolder, CurEntry));
					CurEntrySize = FileReader.ReadInt32();
					FileSizes.Add(CurEntrySize);
					Scanned.Add(false);
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if (FileReader != null)
				{
					FileReader.Close();
				}
				if (TempStream != null)
				{
					TempStream.Close();
				}
			}

			//check if the playlist can be mapped to already existing files:
			var fSys = new cFileSystem();
			// An entry counts as known when the database has a file with the same name and size.
			for (int i = 0; i < Paths.Count; i++)
			{
				if (fSys.FileExistsInDB(Path.GetFileName((string)Paths[i]),
					(int)FileSizes[i], Con))
				{
					Scanned[i] = true;
				}
			}
			bool Remap = true;
			// Remapping is offered only if every entry is known. With zero entries this holds
			// trivially, so the question still appears.
			for (int i = 0; i < Scanned.Count; i++)
			{
				if (!(bool)Scanned[i])
				{
					Remap = false;
					break;
				}
			}
			if (Remap)
			{
				if (MessageBox.Show(
					"All files in the imported playlist already exists in the database, do you want to remap these tracks to the existing files for this playlist?",
					"Tracks already exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					Remap = false;
				}
			}
			if (Remap)
			{
				//can be remapped, let's get the paths to the files:
				string Entry;
				for (int i = 0; i < Paths.Count; i++)
				{
					Entry = fSys.GetDBFile(Path.GetFileName((string)Paths[i]), (int)FileSizes[i], Con);
					// If a lookup comes back empty: Yes abandons remapping and scans the import
					// folder, although entries already remapped keep their database paths. Cancel
					// aborts the import. No keeps that entry's import-folder path and carries on.
					if (Entry.Length == 0)
					{
						//remap failed, ask for scan:
						DialogResult ScanRes = MessageBox.Show(
							"An error has occoured in the remapping - Do you want to import the folder and map to it instead?",
							"Error in re-map", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
						if (ScanRes == DialogResult.Yes)
						{
							Remap = false;
							break;
						}
						else if (ScanRes == DialogResult.Cancel)
						{
							return;
						}
					}
					else
					{
						Paths[i] = Entry;
					}
				}

			}
			if (!Remap)
			{
				var FoldersToScan = new System.Collections.ArrayList();
				FoldersToScan.Add(LastImportFolder);

				// The import folder is scanned non-recursively, so only files directly beside the
				// list file are added.
				DragDropScan(FoldersToScan, false);
			}

			AddTracksToNewPlaylist(PLName, Paths, true);
			MessageBox.Show("Playlist '" + PLName + "' successfully imported.", "Import Playlist",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void importPlaylistToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ImportPlaylist();
		}

		#endregion

	}
}
