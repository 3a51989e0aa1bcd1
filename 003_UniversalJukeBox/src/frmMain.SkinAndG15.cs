/*
 * Part of the main form: it paints the tiled party-mode skin, handles waveform, file-property,
 * media-player and tray menu commands, and drives the LCD output. The static skin bitmaps must be
 * filled by LoadSkin before frmMain_Paint draws in party mode. For the LCD, each tmrG15draw tick
 * calls DrawLCD and polls the soft buttons. Changes in the button mask become press, release and
 * hold events that call the playback handlers. DrawLCD picks a spectrum frame or a scrolling text
 * frame from G15_LCD_TYPE. The per-line scroll state in LCDLines and the animation offsets carry
 * over from one tick to the next.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;

namespace Universal_JukeBox
{
	public partial class frmMain : vbAccelerator.Components.HotKey.HotKeyForm
	{

		/// <summary>
		/// Skin pieces that LoadSkin fills and frmMain_Paint draws; until LoadSkin runs they are
		/// null.
		/// </summary>
		private static System.Drawing.Bitmap _bmp_top_Left = null;
		private static System.Drawing.Bitmap _bmp_top_right = null;
		private static System.Drawing.Bitmap _bmp_left = null;
		private static System.Drawing.Bitmap _bmp_right = null;
		private static System.Drawing.Bitmap _bmp_bottom = null;
		private static System.Drawing.Bitmap _bmp_top = null;
		private static System.Drawing.Bitmap _bmp_bottom_left = null;
		private static System.Drawing.Bitmap _bmp_bottom_right = null;
		private static System.Drawing.Bitmap _bmp_top_emblem = null;
		private static System.Drawing.Bitmap _bmp_bottom_emblem = null;
		/// <summary>
		/// The waveform object and its rendered image; autoSaveWaveforms checks the image before
		/// saving through the object.
		/// </summary>
		private static cFMODDisplayWaveForm _WaveForm = null;
		private static System.Drawing.Bitmap _WaveFormImage = null;
		private static System.Drawing.Bitmap _TraySpectrum = null;
		private static System.Windows.Forms.PictureBox _PicTray = null;
		private static System.Windows.Forms.PictureBox _PicTrayR = null;
		private static System.Windows.Forms.PictureBox _PicTrayL = null;
		private static bool AppIsRunnig = true;
		/// <summary>
		/// The FMOD system is passed by ref to FMODDisplay for the LCD visualization and VU meters.
		/// </summary>
		private static FMOD.System system = null;
		private static FMOD.Sound[] sound = new FMOD.Sound[2];
		private static FMOD.Channel[] channel = new FMOD.Channel[2];
		private static FMOD.Sound cdsound = new FMOD.Sound();
		
		/// <summary>
		/// Loads all ten skin images from skins\default\, a path relative to the current working
		/// directory. Nothing is caught here, so a missing or unreadable file throws to the caller
		/// and the later fields stay as they were.
		/// </summary>
		private void LoadSkin()
		{
			const string SkinName = "default";
			_bmp_top_Left = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\top_left.jpg");
			_bmp_top_right = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\top_right.jpg");
			_bmp_left = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\left.jpg");
			_bmp_right = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\right.jpg");
			_bmp_bottom = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\bottom.jpg");
			_bmp_top = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\top.jpg");
			_bmp_bottom_left = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\bottom_left.jpg");
			_bmp_bottom_right = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\bottom_right.jpg");
			_bmp_top_emblem = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\top_emblem.jpg");
			_bmp_bottom_emblem = new System.Drawing.Bitmap(@"skins\" + SkinName + @"\bottom_emblem.jpg");
		}
		
		
		#region "  event's  "
		
		
		/// <summary>
		/// Draws only in party mode. It builds the whole frame in an off-screen bitmap and copies
		/// it to the screen in one DrawImage call.
		/// </summary>
		private void frmMain_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (Settings.PartyMode) {
				try {
					System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
					System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bmp);
					
					gfx.Clear(System.Drawing.Color.Black);
					
					// The order matters: edges are tiled first and each corner is drawn after the
					// edges that run into it. With width 500, corners 40 wide and top tiles 100
					// wide, tiles start at x = 40, 140, 240, 340 and 440; the last one reaches
					// past 460, and top_right then covers that overlap.
					gfx.DrawImage(_bmp_top_Left, 0, 0);
					
					int y = _bmp_top_Left.Height;
					while (y < this.ClientRectangle.Height - _bmp_bottom_left.Height) {
						gfx.DrawImage(_bmp_left, 0, y);
						y += _bmp_left.Height;
					}
					
					int x = _bmp_top_Left.Width;
					while (x < this.ClientRectangle.Width - _bmp_top_right.Width) {
						gfx.DrawImage(_bmp_top, x, 0);
						x += _bmp_top.Width;
					}
					
					x = _bmp_bottom_left.Width;
					while (x < this.ClientRectangle.Width - _bmp_bottom_right.Width) {
						gfx.DrawImage(_bmp_bottom, x, this.ClientRectangle.Height - _bmp_bottom.Height);
						x += _bmp_bottom.Width;
					}
					
					gfx.DrawImage(_bmp_bottom_left, 0, this.ClientRectangle.Height - 
					              _bmp_bottom_left.Height);
					gfx.DrawImage(_bmp_top_right, this.ClientRectangle.Width - 
					              _bmp_top_right.Width, 0);
					
					y = _bmp_top_right.Height;
					while (y < this.ClientRectangle.Height - _bmp_bottom_right.Height) {
						gfx.DrawImage(_bmp_right, this.ClientRectangle.Width - _bmp_right.Width, y);
						y += _bmp_right.Height;
					}
					gfx.DrawImage(_bmp_bottom_right,
					              this.ClientRectangle.Width - _bmp_bottom_right.Width,
					              this.ClientRectangle.Height - _bmp_bottom_right.Height);
					// Fills the middle with the control colour, leaving a 50 px skin border on
					// each side; the emblems are drawn afterwards so they sit on top.
					gfx.FillRectangle(SystemBrushes.Control, 50, 50, ClientRectangle.Width - 100,
					                  ClientRectangle.Height - 100);
					
					// Centres each emblem with integer division: width 500 and emblem width 121
					// give 250 - 60 = 190.
					gfx.DrawImage(_bmp_top_emblem, this.ClientRectangle.Width / 2 - 
					              _bmp_top_emblem.Width / 2, 0);
					gfx.DrawImage(_bmp_bottom_emblem, this.ClientRectangle.Width / 2 - 
					              _bmp_bottom_emblem.Width / 2, this.ClientRectangle.Height - 50);
					
					
					
					gfx.Dispose();
					gfx = e.Graphics;
					
					gfx.DrawImage(bmp, 0, 0);
					bmp.Dispose();
				}
				catch (Exception ex) {
					// If LoadSkin has not run, the null bitmaps make DrawImage throw, and that
					// error is reported here.
					MessageBox.Show("Error drawings skin!" + "\n\n" + ex.Message);
				}
			}
		}

		private void editHotkeysToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			var HotKeyDialog = default(frmHotkeyDefine);
			try {
				HotKeyDialog = new frmHotkeyDefine();
				
				// The hotkey list is emptied before the dialog opens and filled again afterwards,
				// from the new settings on OK and from the unchanged ones on Cancel.
				HotKeys.Clear();
				HotKeyDialog.ShowDialog(this);
				
				RegisterHotkeys();
			}
			catch (Exception Ex) {
				// Errors go to cErrorHandler, labelled with a method name string.
				cErrorHandler.ShowError(Ex, "Universal_JukeBox.frmMain::defineHotkeysToolStripMenuItem_Click()");
			}
			finally {
				HotKeyDialog.Dispose();
			}
		}				
		#endregion

		#region "  methods  "
		
		#region "  Initialize  "
		
		#endregion

		#region "  Tray  "

		private void SysTray_BalloonTipClicked(object sender, System.EventArgs e)
		{
			// Clicking the now-playing notice brings the window back from the tray.
			RestoreFromTray();
		}
		
		private void ShowTrayTrackInfo(string TrackInfo)
		{
			SysTray.BalloonTipIcon = ToolTipIcon.Info;
			SysTray.BalloonTipTitle = "Universal JukeBox Now Playing:";
			SysTray.BalloonTipText = TrackInfo;
			// The handler is removed before it is added, so it is subscribed once however many
			// notices are shown.
			SysTray.BalloonTipClicked -= SysTray_BalloonTipClicked;
			SysTray.BalloonTipClicked += SysTray_BalloonTipClicked;
			// The notice is requested with a 1000 ms timeout.
			SysTray.ShowBalloonTip(1000);
		}
		
		#endregion

		#region "  LookUp  "
		
		
		#endregion
		
		
		#endregion
		
		#region "  lotus  "
		
		/// <summary>
		/// Swallows any exception, and works on either thread.
		/// </summary>
		private void ShowLotusWaveformDone()
		{
			try {
				// When called off the UI thread, it re-runs itself through Invoke. Invoke waits
				// until the UI thread has run it, and on that thread InvokeRequired is false.
				if (PosPanel.InvokeRequired) {
					System.Windows.Forms.MethodInvoker  MI = () => { ShowLotusWaveformDone();return; };

					Invoke(MI);
					return;
				}
				
				Point gotoPoint = new Point(PosPanel.Width / 2, PosPanel.Height / 2);
				PosPanel.PointToScreen(gotoPoint);
			}
			catch (Exception ex) {
			} 
		}
		
		#endregion


		private void mnuShowPopupWhenMinimized_Click(object sender, System.EventArgs e)
		{
			mnuShowPopupWhenMinimized.Checked = !mnuShowPopupWhenMinimized.Checked;
		}

		/// <summary>
		/// Runs only when exactly one folder row is selected. The folder path comes from sub-item 3
		/// and is passed to DragDropScan as a one-item list.
		/// </summary>
		private void rescanThisFolderToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ArrayList _DropList = new ArrayList();
			
			try {
				
				if (lstSystemFolders.SelectedItems.Count == 1) {
					
					string FolderPath = lstSystemFolders.SelectedItems[0].SubItems[3].Text;
					
					_DropList.Add(FolderPath);
					DragDropScan(_DropList, false);
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
			
		}

		private void enableSpectrumToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			enableSpectrumToolStripMenuItem.Checked = !enableSpectrumToolStripMenuItem.Checked;
			Settings.EnableSpectrum = enableSpectrumToolStripMenuItem.Checked;
		}

		private void enableVuMetersToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			enableVuMetersToolStripMenuItem.Checked = !enableVuMetersToolStripMenuItem.Checked;
			Settings.EnableVuMeters = enableVuMetersToolStripMenuItem.Checked;
		}

		private void showWavePressureVisualizationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			showWavePressureVisualizationToolStripMenuItem.Checked = !showWavePressureVisualizationToolStripMenuItem.Checked;
			// The flag is stored as the text of bool.ToString(), "True" or "False". The waveform
			// display is then refreshed to match.
			Settings.CustomProperties["showWavePressure", true, true.ToString()].Value = showWavePressureVisualizationToolStripMenuItem.Checked.ToString();

			CheckAndUpdateWaveForm();
		}

		private void autoSaveWaveformsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			autoSaveWaveformsToolStripMenuItem.Checked = !autoSaveWaveformsToolStripMenuItem.Checked;
			Settings.CustomProperties["AutoSaveWaveforms", true, true.ToString()].Value = autoSaveWaveformsToolStripMenuItem.Checked.ToString();

			// Turning the option on saves the current waveform at once for the last played file,
			// but only if a waveform image already exists.
			if (autoSaveWaveformsToolStripMenuItem.Checked && _WaveFormImage != null) {
				_WaveForm.SaveWaveForm(Settings.LastFilePath, false);
			}
		}

		private void autoGenerateWaveformToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			autoGenerateWaveformToolStripMenuItem.Checked = !autoGenerateWaveformToolStripMenuItem.Checked;
			Settings.CustomProperties["AutoGenerateWaveform", true, true.ToString()].Value = autoGenerateWaveformToolStripMenuItem.Checked.ToString();

			// Turning the option on loads the waveform right away; turning it off leaves the one
			// already shown.
			if (autoGenerateWaveformToolStripMenuItem.Checked) {
				LoadWaveForm(false);
			}
		}

		private void forceReGenerateWaveFormToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cWaveFormTools wft = new cWaveFormTools();

			string ErrorMsg = "";
			// If the cached UWF file for the last file cannot be removed, the error is shown and
			// the displayed waveform is kept. Only after a successful removal is the display
			// cleared.
			if (!wft.RemoveUWF(Settings.LastFilePath, ref ErrorMsg)) {
				MessageBox.Show("Unable to remove UWF file.\n\n" + ErrorMsg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			ClearWaveForm();
		}

		private void mnuWaveFormQuality_Click(object sender, System.EventArgs e)
		{
			frmWaveFormQuality WFQ = new frmWaveFormQuality();
			// The dialog starts at the current quality. The new value is written back only when
			// the dialog returns OK.
			WFQ.wfQ.Value = Convert.ToDecimal(Settings.WaveFormQuality);

			WFQ.ShowDialog();

			if (WFQ.DialogResult == DialogResult.OK) {
				Settings.WaveFormQuality = (double)WFQ.wfQ.Value;
			}
			WFQ.Dispose();
		}

		private void generateWaveformsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lstPlayLists.SelectedItems.Count != 1)
				return;

			// The selected playlist row's Tag holds its integer ID. Its files are loaded in SortID
			// order and passed to the generator along with the settings, the current colour scheme
			// and the fade mode.
			int PlayListID = (int)lstPlayLists.SelectedItems[0].Tag;

			cFolder FL = new cFolder("", 0, 0m, 0, "");
			List<cFile> FFilesList = FL.GetDBPlaylistFiles(PlayListID, "SortID", Con);

			if (FFilesList.Count == 0) {
				MessageBox.Show("No files in list!", "No files", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			frmWaveformGenerator WFG = new frmWaveformGenerator(FFilesList, ref Settings, ColorSchemes[Settings.ColorSchemeIndex], _FadeMode);
			WFG.ShowDialog();
		}

		private void mnuVistaPerformance_Click(object sender, System.EventArgs e)
		{
			frmVistaPerformance vp = new frmVistaPerformance();
			vp.ShowDialog();
			vp.Dispose();
		}

		private void propertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try {
				// Opens one shell properties dialog for each selected file, using the path in
				// sub-item 12. An exception stops the loop, so later files get no dialog.
				for (int i = 0; i <= lstFiles.SelectedItems.Count - 1; i++) {
					ShowFileProperties(lstFiles.SelectedItems[i].SubItems[12].Text);
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		private void ShowFileProperties(string File)
		{
			// SEE_MASK_INVOKEIDLIST lets ShellExecuteEx run a verb from the item's shell menu,
			// here "properties". cbSize must equal the struct size for the call to accept the
			// struct.
			const int SEE_MASK_INVOKEIDLIST = 0x0000000C;

			XtractPro.Files.SHELLEXECUTEINFO lpShell = new XtractPro.Files.SHELLEXECUTEINFO();

			lpShell.cbSize = Marshal.SizeOf(lpShell);
			lpShell.lpVerb = "properties";
			lpShell.fMask = SEE_MASK_INVOKEIDLIST;

			lpShell.nShow = 1; // SW_SHOWNORMAL

			lpShell.lpFile = File;

			XtractPro.Files.Win32.ShellExecuteEx(lpShell);
		}

		private void propertiesToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			try {
				if (lstSystemFolders.SelectedItems.Count == 1) {
					ShowFileProperties(lstSystemFolders.SelectedItems[0].SubItems[3].Text);
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		private void mnuSystemCopyToFolderOpen_Click(object sender, System.EventArgs e)
		{
			// Both copy-to-folder menu entries open the same Settings.CopyToFolder.
			OpenFileInExplorer(Settings.CopyToFolder, true);
		}

		private void mnuCopyToFolderOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileInExplorer(Settings.CopyToFolder, true);
		}

		/// <summary>
		/// A one-shot timer: it turns itself off and hides the volume label. The label's text moves
		/// into the volume icon's tooltip, so the value can still be read on hover.
		/// </summary>
		private void tmrlbVolumeRemove_Tick(object sender, System.EventArgs e)
		{
			tmrlbVolumeRemove.Enabled = false;
			lbVolumeInfo.Visible=false;
			tipVolume.SetToolTip(picVol, lbVolumeInfo.Text);

		}
		
		#region "  LCD   "
		/// <summary>
		/// Scroll state for one LCD text line. Pos is the x offset (0 or below while scrolling),
		/// and Width and Height are measured in pixels with LCD_FONT_A. Skips counts ticks left in
		/// a pause, and NeedsScroll is set when the text is wider than the 160 px display.
		/// </summary>
		private struct LCDLine
		{
			public int Pos;
			public string Text;
			public float Width;
			public float Height;
			public bool ScrollRight;
			public int Skips;
			public bool NeedsScroll;
		}
		
		/// <summary>
		/// Ends a hold: stops both seek timers, whichever one the hold started.
		/// </summary>
		private void LCD_BUTTON_UP_DELAY(int bit)
		{
			tmrSeekBackward.Enabled = false;
			tmrSeekForward.Enabled = false;
		}
		/// <summary>
		/// Runs once per hold, after a button has been down for LCD_BUTTON_DOWN_DELAY_SEC. Holding
		/// 8 or 4 starts continuous seeking forward or backward, and holding 1 adds the playing
		/// track to the default playlist.
		/// </summary>
		private void LCD_BUTTON_DOWN_DELAY(int bit)
		{
			switch (bit) {
				case 8:
					tmrSeekForward.Enabled = true;
					break;
				case 4:
					tmrSeekBackward.Enabled = true;
					break;
				case 1:
					AddPlayingTrackToDefaultPlaylist();
					break;
			}
		}

		/// <summary>
		/// Called on every new button mask; it does nothing at present.
		/// </summary>
		private void LCD_BUTTON_DOWN(int bit)
		{
		}

		/// <summary>
		/// Acts on a short press when it is released. Single bits 1, 2, 4 and 8 play, pause, go
		/// back and go forward, and redraw the LCD at once. The chords 12 (4+8) and 3 (1+2) switch
		/// to the next or previous list and start playing from it.
		/// </summary>
		private void LCD_BUTTON_UP(int bit)
		{
			switch (bit) {
				case 1:
					playButton_Click(null, null);
					DrawLCD();
					break;
				case 2:
					pauseButton_Click(null, null);
					DrawLCD();
					break;
				case 4:
					cmdPrev_Click(null, null);
					DrawLCD();
					break;
				case 8:
					cmdNext_Click(null, null);
					DrawLCD();
					break;
				case 12:
					NextList();
					PlayNextTrack();
					break;
				case 3:
					PreviousList();
					PlayNextTrack();
					break;
			}
		}
		
		private void tmrG15draw_Tick(object sender, System.EventArgs e)
		{
			if ((LCD != null)) {
				DrawLCD();
				
				// buttons is a bit mask of the soft buttons down right now; 0 means none.
				int buttons = LCD.GetSoftButtons();
				
				// Once a chord has been seen, every non-zero reading is ignored until all buttons
				// are up. Letting go of one button of a 4+8 chord therefore never fires a single 4
				// or 8; the chord fires when the mask falls to 0.
				if (buttons != 0 && LCD_BUTTON_IsDOUBLE) {
					return;
				}
				
				switch (buttons) {
					case 0:
					case 1:
					case 2:
					case 4:
					case 8:
						LCD_BUTTON_IsDOUBLE = false;
						break;
					default:
						LCD_BUTTON_IsDOUBLE = true;
						break;
				}
				
				
				// A new mask, such as going from 4 to 12, is recorded as a fresh press and resets
				// the hold timer.
				if ((buttons != 0)) {
					if (LCD_BUTTON_LAST != buttons) {
						LCD_BUTTON_LAST = buttons;
						LCD_BUTTON_IsDOWN = true;
						LCD_BUTTON_DOWN_TIMER = System.DateTime.Now;
						LCD_BUTTON_DOWN(buttons);
					}
				}
				else if ((LCD_BUTTON_LAST != 0)) {
					// On release, a hold that already fired ends through LCD_BUTTON_UP_DELAY
					// instead of the click action. For example, holding 8 past the delay seeks,
					// and releasing it stops the seek without skipping to the next track.
					int temp_button = LCD_BUTTON_LAST;
					LCD_BUTTON_LAST = 0;
					LCD_BUTTON_DOWN_TIMER = System.DateTime.Now;
					
					LCD_BUTTON_IsDOWN = false;
					if (LCD_BUTTON_DOWN_IN_DELAY) {
						LCD_BUTTON_DOWN_IN_DELAY = false;
						LCD_BUTTON_UP_DELAY(temp_button);
					}
					else {
						LCD_BUTTON_UP(temp_button);
					}
				}
				
				if (LCD_BUTTON_IsDOWN) {
					// LCD_BUTTON_DOWN_IN_DELAY stays true until release, so the hold action fires
					// only once per press.
					if (((System.DateTime.Now - LCD_BUTTON_DOWN_TIMER).TotalSeconds >= LCD_BUTTON_DOWN_DELAY_SEC) && LCD_BUTTON_DOWN_IN_DELAY == false) {
						LCD_BUTTON_DOWN_IN_DELAY = true;
						LCD_BUTTON_DOWN_DELAY(buttons);
					}
				}
			}
		}
		
		private void DrawLCD()
		{
			// Each frame is 160x43 pixels.
			System.Drawing.Bitmap img = new System.Drawing.Bitmap(160, 43);
			
			// Type 2 switches between the spectrum view (0) and the text view (1) once more than 5
			// seconds have passed. Every other type sets the flip to -1, so only G15_LCD_TYPE
			// decides, and type 3 matches neither branch.
			if ((G15_LCD_TYPE == 2)) {
				if (((System.DateTime.Now - LCD_TIMER).TotalSeconds > 5)) {
					if ((LCD_Flip_Type == 0)) {
						LCD_Flip_Type = 1;
					}
					else {
						LCD_Flip_Type = 0;
					}
					
					LCD_TIMER = System.DateTime.Now;
				}
			}
			else {
				LCD_Flip_Type = -1;
			}
			
			if ((G15_LCD_TYPE == 0) || (LCD_Flip_Type == 0)) {
				// While the form is minimized, the visualization is drawn straight into picLCD and
				// its image is sent. Otherwise the on-form spectrum image is scaled down to
				// 160x43.
				if ((this.WindowState == FormWindowState.Minimized)) {
					FMODDisplay.DrawVisualization(ref system, ref picLCD, ref Visualization, true);
					img.Dispose();
					img = (System.Drawing.Bitmap)picLCD.Image;
				}
				else {
					System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(img);
					gfx.DrawImage(picSpectrum.Image, 0, 0, img.Width, img.Height);
					gfx.Dispose();
				}
				
				if (LCD != null) {
					LCD.DrawBitmap(img, FMODDisplay.SpectrumBackColor, mnuLCD_TopMost.Checked);
				}
				
				if (tmrG15draw.Interval != 30) {
					tmrG15draw.Interval = 30;
				}
			}
			else if ((G15_LCD_TYPE == 1) || (LCD_Flip_Type == 1)) {
				int line_step = 1;
				int line_stall = 40;
				int line_y = 0;
				
				TimeSpan SongPos = GetSongPos();
				TimeSpan SongLength = GetSongLength();
				
				
				if (tmrG15draw.Interval != 30) {
					tmrG15draw.Interval = 30;
				}
				
				System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(img);
				gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				
				gfx.Clear(FMODDisplay.SpectrumBackColor);
				
				for (int i = 0; i <= LCDLines.Length - 1; i++) {
					if (i != 2 & i != 3) {
						// A pausing line counts down its Skips first, so a text change is picked
						// up only after the pause ends.
						if (LCDLines[i].Skips > 0) {
							LCDLines[i].Skips -= 1;
						}
						else if (LCDLines[i].Text != GetLCDLine(i)) {
							LCDLines[i].Text = GetLCDLine(i);
							LCDLines[i].Pos = 0;
							LCDLines[i].Height = gfx.MeasureString(LCDLines[i].Text, LCD_FONT_A).Height;
							LCDLines[i].Width = gfx.MeasureString(LCDLines[i].Text, LCD_FONT_A).Width;
							
							LCDLines[i].Skips = 0;
							LCDLines[i].ScrollRight = false;
							
							// The text scrolls only when its measured width is more than 160 px.
							if (LCDLines[i].Width > 160) {
								LCDLines[i].NeedsScroll = true;
							}
							else {
								LCDLines[i].NeedsScroll = false;
							}
						}
						else if (LCDLines[i].NeedsScroll && mnuLCD_SCROLL_TEXTS.Checked) {
							// The text moves left 1 px per tick until its right end reaches x 160,
							// pauses 40 ticks, moves back right until Pos is 0, and pauses again.
							// With width 200, it takes 40 ticks to reach Pos -40.
							if (LCDLines[i].ScrollRight) {
								LCDLines[i].Pos += line_step;
								
								if (LCDLines[i].Pos >= 0) {
									LCDLines[i].ScrollRight = false;
									LCDLines[i].Skips = line_stall;
								}
							}
							else {
								LCDLines[i].Pos -= line_step;
								
								if (LCDLines[i].Pos + LCDLines[i].Width <= 160) {
									LCDLines[i].ScrollRight = true;
									LCDLines[i].Skips = line_stall;
								}
							}
						}
						else if (LCDLines[i].Pos != 0) {
							LCDLines[i].Pos = 0;
						}
						
						gfx.DrawString(LCDLines[i].Text, LCD_FONT_A, System.Drawing.Brushes.Black, LCDLines[i].Pos, line_y * 10);
						line_y += 1;
					}
				}
				gfx.DrawString(playButton.Text, LCD_FONT_S, System.Drawing.Brushes.Black, 10, 28);
				
				// The pause label is drawn only while the play button's text is not "4".
				if (playButton.Text != "4") {
					gfx.DrawString(pauseButton.Text, LCD_FONT_S, System.Drawing.Brushes.Black, 52, 28);
				}
				
				gfx.DrawString("9", LCD_FONT_S, System.Drawing.Brushes.Black, 92, 28);
				gfx.DrawString(":", LCD_FONT_S, System.Drawing.Brushes.Black, 135, 28);
				
				FMODDisplay.DrawVUMeters(ref system, ref picVU_MiniL, ref picVU_MiniR, false, true, true);
				
				
				// Clears everything right of x 155 before the two VU meter images are placed at
				// 155 and 158.
				using (SolidBrush BackBrush = new SolidBrush(FMODDisplay.SpectrumBackColor)) gfx.FillRectangle(BackBrush, 155, 0, 158, 43);
				gfx.DrawImageUnscaled(picVU_MiniL.Image, 155, 0);
				gfx.DrawImageUnscaled(picVU_MiniR.Image, 158, 0);
				
				// The top pixel row is a progress bar of width 160 / length * position. A 200 s
				// track at 50 s gives 40 px.
				System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, (int)(160 / SongLength.TotalSeconds * SongPos.TotalSeconds), 1);
				gfx.FillRectangle(Brushes.Black, rect);
				
				gfx.Dispose();
				
				
				
				// Animate
				if (LCD_ANIM_OFFSET_X > 0) {
					LCD_ANIM_OFFSET_X -= 16;
					
					if (LCD_ANIM_OFFSET_X < 0) {
						LCD_ANIM_OFFSET_X = 0;
					}
				}
				else if (LCD_ANIM_OFFSET_X < 0) {
					LCD_ANIM_OFFSET_X += 16;
					
					if (LCD_ANIM_OFFSET_X > 0) {
						LCD_ANIM_OFFSET_X = 0;
					}
				}
				
				if (LCD_ANIM_OFFSET_Y < 0) {
					LCD_ANIM_OFFSET_Y += 3;
					
					if (LCD_ANIM_OFFSET_Y > 0) {
						LCD_ANIM_OFFSET_Y = 0;
					}
				}
				else if (LCD_ANIM_OFFSET_Y > 0) {
					LCD_ANIM_OFFSET_Y -= 3;
					
					if (LCD_ANIM_OFFSET_Y < 0) {
						LCD_ANIM_OFFSET_Y = 0;
					}
				}
				
				
				gfx = System.Drawing.Graphics.FromImage(LCD_BUFFER_IMAGE);
				gfx.Clear(FMODDisplay.SpectrumBackColor);
				
				// Once both offsets reach 0, the previous frame is dropped and only the new one is
				// drawn.
				if (LCD_ANIM_OFFSET_Y == 0 & LCD_ANIM_OFFSET_X == 0 && LCD_STALL_IMAGE != null) {
					LCD_STALL_IMAGE = null;
				}
				
				if (LCD_STALL_IMAGE != null) {
					// The previous frame is drawn right next to the incoming one on the side it
					// slides out. For Y > 0 it sits directly above the new frame, and for Y < 0
					// directly below. On an axis whose offset is 0, the draw lands at 43 or 160,
					// past the 160x43 frame.
					if (LCD_ANIM_OFFSET_Y > 0) {
						gfx.DrawImage(LCD_STALL_IMAGE, 0, -(43 - LCD_ANIM_OFFSET_Y));
					}
					else {
						gfx.DrawImage(LCD_STALL_IMAGE, 0, 43 + LCD_ANIM_OFFSET_Y);
					}
					
					if (LCD_ANIM_OFFSET_X > 0) {
						gfx.DrawImage(LCD_STALL_IMAGE, -(160 - LCD_ANIM_OFFSET_X), 0);
					}
					else {
						gfx.DrawImage(LCD_STALL_IMAGE, 160 + LCD_ANIM_OFFSET_X, 0);
					}
				}
				
				
				gfx.DrawImage(img, LCD_ANIM_OFFSET_X, LCD_ANIM_OFFSET_Y);
				gfx.Dispose();
				
				
				if (LCD != null) {
					LCD.DrawBitmap(LCD_BUFFER_IMAGE, FMODDisplay.SpectrumBackColor, mnuLCD_TopMost.Checked);
				}
			}
			// The frame drawn for this tick is released; picLCD's own image is left to picLCD.
			if (img != picLCD.Image) img.Dispose();
		}
		
		/// <summary>
		/// Maps a line index to lcd1 through lcd5; any other index falls back to lcd1.
		/// </summary>
		private string GetLCDLine(int Index)
		{
			switch (Index) {
				case 0:
					return lcd1.DisplayText;
				case 1:
					return lcd2.DisplayText;
				case 2:
					return lcd3.DisplayText;
				case 3:
					return lcd4.DisplayText;
				case 4:
					return lcd5.DisplayText;
				default:
					return lcd1.DisplayText;
			}
		}
		
		private void mnu_LCD_MV_Click(object sender, System.EventArgs e)
		{
			if (LCD == null) {
				// The LCD is created and opened only while it is null. The draw timer starts only
				// when OpenInterface reports success.
				LCD = new LCD_G15(System.Windows.Forms.Application.ProductName, false);
				
				if (LCD.OpenInterface()) {
					tmrG15draw.Enabled = true;
				}
			}
			
			// Type 0 makes DrawLCD send the spectrum frame.
			G15_LCD_TYPE = 0;
			VisG15Type();
		}
		
		private void mnu_LCD_TI_Click(object sender, System.EventArgs e)
		{
			if ((LCD == null)) {
				LCD = new LCD_G15(System.Windows.Forms.Application.ProductName, false);
				if (LCD.OpenInterface()) {
					tmrG15draw.Enabled = true;
				}
			}
			
			// Type 1 makes DrawLCD send the text frame.
			G15_LCD_TYPE = 1;
			VisG15Type();
		}
		
		private void mnu_LCD_BL_Click(object sender, System.EventArgs e)
		{
			if ((LCD == null)) {
				LCD = new LCD_G15(System.Windows.Forms.Application.ProductName, false);
				if (LCD.OpenInterface()) {
					tmrG15draw.Enabled = true;
				}
			}
			
			// Type 2 makes DrawLCD switch between the spectrum and text frames.
			G15_LCD_TYPE = 2;
			VisG15Type();
		}
		
		private void mnu_LCD_OFF_Click(object sender, System.EventArgs e)
		{
			// Closes and releases the LCD and stops the draw timer. Type 3 matches neither of
			// DrawLCD's branches.
			if ((LCD != null)) {
				LCD.CloseInterface();
			}
			
			LCD = null;
			tmrG15draw.Enabled = false;
			
			G15_LCD_TYPE = 3;
			VisG15Type();
		}
		
		private void mnuLCD_SCROLL_VERTICAL_Click(object sender, System.EventArgs e)
		{
			// The three scroll options act like radio buttons: each handler leaves exactly one of
			// them checked.
			mnuLCD_SCROLL_VERTICAL.Checked = true;
			mnuLCD_SCROLL_HORISONTAL.Checked = false;
			mnuLCD_SCROLL_OFF.Checked = false;
		}
		
		private void mnuLCD_SCROLL_OFF_Click(object sender, System.EventArgs e)
		{
			mnuLCD_SCROLL_VERTICAL.Checked = false;
			mnuLCD_SCROLL_HORISONTAL.Checked = false;
			mnuLCD_SCROLL_OFF.Checked = true;
		}
		
		private void mnuLCD_SCROLL_HORISONTAL_Click(object sender, System.EventArgs e)
		{
			mnuLCD_SCROLL_VERTICAL.Checked = false;
			mnuLCD_SCROLL_HORISONTAL.Checked = true;
			mnuLCD_SCROLL_OFF.Checked = false;
		}
		
		private void mnuLCD_SCROLL_TEXTS_Click(object sender, System.EventArgs e)
		{
			// DrawLCD reads this check to decide whether over-wide lines scroll.
			mnuLCD_SCROLL_TEXTS.Checked = !mnuLCD_SCROLL_TEXTS.Checked;
		}
		
		private void mnuLCD_TopMost_Click(object sender, System.EventArgs e)
		{
			// This check is passed to LCD.DrawBitmap with every frame.
			mnuLCD_TopMost.Checked = !mnuLCD_TopMost.Checked;
		}

		private void openWithMediaPlayerToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			if (lstPlayLists.SelectedItems.Count != 1)
				return;

			// The playlist's files are sent in SortID order.
			int PlayListID = (int)lstPlayLists.SelectedItems[0].Tag;
			cFolder FL = new cFolder("", 0, 0m, 0, "");
			List<cFile> FFilesList = FL.GetDBPlaylistFiles(PlayListID, "SortID", Con);

			OpenWithMediaPlayer(FFilesList);
		}

		private void openWithMediaPlayerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cFileSystem FS = new cFileSystem(false);

			string FolderPath = "";

			if (lstSystemFolders.SelectedItems.Count != 1)
				return;

			// The selected folder row's Tag holds the folder path used to look up its files.
			FolderPath = (string)lstSystemFolders.SelectedItems[0].Tag;
			cFolder Folder = FS.GetDBFolder(FolderPath, Con);
			List<cFile> FFilesList = Folder.GetDBFiles("", false, Con);

			OpenWithMediaPlayer(FFilesList);
		}

		private void OpenWithMediaPlayer(List<cFile> Files)
		{
			// An empty list shows a warning and launches nothing.
			if (Files.Count == 0) {
				MessageBox.Show("No files in list!", "No files", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string TempPath = System.IO.Path.GetTempPath();
			// The playlist goes to a fixed file name in the temp folder, and any earlier copy is
			// deleted first.
			string TempFile = System.IO.Path.Combine(TempPath, "Universal JukeBox.m3u");

			if (File.Exists(TempFile))
				File.Delete(TempFile);
			
			StreamWriter SW = new StreamWriter(TempFile);

			foreach (cFile FFile in Files) {
				// Each entry is the folder and file name joined, then passed through
				// Win32Native.GetShortFileName.
				SW.WriteLine(Win32Native.GetShortFileName(System.IO.Path.Combine(FFile.FolderPath, FFile.FileName)));
			}
		
			// The writer is closed before the player starts, so all lines are on disk when it
			// reads the list.
			SW.Close();
		
			string Program = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),"Windows Media Player\\wmplayer.exe");
			// Starts wmplayer.exe from the Program Files folder, with the playlist path quoted in
			// case it contains spaces.
			Process.Start(Program, "\"" + TempFile + "\"");
		}

		private void openWithMediaPlayerToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			List<cFile> Files = new List<cFile>();
		
			for (int i = 0; i <= lstFiles.SelectedItems.Count - 1; i++) {
				// Each selected row's Tag must hold "folder;filename": part 0 is the folder and
				// part 1 is the file name.
				string FileTag = (string)lstFiles.SelectedItems[i].Tag; 
				string [] FileParts = FileTag.Split(';');
				
				
				cFile FFile = new cFile();
				FFile.FileName = FileParts[1];
				FFile.FolderPath = FileParts[0];
				Files.Add(FFile);
			}
			
			OpenWithMediaPlayer(Files);
		}
		#endregion

	}

}
