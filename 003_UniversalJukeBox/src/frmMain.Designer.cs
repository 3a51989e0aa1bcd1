using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public partial class frmMain
    {
        #region "Windows Form Designer generated code "

        //Required by the Windows Form Designer
        private IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            SplitH = new SplitContainer();
            lstPlayLists = new ListView();
            ctxPlaylist = new ContextMenuStrip(components);
            addNewPlaylistToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            deletePlaylistToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem14 = new ToolStripSeparator();
            copyToToolStripMenuItem2 = new ToolStripMenuItem();
            mnuCopyPlaylistToFolder = new ToolStripMenuItem();
            toolStripMenuItem15 = new ToolStripSeparator();
            pickFolderToolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem20 = new ToolStripSeparator();
            importPlaylistToolStripMenuItem = new ToolStripMenuItem();
            mnuPlaylistGenerateImportFile = new ToolStripMenuItem();
            toolStripMenuItem25 = new ToolStripSeparator();
            openWithMediaPlayerToolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem36 = new ToolStripSeparator();
            generateWaveformsToolStripMenuItem = new ToolStripMenuItem();
            lstFileIconsSmall = new ImageList(components);
            lstSystemFolders = new ListView();
            ctxSystemFolders = new ContextMenuStrip(components);
            addToPlaylistSysteFolders = new ToolStripMenuItem();
            toolStripMenuItem9 = new ToolStripSeparator();
            openFolderToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem13 = new ToolStripSeparator();
            rescanThisFolderToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem21 = new ToolStripSeparator();
            copyToToolStripMenuItem1 = new ToolStripMenuItem();
            mnuSystemCopyToFolder = new ToolStripMenuItem();
            mnuSystemCopyToFolderOpen = new ToolStripMenuItem();
            toolStripMenuItem12 = new ToolStripSeparator();
            pickFolderToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem28 = new ToolStripSeparator();
            propertiesToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem37 = new ToolStripSeparator();
            openWithMediaPlayerToolStripMenuItem = new ToolStripMenuItem();
            SplitV = new SplitContainer();
            lstFiles = new ListView();
            ctxFiles = new ContextMenuStrip(components);
            addToPlaylistToolStripMenuItem = new ToolStripMenuItem();
            menuContextPlaylists = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            removeToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripSeparator();
            locateFileToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripSeparator();
            copyToToolStripMenuItem = new ToolStripMenuItem();
            mnuCopyToFolder = new ToolStripMenuItem();
            mnuCopyToFolderOpen = new ToolStripMenuItem();
            mnuPickFolderSplitter = new ToolStripSeparator();
            pickFolderToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem27 = new ToolStripSeparator();
            openWithMediaPlayerToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem35 = new ToolStripSeparator();
            propertiesToolStripMenuItem = new ToolStripMenuItem();
            StatusBar = new StatusStrip();
            StatusBarStripA = new ToolStripStatusLabel();
            StatusProgress = new ToolStripProgressBar();
            tmrFMOD = new System.Windows.Forms.Timer(components);
            tmrSpectrum = new System.Windows.Forms.Timer(components);
            MainMenu = new MenuStrip();
            mnuFile = new ToolStripMenuItem();
            mnuScanFolders = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            importRadioStationsToolStripMenuItem = new ToolStripMenuItem();
            exportRadioStationsToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem17 = new ToolStripSeparator();
            mnuExit = new ToolStripMenuItem();
            mnuRadio = new ToolStripMenuItem();
            mnuTools = new ToolStripMenuItem();
            menuPlugins = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            compactDatabaseToolStripMenuItem = new ToolStripMenuItem();
            MenuClearDatabase = new ToolStripMenuItem();
            mnuOptions = new ToolStripMenuItem();
            menuOptionsMinimizeToTray = new ToolStripMenuItem();
            mnuShowPopupWhenMinimized = new ToolStripMenuItem();
            menuOptionsAllowOneInstanceOnly = new ToolStripMenuItem();
            mnuAlwaysTrackPlaying = new ToolStripMenuItem();
            toolStripMenuItem8 = new ToolStripSeparator();
            mnuCrossFader = new ToolStripMenuItem();
            mnuFadeOut = new ToolStripMenuItem();
            mnuFadeIn = new ToolStripMenuItem();
            mnuFadeOutIn = new ToolStripMenuItem();
            mnuFadeDisabled = new ToolStripMenuItem();
            toolStripMenuItem18 = new ToolStripSeparator();
            mnuFadeSpeed = new ToolStripMenuItem();
            mnuFadeSpeedFast = new ToolStripMenuItem();
            mnuFadeSpeedNormal = new ToolStripMenuItem();
            mnuFadeSpeedSlow = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            mnuChooseColorScheme = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripSeparator();
            enableSpectrumToolStripMenuItem = new ToolStripMenuItem();
            enableVuMetersToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem22 = new ToolStripSeparator();
            configureMusicVisualizationToolStripMenuItem1 = new ToolStripMenuItem();
            colorSchemesToolStripMenuItem = new ToolStripMenuItem();
            editHotkeysToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem19 = new ToolStripSeparator();
            mnuChangePassword = new ToolStripMenuItem();
            toolStripMenuItem23 = new ToolStripSeparator();
            showWavePressureVisualizationToolStripMenuItem = new ToolStripMenuItem();
            autoSaveWaveformsToolStripMenuItem = new ToolStripMenuItem();
            autoGenerateWaveformToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem24 = new ToolStripSeparator();
            mnuWaveFormQuality = new ToolStripMenuItem();
            toolStripMenuItem29 = new ToolStripSeparator();
            g15LCDToolStripMenuItem = new ToolStripMenuItem();
            mnu_LCD_MV = new ToolStripMenuItem();
            mnu_LCD_TI = new ToolStripMenuItem();
            mnu_LCD_BL = new ToolStripMenuItem();
            toolStripMenuItem34 = new ToolStripSeparator();
            mnuLCD_TopMost = new ToolStripMenuItem();
            toolStripMenuItem31 = new ToolStripSeparator();
            effectsToolStripMenuItem = new ToolStripMenuItem();
            mnuLCD_SCROLL_VERTICAL = new ToolStripMenuItem();
            mnuLCD_SCROLL_HORISONTAL = new ToolStripMenuItem();
            toolStripMenuItem33 = new ToolStripSeparator();
            mnuLCD_SCROLL_TEXTS = new ToolStripMenuItem();
            toolStripMenuItem32 = new ToolStripSeparator();
            mnuLCD_SCROLL_OFF = new ToolStripMenuItem();
            toolStripMenuItem30 = new ToolStripSeparator();
            mnu_LCD_OFF = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem26 = new ToolStripSeparator();
            mnuVistaPerformance = new ToolStripMenuItem();
            lstFileIconsLarge = new ImageList(components);
            SysTray = new NotifyIcon(components);
            ctxTray = new ContextMenuStrip(components);
            menuShowJukeBox = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripSeparator();
            trayVisualizationToolStripMenuItem = new ToolStripMenuItem();
            vuMetersToolStripMenuItem = new ToolStripMenuItem();
            scopeToolStripMenuItem = new ToolStripMenuItem();
            staticIconToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem16 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            tmrFade = new System.Windows.Forms.Timer(components);
            tipVolume = new ToolTip(components);
            picVol = new PictureBox();
            lcd4 = new LCDDotMatrix.LCD();
            picRadio = new PictureBox();
            lcd1 = new LCDDotMatrix.LCD();
            lcd2 = new LCDDotMatrix.LCD();
            lcd3 = new LCDDotMatrix.LCD();
            lcd5 = new LCDDotMatrix.LCD();
            playButton = new Button();
            cmdPrev = new Button();
            pauseButton = new Button();
            cmdNext = new Button();
            cmdSeekForward = new Button();
            cmdSeekBackward = new Button();
            dispPanel = new Panel();
            picVU_MiniL = new PictureBox();
            picVU_MiniR = new PictureBox();
            picLCD = new PictureBox();
            lbVolumeInfo = new Label();
            ex_vuPanel = new Panel();
            picExVu = new PictureBox();
            radioPanel = new Panel();
            picChannelB = new PictureBox();
            picChannelA = new PictureBox();
            picVuL = new PictureBox();
            picSpectrum = new PictureBox();
            picVuR = new PictureBox();
            PosPanel = new PictureBox();
            mnuPosBar = new ContextMenuStrip(components);
            generateWaveFormToolStripMenuItem = new ToolStripMenuItem();
            forceReGenerateWaveFormToolStripMenuItem = new ToolStripMenuItem();
            clearToolStripMenuItem = new ToolStripMenuItem();
            lstPartyMode = new ListView();
            tmrSeekBackward = new System.Windows.Forms.Timer(components);
            tmrSeekForward = new System.Windows.Forms.Timer(components);
            cmdListMode = new Button();
            cmdTrackMode = new Button();
            cmdPlaying = new Button();
            cmdFindTrack = new Button();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            tmrAutoFadeOut = new System.Windows.Forms.Timer(components);
            tmrAutoFadeIn = new System.Windows.Forms.Timer(components);
            tmrPartyMode = new System.Windows.Forms.Timer(components);
            cmdPartyMode = new Button();
            cmdPanel = new Panel();
            tmrlbVolumeRemove = new System.Windows.Forms.Timer(components);
            tmrG15draw = new System.Windows.Forms.Timer(components);
            SplitH.Panel1.SuspendLayout();
            SplitH.Panel2.SuspendLayout();
            SplitH.SuspendLayout();
            ctxPlaylist.SuspendLayout();
            ctxSystemFolders.SuspendLayout();
            SplitV.Panel1.SuspendLayout();
            SplitV.Panel2.SuspendLayout();
            SplitV.SuspendLayout();
            ctxFiles.SuspendLayout();
            StatusBar.SuspendLayout();
            MainMenu.SuspendLayout();
            ctxTray.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picVol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picRadio).BeginInit();
            dispPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picVU_MiniL).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picVU_MiniR).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picLCD).BeginInit();
            ex_vuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picExVu).BeginInit();
            radioPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picChannelB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picChannelA).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picVuL).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picSpectrum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picVuR).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PosPanel).BeginInit();
            mnuPosBar.SuspendLayout();
            cmdPanel.SuspendLayout();
            SuspendLayout();
            // 
            // SplitH
            // 
            SplitH.Dock = DockStyle.Fill;
            SplitH.Location = new Point(0, 0);
            SplitH.Name = "SplitH";
            // 
            // Panel1
            // 
            SplitH.Panel1.Controls.Add(lstPlayLists);
            // 
            // Panel2
            // 
            SplitH.Panel2.Controls.Add(lstSystemFolders);
            SplitH.Size = new Size(767, 112);
            SplitH.SplitterDistance = 367;
            SplitH.TabIndex = 3;
            // 
            // lstPlayLists
            // 
            lstPlayLists.ContextMenuStrip = ctxPlaylist;
            lstPlayLists.Dock = DockStyle.Fill;
            lstPlayLists.FullRowSelect = true;
            lstPlayLists.GridLines = true;
            lstPlayLists.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstPlayLists.HideSelection = false;
            lstPlayLists.Location = new Point(0, 0);
            lstPlayLists.MultiSelect = false;
            lstPlayLists.Name = "lstPlayLists";
            lstPlayLists.Size = new Size(367, 112);
            lstPlayLists.SmallImageList = lstFileIconsSmall;
            lstPlayLists.TabIndex = 0;
            lstPlayLists.UseCompatibleStateImageBehavior = false;
            lstPlayLists.View = View.Details;
            lstPlayLists.MouseDoubleClick += new MouseEventHandler(lstPlayLists_MouseDoubleClick);
            lstPlayLists.SelectedIndexChanged += new EventHandler(lstPlayLists_SelectedIndexChanged);
            lstPlayLists.KeyUp += new KeyEventHandler(lstPlayLists_KeyUp);
            lstPlayLists.KeyDown += new KeyEventHandler(lstPlayLists_KeyDown);
            // 
            // ctxPlaylist
            // 
            ctxPlaylist.Items.AddRange(new ToolStripItem[] { addNewPlaylistToolStripMenuItem, toolStripMenuItem3, deletePlaylistToolStripMenuItem, toolStripMenuItem14, copyToToolStripMenuItem2, toolStripMenuItem20, importPlaylistToolStripMenuItem, mnuPlaylistGenerateImportFile, toolStripMenuItem25, openWithMediaPlayerToolStripMenuItem2, toolStripMenuItem36, generateWaveformsToolStripMenuItem });
            ctxPlaylist.Name = "ctxPlaylist";
            ctxPlaylist.Size = new Size(210, 188);
            ctxPlaylist.Opening += new System.ComponentModel.CancelEventHandler(ctxPlaylist_Opening);
            // 
            // addNewPlaylistToolStripMenuItem
            // 
            addNewPlaylistToolStripMenuItem.Image = Properties.Resources.playlist_new;
            addNewPlaylistToolStripMenuItem.Name = "addNewPlaylistToolStripMenuItem";
            addNewPlaylistToolStripMenuItem.Size = new Size(209, 22);
            addNewPlaylistToolStripMenuItem.Text = "New Playlist...";
            addNewPlaylistToolStripMenuItem.Click += new EventHandler(addNewPlaylistToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(206, 6);
            // 
            // deletePlaylistToolStripMenuItem
            // 
            deletePlaylistToolStripMenuItem.Image = Properties.Resources.clear;
            deletePlaylistToolStripMenuItem.Name = "deletePlaylistToolStripMenuItem";
            deletePlaylistToolStripMenuItem.Size = new Size(209, 22);
            deletePlaylistToolStripMenuItem.Text = "Delete Playlist...";
            deletePlaylistToolStripMenuItem.Click += new EventHandler(deletePlaylistToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            toolStripMenuItem14.Name = "toolStripMenuItem14";
            toolStripMenuItem14.Size = new Size(206, 6);
            // 
            // copyToToolStripMenuItem2
            // 
            copyToToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] { mnuCopyPlaylistToFolder, toolStripMenuItem15, pickFolderToolStripMenuItem2 });
            copyToToolStripMenuItem2.Image = Properties.Resources.copy;
            copyToToolStripMenuItem2.Name = "copyToToolStripMenuItem2";
            copyToToolStripMenuItem2.Size = new Size(209, 22);
            copyToToolStripMenuItem2.Text = "Copy To";
            copyToToolStripMenuItem2.DropDownOpening += new EventHandler(copyToToolStripMenuItem2_DropDownOpening);
            // 
            // mnuCopyPlaylistToFolder
            // 
            mnuCopyPlaylistToFolder.Image = Properties.Resources.copy;
            mnuCopyPlaylistToFolder.Name = "mnuCopyPlaylistToFolder";
            mnuCopyPlaylistToFolder.ShortcutKeyDisplayString = "";
            mnuCopyPlaylistToFolder.Size = new Size(141, 22);
            mnuCopyPlaylistToFolder.Text = "Pick Folder!";
            mnuCopyPlaylistToFolder.Click += new EventHandler(mnuCopyPlaylistToFolder_Click);
            // 
            // toolStripMenuItem15
            // 
            toolStripMenuItem15.Name = "toolStripMenuItem15";
            toolStripMenuItem15.Size = new Size(138, 6);
            // 
            // pickFolderToolStripMenuItem2
            // 
            pickFolderToolStripMenuItem2.Image = Properties.Resources.folder;
            pickFolderToolStripMenuItem2.Name = "pickFolderToolStripMenuItem2";
            pickFolderToolStripMenuItem2.Size = new Size(141, 22);
            pickFolderToolStripMenuItem2.Text = "Pick Folder...";
            pickFolderToolStripMenuItem2.Click += new EventHandler(pickFolderToolStripMenuItem2_Click);
            // 
            // toolStripMenuItem20
            // 
            toolStripMenuItem20.Name = "toolStripMenuItem20";
            toolStripMenuItem20.Size = new Size(206, 6);
            // 
            // importPlaylistToolStripMenuItem
            // 
            importPlaylistToolStripMenuItem.Image = Properties.Resources.importExport;
            importPlaylistToolStripMenuItem.Name = "importPlaylistToolStripMenuItem";
            importPlaylistToolStripMenuItem.Size = new Size(209, 22);
            importPlaylistToolStripMenuItem.Text = "Import Playlist...";
            importPlaylistToolStripMenuItem.Click += new EventHandler(importPlaylistToolStripMenuItem_Click);
            // 
            // mnuPlaylistGenerateImportFile
            // 
            mnuPlaylistGenerateImportFile.Image = Properties.Resources.importExport;
            mnuPlaylistGenerateImportFile.Name = "mnuPlaylistGenerateImportFile";
            mnuPlaylistGenerateImportFile.Size = new Size(209, 22);
            mnuPlaylistGenerateImportFile.Text = "Export Playlist...";
            mnuPlaylistGenerateImportFile.Click += new EventHandler(mnuPlaylistGenerateImportFile_Click);
            // 
            // toolStripMenuItem25
            // 
            toolStripMenuItem25.Name = "toolStripMenuItem25";
            toolStripMenuItem25.Size = new Size(206, 6);
            // 
            // openWithMediaPlayerToolStripMenuItem2
            // 
            openWithMediaPlayerToolStripMenuItem2.Image = Properties.Resources.play;
            openWithMediaPlayerToolStripMenuItem2.Name = "openWithMediaPlayerToolStripMenuItem2";
            openWithMediaPlayerToolStripMenuItem2.Size = new Size(209, 22);
            openWithMediaPlayerToolStripMenuItem2.Text = "Open with Media Player...";
            openWithMediaPlayerToolStripMenuItem2.Click += new EventHandler(openWithMediaPlayerToolStripMenuItem2_Click);
            // 
            // toolStripMenuItem36
            // 
            toolStripMenuItem36.Name = "toolStripMenuItem36";
            toolStripMenuItem36.Size = new Size(206, 6);
            // 
            // generateWaveformsToolStripMenuItem
            // 
            generateWaveformsToolStripMenuItem.Name = "generateWaveformsToolStripMenuItem";
            generateWaveformsToolStripMenuItem.Size = new Size(209, 22);
            generateWaveformsToolStripMenuItem.Text = "Generate Waveforms...";
            generateWaveformsToolStripMenuItem.Click += new EventHandler(generateWaveformsToolStripMenuItem_Click);
            // 
            // lstFileIconsSmall
            // 
            lstFileIconsSmall.ImageStream = ((ImageListStreamer)(resources.GetObject("lstFileIconsSmall.ImageStream")));
            lstFileIconsSmall.TransparentColor = Color.Transparent;
            lstFileIconsSmall.Images.SetKeyName(0, "file.ico");
            lstFileIconsSmall.Images.SetKeyName(1, "music_folder.ico");
            lstFileIconsSmall.Images.SetKeyName(2, "playlist_2.ico");
            lstFileIconsSmall.Images.SetKeyName(3, "played.ico");
            lstFileIconsSmall.Images.SetKeyName(4, "cd.ico");
            lstFileIconsSmall.Images.SetKeyName(5, "removeable.ico");
            lstFileIconsSmall.Images.SetKeyName(6, "fixed.ico");
            lstFileIconsSmall.Images.SetKeyName(7, "network.ico");
            lstFileIconsSmall.Images.SetKeyName(8, "ARW07UP.ICO");
            lstFileIconsSmall.Images.SetKeyName(9, "ARW07DN.ICO");
            // 
            // lstSystemFolders
            // 
            lstSystemFolders.AllowDrop = true;
            lstSystemFolders.ContextMenuStrip = ctxSystemFolders;
            lstSystemFolders.Dock = DockStyle.Fill;
            lstSystemFolders.FullRowSelect = true;
            lstSystemFolders.GridLines = true;
            lstSystemFolders.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstSystemFolders.HideSelection = false;
            lstSystemFolders.Location = new Point(0, 0);
            lstSystemFolders.MultiSelect = false;
            lstSystemFolders.Name = "lstSystemFolders";
            lstSystemFolders.ShowGroups = false;
            lstSystemFolders.Size = new Size(396, 112);
            lstSystemFolders.SmallImageList = lstFileIconsSmall;
            lstSystemFolders.TabIndex = 0;
            lstSystemFolders.UseCompatibleStateImageBehavior = false;
            lstSystemFolders.View = View.Details;
            lstSystemFolders.MouseDoubleClick += new MouseEventHandler(lstSystemFolders_MouseDoubleClick);
            lstSystemFolders.SelectedIndexChanged += new EventHandler(lstSystemFolders_SelectedIndexChanged);
            lstSystemFolders.MouseUp += new MouseEventHandler(lstSystemFolders_MouseUp);
            lstSystemFolders.DragDrop += new DragEventHandler(lstSystemFolders_DragDrop);
            lstSystemFolders.DragEnter += new DragEventHandler(lstSystemFolders_DragEnter);
            lstSystemFolders.KeyUp += new KeyEventHandler(lstSystemFolders_KeyUp);
            lstSystemFolders.KeyDown += new KeyEventHandler(lstSystemFolders_KeyDown);
            // 
            // ctxSystemFolders
            // 
            ctxSystemFolders.Items.AddRange(new ToolStripItem[] { addToPlaylistSysteFolders, toolStripMenuItem9, openFolderToolStripMenuItem, toolStripMenuItem13, rescanThisFolderToolStripMenuItem, toolStripMenuItem21, copyToToolStripMenuItem1, toolStripMenuItem28, openWithMediaPlayerToolStripMenuItem, toolStripMenuItem37, propertiesToolStripMenuItem1 });
            ctxSystemFolders.Name = "ctxSystemFolders";
            ctxSystemFolders.Size = new Size(213, 166);
            ctxSystemFolders.Opening += new System.ComponentModel.CancelEventHandler(ctxSystemFolders_Opening);
            // 
            // addToPlaylistSysteFolders
            // 
            addToPlaylistSysteFolders.Image = Properties.Resources.playlist_2;
            addToPlaylistSysteFolders.Name = "addToPlaylistSysteFolders";
            addToPlaylistSysteFolders.Size = new Size(212, 22);
            addToPlaylistSysteFolders.Text = "Add to playlist";
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new Size(209, 6);
            // 
            // openFolderToolStripMenuItem
            // 
            openFolderToolStripMenuItem.Image = (Image)resources.GetObject("openFolderToolStripMenuItem.Image");
            openFolderToolStripMenuItem.Name = "openFolderToolStripMenuItem";
            openFolderToolStripMenuItem.Size = new Size(212, 22);
            openFolderToolStripMenuItem.Text = "Locate Folder in Explorer...";
            openFolderToolStripMenuItem.Click += new EventHandler(openFolderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Size = new Size(209, 6);
            // 
            // rescanThisFolderToolStripMenuItem
            // 
            rescanThisFolderToolStripMenuItem.Image = Properties.Resources.scan_folder;
            rescanThisFolderToolStripMenuItem.Name = "rescanThisFolderToolStripMenuItem";
            rescanThisFolderToolStripMenuItem.Size = new Size(212, 22);
            rescanThisFolderToolStripMenuItem.Text = "Update";
            rescanThisFolderToolStripMenuItem.Click += new EventHandler(rescanThisFolderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem21
            // 
            toolStripMenuItem21.Name = "toolStripMenuItem21";
            toolStripMenuItem21.Size = new Size(209, 6);
            // 
            // copyToToolStripMenuItem1
            // 
            copyToToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { mnuSystemCopyToFolder, mnuSystemCopyToFolderOpen, toolStripMenuItem12, pickFolderToolStripMenuItem1 });
            copyToToolStripMenuItem1.Image = Properties.Resources.copy;
            copyToToolStripMenuItem1.Name = "copyToToolStripMenuItem1";
            copyToToolStripMenuItem1.Size = new Size(212, 22);
            copyToToolStripMenuItem1.Text = "Copy To";
            copyToToolStripMenuItem1.DropDownOpening += new EventHandler(copyToToolStripMenuItem1_DropDownOpening);
            // 
            // mnuSystemCopyToFolder
            // 
            mnuSystemCopyToFolder.Image = Properties.Resources.copy;
            mnuSystemCopyToFolder.Name = "mnuSystemCopyToFolder";
            mnuSystemCopyToFolder.ShortcutKeyDisplayString = "";
            mnuSystemCopyToFolder.Size = new Size(141, 22);
            mnuSystemCopyToFolder.Text = "Pick Folder!";
            mnuSystemCopyToFolder.Click += new EventHandler(mnuSystemCopyToFolder_Click);
            // 
            // mnuSystemCopyToFolderOpen
            // 
            mnuSystemCopyToFolderOpen.Image = Properties.Resources.folder;
            mnuSystemCopyToFolderOpen.Name = "mnuSystemCopyToFolderOpen";
            mnuSystemCopyToFolderOpen.Size = new Size(141, 22);
            mnuSystemCopyToFolderOpen.Text = "Open...";
            mnuSystemCopyToFolderOpen.Click += new EventHandler(mnuSystemCopyToFolderOpen_Click);
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Size = new Size(138, 6);
            // 
            // pickFolderToolStripMenuItem1
            // 
            pickFolderToolStripMenuItem1.Image = Properties.Resources.folder;
            pickFolderToolStripMenuItem1.Name = "pickFolderToolStripMenuItem1";
            pickFolderToolStripMenuItem1.Size = new Size(141, 22);
            pickFolderToolStripMenuItem1.Text = "Pick Folder...";
            pickFolderToolStripMenuItem1.Click += new EventHandler(pickFolderToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem28
            // 
            toolStripMenuItem28.Name = "toolStripMenuItem28";
            toolStripMenuItem28.Size = new Size(209, 6);
            // 
            // propertiesToolStripMenuItem1
            // 
            propertiesToolStripMenuItem1.Name = "propertiesToolStripMenuItem1";
            propertiesToolStripMenuItem1.Size = new Size(212, 22);
            propertiesToolStripMenuItem1.Text = "Properties...";
            propertiesToolStripMenuItem1.Click += new EventHandler(propertiesToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem37
            // 
            toolStripMenuItem37.Name = "toolStripMenuItem37";
            toolStripMenuItem37.Size = new Size(209, 6);
            // 
            // openWithMediaPlayerToolStripMenuItem
            // 
            openWithMediaPlayerToolStripMenuItem.Image = Properties.Resources.play;
            openWithMediaPlayerToolStripMenuItem.Name = "openWithMediaPlayerToolStripMenuItem";
            openWithMediaPlayerToolStripMenuItem.Size = new Size(212, 22);
            openWithMediaPlayerToolStripMenuItem.Text = "Open with Media Player...";
            openWithMediaPlayerToolStripMenuItem.Click += new EventHandler(openWithMediaPlayerToolStripMenuItem_Click);
            // 
            // SplitV
            // 
            SplitV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SplitV.BorderStyle = BorderStyle.Fixed3D;
            SplitV.Location = new Point(3, 236);
            SplitV.Name = "SplitV";
            SplitV.Orientation = Orientation.Horizontal;
            // 
            // Panel1
            // 
            SplitV.Panel1.Controls.Add(SplitH);
            // 
            // Panel2
            // 
            SplitV.Panel2.Controls.Add(lstFiles);
            SplitV.Size = new Size(771, 266);
            SplitV.SplitterDistance = 116;
            SplitV.TabIndex = 4;
            // 
            // lstFiles
            // 
            lstFiles.AllowDrop = true;
            lstFiles.ContextMenuStrip = ctxFiles;
            lstFiles.Dock = DockStyle.Fill;
            lstFiles.FullRowSelect = true;
            lstFiles.GridLines = true;
            lstFiles.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstFiles.HideSelection = false;
            lstFiles.Location = new Point(0, 0);
            lstFiles.Name = "lstFiles";
            lstFiles.ShowGroups = false;
            lstFiles.Size = new Size(767, 142);
            lstFiles.SmallImageList = lstFileIconsSmall;
            lstFiles.TabIndex = 0;
            lstFiles.UseCompatibleStateImageBehavior = false;
            lstFiles.View = View.Details;
            lstFiles.DoubleClick += new EventHandler(lstFiles_DoubleClick);
            lstFiles.MouseUp += new MouseEventHandler(lstFiles_MouseUp);
            lstFiles.DragDrop += new DragEventHandler(lstFiles_DragDrop);
            lstFiles.DragEnter += new DragEventHandler(lstFiles_DragEnter);
            lstFiles.KeyUp += new KeyEventHandler(lstFiles_KeyUp);
            lstFiles.KeyDown += new KeyEventHandler(lstFiles_KeyDown);
            lstFiles.ItemDrag += new ItemDragEventHandler(lstFiles_ItemDrag);
            // 
            // ctxFiles
            // 
            ctxFiles.Items.AddRange(new ToolStripItem[] { addToPlaylistToolStripMenuItem, toolStripMenuItem2, removeToolStripMenuItem, toolStripMenuItem10, locateFileToolStripMenuItem, toolStripMenuItem11, copyToToolStripMenuItem, toolStripMenuItem27, openWithMediaPlayerToolStripMenuItem1, toolStripMenuItem35, propertiesToolStripMenuItem });
            ctxFiles.Name = "contextMenuPlaylist";
            ctxFiles.Size = new Size(210, 166);
            ctxFiles.Opening += new System.ComponentModel.CancelEventHandler(ctxFiles_Opening);
            // 
            // addToPlaylistToolStripMenuItem
            // 
            addToPlaylistToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menuContextPlaylists });
            addToPlaylistToolStripMenuItem.Image = Properties.Resources.playlist_2;
            addToPlaylistToolStripMenuItem.Name = "addToPlaylistToolStripMenuItem";
            addToPlaylistToolStripMenuItem.Size = new Size(209, 22);
            addToPlaylistToolStripMenuItem.Text = "Add to playlist";
            // 
            // menuContextPlaylists
            // 
            menuContextPlaylists.Name = "menuContextPlaylists";
            menuContextPlaylists.Size = new Size(111, 22);
            menuContextPlaylists.Text = "Playlist";
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(206, 6);
            // 
            // removeToolStripMenuItem
            // 
            removeToolStripMenuItem.Image = Properties.Resources.clear;
            removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            removeToolStripMenuItem.Size = new Size(209, 22);
            removeToolStripMenuItem.Text = "Remove";
            removeToolStripMenuItem.Click += new EventHandler(removeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(206, 6);
            // 
            // locateFileToolStripMenuItem
            // 
            locateFileToolStripMenuItem.Image = (Image)resources.GetObject("locateFileToolStripMenuItem.Image");
            locateFileToolStripMenuItem.Name = "locateFileToolStripMenuItem";
            locateFileToolStripMenuItem.Size = new Size(209, 22);
            locateFileToolStripMenuItem.Text = "Locate File in Explorer...";
            locateFileToolStripMenuItem.Click += new EventHandler(locateFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new Size(206, 6);
            // 
            // copyToToolStripMenuItem
            // 
            copyToToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuCopyToFolder, mnuCopyToFolderOpen, mnuPickFolderSplitter, pickFolderToolStripMenuItem });
            copyToToolStripMenuItem.Image = Properties.Resources.copy;
            copyToToolStripMenuItem.Name = "copyToToolStripMenuItem";
            copyToToolStripMenuItem.Size = new Size(209, 22);
            copyToToolStripMenuItem.Text = "Copy to";
            copyToToolStripMenuItem.DropDownOpening += new EventHandler(copyToToolStripMenuItem_DropDownOpening);
            // 
            // mnuCopyToFolder
            // 
            mnuCopyToFolder.Image = Properties.Resources.copy;
            mnuCopyToFolder.Name = "mnuCopyToFolder";
            mnuCopyToFolder.ShortcutKeyDisplayString = "";
            mnuCopyToFolder.Size = new Size(141, 22);
            mnuCopyToFolder.Text = "Pick Folder!";
            mnuCopyToFolder.Click += new EventHandler(mnuCopyToFolder_Click);
            // 
            // mnuCopyToFolderOpen
            // 
            mnuCopyToFolderOpen.Image = Properties.Resources.folder;
            mnuCopyToFolderOpen.Name = "mnuCopyToFolderOpen";
            mnuCopyToFolderOpen.Size = new Size(141, 22);
            mnuCopyToFolderOpen.Text = "Open...";
            mnuCopyToFolderOpen.Click += new EventHandler(mnuCopyToFolderOpen_Click);
            // 
            // mnuPickFolderSplitter
            // 
            mnuPickFolderSplitter.Name = "mnuPickFolderSplitter";
            mnuPickFolderSplitter.Size = new Size(138, 6);
            // 
            // pickFolderToolStripMenuItem
            // 
            pickFolderToolStripMenuItem.Image = Properties.Resources.folder;
            pickFolderToolStripMenuItem.Name = "pickFolderToolStripMenuItem";
            pickFolderToolStripMenuItem.Size = new Size(141, 22);
            pickFolderToolStripMenuItem.Text = "Pick Folder...";
            pickFolderToolStripMenuItem.Click += new EventHandler(pickFolderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem27
            // 
            toolStripMenuItem27.Name = "toolStripMenuItem27";
            toolStripMenuItem27.Size = new Size(206, 6);
            // 
            // openWithMediaPlayerToolStripMenuItem1
            // 
            openWithMediaPlayerToolStripMenuItem1.Image = Properties.Resources.play;
            openWithMediaPlayerToolStripMenuItem1.Name = "openWithMediaPlayerToolStripMenuItem1";
            openWithMediaPlayerToolStripMenuItem1.Size = new Size(209, 22);
            openWithMediaPlayerToolStripMenuItem1.Text = "Open with Media Player...";
            openWithMediaPlayerToolStripMenuItem1.Click += new EventHandler(openWithMediaPlayerToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem35
            // 
            toolStripMenuItem35.Name = "toolStripMenuItem35";
            toolStripMenuItem35.Size = new Size(206, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            propertiesToolStripMenuItem.Size = new Size(209, 22);
            propertiesToolStripMenuItem.Text = "Properties...";
            propertiesToolStripMenuItem.Click += new EventHandler(propertiesToolStripMenuItem_Click);
            // 
            // StatusBar
            // 
            StatusBar.Items.AddRange(new ToolStripItem[] { StatusBarStripA, StatusProgress });
            StatusBar.Location = new Point(0, 505);
            StatusBar.Name = "StatusBar";
            StatusBar.Size = new Size(777, 22);
            StatusBar.TabIndex = 7;
            StatusBar.Text = "statusStrip1";
            // 
            // StatusBarStripA
            // 
            StatusBarStripA.Name = "StatusBarStripA";
            StatusBarStripA.Size = new Size(762, 17);
            StatusBarStripA.Spring = true;
            StatusBarStripA.Text = "Ready";
            StatusBarStripA.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // StatusProgress
            // 
            StatusProgress.Name = "StatusProgress";
            StatusProgress.Size = new Size(200, 16);
            StatusProgress.Step = 1;
            StatusProgress.Visible = false;
            StatusProgress.Click += new EventHandler(StatusProgress_Click);

            //
            // tmrFMOD
            //
            this.tmrFMOD.Tick += new System.EventHandler(this.tmrFMOD_Tick);

            // 
            // tmrSpectrum
            // 
            tmrSpectrum.Interval = 20;
            tmrSpectrum.Tick += new EventHandler(tmrSpectrum_Tick);
            // 
            // MainMenu
            // 
            MainMenu.Items.AddRange(new ToolStripItem[] { mnuFile, mnuRadio, mnuTools, mnuOptions, helpToolStripMenuItem });
            MainMenu.Location = new Point(0, 0);
            MainMenu.Name = "MainMenu";
            MainMenu.Size = new Size(777, 24);
            MainMenu.TabIndex = 8;
            MainMenu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] { mnuScanFolders, toolStripMenuItem1, importRadioStationsToolStripMenuItem, exportRadioStationsToolStripMenuItem, toolStripMenuItem17, mnuExit });
            mnuFile.Name = "mnuFile";
            mnuFile.Size = new Size(37, 20);
            mnuFile.Text = "File";
            // 
            // mnuScanFolders
            // 
            mnuScanFolders.Image = Properties.Resources.scan_folder;
            mnuScanFolders.ImageScaling = ToolStripItemImageScaling.None;
            mnuScanFolders.Name = "mnuScanFolders";
            mnuScanFolders.Size = new Size(197, 22);
            mnuScanFolders.Text = "Scan Folders...";
            mnuScanFolders.Click += new EventHandler(mnuScanFolders_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(194, 6);
            // 
            // importRadioStationsToolStripMenuItem
            // 
            importRadioStationsToolStripMenuItem.Image = Properties.Resources.importExport;
            importRadioStationsToolStripMenuItem.Name = "importRadioStationsToolStripMenuItem";
            importRadioStationsToolStripMenuItem.Size = new Size(197, 22);
            importRadioStationsToolStripMenuItem.Text = "Import Radio Stations...";
            importRadioStationsToolStripMenuItem.Click += new EventHandler(importRadioStationsToolStripMenuItem_Click);
            // 
            // exportRadioStationsToolStripMenuItem
            // 
            exportRadioStationsToolStripMenuItem.Image = Properties.Resources.importExport;
            exportRadioStationsToolStripMenuItem.Name = "exportRadioStationsToolStripMenuItem";
            exportRadioStationsToolStripMenuItem.Size = new Size(197, 22);
            exportRadioStationsToolStripMenuItem.Text = "Export Radio Stations...";
            exportRadioStationsToolStripMenuItem.Click += new EventHandler(exportRadioStationsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            toolStripMenuItem17.Name = "toolStripMenuItem17";
            toolStripMenuItem17.Size = new Size(194, 6);
            // 
            // mnuExit
            // 
            mnuExit.Image = Properties.Resources.clear;
            mnuExit.Name = "mnuExit";
            mnuExit.Size = new Size(197, 22);
            mnuExit.Text = "Exit";
            mnuExit.Click += new EventHandler(mnuExit_Click);
            // 
            // mnuRadio
            // 
            mnuRadio.Name = "mnuRadio";
            mnuRadio.Size = new Size(49, 20);
            mnuRadio.Text = "Radio";
            mnuRadio.DropDownOpening += new EventHandler(mnuRadio_DropDownOpening);
            // 
            // mnuTools
            // 
            mnuTools.DropDownItems.AddRange(new ToolStripItem[] { menuPlugins, toolStripMenuItem4, compactDatabaseToolStripMenuItem, MenuClearDatabase });
            mnuTools.Name = "mnuTools";
            mnuTools.Size = new Size(48, 20);
            mnuTools.Text = "Tools";
            // 
            // menuPlugins
            // 
            menuPlugins.Image = Properties.Resources.file_info;
            menuPlugins.ImageScaling = ToolStripItemImageScaling.None;
            menuPlugins.Name = "menuPlugins";
            menuPlugins.Size = new Size(223, 22);
            menuPlugins.Text = "Plugins...";
            menuPlugins.Click += new EventHandler(menuPlugins_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(220, 6);
            // 
            // compactDatabaseToolStripMenuItem
            // 
            compactDatabaseToolStripMenuItem.Image = Properties.Resources.compact_db;
            compactDatabaseToolStripMenuItem.Name = "compactDatabaseToolStripMenuItem";
            compactDatabaseToolStripMenuItem.Size = new Size(223, 22);
            compactDatabaseToolStripMenuItem.Text = "Compact && Repair Database";
            compactDatabaseToolStripMenuItem.Click += new EventHandler(compactDatabaseToolStripMenuItem_Click);
            // 
            // MenuClearDatabase
            // 
            MenuClearDatabase.Image = Properties.Resources.clear;
            MenuClearDatabase.Name = "MenuClearDatabase";
            MenuClearDatabase.Size = new Size(223, 22);
            MenuClearDatabase.Text = "Clear Database...";
            MenuClearDatabase.Click += new EventHandler(MenuClearDatabase_Click);
            // 
            // mnuOptions
            // 
            mnuOptions.DropDownItems.AddRange(new ToolStripItem[] { menuOptionsMinimizeToTray, mnuShowPopupWhenMinimized, menuOptionsAllowOneInstanceOnly, mnuAlwaysTrackPlaying, toolStripMenuItem8, mnuCrossFader, toolStripMenuItem5, mnuChooseColorScheme, toolStripMenuItem7, enableSpectrumToolStripMenuItem, enableVuMetersToolStripMenuItem, toolStripMenuItem22, configureMusicVisualizationToolStripMenuItem1, colorSchemesToolStripMenuItem, editHotkeysToolStripMenuItem, toolStripMenuItem19, mnuChangePassword, toolStripMenuItem23, showWavePressureVisualizationToolStripMenuItem, autoSaveWaveformsToolStripMenuItem, autoGenerateWaveformToolStripMenuItem, toolStripMenuItem24, mnuWaveFormQuality, toolStripMenuItem29, g15LCDToolStripMenuItem });
            mnuOptions.Name = "mnuOptions";
            mnuOptions.Size = new Size(61, 20);
            mnuOptions.Text = "Options";
            mnuOptions.DropDownOpening += new EventHandler(mnuOptions_DropDownOpening);
            // 
            // menuOptionsMinimizeToTray
            // 
            menuOptionsMinimizeToTray.Name = "menuOptionsMinimizeToTray";
            menuOptionsMinimizeToTray.Size = new Size(259, 22);
            menuOptionsMinimizeToTray.Text = "Hide from taskbar while minimized";
            menuOptionsMinimizeToTray.Click += new EventHandler(minimizeToTrayToolStripMenuItem1_Click);
            // 
            // mnuShowPopupWhenMinimized
            // 
            mnuShowPopupWhenMinimized.Name = "mnuShowPopupWhenMinimized";
            mnuShowPopupWhenMinimized.Size = new Size(259, 22);
            mnuShowPopupWhenMinimized.Text = "Show pupup-info when minimized";
            mnuShowPopupWhenMinimized.Click += new EventHandler(mnuShowPopupWhenMinimized_Click);
            // 
            // menuOptionsAllowOneInstanceOnly
            // 
            menuOptionsAllowOneInstanceOnly.Name = "menuOptionsAllowOneInstanceOnly";
            menuOptionsAllowOneInstanceOnly.Size = new Size(259, 22);
            menuOptionsAllowOneInstanceOnly.Text = "Allow one Instance Only";
            menuOptionsAllowOneInstanceOnly.Visible = false;
            menuOptionsAllowOneInstanceOnly.Click += new EventHandler(menuOptionsAllowOneInstanceOnly_Click);
            // 
            // mnuAlwaysTrackPlaying
            // 
            mnuAlwaysTrackPlaying.Name = "mnuAlwaysTrackPlaying";
            mnuAlwaysTrackPlaying.Size = new Size(259, 22);
            mnuAlwaysTrackPlaying.Text = "Always track playing";
            mnuAlwaysTrackPlaying.Click += new EventHandler(mnuAlwaysTrackPlaying_Click);
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Size = new Size(256, 6);
            // 
            // mnuCrossFader
            // 
            mnuCrossFader.DropDownItems.AddRange(new ToolStripItem[] { mnuFadeOut, mnuFadeIn, mnuFadeOutIn, mnuFadeDisabled, toolStripMenuItem18, mnuFadeSpeed });
            mnuCrossFader.Image = Properties.Resources.cross_fader;
            mnuCrossFader.Name = "mnuCrossFader";
            mnuCrossFader.Size = new Size(259, 22);
            mnuCrossFader.Text = "Cross Fader";
            mnuCrossFader.DropDownOpening += new EventHandler(mnuCrossFader_DropDownOpening);
            // 
            // mnuFadeOut
            // 
            mnuFadeOut.Image = Properties.Resources.fade_out;
            mnuFadeOut.Name = "mnuFadeOut";
            mnuFadeOut.Size = new Size(137, 22);
            mnuFadeOut.Text = "Fade Out";
            mnuFadeOut.Click += new EventHandler(mnuFadeOut_Click);
            // 
            // mnuFadeIn
            // 
            mnuFadeIn.Image = Properties.Resources.fade_in;
            mnuFadeIn.Name = "mnuFadeIn";
            mnuFadeIn.Size = new Size(137, 22);
            mnuFadeIn.Text = "Fade In";
            mnuFadeIn.Click += new EventHandler(mnuFadeIn_Click);
            // 
            // mnuFadeOutIn
            // 
            mnuFadeOutIn.Image = Properties.Resources.cross_fader;
            mnuFadeOutIn.Name = "mnuFadeOutIn";
            mnuFadeOutIn.Size = new Size(137, 22);
            mnuFadeOutIn.Text = "Fade Out/In";
            mnuFadeOutIn.Click += new EventHandler(mnuFadeOutIn_Click);
            // 
            // mnuFadeDisabled
            // 
            mnuFadeDisabled.Image = Properties.Resources.cross_fader_disabled;
            mnuFadeDisabled.Name = "mnuFadeDisabled";
            mnuFadeDisabled.Size = new Size(137, 22);
            mnuFadeDisabled.Text = "Disabled";
            mnuFadeDisabled.Click += new EventHandler(mnuFadeDisabled_Click);
            // 
            // toolStripMenuItem18
            // 
            toolStripMenuItem18.Name = "toolStripMenuItem18";
            toolStripMenuItem18.Size = new Size(134, 6);
            // 
            // mnuFadeSpeed
            // 
            mnuFadeSpeed.DropDownItems.AddRange(new ToolStripItem[] { mnuFadeSpeedFast, mnuFadeSpeedNormal, mnuFadeSpeedSlow });
            mnuFadeSpeed.Image = Properties.Resources.fade_speed;
            mnuFadeSpeed.Name = "mnuFadeSpeed";
            mnuFadeSpeed.Size = new Size(137, 22);
            mnuFadeSpeed.Text = "Fade Speed";
            mnuFadeSpeed.DropDownOpening += new EventHandler(mnuFadeSpeed_DropDownOpening);
            // 
            // mnuFadeSpeedFast
            // 
            mnuFadeSpeedFast.Name = "mnuFadeSpeedFast";
            mnuFadeSpeedFast.Size = new Size(151, 22);
            mnuFadeSpeedFast.Text = "Fast (2 sec)";
            mnuFadeSpeedFast.Click += new EventHandler(mnuFadeSpeedFast_Click);
            // 
            // mnuFadeSpeedNormal
            // 
            mnuFadeSpeedNormal.Name = "mnuFadeSpeedNormal";
            mnuFadeSpeedNormal.Size = new Size(151, 22);
            mnuFadeSpeedNormal.Text = "Normal (4 sec)";
            mnuFadeSpeedNormal.Click += new EventHandler(mnuFadeSpeedNormal_Click);
            // 
            // mnuFadeSpeedSlow
            // 
            mnuFadeSpeedSlow.Name = "mnuFadeSpeedSlow";
            mnuFadeSpeedSlow.Size = new Size(151, 22);
            mnuFadeSpeedSlow.Text = "Slow (8 sec)";
            mnuFadeSpeedSlow.Click += new EventHandler(mnuFadeSpeedSlow_Click);
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(256, 6);
            // 
            // mnuChooseColorScheme
            // 
            mnuChooseColorScheme.Image = Properties.Resources.select_colors;
            mnuChooseColorScheme.Name = "mnuChooseColorScheme";
            mnuChooseColorScheme.Size = new Size(259, 22);
            mnuChooseColorScheme.Text = "Selected Color Scheme";
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new Size(256, 6);
            // 
            // enableSpectrumToolStripMenuItem
            // 
            enableSpectrumToolStripMenuItem.Image = Properties.Resources.wave;
            enableSpectrumToolStripMenuItem.Name = "enableSpectrumToolStripMenuItem";
            enableSpectrumToolStripMenuItem.Size = new Size(259, 22);
            enableSpectrumToolStripMenuItem.Text = "Enable Spectrum / Osc.";
            enableSpectrumToolStripMenuItem.Click += new EventHandler(enableSpectrumToolStripMenuItem_Click);
            // 
            // enableVuMetersToolStripMenuItem
            // 
            enableVuMetersToolStripMenuItem.Image = Properties.Resources.vu_icon;
            enableVuMetersToolStripMenuItem.Name = "enableVuMetersToolStripMenuItem";
            enableVuMetersToolStripMenuItem.Size = new Size(259, 22);
            enableVuMetersToolStripMenuItem.Text = "Enable VuMeters";
            enableVuMetersToolStripMenuItem.Click += new EventHandler(enableVuMetersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem22
            // 
            toolStripMenuItem22.Name = "toolStripMenuItem22";
            toolStripMenuItem22.Size = new Size(256, 6);
            // 
            // configureMusicVisualizationToolStripMenuItem1
            // 
            configureMusicVisualizationToolStripMenuItem1.Image = Properties.Resources.file;
            configureMusicVisualizationToolStripMenuItem1.Name = "configureMusicVisualizationToolStripMenuItem1";
            configureMusicVisualizationToolStripMenuItem1.Size = new Size(259, 22);
            configureMusicVisualizationToolStripMenuItem1.Text = "Edit Music Visualization...";
            configureMusicVisualizationToolStripMenuItem1.Click += new EventHandler(configureMusicVisualizationToolStripMenuItem1_Click);
            // 
            // colorSchemesToolStripMenuItem
            // 
            colorSchemesToolStripMenuItem.Image = Properties.Resources.colors;
            colorSchemesToolStripMenuItem.Name = "colorSchemesToolStripMenuItem";
            colorSchemesToolStripMenuItem.Size = new Size(259, 22);
            colorSchemesToolStripMenuItem.Text = "Edit Custom Color Schemes...";
            colorSchemesToolStripMenuItem.Click += new EventHandler(colorSchemesToolStripMenuItem_Click);
            // 
            // editHotkeysToolStripMenuItem
            // 
            editHotkeysToolStripMenuItem.Image = Properties.Resources.hotkeys;
            editHotkeysToolStripMenuItem.Name = "editHotkeysToolStripMenuItem";
            editHotkeysToolStripMenuItem.Size = new Size(259, 22);
            editHotkeysToolStripMenuItem.Text = "Edit Hotkeys...";
            editHotkeysToolStripMenuItem.Click += new EventHandler(editHotkeysToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            toolStripMenuItem19.Name = "toolStripMenuItem19";
            toolStripMenuItem19.Size = new Size(256, 6);
            // 
            // mnuChangePassword
            // 
            mnuChangePassword.Image = Properties.Resources.key;
            mnuChangePassword.Name = "mnuChangePassword";
            mnuChangePassword.Size = new Size(259, 22);
            mnuChangePassword.Text = "Change Password...";
            mnuChangePassword.Click += new EventHandler(mnuChangePassword_Click);
            // 
            // toolStripMenuItem23
            // 
            toolStripMenuItem23.Name = "toolStripMenuItem23";
            toolStripMenuItem23.Size = new Size(256, 6);
            // 
            // showWavePressureVisualizationToolStripMenuItem
            // 
            showWavePressureVisualizationToolStripMenuItem.Image = Properties.Resources.cross_fader_disabled;
            showWavePressureVisualizationToolStripMenuItem.Name = "showWavePressureVisualizationToolStripMenuItem";
            showWavePressureVisualizationToolStripMenuItem.Size = new Size(259, 22);
            showWavePressureVisualizationToolStripMenuItem.Text = "Smooth Waveform";
            showWavePressureVisualizationToolStripMenuItem.Click += new EventHandler(showWavePressureVisualizationToolStripMenuItem_Click);
            // 
            // autoSaveWaveformsToolStripMenuItem
            // 
            autoSaveWaveformsToolStripMenuItem.Name = "autoSaveWaveformsToolStripMenuItem";
            autoSaveWaveformsToolStripMenuItem.Size = new Size(259, 22);
            autoSaveWaveformsToolStripMenuItem.Text = "Auto Save Waveforms";
            autoSaveWaveformsToolStripMenuItem.Click += new EventHandler(autoSaveWaveformsToolStripMenuItem_Click);
            // 
            // autoGenerateWaveformToolStripMenuItem
            // 
            autoGenerateWaveformToolStripMenuItem.Name = "autoGenerateWaveformToolStripMenuItem";
            autoGenerateWaveformToolStripMenuItem.Size = new Size(259, 22);
            autoGenerateWaveformToolStripMenuItem.Text = "Auto Generate Waveform";
            autoGenerateWaveformToolStripMenuItem.Click += new EventHandler(autoGenerateWaveformToolStripMenuItem_Click);
            // 
            // toolStripMenuItem24
            // 
            toolStripMenuItem24.Name = "toolStripMenuItem24";
            toolStripMenuItem24.Size = new Size(256, 6);
            // 
            // mnuWaveFormQuality
            // 
            mnuWaveFormQuality.Name = "mnuWaveFormQuality";
            mnuWaveFormQuality.Size = new Size(259, 22);
            mnuWaveFormQuality.Text = "Waveform Quality...";
            mnuWaveFormQuality.Click += new EventHandler(mnuWaveFormQuality_Click);
            // 
            // toolStripMenuItem29
            // 
            toolStripMenuItem29.Name = "toolStripMenuItem29";
            toolStripMenuItem29.Size = new Size(256, 6);
            // 
            // g15LCDToolStripMenuItem
            // 
            g15LCDToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnu_LCD_MV, mnu_LCD_TI, mnu_LCD_BL, toolStripMenuItem34, mnuLCD_TopMost, toolStripMenuItem31, effectsToolStripMenuItem, toolStripMenuItem30, mnu_LCD_OFF });
            g15LCDToolStripMenuItem.Name = "g15LCDToolStripMenuItem";
            g15LCDToolStripMenuItem.Size = new Size(259, 22);
            g15LCDToolStripMenuItem.Text = "Logitech G15 LCD Display";
            // 
            // mnu_LCD_MV
            // 
            mnu_LCD_MV.Name = "mnu_LCD_MV";
            mnu_LCD_MV.Size = new Size(375, 22);
            mnu_LCD_MV.Text = "Music Visualization";
            mnu_LCD_MV.Click += new EventHandler(mnu_LCD_MV_Click);
            // 
            // mnu_LCD_TI
            // 
            mnu_LCD_TI.Name = "mnu_LCD_TI";
            mnu_LCD_TI.Size = new Size(375, 22);
            mnu_LCD_TI.Text = "Track Info";
            mnu_LCD_TI.Click += new EventHandler(mnu_LCD_TI_Click);
            // 
            // mnu_LCD_BL
            // 
            mnu_LCD_BL.Name = "mnu_LCD_BL";
            mnu_LCD_BL.Size = new Size(375, 22);
            mnu_LCD_BL.Text = "Blend";
            mnu_LCD_BL.Click += new EventHandler(mnu_LCD_BL_Click);
            // 
            // toolStripMenuItem34
            // 
            toolStripMenuItem34.Name = "toolStripMenuItem34";
            toolStripMenuItem34.Size = new Size(372, 6);
            // 
            // mnuLCD_TopMost
            // 
            mnuLCD_TopMost.Name = "mnuLCD_TopMost";
            mnuLCD_TopMost.Size = new Size(375, 22);
            mnuLCD_TopMost.Text = "Topmost - (Req. Alert-mode Enabled in G15 Game Panel)";
            mnuLCD_TopMost.Click += new EventHandler(mnuLCD_TopMost_Click);
            // 
            // toolStripMenuItem31
            // 
            toolStripMenuItem31.Name = "toolStripMenuItem31";
            toolStripMenuItem31.Size = new Size(372, 6);
            // 
            // effectsToolStripMenuItem
            // 
            effectsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuLCD_SCROLL_VERTICAL, mnuLCD_SCROLL_HORISONTAL, toolStripMenuItem33, mnuLCD_SCROLL_TEXTS, toolStripMenuItem32, mnuLCD_SCROLL_OFF });
            effectsToolStripMenuItem.Name = "effectsToolStripMenuItem";
            effectsToolStripMenuItem.Size = new Size(375, 22);
            effectsToolStripMenuItem.Text = "Effects";
            // 
            // mnuLCD_SCROLL_VERTICAL
            // 
            mnuLCD_SCROLL_VERTICAL.Name = "mnuLCD_SCROLL_VERTICAL";
            mnuLCD_SCROLL_VERTICAL.Size = new Size(183, 22);
            mnuLCD_SCROLL_VERTICAL.Text = "Track Flip Vertical";
            mnuLCD_SCROLL_VERTICAL.Click += new EventHandler(mnuLCD_SCROLL_VERTICAL_Click);
            // 
            // mnuLCD_SCROLL_HORISONTAL
            // 
            mnuLCD_SCROLL_HORISONTAL.Name = "mnuLCD_SCROLL_HORISONTAL";
            mnuLCD_SCROLL_HORISONTAL.Size = new Size(183, 22);
            mnuLCD_SCROLL_HORISONTAL.Text = "Track Flip Horisontal";
            mnuLCD_SCROLL_HORISONTAL.Click += new EventHandler(mnuLCD_SCROLL_HORISONTAL_Click);
            // 
            // toolStripMenuItem33
            // 
            toolStripMenuItem33.Name = "toolStripMenuItem33";
            toolStripMenuItem33.Size = new Size(180, 6);
            // 
            // mnuLCD_SCROLL_TEXTS
            // 
            mnuLCD_SCROLL_TEXTS.Name = "mnuLCD_SCROLL_TEXTS";
            mnuLCD_SCROLL_TEXTS.Size = new Size(183, 22);
            mnuLCD_SCROLL_TEXTS.Text = "Scroll Long Texts";
            mnuLCD_SCROLL_TEXTS.Click += new EventHandler(mnuLCD_SCROLL_TEXTS_Click);
            // 
            // toolStripMenuItem32
            // 
            toolStripMenuItem32.Name = "toolStripMenuItem32";
            toolStripMenuItem32.Size = new Size(180, 6);
            // 
            // mnuLCD_SCROLL_OFF
            // 
            mnuLCD_SCROLL_OFF.Name = "mnuLCD_SCROLL_OFF";
            mnuLCD_SCROLL_OFF.Size = new Size(183, 22);
            mnuLCD_SCROLL_OFF.Text = "Off";
            mnuLCD_SCROLL_OFF.Click += new EventHandler(mnuLCD_SCROLL_OFF_Click);
            // 
            // toolStripMenuItem30
            // 
            toolStripMenuItem30.Name = "toolStripMenuItem30";
            toolStripMenuItem30.Size = new Size(372, 6);
            // 
            // mnu_LCD_OFF
            // 
            mnu_LCD_OFF.Name = "mnu_LCD_OFF";
            mnu_LCD_OFF.Size = new Size(375, 22);
            mnu_LCD_OFF.Text = "Off";
            mnu_LCD_OFF.Click += new EventHandler(mnu_LCD_OFF_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutToolStripMenuItem, toolStripMenuItem26, mnuVistaPerformance });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 20);
            helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Image = Properties.Resources.UJ;
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(255, 22);
            aboutToolStripMenuItem.Text = "About...";
            aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem26
            // 
            toolStripMenuItem26.Name = "toolStripMenuItem26";
            toolStripMenuItem26.Size = new Size(252, 6);
            // 
            // mnuVistaPerformance
            // 
            mnuVistaPerformance.Name = "mnuVistaPerformance";
            mnuVistaPerformance.Size = new Size(255, 22);
            mnuVistaPerformance.Text = "Windows Vista Performance Info...";
            mnuVistaPerformance.Click += new EventHandler(mnuVistaPerformance_Click);
            // 
            // lstFileIconsLarge
            // 
            lstFileIconsLarge.ImageStream = ((ImageListStreamer)(resources.GetObject("lstFileIconsLarge.ImageStream")));
            lstFileIconsLarge.TransparentColor = Color.Transparent;
            lstFileIconsLarge.Images.SetKeyName(0, "mp.ico");
            lstFileIconsLarge.Images.SetKeyName(1, "music_folder.ico");
            // 
            // SysTray
            // 
            SysTray.ContextMenuStrip = ctxTray;
            SysTray.Icon = (Icon)resources.GetObject("SysTray.Icon");
            SysTray.Text = "UJ";
            SysTray.Visible = true;
            SysTray.MouseUp += new MouseEventHandler(SysTray_MouseUp);
            // 
            // ctxTray
            // 
            ctxTray.Items.AddRange(new ToolStripItem[] { menuShowJukeBox, toolStripMenuItem6, trayVisualizationToolStripMenuItem, toolStripMenuItem16, exitToolStripMenuItem });
            ctxTray.Name = "ctxTray";
            ctxTray.Size = new Size(167, 82);
            // 
            // menuShowJukeBox
            // 
            menuShowJukeBox.Image = Properties.Resources.UJ;
            menuShowJukeBox.Name = "menuShowJukeBox";
            menuShowJukeBox.Size = new Size(166, 22);
            menuShowJukeBox.Text = "Show";
            menuShowJukeBox.Click += new EventHandler(menuShowJukeBox_Click);
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(163, 6);
            // 
            // trayVisualizationToolStripMenuItem
            // 
            trayVisualizationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { vuMetersToolStripMenuItem, scopeToolStripMenuItem, staticIconToolStripMenuItem });
            trayVisualizationToolStripMenuItem.Image = (Image)resources.GetObject("trayVisualizationToolStripMenuItem.Image");
            trayVisualizationToolStripMenuItem.Name = "trayVisualizationToolStripMenuItem";
            trayVisualizationToolStripMenuItem.Size = new Size(166, 22);
            trayVisualizationToolStripMenuItem.Text = "Tray Visualization";
            trayVisualizationToolStripMenuItem.DropDownOpening += new EventHandler(trayVisualizationToolStripMenuItem_DropDownOpening);
            // 
            // vuMetersToolStripMenuItem
            // 
            vuMetersToolStripMenuItem.Name = "vuMetersToolStripMenuItem";
            vuMetersToolStripMenuItem.Size = new Size(129, 22);
            vuMetersToolStripMenuItem.Text = "Vu-Meters";
            vuMetersToolStripMenuItem.Click += new EventHandler(vuMetersToolStripMenuItem_Click);
            // 
            // scopeToolStripMenuItem
            // 
            scopeToolStripMenuItem.Name = "scopeToolStripMenuItem";
            scopeToolStripMenuItem.Size = new Size(129, 22);
            scopeToolStripMenuItem.Text = "Scope";
            scopeToolStripMenuItem.Click += new EventHandler(scopeToolStripMenuItem_Click);
            // 
            // staticIconToolStripMenuItem
            // 
            staticIconToolStripMenuItem.Name = "staticIconToolStripMenuItem";
            staticIconToolStripMenuItem.Size = new Size(129, 22);
            staticIconToolStripMenuItem.Text = "Static Icon";
            staticIconToolStripMenuItem.Click += new EventHandler(staticIconToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            toolStripMenuItem16.Name = "toolStripMenuItem16";
            toolStripMenuItem16.Size = new Size(163, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Image = Properties.Resources.clear;
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(166, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);

            //
            // tmrFade
            //
            this.tmrFade.Interval = 20;
            this.tmrFade.Tick += new System.EventHandler(this.tmrFade_Tick);

            //
            // picVol
            //
            this.picVol.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picVol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picVol.Location = new System.Drawing.Point(742, 3);
            this.picVol.Name = "picVol";
            this.picVol.Size = new System.Drawing.Size(18, 88);
            this.picVol.TabIndex = 43;
            this.picVol.TabStop = false;
            this.picVol.MouseMove += new MouseEventHandler(this.picVol_MouseMove);
            this.picVol.MouseDown += new MouseEventHandler(this.picVol_MouseDown);

            //
            // lcd4
            //
            this.lcd4.ActiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));

            this.lcd4.AutoSizeDisplay = false;
            this.lcd4.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            this.lcd4.BackgroundColor = System.Drawing.Color.Maroon;
            this.lcd4.BouncePause = 2;
            this.lcd4.DesignUpdate = false;
            this.lcd4.DisplayColCount = 36;
            this.lcd4.DisplayRowCount = 1;
            this.lcd4.DisplayText = "";
            this.lcd4.DotSpacing = true;
            this.lcd4.InactiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd4.LineScrolling = true;
            this.lcd4.Location = new System.Drawing.Point(5, 57);
            this.lcd4.Name = "lcd4";
            this.lcd4.PixelSize = new System.Drawing.Size(1, 1);
            this.lcd4.ScrollInterval = 50;
            this.lcd4.Size = new System.Drawing.Size(478, 16);
            this.lcd4.Spacing = new System.Drawing.Size(1, 1);
            this.lcd4.TabIndex = 45;
            this.lcd4.UseCustomCharacters = false;

            //
            // picRadio
            //
            this.picRadio.BackColor = System.Drawing.Color.Black;
            this.picRadio.Image = global::Universal_JukeBox.Properties.Resources.radio_logo;
            this.picRadio.Location = new System.Drawing.Point(1, 1);
            this.picRadio.Name = "picRadio";
            this.picRadio.Size = new System.Drawing.Size(58, 48);
            this.picRadio.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picRadio.TabIndex = 46;
            this.picRadio.TabStop = false;

            //
            // lcd1
            //
            this.lcd1.ActiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));

            this.lcd1.AutoSizeDisplay = false;
            this.lcd1.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            this.lcd1.BackgroundColor = System.Drawing.Color.Maroon;
            this.lcd1.BouncePause = 2;
            this.lcd1.DesignUpdate = false;
            this.lcd1.DisplayColCount = 36;
            this.lcd1.DisplayRowCount = 1;
            this.lcd1.DisplayText = "";
            this.lcd1.DotSpacing = true;
            this.lcd1.InactiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd1.LineScrolling = true;
            this.lcd1.Location = new System.Drawing.Point(5, 3);
            this.lcd1.Name = "lcd1";
            this.lcd1.PixelSize = new System.Drawing.Size(1, 1);
            this.lcd1.ScrollInterval = 50;
            this.lcd1.Size = new System.Drawing.Size(478, 16);
            this.lcd1.Spacing = new System.Drawing.Size(1, 1);
            this.lcd1.TabIndex = 45;
            this.lcd1.UseCustomCharacters = false;

            //
            // lcd2
            //
            this.lcd2.ActiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));

            this.lcd2.AutoSizeDisplay = false;
            this.lcd2.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            this.lcd2.BackgroundColor = System.Drawing.Color.Maroon;
            this.lcd2.BouncePause = 2;
            this.lcd2.DesignUpdate = false;
            this.lcd2.DisplayColCount = 36;
            this.lcd2.DisplayRowCount = 1;
            this.lcd2.DisplayText = "";
            this.lcd2.DotSpacing = true;
            this.lcd2.InactiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd2.LineScrolling = true;
            this.lcd2.Location = new System.Drawing.Point(5, 21);
            this.lcd2.Name = "lcd2";
            this.lcd2.PixelSize = new System.Drawing.Size(1, 1);
            this.lcd2.ScrollInterval = 50;
            this.lcd2.Size = new System.Drawing.Size(478, 16);
            this.lcd2.Spacing = new System.Drawing.Size(1, 1);
            this.lcd2.TabIndex = 45;
            this.lcd2.UseCustomCharacters = false;

            //
            // lcd3
            //
            this.lcd3.ActiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));

            this.lcd3.AutoSizeDisplay = false;
            this.lcd3.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            this.lcd3.BackgroundColor = System.Drawing.Color.Maroon;
            this.lcd3.BouncePause = 2;
            this.lcd3.DesignUpdate = false;
            this.lcd3.DisplayColCount = 36;
            this.lcd3.DisplayRowCount = 1;
            this.lcd3.DisplayText = "";
            this.lcd3.DotSpacing = true;
            this.lcd3.InactiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd3.LineScrolling = true;
            this.lcd3.Location = new System.Drawing.Point(5, 39);
            this.lcd3.Name = "lcd3";
            this.lcd3.PixelSize = new System.Drawing.Size(1, 1);
            this.lcd3.ScrollInterval = 50;
            this.lcd3.Size = new System.Drawing.Size(478, 16);
            this.lcd3.Spacing = new System.Drawing.Size(1, 1);
            this.lcd3.TabIndex = 45;
            this.lcd3.UseCustomCharacters = false;

            //
            // lcd5
            //
            this.lcd5.ActiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));

            this.lcd5.AutoSizeDisplay = false;
            this.lcd5.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            this.lcd5.BackgroundColor = System.Drawing.Color.Maroon;
            this.lcd5.BouncePause = 2;
            this.lcd5.DesignUpdate = false;
            this.lcd5.DisplayColCount = 36;
            this.lcd5.DisplayRowCount = 1;
            this.lcd5.DisplayText = "";
            this.lcd5.DotSpacing = true;
            this.lcd5.InactiveDot = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lcd5.LineScrolling = true;
            this.lcd5.Location = new System.Drawing.Point(5, 75);
            this.lcd5.Name = "lcd5";
            this.lcd5.PixelSize = new System.Drawing.Size(1, 1);
            this.lcd5.ScrollInterval = 50;
            this.lcd5.Size = new System.Drawing.Size(478, 16);
            this.lcd5.Spacing = new System.Drawing.Size(1, 1);
            this.lcd5.TabIndex = 45;
            this.lcd5.UseCustomCharacters = false;

            //
            // playButton
            //
            this.playButton.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.playButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.playButton.Location = new System.Drawing.Point(87, 3);
            this.playButton.Name = "playButton";

            this.playButton.Size = new System.Drawing.Size(36, 28);
            this.playButton.TabIndex = 6;
            this.playButton.Text = "4";
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Click += new System.EventHandler(this.playButton_Click);

            //
            // cmdPrev
            //
            this.cmdPrev.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdPrev.Location = new System.Drawing.Point(3, 3);
            this.cmdPrev.Name = "cmdPrev";

            this.cmdPrev.Size = new System.Drawing.Size(36, 28);
            this.cmdPrev.TabIndex = 38;
            this.cmdPrev.Text = "9";
            this.cmdPrev.UseVisualStyleBackColor = true;
            this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
            this.cmdPrev.MouseUp += new MouseEventHandler(this.cmdPrev_MouseUp);

            //
            // pauseButton
            //
            this.pauseButton.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.pauseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pauseButton.Location = new System.Drawing.Point(129, 3);
            this.pauseButton.Name = "pauseButton";

            this.pauseButton.Size = new System.Drawing.Size(36, 28);
            this.pauseButton.TabIndex = 34;
            this.pauseButton.Text = ";";
            this.pauseButton.UseVisualStyleBackColor = true;
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);

            //
            // cmdNext
            //
            this.cmdNext.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdNext.Location = new System.Drawing.Point(213, 3);
            this.cmdNext.Name = "cmdNext";

            this.cmdNext.Size = new System.Drawing.Size(36, 28);
            this.cmdNext.TabIndex = 39;
            this.cmdNext.Text = ":";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            this.cmdNext.MouseUp += new MouseEventHandler(this.cmdNext_MouseUp);

            //
            // cmdSeekForward
            //
            this.cmdSeekForward.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdSeekForward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdSeekForward.Location = new System.Drawing.Point(171, 3);
            this.cmdSeekForward.Name = "cmdSeekForward";

            this.cmdSeekForward.Size = new System.Drawing.Size(36, 28);
            this.cmdSeekForward.TabIndex = 44;
            this.cmdSeekForward.Text = "8";
            this.cmdSeekForward.UseVisualStyleBackColor = true;
            this.cmdSeekForward.MouseDown += new MouseEventHandler(this.cmdSeekForward_MouseDown);
            this.cmdSeekForward.MouseUp += new MouseEventHandler(this.cmdSeekForward_MouseUp);

            //
            // cmdSeekBackward
            //
            this.cmdSeekBackward.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdSeekBackward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdSeekBackward.Location = new System.Drawing.Point(45, 3);
            this.cmdSeekBackward.Name = "cmdSeekBackward";

            this.cmdSeekBackward.Size = new System.Drawing.Size(36, 28);
            this.cmdSeekBackward.TabIndex = 45;
            this.cmdSeekBackward.Text = "7";
            this.cmdSeekBackward.UseVisualStyleBackColor = true;
            this.cmdSeekBackward.MouseDown += new MouseEventHandler(this.cmdSeekBackward_MouseDown);
            this.cmdSeekBackward.MouseUp += new MouseEventHandler(this.cmdSeekBackward_MouseUp);

            //
            // dispPanel
            //
            this.dispPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.dispPanel.BackColor = System.Drawing.Color.Black;
            this.dispPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dispPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dispPanel.Controls.Add(this.picVU_MiniL);
            this.dispPanel.Controls.Add(this.picVU_MiniR);
            this.dispPanel.Controls.Add(this.picLCD);
            this.dispPanel.Controls.Add(this.lbVolumeInfo);
            this.dispPanel.Controls.Add(this.ex_vuPanel);
            this.dispPanel.Controls.Add(this.radioPanel);
            this.dispPanel.Controls.Add(this.picChannelB);
            this.dispPanel.Controls.Add(this.picChannelA);
            this.dispPanel.Controls.Add(this.lcd1);
            this.dispPanel.Controls.Add(this.picVol);
            this.dispPanel.Controls.Add(this.lcd3);
            this.dispPanel.Controls.Add(this.picVuL);
            this.dispPanel.Controls.Add(this.picSpectrum);
            this.dispPanel.Controls.Add(this.lcd2);
            this.dispPanel.Controls.Add(this.picVuR);
            this.dispPanel.Controls.Add(this.lcd4);
            this.dispPanel.Controls.Add(this.PosPanel);
            this.dispPanel.Controls.Add(this.lcd5);
            this.dispPanel.Location = new System.Drawing.Point(3, 27);
            this.dispPanel.Name = "dispPanel";
            this.dispPanel.Size = new System.Drawing.Size(771, 168);
            this.dispPanel.TabIndex = 48;
            this.dispPanel.SizeChanged += new EventHandler(this.dispPanel_SizeChanged);

            //
            // picVU_MiniL
            //
            this.picVU_MiniL.Location = new System.Drawing.Point(638, 107);
            this.picVU_MiniL.Name = "picVU_MiniL";
            this.picVU_MiniL.Size = new System.Drawing.Size(2, 43);
            this.picVU_MiniL.TabIndex = 55;
            this.picVU_MiniL.TabStop = false;
            this.picVU_MiniL.Visible = false;

            //
            // picVU_MiniR
            //
            this.picVU_MiniR.Location = new System.Drawing.Point(662, 107);
            this.picVU_MiniR.Name = "picVU_MiniR";
            this.picVU_MiniR.Size = new System.Drawing.Size(2, 43);
            this.picVU_MiniR.TabIndex = 55;
            this.picVU_MiniR.TabStop = false;
            this.picVU_MiniR.Visible = false;

            //
            // picLCD
            //
            this.picLCD.BackColor = System.Drawing.Color.Blue;
            this.picLCD.Location = new System.Drawing.Point(564, 107);
            this.picLCD.Name = "picLCD";
            this.picLCD.Size = new System.Drawing.Size(160, 43);
            this.picLCD.TabIndex = 54;
            this.picLCD.TabStop = false;
            this.picLCD.Visible = false;

            //
            // lbVolumeInfo
            //
            this.lbVolumeInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lbVolumeInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbVolumeInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVolumeInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbVolumeInfo.Location = new System.Drawing.Point(666, 21);
            this.lbVolumeInfo.Name = "lbVolumeInfo";
            this.lbVolumeInfo.Size = new System.Drawing.Size(75, 19);
            this.lbVolumeInfo.TabIndex = 52;
            this.lbVolumeInfo.Text = "Volume 100%";
            this.lbVolumeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbVolumeInfo.Visible = false;

            //
            // ex_vuPanel
            //
            this.ex_vuPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ex_vuPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.ex_vuPanel.Controls.Add(this.picExVu);
            this.ex_vuPanel.Location = new System.Drawing.Point(489, 59);
            this.ex_vuPanel.Name = "ex_vuPanel";
            this.ex_vuPanel.Size = new System.Drawing.Size(60, 32);
            this.ex_vuPanel.TabIndex = 50;
            //
            // picExVu
            //
            this.picExVu.BackColor = System.Drawing.Color.Black;
            this.picExVu.Location = new System.Drawing.Point(1, 1);
            this.picExVu.Name = "picExVu";
            this.picExVu.Size = new System.Drawing.Size(58, 30);
            this.picExVu.TabIndex = 49;
            this.picExVu.TabStop = false;
            //
            // radioPanel
            //
            this.radioPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.radioPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.radioPanel.Controls.Add(this.picRadio);
            this.radioPanel.Location = new System.Drawing.Point(489, 3);
            this.radioPanel.Name = "radioPanel";
            this.radioPanel.Size = new System.Drawing.Size(60, 50);
            this.radioPanel.TabIndex = 48;
            //
            // picChannelB
            //
            this.picChannelB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picChannelB.Location = new System.Drawing.Point(737, 3);
            this.picChannelB.Name = "picChannelB";
            this.picChannelB.Size = new System.Drawing.Size(4, 88);
            this.picChannelB.TabIndex = 47;
            this.picChannelB.TabStop = false;
            //
            // picChannelA
            //
            this.picChannelA.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picChannelA.Location = new System.Drawing.Point(732, 3);
            this.picChannelA.Name = "picChannelA";
            this.picChannelA.Size = new System.Drawing.Size(4, 88);
            this.picChannelA.TabIndex = 47;
            this.picChannelA.TabStop = false;
            //
            // picVuL
            //
            this.picVuL.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picVuL.BackColor = System.Drawing.Color.Lime;
            this.picVuL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picVuL.Location = new System.Drawing.Point(553, 3);
            this.picVuL.Name = "picVuL";
            this.picVuL.Size = new System.Drawing.Size(10, 88);
            this.picVuL.TabIndex = 40;
            this.picVuL.TabStop = false;
            //
            // picSpectrum
            //
            this.picSpectrum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picSpectrum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.picSpectrum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picSpectrum.Location = new System.Drawing.Point(575, 3);
            this.picSpectrum.Name = "picSpectrum";
            this.picSpectrum.Size = new System.Drawing.Size(156, 88);
            this.picSpectrum.TabIndex = 33;
            this.picSpectrum.TabStop = false;
            this.picSpectrum.MouseDoubleClick += new MouseEventHandler(this.picSpectrum_MouseDoubleClick);
            this.picSpectrum.MouseDown += new MouseEventHandler(this.picSpectrum_MouseDown);
            //
            // picVuR
            //
            this.picVuR.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picVuR.BackColor = System.Drawing.Color.Red;
            this.picVuR.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picVuR.Location = new System.Drawing.Point(564, 3);
            this.picVuR.Name = "picVuR";
            this.picVuR.Size = new System.Drawing.Size(10, 88);
            this.picVuR.TabIndex = 41;
            this.picVuR.TabStop = false;
            //
            // PosPanel
            //
            this.PosPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.PosPanel.ContextMenuStrip = this.mnuPosBar;
            this.PosPanel.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.PosPanel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PosPanel.Location = new System.Drawing.Point(5, 96);
            this.PosPanel.Name = "PosPanel";
            this.PosPanel.Size = new System.Drawing.Size(755, 63);
            this.PosPanel.TabIndex = 38;
            this.PosPanel.TabStop = false;
            this.PosPanel.MouseMove += new MouseEventHandler(this.PosPanel_MouseMove);
            this.PosPanel.MouseDown += new MouseEventHandler(this.PosPanel_MouseDown);
            this.PosPanel.MouseUp += new MouseEventHandler(this.PosPanel_MouseUp);
            this.PosPanel.SizeChanged += new EventHandler(this.PosPanel_SizeChanged);
            //
            // mnuPosBar
            //
            this.mnuPosBar.Items.AddRange(new ToolStripItem[] {
            this.generateWaveFormToolStripMenuItem,
            this.forceReGenerateWaveFormToolStripMenuItem,
            this.clearToolStripMenuItem});
            this.mnuPosBar.Name = "mnuPosBar";
            this.mnuPosBar.Size = new System.Drawing.Size(214, 70);

            //
            // generateWaveFormToolStripMenuItem
            //
            this.generateWaveFormToolStripMenuItem.Image = global::Universal_JukeBox.Properties.Resources.wave;
            this.generateWaveFormToolStripMenuItem.Name = "generateWaveFormToolStripMenuItem";
            this.generateWaveFormToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.generateWaveFormToolStripMenuItem.Text = "Generate WaveForm";
            this.generateWaveFormToolStripMenuItem.Click += new EventHandler(this.generateWaveFormToolStripMenuItem_Click);

            //
            // forceReGenerateWaveFormToolStripMenuItem
            //
            this.forceReGenerateWaveFormToolStripMenuItem.Name = "forceReGenerateWaveFormToolStripMenuItem";
            this.forceReGenerateWaveFormToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.forceReGenerateWaveFormToolStripMenuItem.Text = "Remove UWF (force Clear)";
            this.forceReGenerateWaveFormToolStripMenuItem.Click += new EventHandler(this.forceReGenerateWaveFormToolStripMenuItem_Click);

            //
            // clearToolStripMenuItem
            //
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new EventHandler(this.clearToolStripMenuItem_Click);

            //
            // lstPartyMode
            //
            this.lstPartyMode.AllowDrop = true;
            this.lstPartyMode.ContextMenuStrip = this.ctxFiles;
            this.lstPartyMode.FullRowSelect = true;
            this.lstPartyMode.GridLines = true;
            this.lstPartyMode.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstPartyMode.HideSelection = false;
            this.lstPartyMode.Location = new System.Drawing.Point(-14, 0);
            this.lstPartyMode.Name = "lstPartyMode";
            this.lstPartyMode.ShowGroups = false;
            this.lstPartyMode.Size = new System.Drawing.Size(56, 42);
            this.lstPartyMode.SmallImageList = this.lstFileIconsSmall;
            this.lstPartyMode.TabIndex = 49;
            this.lstPartyMode.UseCompatibleStateImageBehavior = false;
            this.lstPartyMode.View = View.Details;
            this.lstPartyMode.Visible = false;

            //
            // tmrSeekBackward
            //
            this.tmrSeekBackward.Tick += new System.EventHandler(this.tmrSeekBackward_Tick);

            //
            // tmrSeekForward
            //
            this.tmrSeekForward.Tick += new System.EventHandler(this.tmrSeekForward_Tick);

            //
            // cmdListMode
            //
            this.cmdListMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdListMode.Image = global::Universal_JukeBox.Properties.Resources.music_folder;
            this.cmdListMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdListMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdListMode.Location = new System.Drawing.Point(657, 3);
            this.cmdListMode.Name = "cmdListMode";
            this.cmdListMode.Size = new System.Drawing.Size(111, 28);
            this.cmdListMode.TabIndex = 43;
            this.cmdListMode.Text = "RADIO (Auto)";
            this.cmdListMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdListMode.UseVisualStyleBackColor = true;
            this.cmdListMode.Click += new System.EventHandler(this.cmdListMode_Click);

            //
            // cmdTrackMode
            //
            this.cmdTrackMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdTrackMode.Image = global::Universal_JukeBox.Properties.Resources.file;
            this.cmdTrackMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdTrackMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdTrackMode.Location = new System.Drawing.Point(540, 3);
            this.cmdTrackMode.Name = "cmdTrackMode";
            this.cmdTrackMode.Size = new System.Drawing.Size(111, 28);
            this.cmdTrackMode.TabIndex = 42;
            this.cmdTrackMode.Text = "RADIO (Auto)";
            this.cmdTrackMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdTrackMode.UseVisualStyleBackColor = true;
            this.cmdTrackMode.Click += new System.EventHandler(this.cmdTrackMode_Click);

            //
            // cmdPlaying
            //
            this.cmdPlaying.Image = global::Universal_JukeBox.Properties.Resources.scan_folder3;
            this.cmdPlaying.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPlaying.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdPlaying.Location = new System.Drawing.Point(255, 3);
            this.cmdPlaying.Name = "cmdPlaying";

            this.cmdPlaying.Size = new System.Drawing.Size(93, 28);
            this.cmdPlaying.TabIndex = 35;
            this.cmdPlaying.Text = "Playing? [F1]";
            this.cmdPlaying.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdPlaying.UseVisualStyleBackColor = true;
            this.cmdPlaying.Click += new System.EventHandler(this.cmdPlaying_Click);

            //
            // cmdFindTrack
            //
            this.cmdFindTrack.Image = global::Universal_JukeBox.Properties.Resources.find;
            this.cmdFindTrack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdFindTrack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdFindTrack.Location = new System.Drawing.Point(354, 3);
            this.cmdFindTrack.Name = "cmdFindTrack";
            this.cmdFindTrack.Size = new System.Drawing.Size(83, 28);
            this.cmdFindTrack.TabIndex = 40;
            this.cmdFindTrack.Text = "Find [F4]...";
            this.cmdFindTrack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdFindTrack.UseVisualStyleBackColor = true;
            this.cmdFindTrack.Click += new System.EventHandler(this.cmdFindTrack_Click);

            //
            // openFileDialog1
            //
            this.openFileDialog1.FileName = "openFileDialog1";

            this.tmrAutoFadeOut.Interval = 50;

            //
            // tmrAutoFadeOut
            //
            this.tmrAutoFadeOut.Tick += new System.EventHandler(this.tmrAutoFadeOut_Tick);

            //
            // tmrAutoFadeIn
            //
            this.tmrAutoFadeIn.Interval = 50;
            this.tmrAutoFadeIn.Tick += new System.EventHandler(this.tmrAutoFadeIn_Tick);

            //
            // tmrPartyMode
            //
            this.tmrPartyMode.Interval = 1000;
            this.tmrPartyMode.Tick += new System.EventHandler(this.tmrPartyMode_Tick);

            //
            // cmdPartyMode
            //
            this.cmdPartyMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdPartyMode.Image = global::Universal_JukeBox.Properties.Resources.playlist;
            this.cmdPartyMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPartyMode.Location = new System.Drawing.Point(443, 3);
            this.cmdPartyMode.Name = "cmdPartyMode";
            this.cmdPartyMode.Size = new System.Drawing.Size(91, 28);
            this.cmdPartyMode.TabIndex = 49;
            this.cmdPartyMode.Text = "Party Mode";
            this.cmdPartyMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdPartyMode.UseVisualStyleBackColor = true;
            this.cmdPartyMode.Click += new System.EventHandler(this.cmdPartyMode_Click);
            this.cmdPartyMode.MouseUp += new MouseEventHandler(this.cmdPartyMode_MouseUp);

            //
            // cmdPanel
            //
            this.cmdPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.cmdPanel.Controls.Add(this.cmdPrev);
            this.cmdPanel.Controls.Add(this.cmdNext);
            this.cmdPanel.Controls.Add(this.cmdSeekForward);
            this.cmdPanel.Controls.Add(this.cmdSeekBackward);
            this.cmdPanel.Controls.Add(this.playButton);
            this.cmdPanel.Controls.Add(this.pauseButton);
            this.cmdPanel.Controls.Add(this.cmdPlaying);
            this.cmdPanel.Controls.Add(this.cmdFindTrack);
            this.cmdPanel.Controls.Add(this.cmdListMode);
            this.cmdPanel.Controls.Add(this.cmdPartyMode);
            this.cmdPanel.Controls.Add(this.cmdTrackMode);
            this.cmdPanel.Location = new System.Drawing.Point(3, 196);
            this.cmdPanel.Name = "cmdPanel";
            this.cmdPanel.Size = new System.Drawing.Size(771, 34);
            this.cmdPanel.TabIndex = 48;
            //
            // tmrlbVolumeRemove
            //
            this.tmrlbVolumeRemove.Interval = 2000;
            this.tmrlbVolumeRemove.Tick += new System.EventHandler(this.tmrlbVolumeRemove_Tick);

            //
            // tmrG15draw
            //
            this.tmrG15draw.Interval = 50;
            this.tmrG15draw.Tick += new System.EventHandler(this.tmrG15draw_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(777, 527);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.dispPanel);
            this.Controls.Add(this.SplitV);
            this.Controls.Add(this.cmdPanel);
            this.Controls.Add(this.lstPartyMode);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MainMenuStrip = MainMenu;
            MinimumSize = new Size(793, 561);
            Name = "frmMain";
            StartPosition = FormStartPosition.Manual;
            Text = "Universal JukeBox";
            Load += new EventHandler(frmMain_Load);
            Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
            SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            FormClosed += new FormClosedEventHandler(frmMain_FormClosed);
            Resize += new EventHandler(frmMain_Resize);
            KeyDown += new KeyEventHandler(frmMain_KeyDown);
            SplitH.Panel1.ResumeLayout(false);
            SplitH.Panel2.ResumeLayout(false);
            SplitH.ResumeLayout(false);
            ctxPlaylist.ResumeLayout(false);
            ctxSystemFolders.ResumeLayout(false);
            SplitV.Panel1.ResumeLayout(false);
            SplitV.Panel2.ResumeLayout(false);
            SplitV.ResumeLayout(false);
            ctxFiles.ResumeLayout(false);
            StatusBar.ResumeLayout(false);
            StatusBar.PerformLayout();
            MainMenu.ResumeLayout(false);
            MainMenu.PerformLayout();
            ctxTray.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picVol).EndInit();
            ((System.ComponentModel.ISupportInitialize)picRadio).EndInit();
            dispPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picVU_MiniL).EndInit();
            ((System.ComponentModel.ISupportInitialize)picVU_MiniR).EndInit();
            ((System.ComponentModel.ISupportInitialize)picLCD).EndInit();
            ex_vuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picExVu).EndInit();
            radioPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picChannelB).EndInit();
            ((System.ComponentModel.ISupportInitialize)picChannelA).EndInit();
            ((System.ComponentModel.ISupportInitialize)picVuL).EndInit();
            ((System.ComponentModel.ISupportInitialize)picSpectrum).EndInit();
            ((System.ComponentModel.ISupportInitialize)picVuR).EndInit();
            ((System.ComponentModel.ISupportInitialize)PosPanel).EndInit();
            mnuPosBar.ResumeLayout(false);
            cmdPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
