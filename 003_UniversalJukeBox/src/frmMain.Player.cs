/*
 * Main form's startup and playback core. The constructor builds the old and new data-file paths,
 * loads settings and wires a background waveform worker and the parallel-port lamp display. On
 * load, FixDataFiles runs before anything opens the database. Then the FMOD system is created and
 * version-checked, the database and lists are loaded, the LCD is probed and the last track is
 * resumed paused. Playback keeps parallel channel and sound slots; _PrimaryChannelIndex picks the
 * current one, and LoadFile may swap it so an outgoing track fades while the new one starts.
 * Errors from FMOD go through ERRCHECK, which returns true on failure.
 */
using System;
using System.Data.OleDb;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Security.Principal;
using System.Runtime.InteropServices;
using FMOD;

namespace Universal_JukeBox
{
    /// <summary>
    /// Universal JukeBox
    /// Main Form
    /// </summary>

    #region Definitions
    public partial class frmMain : vbAccelerator.Components.HotKey.HotKeyForm
    {
        #endregion

        #region Attributes

        /// <summary>
        /// Checked once in frmMain_Load: the value 3 closes the LCD interface again right after it
        /// opens, and any other value starts tmrG15draw.
        /// </summary>
        int G15_LCD_TYPE = 1;

        System.Drawing.Font LCD_FONT_A = new System.Drawing.Font("Small Fonts", 7);
        System.Drawing.Font LCD_FONT_B = new System.Drawing.Font("Small Fonts", 8);
        System.Drawing.Font LCD_FONT_C = new System.Drawing.Font("Small Fonts", 9);
        System.Drawing.Font LCD_FONT_D = new System.Drawing.Font("Arial", 14);
        System.Drawing.Font LCD_FONT_S = new System.Drawing.Font("Webdings", 9);
        LCDLine[] LCDLines = new LCDLine[5];
        DateTime LCD_TIMER = DateTime.Now;
        DateTime LCD_BUTTON_DOWN_TIMER = DateTime.Now;

        Double LCD_BUTTON_DOWN_DELAY_SEC = 0.5; // MINUMUM TIME FOR SCROLLING TO START
        bool ShowMinimizeWarning = true;
        String cdPath = "";


        /// <summary>
        /// Both dialog folders start at the current user's desktop.
        /// </summary>
        private string LastExportFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        private string LastImportFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// Semicolon-separated wildcard list. It includes .cda entries, which LoadFile treats as CD
        /// tracks rather than files.
        /// </summary>
        private string ScanExt = "*.mp3;*.wav;*.mp2;*.wma;*.cda";
        public String LastFindTrack = "";
        /// <summary>
        /// Crossfade speed starts at Normal.
        /// </summary>
        private cFMODDisplayWaveForm.enCrossFadeSpeed _FadeSpeed = cFMODDisplayWaveForm.enCrossFadeSpeed.Normal;

        // DB Settingsp system
        private string m_PlaylistSort = "SortID";
        /// <summary>
        /// Comma-separated sort order: album first, then track number within the album, then title.
        /// </summary>
        private string m_FileListSort = "attAlbum,attTrackNumber,attTitle";
        /// <summary>
        /// One Random instance is kept for the form's lifetime, so successive picks come from a
        /// single seeded sequence.
        /// </summary>
        private System.Random _RandomObj = new Random();
        private string OldSearchString = "";

        private System.Drawing.Color m_ControlBorderColor = System.Drawing.Color.Black;
        private System.Drawing.Color m_ControlBackgroundColor = System.Drawing.Color.DarkGreen;
        private cFMODDisplay.VisType Visualization = cFMODDisplay.VisType.Oscilliscope;

        public cFMODDisplay FMODDisplay = new cFMODDisplay(4096, 512);
        public cSettings Settings = new cSettings();

        /// <summary>
        /// An empty string here and in the next two fields means no ID is set yet.
        /// </summary>
        private String m_Random_PlayedTracksSystemListID = "";
        private String m_LastFileID = "";
        private String m_LastFolderID = "";


        #region Database/Data migration paths

        /// <summary>
        /// Program Files locations. They are assigned in the constructor and checked by
        /// FixDataFiles to find data left by an older install.
        /// </summary>
        private String m_SystemRootOld = "";
        private String m_DatabasePathFolderOld = "";
        private String m_DatabasePathOld = "";
        private String m_SettingsPathOld = "";
        private String m_RadioStationsPathOld = "";
        private String m_ColorSchemesPathOld = "";

        /// <summary>
        /// Locations under the all-users application data folder, which the constructor fills in.
        /// </summary>
        private String m_SystemRoot = "";
        private String m_DatabasePath = "";
        private String m_DatabasePathOrg = "";
        private String m_DatabasePathOldVista = "";
        private String m_SettingsPath = "";
        private String m_RadioStationsPath = "";
        internal String m_ColorSchemesPath = "";
        private String m_ColorSchemesPathOrg = "";

        #endregion
        #endregion

        #region Form

        /// <summary>
        /// InitializeComponent must run first so the list views, LCD controls and picture boxes
        /// exist. All paths are assigned before LoadSettings and before the form's Load event calls
        /// FixDataFiles.
        /// </summary>
        public frmMain()
        {

            InitializeComponent();
            // LCD_BUFFER_IMAGE is 160×43 pixels. It is created only if nothing has set it yet.
            if (LCD_BUFFER_IMAGE == null) LCD_BUFFER_IMAGE = new Bitmap(160, 43);
            this.ResizeRedraw = true;

            HotKeyPressed += new vbAccelerator.Components.HotKey.HotKeyPressedEventHandler(this.hotKey_Pressed);

            // Root of the new data location, under CommonApplicationData rather than Program
            // Files.
            string slocalAppData = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                , @"DalleTor\Universal JukeBox");


            // The old root and its files all hang off the Program Files folder.
            m_SystemRootOld = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                , @"DalleTor\Universal JukeBox");
            m_DatabasePathFolderOld = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                , @"DalleTor\Universal JukeBox\Data");
            m_DatabasePathOld = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                , @"DalleTor\Universal JukeBox\Data\FileSystem.dat");
            m_SettingsPathOld = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"DalleTor\Universal JukeBox\settings.dat");
            m_RadioStationsPathOld = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"DalleTor\Universal JukeBox\radiostations.ujr");
            m_ColorSchemesPathOld = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"DalleTor\Universal JukeBox\colorschemes.clr");

            m_SystemRoot = slocalAppData;
            // A FileSystem.dat already under the new root. FixDataFiles compacts it into the _J
            // file when that file is missing.
            m_DatabasePathOldVista = System.IO.Path.Combine(slocalAppData, @"Data\FileSystem.dat");
            // Template database that FixDataFiles copies to m_DatabasePath when no database exists
            // by any other route.
            m_DatabasePathOrg = System.IO.Path.Combine(slocalAppData, @"Data\FileSystem_Org.dat");
            // The database file that is actually used.
            m_DatabasePath = System.IO.Path.Combine(slocalAppData, @"Data\FileSystem_J.dat");
            m_SettingsPath = System.IO.Path.Combine(slocalAppData, "settings.dat");
            m_RadioStationsPath = System.IO.Path.Combine(slocalAppData, "radiostations.ujr");
            m_ColorSchemesPath = System.IO.Path.Combine(slocalAppData, "colorschemes.clr");
            m_ColorSchemesPathOrg = System.IO.Path.Combine(slocalAppData, "colorschemes_org.clr");

            // Columns are added before any list is filled, so loaded rows have columns to
            // populate.
            AddComboColumns();

            LoadSettings();
            ShowPlayMode();
            // The worker supports cancellation because LoadFile calls CancelAsync whenever a new
            // track is loaded. DoWork forwards its bool argument to GenerateWaveForm.
            BW = new System.ComponentModel.BackgroundWorker();
            BW.WorkerSupportsCancellation = true;
            BW.DoWork += new DoWorkEventHandler(BW_DoWork);

            // The handler is subscribed and then called once with eight false bits, so the lamp
            // panel shows every lamp off before any data arrives.
            FMODDisplay.ExternalVUDataChanged += new cFMODDisplay.ExternalVUData(FMODDisplay_ExternalVUDataChanged);
            FMODDisplay_ExternalVUDataChanged(new bool[] { false, false, false, false, false, false, false, false});

        }

        /// <summary>
        /// Redraws the eight-lamp panel into a fresh bitmap, one lamp per entry in Bits, so Bits
        /// needs at least eight entries. Lamp width is (width - 2) / 8: for a 130-pixel box each
        /// lamp is 16 pixels wide, drawn at y 12, with its digit label at y 16 × 2.8 = 44.8. A set
        /// bit draws red and a clear bit draws brown.
        /// </summary>
        private void FMODDisplay_ExternalVUDataChanged(bool[] Bits)
        {
           
            Bitmap Bmp = new Bitmap(picExVu.Width, picExVu.Height);
            Graphics g = Graphics.FromImage(Bmp);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.Clear(Color.Black);
            float LampWidth = (picExVu.Width - 2) / (float)8;
            System.Drawing.Font LabelFont = new Font("Arial", 6);

            // Centres the caption by taking half its measured width from the box's midpoint.
            g.DrawString("Parallel-Port", LabelFont, Brushes.White, (picExVu.Width / 2) - (g.MeasureString("Parallel-Port", LabelFont).Width / (float)2), 1); 
            for (int Loop = 0; Loop < 8; Loop++)
            {
                if (Bits[Loop])
                    g.FillEllipse(Brushes.Red, Loop * LampWidth, 12, LampWidth, LampWidth);
                else
                    g.FillEllipse(Brushes.Brown, Loop * LampWidth, 12, LampWidth, LampWidth);
                g.DrawString(Loop.ToString(), LabelFont, Brushes.White, Loop * LampWidth + 1, LampWidth * 2.8f);
            }
            // The previous image is disposed only after the new bitmap is complete and just before
            // it replaces the old one, so each redraw frees the GDI resources of the last.
            g.Dispose();
            LabelFont.Dispose();
            if (picExVu.Image != null) picExVu.Image.Dispose();
            picExVu.Image = Bmp;
        }

        /// <summary>
        /// Runs on the worker thread. e.Argument must be a bool or the cast throws.
        /// </summary>
        private void BW_DoWork(object sender, DoWorkEventArgs e)
        {
            GenerateWaveForm((bool)e.Argument);
        }

        /// <summary>
        /// Only the first column of each list gets an explicit width; the rest use the default.
        /// </summary>
        private void AddComboColumns()
        {

            lstSystemFolders.Columns.Add("Name", 140);
            lstSystemFolders.Columns.Add("Files");
            lstSystemFolders.Columns.Add("Size");
            lstSystemFolders.Columns.Add("Source");

            lstPlayLists.Columns.Add("Name", 240);
            lstPlayLists.Columns.Add("Files");
            lstPlayLists.Columns.Add("CD Size");

            lstFiles.Columns.Add("No", 50);
            lstFiles.Columns.Add("TN", 50);
            lstFiles.Columns.Add("Title", 200);
            lstFiles.Columns.Add("Album");
            lstFiles.Columns.Add("Artist");
            lstFiles.Columns.Add("Genre");
            lstFiles.Columns.Add("Duration");
            lstFiles.Columns.Add("Size");
            lstFiles.Columns.Add("Mode");
            lstFiles.Columns.Add("Layer");
            lstFiles.Columns.Add("BitRate");
            lstFiles.Columns.Add("Freq");
            lstFiles.Columns.Add("Source");

            lstPartyMode.Columns.Add("No", 50);
            lstPartyMode.Columns.Add("Title", 200);
            lstPartyMode.Columns.Add("Album");
            lstPartyMode.Columns.Add("Artist");
            lstPartyMode.Columns.Add("Genre");
            lstPartyMode.Columns.Add("Duration");
            lstPartyMode.Columns.Add("Playing @");
            lstPartyMode.Columns.Add("TTP");
        }
       
        /// <summary>
        /// When disposing, the sound in the primary slot is released, and the FMOD system is closed
        /// and then released, before the designer components are disposed. Each FMOD result goes
        /// through ERRCHECK, so a failure shows a message box.
        /// </summary>
        protected override void Dispose(bool disposing)
        {


            if (disposing)
            {
                FMOD.RESULT result;
                if (sound[_PrimaryChannelIndex] != null)
                {
                    result = sound[_PrimaryChannelIndex].release();
                    ERRCHECK(result);
                }

                if (system != null)
                {
                    result = system.close();
                    ERRCHECK(result);
                    result = system.release();
                    ERRCHECK(result);
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs in three stages; each one acts only while m_DatabasePath is missing, so the first
        /// stage to create it wins. Stage one handles an old Program Files install, after asking
        /// the user. Stage two compacts a FileSystem.dat found under the new root. Stage three
        /// copies the template. If the user answers No, stages two and three still run.
        /// </summary>
        private void FixDataFiles()
        {

            // Check for data-folders in the old install-location
            // And ask to move them to the new location
            // Although this botehers an old user, it a good feature in terms of Vista compatibility
            if (
                   System.IO.File.Exists(m_DatabasePathOld)
                   &&
                   !System.IO.File.Exists(m_DatabasePath)
               )
            {



                String sMsg = "This version of Universal Jukebox keeps it's data-files in a new location, ";
                sMsg += "which differes from earlier versions, to improve Windows Vista compatibility.\n\n";
                sMsg += "It is detected that your system contains files from a such earlier version of Universal JukeBox. ";
                sMsg += "To keep your existing data-files, it is recomended that you transfer these data-files to the new location.\n\n";
                sMsg += "Do you want to move the data-files to the new location?\n\n";
                sMsg += "Old location:\n";
                sMsg += "[" + m_SystemRootOld + "]\n";
                sMsg += "New location:\n";
                sMsg += "[" + m_SystemRoot + "]";

                if (MessageBox.Show(
                      sMsg
                    , "Data-File"
                    , MessageBoxButtons.YesNo
                    , MessageBoxIcon.Question
                    , MessageBoxDefaultButton.Button1) == DialogResult.Yes
                    )
                {

                    try
                    {
                        // Checked again after the prompt. The database is copied, not moved, so
                        // the old file stays. Once the new file exists, the prompt is not shown on
                        // later launches.
                        if (System.IO.File.Exists(m_DatabasePathOld) && !System.IO.File.Exists(m_DatabasePath))
                        {
                            System.IO.File.Copy(m_DatabasePathOld, m_DatabasePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed database copy ends the whole method, so the later compaction
                        // and template stages are skipped too.
                        MessageBox.Show(ex.Message, "Error copying data file!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    try
                    {
                        if (System.IO.File.Exists(m_SettingsPathOld))
                        {
                            // Any existing target is deleted first, because File.Move throws when
                            // the destination already exists.
                            if (System.IO.File.Exists(m_SettingsPath)) System.IO.File.Delete(m_SettingsPath);
                            System.IO.File.Move(m_SettingsPathOld, m_SettingsPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        // On Vista a failed move is ignored and the remaining steps continue. On
                        // other systems the error is shown and the method returns.
                        if (new cVista().isVista) { } else
                        {
                            MessageBox.Show(ex.Message, "Error moving files!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    try
                    {
                        if (System.IO.File.Exists(m_RadioStationsPathOld))
                        {
                            if (System.IO.File.Exists(m_RadioStationsPath)) System.IO.File.Delete(m_RadioStationsPath);
                            System.IO.File.Move(m_RadioStationsPathOld, m_RadioStationsPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (new cVista().isVista) { } else
                        {
                            MessageBox.Show(ex.Message, "Error moving files!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    try
                    {
                        if (System.IO.File.Exists(m_ColorSchemesPathOld))
                        {
                            if (System.IO.File.Exists(m_ColorSchemesPath)) System.IO.File.Delete(m_ColorSchemesPath);
                            System.IO.File.Move(m_ColorSchemesPathOld, m_ColorSchemesPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (new cVista().isVista) { } else
                        {
                            MessageBox.Show(ex.Message, "Error moving files!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    try
                    {
                        if (System.IO.Directory.Exists(m_DatabasePathFolderOld))
                        {
                            // A non-recursive Directory.Delete succeeds only on an empty folder;
                            // it throws otherwise, and that exception is swallowed.
                            System.IO.Directory.Delete(m_DatabasePathFolderOld);
                        }

                    }
                    catch (Exception)
                    {
                        // Happens when used has other files than data in this dir.
                    }

                    // Shown whenever no step returned early; on Vista that includes steps whose
                    // errors were ignored.
                    MessageBox.Show("Files was successfully moved."
                        , "Successfully moved files"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Information);
                }
            }


            // Vista only

            try
            {
                // The old file is the source and the _J file is the target; the compaction itself
                // creates the new database.
                if (System.IO.File.Exists(m_DatabasePathOldVista) && !System.IO.File.Exists(m_DatabasePath))
                {

                    cJRONativeLateBind.CompactAccessDBFromTo(m_DatabasePathOldVista, m_DatabasePath);

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error moving files!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Last resort: copy the template database. A failure here is reported, but the method
            // ends normally.
            if (System.IO.File.Exists(m_DatabasePathOrg) && !System.IO.File.Exists(m_DatabasePath))
            {
                try
                {

                    System.IO.File.Copy(m_DatabasePathOrg, m_DatabasePath);



                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }
            }

        }
        /// <summary>
        /// Startup order matters. Data files are fixed first, then the splash is shown and the skin
        /// loaded. The FMOD system is created and checked, the database opened and the lists
        /// loaded. Then the LCD is probed, the last track resumed, and radio or party mode
        /// restored. Application.DoEvents calls let the splash text repaint between the slow steps.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {

            FixDataFiles();

            frmLoading frm = new frmLoading();
            frm.lbInfo.Text = "Initializing";
            frm.Show();
            Application.DoEvents();
            LoadSkin();
            SysTray.Text = System.Windows.Forms.Application.ProductName;
            this.Text = Application.ProductName + " V" + Application.ProductVersion;


            this.Show();

            Application.DoEvents();

            // All five LCD controls are initialised before LoadFile writes text into lcd1 to lcd3.
            lcd1.InitializeDisplay();
            lcd2.InitializeDisplay();
            lcd3.InitializeDisplay();
            lcd4.InitializeDisplay();
            lcd5.InitializeDisplay();


            cVista Vista = new cVista();
            if (!Vista.isVista)
            {
                mnuVistaPerformance.Enabled = false;
            }
            else
            {
                // Only the first score's base index is used. For example, 2.5 is below 3 and adds
                // the low-performance note; 4.2 adds the "run smoothly" note.
                Double Score = Vista.GetPerformanceScore()[0].index_BASE;
                if (Score < 3)
                {
                    this.Text = this.Text + " [Vista Performance Index:" + Score.ToString("0.0") + " - Very low performance, Universal JukeBox may run slowly!";
                }
                else
                {
                    this.Text = this.Text + " [Vista Performance Index:" + Score.ToString("0.0") + " - Universal JukeBox should run smoothly]";
                }
            }


            try
            {
                // A horizontal distance of 0 means no layout was saved. Out-of-range distances
                // make SplitterDistance throw, and that is swallowed, leaving the designer layout.
                if (Settings.SplitterHDistance > 0)
                {
                    SplitV.SplitterDistance = Settings.SplitterVDistance;
                    SplitH.SplitterDistance = Settings.SplitterHDistance;
                }
            }
            catch
            {
                // Invalid splitter distances
            }

            Application.DoEvents();

            FMOD.RESULT result;

            uint version = 0;

            // system is filled in through the ref argument.
            result = FMOD.Factory.System_Create(ref system);
            ERRCHECK(result);

            result = system.getVersion(ref version);
            ERRCHECK(result);

            // The running library version is compared with the version the bindings expect, and
            // both are shown in hex. An older library exits the application.
            if (version < FMOD.VERSION.number)
            {
                System.Windows.Forms.MessageBox.Show("Error!  You are using an old version of FMOD " + version.ToString("X") + ".  This program requires " + FMOD.VERSION.number.ToString("X") + ".");
                Application.Exit();
                return;
            }

            // Initialises FMOD with two virtual channels.
            result = system.init(2, FMOD.INITFLAG.NORMAL, System.IntPtr.Zero);
            ERRCHECK(result);

            // Sets the stream buffer to 65536 raw bytes for streams created after this call.
            result = system.setStreamBufferSize(65536, TIMEUNIT.RAWBYTES);
            ERRCHECK(result);

            // Draws or clears the visualisation once before tmrFMOD is enabled.
            UpdateSpectrum();

            tmrFMOD.Enabled = true;

            frm.lbInfo.Text = "Connecting to database...";
            Application.DoEvents();

            // If the connection fails, the rest of startup is skipped: no lists, LCD probe or
            // track resume.
            if (!OpenCon())
            {
                return;
            }

            frm.lbInfo.Text = "Loading data...";
            Application.DoEvents();

            LoadSystemFolders();
            LoadPlaylists();

            // If FindPlaying returns false, the first system folder is selected, when there is
            // one.
            if (!FindPlaying())
            {
                if (lstSystemFolders.Items.Count > 0)
                {
                    _SelectFolderItem(lstSystemFolders.Items[0]);
                    Application.DoEvents();
                }
            }
            
            frm.lbInfo.Text = "Looking for G15 LCD Screen...";
            Application.DoEvents();

            /* *** G15 *** */
            LCD = new LCD_G15(Application.ProductName, false);
            // On success the menu is enabled. On failure LCD is set to null, so later code must
            // treat a null LCD as "no LCD present".
            if (LCD.OpenInterface() == true)
            {
                g15LCDToolStripMenuItem.Enabled = true;
                frm.lbInfo.Text = "G15 Found, and ready for usage.";
                Application.DoEvents();

                if (G15_LCD_TYPE == 3)
                {
                    LCD.CloseInterface();  //graphical lcd
                    LCD = null;
                }
                else
                {
                    tmrG15draw.Enabled = true;
                }
            }
            else
            {
                LCD = null;
                g15LCDToolStripMenuItem.Enabled = false;
                frm.lbInfo.Text = "G15 not Found!";
                Application.DoEvents();
            }

            frm.lbInfo.Text = "Initializing Player...";
            Application.DoEvents();

            // Resumes the last track. Play(true) starts it paused, and only after that does a
            // channel exist to seek, to LastPosition milliseconds.
            if (Settings.LastFilePath.Length > 0)
            {
                if (LoadFile(Settings.LastFilePath))
                {
                    Play(true);
                    channel[_PrimaryChannelIndex].setPosition((uint)Settings.LastPosition, TIMEUNIT.MS);
                }

            }


            // 16×16 canvas that UpdateSpectrumTray draws into and turns into the tray icon.
            _TraySpectrum = new Bitmap(16, 16);

            SetFileIcons();

            frm.Close();

            // -1 means no saved station; any other index restarts the radio.
            if (Settings.RadioStationIndex > -1)
            {
                StartRadio(false);
            }

            if (Settings.PartyMode)
            {
                SetPartymodeStyle(true);
            }

        }



        #endregion

        #region Player
        /// <summary>
        /// Same as Play(false): the track starts audible, not paused.
        /// </summary>
        private void Play()
        {
            Play(false);
        }
        /// <summary>
        /// When the primary sound is loaded but its channel is not playing, the sound starts on a
        /// free channel. Otherwise, when nothing is loaded or the mode is Repeat, HandleFileSelect
        /// is called; in every other case all channels stop and their sounds are released. For
        /// example, pressing Play while a track plays in normal mode stops and unloads it.
        /// </summary>
        private void Play(bool Paused)
        {

            FMOD.RESULT result = new FMOD.RESULT();

            bool Playing = false;

            // Playing stays false when there is no channel, so a loaded sound with no channel
            // counts as not playing.
            if (channel[_PrimaryChannelIndex] != null)
            {
                // Check Playing State
                channel[_PrimaryChannelIndex].isPlaying(ref Playing);
            }

            if ((sound[_PrimaryChannelIndex] != null) && (!Playing))
            {

                // The slot is cleared so the ref argument receives the new channel handle.
                channel[_PrimaryChannelIndex] = null;

                result = system.playSound(FMOD.CHANNELINDEX.FREE, sound[_PrimaryChannelIndex], Paused, ref channel[_PrimaryChannelIndex]);
                ERRCHECK(result);


                // While the fade-in timer runs, the new channel starts at volume 0 so the timer
                // can raise it. Otherwise the saved volume is applied.
                if (tmrAutoFadeIn.Enabled == true)
                {
                    SetVolume(0, false, false);
                }
                else
                {
                    SetVolume(Settings.Volume, false);
                }


            }
            else
            {
                if ((channel[_PrimaryChannelIndex] == null) || (sound[_PrimaryChannelIndex] == null) || (Settings.TrackMode == cSettings.TrackModes.Repeat))
                {
                    HandleFileSelect(false);
                }
                else
                {
                    // Only slots that have a channel get their sound released. A sound with no
                    // channel in its slot is kept.
                    for (int i = 0; i < channel.Length; i++)
                    {
                        if (channel[i] != null)
                        {
                            channel[i].stop();
                            if (sound[i] != null)
                            {
                                sound[i].release();
                                sound[i] = null;
                            }
                        }
                    }
                }
                DrawPosBar(0);
            }



            FMOD_TICK();
        }
        /// <summary>
        /// Stops every channel but keeps the sounds loaded. A later Play sees a loaded sound that
        /// is not playing and restarts it.
        /// </summary>
        private void Stop()
        {
            for (int i = 0; i < channel.Length; i++)
            {
                if (channel[i] != null)
                {
                    channel[i].stop();
                }
            }
            DrawPosBar(0);
        }
        private void Pause()
        {
            Pause(-1);
        }
        /// <summary>
        /// With -1 each channel toggles its own paused state; with 0 every channel resumes; any
        /// other value pauses every channel. Nothing happens, FMOD_TICK included, unless slot 0 or
        /// slot 1 has a channel.
        /// </summary>
        private void Pause(int PauseState)
        {
            if (channel[0] != null || channel[1] != null)
            {
                if (PauseState > -1)
                {
                    for (int i = 0; i < channel.Length; i++)
                    {
                        if (PauseState == 0)
                        {
                            if (channel[i] != null)
                            {
                                channel[i].setPaused(false);
                            }
                        }
                        else
                        {
                            if (channel[i] != null)
                            {
                                channel[i].setPaused(true);
                            }
                        }
                    }
                }
                else
                {
                    // Each channel is flipped on its own state. If one slot is paused and the
                    // other is playing, a toggle swaps them.
                    bool IsPaused = false;
                    for (int i = 0; i < channel.Length; i++)
                    {
                        if (channel[i] != null)
                        {
                            channel[i].getPaused(ref IsPaused);
                            channel[i].setPaused(!IsPaused);
                        }
                    }
                }

                FMOD_TICK();
            }
        }
        /// <summary>
        /// A missing primary channel counts as paused. LoadFile relies on this: in that case it
        /// clears every slot before loading.
        /// </summary>
        private bool IsPaused()
        {
            if (channel[_PrimaryChannelIndex] != null)
            {
                bool IsPaused = false;
                channel[_PrimaryChannelIndex].getPaused(ref IsPaused);
                return IsPaused;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns true when the result is a failure, so callers write "if (ERRCHECK(...)) return
        /// false".
        /// </summary>
        private bool ERRCHECK(FMOD.RESULT result)
        {
            return ERRCHECK(result, null, false);
        }
        private bool ERRCHECK(FMOD.RESULT result, string FilePath)
        {
            return ERRCHECK(result, FilePath, false);
        }
        /// <summary>
        /// The file path, when given, is appended to the error text. Silent suppresses the message
        /// box, but a failure still returns true.
        /// </summary>
        private bool ERRCHECK(FMOD.RESULT result, string FilePath, bool Silent)
        {
            if (result != FMOD.RESULT.OK)
            {
                if (FilePath != null)
                {
                    if (!Silent) System.Windows.Forms.MessageBox.Show(FMOD.Error.String(result) + " '" + FilePath + "'", "Error loading file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    if (!Silent) System.Windows.Forms.MessageBox.Show(FMOD.Error.String(result), "Error loading file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Creates the new sound in the primary slot and returns true on success. Any path
        /// containing ".cda", in any case, is a CD track. For files, a paused or empty player
        /// clears every slot first. If a channel is still playing, the crossfade mode decides
        /// whether the primary slot swaps, so the old track keeps sounding in the other slot.
        /// </summary>
        private bool LoadFile(string Path)
        {

            bool CDFile = (Path.ToLower().IndexOf(".cda") > -1);

            if (!CDFile)
            {
                if (IsPaused())
                {
                    for (int i = 0; i < channel.Length; i++)
                    {
                        if (channel[i] != null)
                        {
                            channel[i].stop();
                            channel[i] = null;
                        }
                        if (sound[i] != null)
                        {
                            sound[i].release();
                            sound[i] = null;
                        }
                    }
                }


                // FadeIn keeps the primary slot, so the playing track is stopped below and the new
                // one fades in. FadeOut and the remaining mode swap slots. For example, with
                // primary 0 playing and FadeOut, primary becomes 1, slot 0 fades out and the new
                // stream goes to slot 1. Disabled leaves the slot unchanged, so the old track is
                // cut.
                if ((channel[0] != null || channel[1] != null))
                {

                    // Cross fade mode

                    if (_FadeMode != cFMODDisplayWaveForm.enCrossFade.Disabled)
                    {

                        if (_FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeIn)
                        {

                            tmrAutoFadeIn.Enabled = true;

                        }

                        else if (_FadeMode == cFMODDisplayWaveForm.enCrossFade.FadeOut)
                        {

                            _PrimaryChannelIndex = (_PrimaryChannelIndex == 0 ? 1 : 0);
                            tmrAutoFadeOut.Enabled = true;

                        }
                        else
                        {

                            _PrimaryChannelIndex = (_PrimaryChannelIndex == 0 ? 1 : 0);

                            tmrAutoFadeOut.Enabled = true;
                            tmrAutoFadeIn.Enabled = true;
                        }
                    }
                }
            }

            // Whatever is still in the primary slot (after any swap) is stopped and released
            // before the new stream, or CD track, is created into it.
            if (sound[_PrimaryChannelIndex] != null)
            {

                if (channel[_PrimaryChannelIndex] != null)
                {
                    channel[_PrimaryChannelIndex].stop();
                    channel[_PrimaryChannelIndex] = null;
                }
                sound[_PrimaryChannelIndex].release();
                sound[_PrimaryChannelIndex] = null;
            }

            FMOD.RESULT result;

            int TrackIndex = 0;
            if (CDFile)
            {

                //Play CD
                TrackIndex = Convert.ToInt32(Path.Substring(Path.ToLower().IndexOf("track") + 5, 2));


                // The drive part is everything before the first backslash, e.g. "D:". The CD is
                // opened only when the drive changes; otherwise the cached cdsound is reused for
                // its subsounds. A drive that fails to open is not kept, so the next track tries
                // it again.
                if (cdPath != Path.Substring(0, Path.IndexOf(@"\")))
                {
                    cdPath = Path.Substring(0, Path.IndexOf(@"\"));
                    result = system.createSound(cdPath, MODE._2D | MODE.SOFTWARE | MODE.CREATESTREAM | MODE.OPENONLY, ref cdsound);
                    if (ERRCHECK(result, Path))
                    {
                        cdPath = "";
                        return false;
                    }
                }

                // The parsed number is passed straight through as the subsound index of the opened
                // CD.
                result = cdsound.getSubSound(TrackIndex, ref sound[_PrimaryChannelIndex]);
                // The subsound is started paused and then stopped at once, so Play later finds no
                // playing channel and starts it afresh.
                result = system.playSound(FMOD.CHANNELINDEX.FREE, sound[_PrimaryChannelIndex], true, ref channel[_PrimaryChannelIndex]);

                if (channel[_PrimaryChannelIndex] != null)
                {
                    channel[_PrimaryChannelIndex].stop();
                }
            }
            else
            {
                // Opened as a stream, so the file is decoded as it plays rather than loaded whole.
                result = system.createStream(Path, MODE._2D | MODE.SOFTWARE, ref sound[_PrimaryChannelIndex]);
            }

            // The running waveform job is cancelled and the old waveform images are dropped before
            // the result is checked, so the previous track's waveform is cleared even when loading
            // fails.
            BW.CancelAsync();
            if (_WaveForm != null)
            {
                _WaveForm.Dispose();
                _WaveForm = null;
            }
            if (_WaveFormImage != null)
            {
                _WaveFormImage.Dispose();
                _WaveFormImage = null;
            }


            // On failure LastFilePath keeps the previous track.
            if (ERRCHECK(result, Path))
            {
                return false;
            }

            // Saved so the next startup can resume this track.
            Settings.LastFilePath = Path;



            //Display INFO about Track
            string[] ARR;
            string strInfo;

            // Track details come from the database: first the file's folder, then the file by
            // name. Index [0] throws when the file is not in the database; that is caught, so the
            // track still plays. The LCD text stays unchanged, and the popup, waveform and scroll
            // steps below are skipped.
            try
            {
                ARR = new String[] { new FileInfo(Path).Name };
                strInfo = "";
                cFileSystem FS = new cFileSystem(false);
                cFolder FODB = FS.GetDBFolder( new FileInfo(Path).DirectoryName, Con);
                cFile File = FODB.GetDBFiles(ARR, "FileName", false, Con)[0];
                
                if (File.Attributes.Title.Length == 0)
                {
                    // The track number is padded to two digits: track 3 with title "Intro" shows
                    // "03. INTRO".
                    lcd1.DisplayText = File.Attributes.TrackNumber.ToString("00") + ". UNTITLED";
                    strInfo += "Untitled track.";
                }
                else
                {
                    lcd1.DisplayText = File.Attributes.TrackNumber.ToString("00") + ". " + File.Attributes.Title.ToUpper();
                    strInfo += File.Attributes.Title;
                }
                if (File.Attributes.Artist.Length == 0)
                {
                    lcd2.DisplayText = "UNKNOWN ARTIST";
                    strInfo += "\nUnknown Artist.";
                }
                else
                {
                    lcd2.DisplayText = File.Attributes.Artist.ToUpper();
                    strInfo += "\n" + File.Attributes.Artist;
                }
                if (File.Attributes.Album.Length == 0)
                {
                    strInfo += "\nUnknown Album.";
                    lcd3.DisplayText = "UNKNOWN ALBUM";
                }
                else
                {
                    lcd3.DisplayText = File.Attributes.Album.ToUpper();
                    strInfo += "\n" + File.Attributes.Album;


                    // The year is appended only when it is above 0, and only when an album name
                    // exists.
                    if (File.Attributes.Year > 0)
                    {
                        lcd3.DisplayText += " (" + File.Attributes.Year.ToString() + ")";
                        strInfo += " (" + File.Attributes.Year.ToString() + ")";
                    }

                }
                strInfo += "\n" + File.Attributes.FormattedDuration;


                // The tray popup appears only while the window is minimised and the popup menu
                // option is checked.
                if ((WindowState == FormWindowState.Minimized) && mnuShowPopupWhenMinimized.Checked)
                {
                    ShowTrayTrackInfo(strInfo);
                }

                if (autoGenerateWaveformToolStripMenuItem.Checked) LoadWaveForm(false);

                // Resets the LCD scroll animation. The horizontal start offset is ±160, the width
                // of LCD_BUFFER_IMAGE. The vertical one is ±43, its height. A non-zero direction
                // flips the offset negative and resets the direction to 0. The current buffer is
                // then copied into LCD_STALL_IMAGE.
                if (!mnuLCD_SCROLL_OFF.Checked)
                {

                    if (mnuLCD_SCROLL_HORISONTAL.Checked)
                    {
                        if (LCD_ANIM_OFFSET_X_DIR == 0)
                        {
                            LCD_ANIM_OFFSET_X = 160;
                        }
                        else
                        {
                            LCD_ANIM_OFFSET_X = -160;
                            LCD_ANIM_OFFSET_X_DIR = 0;
                        }
                    }
                    else
                    {
                        if (LCD_ANIM_OFFSET_Y_DIR == 0)
                        {
                            LCD_ANIM_OFFSET_Y = 43;
                        }
                        else
                        {
                            LCD_ANIM_OFFSET_Y_DIR = 0;
                            LCD_ANIM_OFFSET_Y = -43;
                        }
                    }

                    LCD_STALL_IMAGE = (Bitmap)LCD_BUFFER_IMAGE.Clone();
                }
            }
            catch
            {
                // File does not belong to the database!
            }

            // FMOD_TICK runs only on the success path.
            FMOD_TICK();
            return true;
        }
        #endregion

        #region Spectrum // Audio-Visualisation

        /// <summary>
        /// Each display is either drawn or cleared according to its setting, and the tray icon is
        /// refreshed on every call.
        /// </summary>
        private void UpdateSpectrum()
        {
            if (Settings.EnableSpectrum)
                FMODDisplay.DrawVisualization(ref system, ref picSpectrum, ref Visualization, true);
            else
                FMODDisplay.ClearSpectrum(ref picSpectrum);

            if (Settings.EnableVuMeters)
                FMODDisplay.DrawVUMeters(ref system, ref picVuL, ref picVuR, false, false, false);
            else
                FMODDisplay.ClearVu(ref picVuL, ref picVuR, false);

            UpdateSpectrumTray();
        }

        /// <summary>
        /// In static-icon mode the Tag value "ic" marks the resource icon as already set, so it is
        /// assigned once, not on every tick. Other modes clear the tag. The hidden picture boxes
        /// are created once: two 8×16 boxes for the left and right VU meters, and one 16×16 box for
        /// the scope.
        /// </summary>
        private void UpdateSpectrumTray()
        {
            if (Settings.TrayVisType == cSettings.TrayVisTypes.tvStaticIcon)
            {
                if ((string)SysTray.Tag != "ic")
                {
                    SysTray.Tag = "ic";
                    SysTray.Icon = Properties.Resources.UJ_16xIcon;
                }
                return;
            }
            else
            {
                if ((string)SysTray.Tag == "ic") SysTray.Tag = null;
            }

            if (_PicTrayL == null)
            {
                _PicTrayL = new PictureBox();
                _PicTrayL.Width = 8;
                _PicTrayL.Height = 16;
                _PicTrayL.Visible = false;
            }
            if (_PicTrayR == null)
            {
                _PicTrayR = new PictureBox();
                _PicTrayR.Width = 8;
                _PicTrayR.Height = 16;
                _PicTrayR.Visible = false;
            }
            if (_PicTray == null)
            {
                _PicTray = new PictureBox();
                _PicTray.Width = 16;
                _PicTray.Height = 16;
                _PicTray.Visible = false;
            }


            // The VU meters are placed side by side at x 0 and x 8 to fill the 16-pixel icon. Any
            // exception during drawing or icon creation is swallowed, and the current icon stays.
            try
            {

                Graphics g = Graphics.FromImage(_TraySpectrum);
                if (Settings.TrayVisType == cSettings.TrayVisTypes.tvScope)
                {
                    cFMODDisplay.VisType ScopeType = cFMODDisplay.VisType.Oscilliscope;
                    FMODDisplay.DrawVisualization(ref system, ref _PicTray, ref ScopeType, false);
                    g.DrawImage(_PicTray.Image, 0, 0);
                }
                else if (Settings.TrayVisType == cSettings.TrayVisTypes.tvVUMeters)
                {

                    FMODDisplay.DrawVUMeters(ref system, ref _PicTrayL, ref _PicTrayR, false, true, true);
                    g.DrawImage(_PicTrayL.Image, 0, 0);
                    g.DrawImage(_PicTrayR.Image, 8, 0);
                }
                g.Dispose();

                // GetHicon creates a new unmanaged icon on every refresh, so the previous icon's
                // handle is destroyed before it is replaced.
                Win32Native.DestroyIcon(new HandleRef(0, SysTray.Icon.Handle));
                SysTray.Icon = Icon.FromHandle(_TraySpectrum.GetHicon());


            }
            catch
            {
            }
        }

        #endregion

        #region Local Functions

        /// <summary>
        /// Returns false when the FMOD system or the primary channel does not exist.
        /// </summary>
        private bool IsPlaying()
        {
            if (system != null)
            {
                if (channel[_PrimaryChannelIndex] != null)
                {
                    bool isPlaying = false;
                    channel[_PrimaryChannelIndex].isPlaying(ref isPlaying);
                    return isPlaying;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }
        /// <summary>
        /// Length of the primary sound in milliseconds, or a zero TimeSpan when nothing is loaded.
        /// </summary>
        private TimeSpan GetSongLength()
        {
            uint ms = 0;
            if (sound[_PrimaryChannelIndex] != null)
            {
                sound[_PrimaryChannelIndex].getLength(ref ms, TIMEUNIT.MS);
                return new TimeSpan(0, 0, 0, 0, (int)ms);
            }
            else
            {
                return new TimeSpan();
            }
        }
        /// <summary>
        /// Position of the primary channel in milliseconds, or a zero TimeSpan when there is no
        /// channel.
        /// </summary>
        private TimeSpan GetSongPos()
        {
            uint ms = 0;

            if (channel[_PrimaryChannelIndex] != null)
            {
                channel[_PrimaryChannelIndex].getPosition(ref ms, FMOD.TIMEUNIT.MS);
                return new TimeSpan(0, 0, 0, 0, (int)ms);
            }
            else
            {
                return new TimeSpan();
            }
        }
        /// <summary>
        /// Like GetSongLength, but returns the raw count instead of a TimeSpan.
        /// </summary>
        private uint GetSongLength_Precise()
        {
            uint samples = 0;
            if (sound[_PrimaryChannelIndex] != null)
            {
                // This length is in PCM samples, not milliseconds. It is 0 when no sound is
                // loaded.
                sound[_PrimaryChannelIndex].getLength(ref samples, TIMEUNIT.PCM);
                return samples;
            }
            else
            {
                return 0;
            }
        }

        #endregion

    }
}
