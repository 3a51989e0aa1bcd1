/*
 * Declares the state held by the main jukebox form, which derives from the hot-key form base
 * class: its list views, splitters, menus, buttons, pictures, LCD displays, dialogs and timers,
 * plus plain fields for the G15 LCD, crossfading, random play, folder scanning and window layout.
 * Nothing runs here. Only a few fields get a value at declaration: the copy buffer size, the LCD
 * offsets, the random-play list and playlist id, the radio lists, the color schemes and one
 * background worker. Every other reference field, including each control and the database
 * connection, stays null until assigned elsewhere in the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using LCDDotMatrix;

namespace Universal_JukeBox
{
    public partial class frmMain : vbAccelerator.Components.HotKey.HotKeyForm
    {
        /// <summary>
        /// Buffer size in bytes for file copies, 524288 = 512 × 1024, so 512 KiB per chunk. As a
        /// const it is fixed when the class is compiled and cannot be changed at run time.
        /// </summary>
        private const int m_FileCopy_BufferSize = 524288;
        
        private ListView lstPlayLists;
        private ListView lstSystemFolders;
        private ListView lstFiles;
        private SplitContainer SplitH;
        private SplitContainer SplitV;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel StatusBarStripA;
        private ToolStripProgressBar StatusProgress;
        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer, because System.Windows.Forms is imported
        /// and no other namespace with a Timer is. Its Tick handlers therefore run on the UI thread
        /// and may touch these controls directly. The same holds for every Timer field below.
        /// </summary>
        private Timer tmrFMOD;
        private Timer tmrSpectrum;
        private MenuStrip MainMenu;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuScanFolders;
        private ToolStripMenuItem mnuTools;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem menuPlugins;
        /// <summary>
        /// Public, unlike nearly every other control here, so code holding a reference to the form
        /// can read or change these icon lists.
        /// </summary>
        public ImageList lstFileIconsSmall;
        public ImageList lstFileIconsLarge;
        private ContextMenuStrip ctxFiles;
        private ToolStripMenuItem addToPlaylistToolStripMenuItem;
        private ToolStripMenuItem menuContextPlaylists;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem removeToolStripMenuItem;
        private PictureBox PosPanel;
        private PictureBox picVuL;
        private PictureBox picVuR;
        private ContextMenuStrip ctxPlaylist;
        private ToolStripMenuItem addNewPlaylistToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem deletePlaylistToolStripMenuItem;
        private ContextMenuStrip ctxSystemFolders;
        private ToolStripMenuItem addToPlaylistSysteFolders;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem compactDatabaseToolStripMenuItem;
        private NotifyIcon SysTray;
        private ContextMenuStrip ctxTray;
        private ToolStripMenuItem menuShowJukeBox;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem exitToolStripMenuItem;
        private PictureBox picSpectrum;
        private ToolStripMenuItem MenuClearDatabase;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Timer tmrFade;
        private ToolTip tipVolume;
        private Timer tmrSeekBackward;
        private Timer tmrSeekForward;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem openFolderToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem locateFileToolStripMenuItem;
        private PictureBox picVol;
        private LCD lcd1;
        private LCD lcd2;
        private LCD lcd3;
        private LCD lcd4;
        private LCD lcd5;
        private Button playButton;
        private Button cmdPrev;
        private Button cmdPlaying;
        private Button pauseButton;
        private Button cmdNext;
        private Button cmdFindTrack;
        private Button cmdTrackMode;
        private Button cmdListMode;
        private Button cmdSeekForward;
        private Button cmdSeekBackward;
        private Panel dispPanel;
        private LCD_G15 LCD; //G15 LCD
        /// <summary>
        /// Starts at 0 and, being unmarked, is private like the other fields without an access
        /// modifier.
        /// </summary>
        int LCD_Flip_Type = 0;
        //Button controlling values
        int LCD_BUTTON_LAST = 0;
        /// <summary>
        /// The G15 button flags all start false, and LCD_BUTTON_LAST starts at 0, so no button is
        /// treated as down or double-pressed before the first input is recorded.
        /// </summary>
        bool LCD_BUTTON_IsDOWN = false;
        bool LCD_BUTTON_IsDOUBLE = false;
        bool LCD_BUTTON_DOWN_IN_DELAY = false;

        //Graphic animation and controlling vars
        int LCD_ANIM_OFFSET_X = 48;
        /// <summary>
        /// The animation starts at offset (48, 24), and both direction fields start at 1. Code that
        /// reverses the motion must change these direction fields together with the offsets.
        /// </summary>
        int LCD_ANIM_OFFSET_X_DIR = 1;

        int LCD_ANIM_OFFSET_Y = 24;
        int LCD_ANIM_OFFSET_Y_DIR = 1;

        /// <summary>
        /// Both LCD bitmaps start null. Any drawing code must create them before use, or check for
        /// null first.
        /// </summary>
        Bitmap LCD_STALL_IMAGE = null;
        Bitmap LCD_BUFFER_IMAGE = null;

        ToolStripMenuItem copyToToolStripMenuItem;
        ToolStripMenuItem pickFolderToolStripMenuItem;
        ToolStripSeparator mnuPickFolderSplitter;
        private ToolStripMenuItem mnuCopyToFolder;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem copyToToolStripMenuItem1;
        private ToolStripMenuItem pickFolderToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem mnuSystemCopyToFolder;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem copyToToolStripMenuItem2;
        private ToolStripMenuItem pickFolderToolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem mnuCopyPlaylistToFolder;
        private ToolStripMenuItem trayVisualizationToolStripMenuItem;
        private ToolStripMenuItem vuMetersToolStripMenuItem;
        private ToolStripMenuItem scopeToolStripMenuItem;
        private ToolStripMenuItem staticIconToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem16;
        private PictureBox picRadio;
        private ToolStripMenuItem mnuRadio;
        /// <summary>
        /// These four layout fields are static, so there is one copy shared by every frmMain
        /// instance. Their values outlive any single form. Until assigned, they are Point (0, 0)
        /// and an empty Size.
        /// </summary>
        private static Point _dispPanelLocation = default(Point);
        private static Size _dispPanelSize = default(Size);
        private static Point _cmdPanelLocation = default(Point);
        private static Size _cmdPanelSize = default(Size);
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem importRadioStationsToolStripMenuItem;
        private ToolStripMenuItem exportRadioStationsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem17;
        private ContextMenuStrip mnuPosBar;
        private ToolStripMenuItem generateWaveFormToolStripMenuItem;
        private ToolStripMenuItem clearToolStripMenuItem;
        /// <summary>
        /// An enum field with no initializer, so it starts at the enum's zero value rather than at
        /// any chosen mode.
        /// </summary>
        private cFMODDisplayWaveForm.enCrossFade _FadeMode;
        private Timer tmrAutoFadeOut;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem menuOptionsMinimizeToTray;
        private ToolStripMenuItem menuOptionsAllowOneInstanceOnly;
        private ToolStripMenuItem mnuAlwaysTrackPlaying;
        /// <summary>
        /// Both radio lists are created empty at construction. Code can therefore add to them or
        /// count them without a null check.
        /// </summary>
        private List<cFile> _RandomRadioTracks = new List<cFile>();
        private List<cRadioStation> _RadioStations = new List<cRadioStation>();
        private ToolStripMenuItem mnuChooseColorScheme;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem configureMusicVisualizationToolStripMenuItem1;
        private ToolStripMenuItem colorSchemesToolStripMenuItem;
        /// <summary>
        /// Public and seeded with one default cColorScheme, so the list is never empty after
        /// construction and index 0 can be read before any schemes are loaded.
        /// </summary>
        public List<cColorScheme> ColorSchemes = new List<cColorScheme>(new cColorScheme[] { new cColorScheme() });
        private ToolStripSeparator toolStripMenuItem5;
        private Timer tmrAutoFadeIn;
        private ToolStripMenuItem mnuCrossFader;
        private ToolStripMenuItem mnuFadeOut;
        private ToolStripMenuItem mnuFadeIn;
        private ToolStripMenuItem mnuFadeOutIn;
        private ToolStripMenuItem mnuFadeDisabled;
        private ToolStripSeparator toolStripMenuItem8;
        private PictureBox picChannelB;
        private PictureBox picChannelA;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem mnuFadeSpeed;
        private ToolStripMenuItem mnuFadeSpeedFast;
        private ToolStripMenuItem mnuFadeSpeedNormal;
        private ToolStripMenuItem mnuFadeSpeedSlow;
        private Timer tmrPartyMode;
        private ToolStripSeparator toolStripMenuItem19;
        private ToolStripMenuItem mnuChangePassword;
        private Button cmdPartyMode;
        private ToolStripMenuItem mnuPlaylistGenerateImportFile;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripMenuItem importPlaylistToolStripMenuItem;
        private Panel cmdPanel;
        private ToolStripMenuItem editHotkeysToolStripMenuItem;
        private ToolStripMenuItem mnuShowPopupWhenMinimized;
        private Panel radioPanel;
        private Panel ex_vuPanel;
        private PictureBox picExVu;
        private ToolStripMenuItem rescanThisFolderToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripMenuItem enableSpectrumToolStripMenuItem;
        private ToolStripMenuItem enableVuMetersToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem22;
        private ToolStripMenuItem showWavePressureVisualizationToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem23;
        private ToolStripMenuItem autoSaveWaveformsToolStripMenuItem;
        private ToolStripMenuItem autoGenerateWaveformToolStripMenuItem;
        private ToolStripMenuItem forceReGenerateWaveFormToolStripMenuItem;
        private ToolStripMenuItem mnuWaveFormQuality;
        private ToolStripSeparator toolStripMenuItem24;
        private ToolStripSeparator toolStripMenuItem25;
        private ToolStripMenuItem generateWaveformsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem26;
        private ToolStripMenuItem mnuVistaPerformance;
        private ListView lstPartyMode;
        private ToolStripSeparator toolStripMenuItem27;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem28;
        private ToolStripMenuItem propertiesToolStripMenuItem1;
        private ToolStripMenuItem mnuSystemCopyToFolderOpen;
        private ToolStripMenuItem mnuCopyToFolderOpen;
        /// <summary>
        /// Performs all initialization for background thread at once.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BW = new BackgroundWorker(); 

        /// <summary>
        /// A background thread for radio station update interface
        /// </summary>
        private System.ComponentModel.BackgroundWorker RadioStationBackgroundUpdater;

        /// <summary>
        /// Set to 0 explicitly, the same value an int field would get by default.
        /// </summary>
        int _PrimaryChannelIndex = 0;

        /// <summary>
        /// Struct fields with no initializer. Until assigned they hold an empty Size and the point
        /// (0, 0), which a restore step would apply as-is.
        /// </summary>
        Size _oldSize;
        Point _OldLocation;
        /// <summary>
        /// Public and not created here. The connection is null until opened elsewhere, and any code
        /// with the form reference can use or replace it.
        /// </summary>
        public OleDbConnection Con;
        /// <summary>
        /// An untyped ArrayList, so entries are stored as object and must be cast back when read.
        /// Any value type added to it is boxed.
        /// </summary>
        ArrayList m_Random_PlayedTracks = new ArrayList();
        /// <summary>
        /// Starts at -1, while m_LastPlaylistID starts at 0. The two fields begin with different
        /// values, so they do not compare equal before either is set.
        /// </summary>
        int m_Random_PlayedTracksPlayListID = -1;
        /// <summary>
        /// The scan fields start cleared: no stop request, and a file total and progress count of
        /// 0. Any progress ratio built from m_FilesProgress / m_TotalFiles must handle the zero
        /// total.
        /// </summary>
        bool m_StopScan = false;
        int m_TotalFiles = 0;
        int m_FilesProgress = 0;
        /// <summary>
        /// Never set here, so it holds DateTime.MinValue until assigned. An elapsed time taken from
        /// it before a scan starts would be very large.
        /// </summary>
        DateTime StartTime;
        bool m_EnterIsDown = false;
        bool m_IsPositioning = false;
        int m_LastPlaylistID = 0;
        Label lbVolumeInfo;
        /// <summary>
        /// m_FadeUP starts false and m_FadeTo starts at 0.0f, so the fade direction and target are
        /// undefined in practice until a fade sets them.
        /// </summary>
        bool m_FadeUP;
        float m_FadeTo;

        private Timer tmrlbVolumeRemove;
        /// <summary>
        /// Another UI-thread timer, declared next to the picture box and menu items for the G15
        /// display. Its interval and handler are set where the control is configured.
        /// </summary>
        private Timer tmrG15draw;
        private PictureBox picLCD;
        private ToolStripMenuItem g15LCDToolStripMenuItem;
        private ToolStripMenuItem mnu_LCD_MV;
        private ToolStripMenuItem mnu_LCD_TI;
        private ToolStripMenuItem mnu_LCD_BL;
        private ToolStripSeparator toolStripMenuItem29;
        private ToolStripSeparator toolStripMenuItem30;
        private ToolStripMenuItem mnu_LCD_OFF;
        private PictureBox picVU_MiniL;
        private PictureBox picVU_MiniR;
        private ToolStripMenuItem effectsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem31;
        private ToolStripMenuItem mnuLCD_SCROLL_VERTICAL;
        private ToolStripMenuItem mnuLCD_SCROLL_HORISONTAL;
        private ToolStripSeparator toolStripMenuItem32;
        private ToolStripMenuItem mnuLCD_SCROLL_OFF;
        private ToolStripSeparator toolStripMenuItem33;
        private ToolStripMenuItem mnuLCD_SCROLL_TEXTS;
        private ToolStripSeparator toolStripMenuItem34;
        private ToolStripMenuItem mnuLCD_TopMost;
        private ToolStripMenuItem openWithMediaPlayerToolStripMenuItem2;
        private ToolStripMenuItem openWithMediaPlayerToolStripMenuItem;
        private ToolStripMenuItem openWithMediaPlayerToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem36;
        private ToolStripSeparator toolStripMenuItem37;
        /// <summary>
        /// The final separators and the open-with items are plain declarations. Like every other
        /// control here, they are null until the form's setup code creates them and adds them to
        /// their menus.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem35;
    }
}
