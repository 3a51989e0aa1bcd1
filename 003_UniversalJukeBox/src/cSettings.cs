using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Security.Cryptography;

namespace Universal_JukeBox
{
  /// <summary>
  /// Holds every setting that survives between sessions. LoadSettings and SaveSettings read and
  /// write the fields as one flat binary record with no field names or tags, so each field is found
  /// only by its place in the sequence.
  /// </summary>
  public class cSettings
  {
    /// <summary>
    /// The file format version this build reads and writes.
    /// </summary>
    private const int _FileFormatVersion = 22;

    /// <summary>
    /// The file format version, which is the first data-element in the file.
    /// Before using any prior-defined configuration, it is checked for being
    /// [equal to] this variable. If so - it is up-to-date, and supported.
    /// If not, it is assumed not supported, defaults are used, and file will be
    /// overwritten on closedown.
    /// </summary>
    private int m_FileFormatVersion = _FileFormatVersion;

    /// <summary>
    /// When scanning, how each mode should be interpreted
    /// </summary>
    public enum ListModes
    {
      /// <summary>
      /// The numbers, not the names, are stored in the settings file. Renumbering these values
      /// changes the meaning of files already saved.
      /// </summary>
      RepeatList = 0,
      NextList = 1,
      RandomList = 2,
      Stop = 3
    }

    /// <summary>
    /// When scanning, how each mode should be interpreted
    /// </summary>
    public enum TrackModes
    {
      /// <summary>
      /// Stored as an Int32 in the settings file, so existing numbers must keep their meaning. The
      /// cast on load does not check the range, so an unknown number is kept as it is.
      /// </summary>
      NextTrack = 0,
      RandomTrack = 1,
      Repeat = 2,
      Stop = 3,
      RandomTrackRandomList = 4
    }

    /// <summary>
    /// What is shown in the system-tray icon
    /// </summary>
    public enum TrayVisTypes
    {
      /// <summary>
      /// Stored as an Int32 in the settings file, so existing numbers must keep their meaning.
      /// </summary>
      tvVUMeters = 0,
      tvScope = 1,
      tvStaticIcon = 2
    }
    public TrayVisTypes TrayVisType;

    // ##### The actual settings
    private string m_LastFolderID = "";
    /// <summary>
    /// String fields start as "" rather than null because BinaryWriter.Write(string) throws on
    /// null. Any code that assigns them must keep them non-null, or the save fails partway through.
    /// </summary>
    private string m_LastFileID = "";
    private string m_LastFileName = "";
    private string m_LastFilePath = "";
    private double m_LastPos = 0;
    private bool m_PlayingFromPlaylist = false;
    private int m_SortFileColumnID = 0;
    private int m_SortFolderColumnID = 0;
    private int m_SortPlaylistColumnID = 0;
    private System.Windows.Forms.SortOrder m_SortFileOrder = System.Windows.Forms.SortOrder.Ascending;
    private System.Windows.Forms.SortOrder m_SortFolderOrder = System.Windows.Forms.SortOrder.Ascending;
    private System.Windows.Forms.SortOrder m_SortPlaylistOrder = System.Windows.Forms.SortOrder.Ascending;
    /// <summary>
    /// Each item must be a string, because SaveSettings casts every item with (string).
    /// </summary>
    private ArrayList m_ScanPaths = new ArrayList();
    /// <summary>
    /// Matched to ScanPaths by index. The two lists are stored in separate places in the file, so
    /// nothing on load checks that their counts agree.
    /// </summary>
    private ArrayList m_ScanPathsEnabled = new ArrayList();
    private ArrayList m_ScanExtensions = new ArrayList();
    private ArrayList m_ScanExclutions = new ArrayList();
    private int m_WindowWidth = 0;
    private int m_WindowsHeight = 0;
    private int m_WindowState = 0;
    /// <summary>
    /// Each item in the four column-width lists must be a boxed int, because SaveSettings unboxes
    /// every item with (int).
    /// </summary>
    private ArrayList m_SystemFolderColumnWidths = new ArrayList();
    private ArrayList m_FileColumnWidths = new ArrayList();
    private ArrayList m_PlaylistColumnWidths = new ArrayList();
    private ArrayList m_PartylistColumnWidths = new ArrayList();
    private int m_LastPlaylistID = 0;
    private int m_LastPlaylistFileID = 0;
    public int ColorSchemeIndex = 0;
    private int m_VisualizationMode = 0; // 0 (VU Meters)
    /// <summary>
    /// Each item must be a boxed bool, because SaveSettings unboxes every item with (bool).
    /// </summary>
    private ArrayList m_FileColumnVisible = new ArrayList();
    private cSettings.TrackModes m_TrackMode = TrackModes.NextTrack;
    private cSettings.ListModes m_ListMode = ListModes.NextList;
    /// <summary>
    /// -1 is the starting value until a real distance is loaded or set.
    /// </summary>
    private int m_SplitterHDistance = -1; // Used in DualPanel mode
    private int m_SplitterVDistance = -1; // Used in DualPanel mode
    private int m_RzFlag = 0; // Various Advisor-stuff
    private bool m_MinimizeToTray = true; // Minimize to SystemTray
    private bool m_AllowOneInstanceOnly = true; // Only allow one instance
    private float m_Volume = 1; // Start-up volume
    private bool m_Muted = false; // Are we muted at start-up
    public bool PartyMode = false; // Party mode
    public bool MasterMode = false; // Client/Server mode
    public string CopyToFolder = ""; // Path of drop-destination for files sent from external applications
    public int RadioStationIndex = -1; // the selected radio station when the app was closed
    /// <summary>
    /// The party-mode password as HashPassword makes it, so the settings file holds no plain
    /// password; empty when none is set.
    /// </summary>
    public string Password = "";
    /// <summary>
    /// May be set to null through the property. SaveSettings then writes a count of 0, and
    /// LoadSettings recreates the list before adding to it.
    /// </summary>
    private ArrayList m_RandomPlayedTracks = new ArrayList(); // container for narrowing down selections within RandomTrack[RandomList|RepeatList] modes


    /// <summary>
    /// Custom Properties
    /// </summary>
    public cCustomPropertyCollection CustomProperties = new cCustomPropertyCollection();
    public List<vbAccelerator.Components.HotKey.HotKey> HotKeys = new List<vbAccelerator.Components.HotKey.HotKey>();

    /// <summary>
    /// Kept as text in CustomProperties rather than as a fixed field, so it needs no format-version
    /// change. "1" is the default passed to the indexer. Parsing and ToString both use the current
    /// culture, so the text reads back correctly only under the same culture that wrote it.
    /// </summary>
    public double WaveFormQuality
    {
      get
      {
        return float.Parse(CustomProperties["WaveformQuality", true, "1"].Value);
      }
      set
      {
        CustomProperties["WaveformQuality", true, "1"].Value = value.ToString();
      }
    }
    /// <summary>
    /// Kept as text in CustomProperties with a default of "True". Boolean.Parse accepts only "True"
    /// or "False" (case-insensitive), so any other stored text throws.
    /// </summary>
    public bool EnableSpectrum
    {
      get
      {
        return Boolean.Parse(CustomProperties["EnableSpectrum", true, Boolean.TrueString].Value);
      }
      set
      {
        CustomProperties["EnableSpectrum", true, Boolean.TrueString].Value = value.ToString();
      }
    }
    /// <summary>
    /// Same storage and parsing rules as EnableSpectrum.
    /// </summary>
    public bool EnableVuMeters
    {
      get
      {
        return Boolean.Parse(CustomProperties["EnableVuMeters", true, Boolean.TrueString].Value);
      }
      set
      {
        CustomProperties["EnableVuMeters", true, Boolean.TrueString].Value = value.ToString();
      }
    }


    /// <summary>
    /// "PBKDF2$", the Base64 of a random 16-byte salt, "$" and the Base64 of the 32-byte PBKDF2
    /// (HMAC-SHA256, 10000 rounds) of Plain; an empty password stays empty.
    /// </summary>
    public static string HashPassword(string Plain)
    {
      if (Plain.Length == 0) return "";
      byte[] Salt = new byte[16];
      using (RandomNumberGenerator Rng = RandomNumberGenerator.Create()) Rng.GetBytes(Salt);
      return HashPassword(Plain, Salt);
    }

    private static string HashPassword(string Plain, byte[] Salt)
    {
      using (Rfc2898DeriveBytes Kdf = new Rfc2898DeriveBytes(Plain, Salt, 10000, HashAlgorithmName.SHA256))
        return "PBKDF2$" + Convert.ToBase64String(Salt) + "$" + Convert.ToBase64String(Kdf.GetBytes(32));
    }

    /// <summary>
    /// True when Plain is the password that Stored, made by HashPassword, was made from.
    /// </summary>
    public static bool PasswordMatches(string Plain, string Stored)
    {
      if (Stored.Length == 0) return Plain.Length == 0;
      return HashPassword(Plain, Convert.FromBase64String(Stored.Split('$')[1])) == Stored;
    }

    /// <summary>
    /// The music volume
    /// </summary>
    public float Volume
    {
      get
      {
        return m_Volume;
      }
      set
      {
        m_Volume = value;
      }
    }

    public bool Muted
    {
      get
      {
        return m_Muted;
      }
      set
      {
        m_Muted = value;
      }
    }
    
    /// <summary>
    /// Random Played Tracks
    /// </summary>
    public ArrayList RandomPlayedTracks
    {
      get
      {
        return m_RandomPlayedTracks;
      }
      set
      {
        m_RandomPlayedTracks = value;
      }
    }

    /// <summary>
    /// RzFlag
    /// </summary>
    public int RzFlag
    {
      get
      {
        return m_RzFlag;
      }
      set
      {
        m_RzFlag = value;
      }
    }

    /// <summary>
    /// Toggle OneInstanceOnly
    /// </summary>
    public bool AllowOneInstanceOnly
    {
      get
      {
        return m_AllowOneInstanceOnly;
      }
      set
      {
        m_AllowOneInstanceOnly = value;
      }
    }


    /// <summary>
    /// Minimize To Tray (on minimize)
    /// </summary>
    public bool MinimizeToTray
    {
      get
      {
        return m_MinimizeToTray;
      }
      set
      {
        m_MinimizeToTray = value;
      }
    }

    /// <summary>
    /// TrackMode
    /// </summary>
    public cSettings.TrackModes TrackMode
    {
      get
      {
        return m_TrackMode;
      }
      set
      {
        m_TrackMode = value;
      }
    }

    /// <summary>
    /// ListMode
    /// </summary>
    public cSettings.ListModes ListMode
    {
      get
      {
        return m_ListMode;
      }
      set
      {
        m_ListMode = value;
      }
    }

    /// <summary>
    /// Selected Visualization-mode
    /// </summary>
    public int VisualizationMode
    {
      get
      {
        return m_VisualizationMode;
      }
      set
      {
        m_VisualizationMode = value;
      }
    }

    /// <summary>
    /// LastPlaylistFileID
    /// </summary>
    public int LastPlaylistFileID
    {
      get
      {
        return m_LastPlaylistFileID;
      }
      set
      {
        m_LastPlaylistFileID = value;
      }
    }

    /// <summary>
    /// LastPlaylistID
    /// </summary>
    public int LastPlaylistID
    {
      get
      {
        return m_LastPlaylistID;
      }
      set
      {
        m_LastPlaylistID = value;
      }
    }

    /// <summary>
    /// FileColumnVisible
    /// </summary>
    public ArrayList FileColumnVisible
    {
      get
      {
        return m_FileColumnVisible;
      }
      set
      {
        m_FileColumnVisible = value;
      }
    }

    /// <summary>
    /// SplitterHDistance
    /// </summary>
    public int SplitterHDistance
    {
      get
      {
        return m_SplitterHDistance;
      }
      set
      {
        m_SplitterHDistance = value;
      }
    }
    /// <summary>
    /// SplitterVDistance
    /// </summary>
    public int SplitterVDistance
    {
      get
      {
        return m_SplitterVDistance;
      }
      set
      {
        m_SplitterVDistance = value;
      }
    }

    /// <summary>
    /// WindowWidth
    /// </summary>
    public int WindowWidth
    {
      get
      {
        return m_WindowWidth;
      }
      set
      {
        m_WindowWidth = value;
      }
    }
    /// <summary>
    /// WindowHeight
    /// </summary>
    public int WindowHeight
    {
      get
      {
        return m_WindowsHeight;
      }
      set
      {
        m_WindowsHeight = value;
      }
    }

    /// <summary>
    /// WindowState
    /// </summary>
    public int WindowState
    {
      get
      {
        return m_WindowState;
      }
      set
      {
        m_WindowState = value;
      }
    }

    /// <summary>
    /// SystemFolderColumnWidths
    /// </summary>
    public ArrayList SystemFolderColumnWidths
    {
      get
      {
        return m_SystemFolderColumnWidths;
      }
      set
      {
        m_SystemFolderColumnWidths = value;
      }
    }

    /// <summary>
    /// FileColumnWidths
    /// </summary>
    public ArrayList FileColumnWidths
    {
      get
      {
        return m_FileColumnWidths;
      }
      set
      {
        m_FileColumnWidths = value;
      }
    }


    /// <summary>
    /// PlaylistColumnWidths
    /// </summary>
    public ArrayList PlaylistColumnWidths
    {
      get
      {
        return m_PlaylistColumnWidths;
      }
      set
      {
        m_PlaylistColumnWidths = value;
      }
    }

    /// <summary>
    /// PartylistColumnWidths
    /// </summary>
    public ArrayList PartylistColumnWidths
    {
      get
      {
        return m_PartylistColumnWidths;
      }
      set
      {
        m_PartylistColumnWidths = value;
      }
    }

    /// <summary>
    /// Returns the file-format version
    /// </summary>
    public int FileFormatVersion
    {
      get
      {
        return m_FileFormatVersion;
      }
    }
    /// <summary>
    /// Holds the last ID used for path finding in the file-tree
    /// </summary>
    public string LastFolderID
    {
      get
      {
        return m_LastFolderID;
      }
      set
      {
        m_LastFolderID = value;
      }
    }
    /// <summary>
    /// Holds the last ID used for selection of a file
    /// </summary>
    public string LastFileID
    {
      get
      {
        return m_LastFileID;
      }
      set
      {
        m_LastFileID = value;
      }
    }
    /// <summary>
    /// Holds the last-playing file absolute name
    /// </summary>
    public string LastFileName
    {
      get
      {
        return m_LastFileName;
      }
      set
      {
        m_LastFileName = value;
      }
    }
    /// <summary>
    /// Holds the last-playing file absolute path
    /// </summary>
    public string LastFilePath
    {
      get
      {
        return m_LastFilePath;
      }
      set
      {
        m_LastFilePath = value;
      }
    }

    /// <summary>
    /// Gets or Sets the last-played-position of the file
    /// </summary>
    public double LastPosition
    {
      get
      {
        return m_LastPos;
      }
      set
      {
        m_LastPos = value;
      }
    }

    /// <summary>
    /// Returns true if the Last-playing file was selected in a playlist
    /// </summary>
    public bool PlayingFromPlaylist
    {
      get
      {
        return m_PlayingFromPlaylist;
      }
      set
      {
        m_PlayingFromPlaylist = value;
      }
    }

    /// <summary>
    /// Gets or Sets the last-known sorted column for filelist
    /// </summary>
    public int SortFileColumnID
    {
      get
      {
        return m_SortFileColumnID;
      }
      set
      {
        m_SortFileColumnID = value;
      }
    }

    /// <summary>
    /// Gets or Sets the last-known sorted column for folderlist
    /// </summary>
    public int SortFolderColumnID
    {
      get
      {
        return m_SortFolderColumnID;
      }
      set
      {
        m_SortFolderColumnID = value;
      }
    }

    /// <summary>
    /// Gets or Sets the last-known sorted column for playlist
    /// </summary>
    public int SortPlaylistColumnID
    {
      get
      {
        return m_SortPlaylistColumnID;
      }
      set
      {
        m_SortPlaylistColumnID = value;
      }
    }

    /// <summary>
    /// Gets or Sets the last-known sorting order for filelist
    /// </summary>
    public System.Windows.Forms.SortOrder SortFileOrder
    {
      get
      {
        return m_SortFileOrder;
      }
      set
      {
        m_SortFileOrder = value;
      }
    }

    /// <summary>
    /// Gets or Sets the last-known sorting order for folderlist
    /// </summary>
    public System.Windows.Forms.SortOrder SortFolderOrder
    {
      get
      {
        return m_SortFolderOrder;
      }
      set
      {
        m_SortFolderOrder = value;
      }
    }

    /// <summary>
    /// Gets or Sets the last-known sorting order for playlist
    /// </summary>
    public System.Windows.Forms.SortOrder SortPlaylistOrder
    {
      get
      {
        return m_SortPlaylistOrder;
      }
      set
      {
        m_SortPlaylistOrder = value;
      }
    }

    /// <summary>
    /// Contains the scan-paths for the MediaLibrary rebuilding
    /// </summary>
    public ArrayList ScanPaths
    {
      get
      {
        return m_ScanPaths;
      }
      set
      {
        m_ScanPaths = value;
      }
    }
    /// <summary>
    /// Contains the scan-paths for the MediaLibrary Enabled
    /// </summary>
    public ArrayList ScanPathsEnabled
    {
      get
      {
        return m_ScanPathsEnabled;
      }
      set
      {
        m_ScanPathsEnabled = value;
      }
    }
    /// <summary>
    /// Contains the wanted extensions for the MediaLibrary rebuilding
    /// </summary>
    public ArrayList ScanExtensions
    {
      get
      {
        return m_ScanExtensions;
      }
      set
      {
        m_ScanExtensions = value;
      }
    }
    /// <summary>
    /// Contains the execluded files for the MediaLibrary rebuilding
    /// </summary>
    public ArrayList ScanExclutions
    {
      get
      {
        return m_ScanExclutions;
      }
      set
      {
        m_ScanExclutions = value;
      }
    }


    /// <summary>
    /// Used to load settings or set them to the defaults. The file is a
    /// binary-formatted file, stored in a user-configurable path.
    /// </summary>
    /// <param name="Path">the absolute path to the settings-file. If it cannot be
    /// found (and it will for the first start), this procedure will set all variables to 
    /// the default settings, and at closedown, store them</param>
    public void LoadSettings(string Path)
    {
      System.IO.Stream TheFile = null;
      System.IO.BinaryReader Data = null;
      try
      {
        if (File.Exists(Path))
        {
          TheFile = File.Open(Path, FileMode.Open);
          Data = new BinaryReader(TheFile);

          int I = 0;
          // The version is the first Int32 in the file. Every later read depends on it, because
          // the layout has no other markers.
          int FileFormatVersion = Data.ReadInt32();
          switch (FileFormatVersion)
          {
            // The reads below must stay in exactly the order used by SaveSettings, with the same
            // types. Swapping two reads of the same size gives no error: it just moves values into
            // the wrong fields.
            case _FileFormatVersion:
              m_LastFolderID = Data.ReadString();
              m_LastFileID = Data.ReadString();
              m_LastFileName = Data.ReadString();
              m_LastFilePath = Data.ReadString();
              m_LastPos = Data.ReadDouble();
              m_PlayingFromPlaylist = Data.ReadBoolean();
              m_SortFileColumnID = Data.ReadInt32();
              m_SortFolderColumnID = Data.ReadInt32();
              m_SortPlaylistColumnID = Data.ReadInt32();
              m_SortFileOrder = (System.Windows.Forms.SortOrder)Data.ReadInt32();
              m_SortFolderOrder = (System.Windows.Forms.SortOrder)Data.ReadInt32();
              m_SortPlaylistOrder = (System.Windows.Forms.SortOrder)Data.ReadInt32();
              // Each list is stored as an Int32 count followed by that many items. Loaded items
              // are added to whatever the list already holds.
              int ScanPathCount = Data.ReadInt32();
              for (I = 0; I < ScanPathCount; I++)
              {
                this.m_ScanPaths.Add(Data.ReadString());
              }
              int ScanExtensionsCount = Data.ReadInt32();
              for (I = 0; I < ScanExtensionsCount; I++)
              {
                this.m_ScanExtensions.Add(Data.ReadString());
              }
              int ScanExclutionsCount = Data.ReadInt32();
              for (I = 0; I < ScanExclutionsCount; I++)
              {
                this.m_ScanExclutions.Add(Data.ReadString());
              }
              m_WindowWidth = Data.ReadInt32();
              m_WindowsHeight = Data.ReadInt32();
              m_WindowState = Data.ReadInt32();
              int _SystemFolderColumnWidths = Data.ReadInt32();
              for (I = 0; I < _SystemFolderColumnWidths; I++)
              {
                this.m_SystemFolderColumnWidths.Add(Data.ReadInt32());
              }
              int _FileColumnWidths = Data.ReadInt32();
              for (I = 0; I < _FileColumnWidths; I++)
              {
                this.m_FileColumnWidths.Add(Data.ReadInt32());
              }
              int _PlaylistColumnWidths = Data.ReadInt32();
              for (I = 0; I < _PlaylistColumnWidths; I++)
              {
                this.m_PlaylistColumnWidths.Add(Data.ReadInt32());
              }
              int _PartylistColumnWidths = Data.ReadInt32();
              for (I = 0; I < _PartylistColumnWidths; I++)
              {
                this.m_PartylistColumnWidths.Add(Data.ReadInt32());
              }
              m_SplitterHDistance = Data.ReadInt32();
              m_SplitterVDistance = Data.ReadInt32();
              int _FileColumnVisible = Data.ReadInt32();
              for (I = 0; I < _FileColumnVisible; I++)
              {
                this.m_FileColumnVisible.Add(Data.ReadBoolean());
              }
              // Enabled flags come after the column data, not straight after ScanPaths, because
              // this is where SaveSettings writes them.
              int _ScanPathsEnabled = Data.ReadInt32();
              for (I = 0; I < _ScanPathsEnabled; I++)
              {
                this.m_ScanPathsEnabled.Add(Data.ReadBoolean());
              }
              m_LastPlaylistID = Data.ReadInt32();
              m_LastPlaylistFileID = Data.ReadInt32();
              m_VisualizationMode = Data.ReadInt32();
              m_TrackMode = (cSettings.TrackModes)Data.ReadInt32();
              m_ListMode = (cSettings.ListModes)Data.ReadInt32();
              m_MinimizeToTray = Data.ReadBoolean();
              m_AllowOneInstanceOnly = Data.ReadBoolean();
              m_RzFlag = Data.ReadInt32();
              m_FMOD_SpectrumSeparation = Data.ReadInt32();
              m_FMOD_SPECTRUMSIZE = Data.ReadInt32();
              m_FMOD_WAVEDATASIZE = Data.ReadInt32();
              m_FMOD_SmoothingMode = Data.ReadInt32();
              m_FMOD_AutoRedraw = Data.ReadBoolean();
              m_FMOD_DrawPeak = Data.ReadBoolean();
              m_FMOD_DrawGrid = Data.ReadBoolean();
              m_FMOD_UseExternalVU = Data.ReadBoolean();
              int _RandomPlayedTracks = Data.ReadInt32();
              // Needed because the public setter can leave this list null before loading.
              if (this.m_RandomPlayedTracks == null)
              {
                this.m_RandomPlayedTracks = new ArrayList();
              }
              for (I = 0; I < _RandomPlayedTracks; I++)
              {
                this.m_RandomPlayedTracks.Add(Data.ReadString());
              }

              // Load the size of the properties array
              int CustomPropertiesCount = Data.ReadInt32();
              for (int X = 0; X < CustomPropertiesCount; X++)
              {
                cCustomProperty CustomProperty = new cCustomProperty();

                CustomProperty.Key = Data.ReadString();
                CustomProperty.Value = Data.ReadString();
                this.CustomProperties.Items.Add(CustomProperty);
              }

              // Load the size of the hotkeys array
              int _HotKeys = Data.ReadInt32();
              for (I = 0; I < _HotKeys; I++)
              {
                this.HotKeys.Add(new vbAccelerator.Components.HotKey.HotKey(Data.ReadString(), (System.Windows.Forms.Keys)Data.ReadInt32(), (vbAccelerator.Components.HotKey.HotKey.HotKeyModifiers)Data.ReadInt32()));
              }

              // Stored as a double, while the field is a float. The value is narrowed back here.
              // For example, 0.75f is written as 0.75 and reads back exactly.
              m_Volume = (float)Data.ReadDouble();
              m_Muted = Data.ReadBoolean();
              CopyToFolder = Data.ReadString();
              TrayVisType = (TrayVisTypes)Data.ReadInt32();
              RadioStationIndex = Data.ReadInt32();
              ColorSchemeIndex = Data.ReadInt32();
              PartyMode = Data.ReadBoolean();

              Password = Data.ReadString();
              // A password that an earlier build saved as plain text is hashed as it is read.
              if (Password.Length > 0 && !Password.StartsWith("PBKDF2$")) Password = HashPassword(Password);
              MasterMode = Data.ReadBoolean();
              // The finally block closes these again. Closing a closed reader or stream does
              // nothing, so this is harmless.
              Data.Close();
              TheFile.Close();
              break;
            default:
              // Also shown when the file's version is newer than this build's. The fields keep
              // their defaults, and the next save writes the current version over the file.
              System.Windows.Forms.MessageBox.Show("Configuration file is outdated, and will be upgraded to a new version. This will reset all settings.", "File-format outdated", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
              break;
          }
        }
      }
      catch (Exception ex)
      {
        cErrorHandler.ShowError(ex, "cSettings");
      }
      finally
      {
        if (Data != null)
        {
          Data.Close();
        }
        if (TheFile != null)
        {
          TheFile.Close();
        }
      }
      return;
    }

    /// <summary>
    /// Used to save settings to a file
    /// </summary>
    /// <param name="Path">the path where to save the file (and the filename)</param>
    public void SaveSettings(string Path)
    {
      System.IO.Stream TheFile = null;
      System.IO.BinaryWriter Data = null;
      try
      {
        try
        {
          // The old file is deleted first because FileMode.OpenOrCreate does not truncate. If the
          // delete fails, the failure is ignored and the write starts at offset 0. Any longer
          // leftover bytes then remain after the last field, but LoadSettings never reads past
          // MasterMode, so they are ignored.
          if (File.Exists(Path))
          {
            File.Delete(Path);
          }
        }
        catch { }
        TheFile = File.Open(Path, FileMode.OpenOrCreate);
        Data = new BinaryWriter(TheFile);
 
        int I = 0;
        // Writes the instance field, which starts as the _FileFormatVersion constant that
        // LoadSettings accepts.
        Data.Write(this.m_FileFormatVersion);
        Data.Write(m_LastFolderID);
        Data.Write(m_LastFileID);
        Data.Write(m_LastFileName);
        Data.Write(m_LastFilePath);
        Data.Write(m_LastPos);
        Data.Write(m_PlayingFromPlaylist);
        Data.Write(m_SortFileColumnID);
        Data.Write(m_SortFolderColumnID);
        Data.Write(m_SortPlaylistColumnID);
        Data.Write((int)m_SortFileOrder);
        Data.Write((int)m_SortFolderOrder);
        Data.Write((int)m_SortPlaylistOrder);
        // The Int32 count comes first, so LoadSettings knows how many items follow.
        Data.Write(m_ScanPaths.Count);
        for (I = 0; I < this.m_ScanPaths.Count; I++)
        {
          Data.Write((string)m_ScanPaths[I]);
        }
        Data.Write(m_ScanExtensions.Count);
        for (I = 0; I < this.m_ScanExtensions.Count; I++)
        {
          Data.Write((string)m_ScanExtensions[I]);
        }
        Data.Write(m_ScanExclutions.Count);
        for (I = 0; I < this.m_ScanExclutions.Count; I++)
        {
          Data.Write((string)m_ScanExclutions[I]);
        }
        Data.Write(m_WindowWidth);
        Data.Write(m_WindowsHeight);
        Data.Write(m_WindowState);

        Data.Write(m_SystemFolderColumnWidths.Count);
        for (I = 0; I < this.m_SystemFolderColumnWidths.Count; I++)
        {
          Data.Write((int)m_SystemFolderColumnWidths[I]);
        }

        Data.Write(m_FileColumnWidths.Count);
        for (I = 0; I < this.m_FileColumnWidths.Count; I++)
        {
          Data.Write((int)m_FileColumnWidths[I]);
        }

        Data.Write(m_PlaylistColumnWidths.Count);
        for (I = 0; I < this.m_PlaylistColumnWidths.Count; I++)
        {
          Data.Write((int)m_PlaylistColumnWidths[I]);
        }

        Data.Write(m_PartylistColumnWidths.Count);
        for (I = 0; I < this.m_PartylistColumnWidths.Count; I++)
        {
          Data.Write((int)m_PartylistColumnWidths[I]);
        }

        Data.Write(m_SplitterHDistance);
        Data.Write(m_SplitterVDistance);
        Data.Write(m_FileColumnVisible.Count);
        for (I = 0; I < this.m_FileColumnVisible.Count; I++)
        {
          Data.Write((bool)m_FileColumnVisible[I]);
        }
        Data.Write(m_ScanPathsEnabled.Count);
        for (I = 0; I < this.m_ScanPathsEnabled.Count; I++)
        {
          Data.Write((bool)m_ScanPathsEnabled[I]);
        }
        Data.Write(m_LastPlaylistID);
        Data.Write(m_LastPlaylistFileID);
        Data.Write(m_VisualizationMode);
        Data.Write((int)m_TrackMode);
        Data.Write((int)m_ListMode);
        Data.Write(m_MinimizeToTray);
        Data.Write(m_AllowOneInstanceOnly);
        Data.Write(m_RzFlag);
        Data.Write(m_FMOD_SpectrumSeparation);
        Data.Write(m_FMOD_SPECTRUMSIZE);
        Data.Write(m_FMOD_WAVEDATASIZE);
        Data.Write(m_FMOD_SmoothingMode);
        Data.Write(m_FMOD_AutoRedraw);
        Data.Write(m_FMOD_DrawPeak);
        Data.Write(m_FMOD_DrawGrid);
        Data.Write(m_FMOD_UseExternalVU);
        // A null list is written as an empty list, so LoadSettings always finds a count at this
        // position.
        if (m_RandomPlayedTracks != null)
        {
          Data.Write(m_RandomPlayedTracks.Count);
          for (I = 0; I < this.m_RandomPlayedTracks.Count; I++)
          {
            Data.Write((string)m_RandomPlayedTracks[I]);
          }
        }
        else
        {
          Data.Write(0);
        }
        // Save the size of the properties array
        Data.Write(CustomProperties.Items.Count);
        for (int X = 0; X < CustomProperties.Items.Count; X++)
        {
          Data.Write(CustomProperties.Items[X].Key);
          Data.Write(CustomProperties.Items[X].Value);
        }

        // Save the size of the hotkeys array
        Data.Write(HotKeys.Count);
        for (int X = 0; X < HotKeys.Count; X++)
        {
          Data.Write(HotKeys[X].Name);
          Data.Write((int)HotKeys[X].KeyCode);
          Data.Write((int)HotKeys[X].Modifiers);
        }

        // Widened to double to match the ReadDouble in LoadSettings.
        Data.Write((double)m_Volume);
        Data.Write(m_Muted);
        Data.Write(CopyToFolder);
        Data.Write((int)TrayVisType);
        Data.Write(RadioStationIndex);
        Data.Write(ColorSchemeIndex);
        Data.Write(PartyMode);

        Data.Write(Password);
        Data.Write(MasterMode);
      }
      catch (Exception ex)
      {
        cErrorHandler.ShowError(ex, "cSettings");
      }
      finally
      {
        if (Data != null)
        {
          Data.Close();
        }
        if (TheFile != null)
        {
          TheFile.Close();
        }
      }
      return;
    }

    /// <summary>
    /// These eight fields are part of the file record, read and written between RzFlag and
    /// RandomPlayedTracks. Their declaration position here has no effect on the file layout.
    /// </summary>
    public int m_FMOD_SpectrumSeparation = 5;
    public int m_FMOD_SPECTRUMSIZE = 4096;
    public int m_FMOD_WAVEDATASIZE = 256;
    public int m_FMOD_SmoothingMode = 2;
    public bool m_FMOD_AutoRedraw = true;
    public bool m_FMOD_DrawPeak = true;
    public bool m_FMOD_DrawGrid = true;
    public bool m_FMOD_UseExternalVU;
  }
}
