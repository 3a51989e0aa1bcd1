/*
 * Describes media file metadata and the plug-ins that supply it. iAttribute lists the metadata
 * fields, such as tags, video size, stream flags, size, duration and format strings. cAttributes
 * is a plain holder for those fields, with defaults, plus a list of file extensions.
 * iAttributeHandler is the plug-in contract: given a file path it returns a filled cAttributes,
 * and it exposes its name, author, description and the extensions it handles.
 */
using System.Collections.Generic;

namespace FI_PlugIn {
    /// <summary>
    /// Every member is a read-write property, so any holder can change any field after a plug-in
    /// fills it.
    /// </summary>
    public interface iAttribute {
        int TrackNumber { get; set; }
        string Artist { get; set; }
        string Author { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        int Year { get; set; }
        string Genre { get; set; }
        string About { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        bool IsVideo { get; set; }
        bool IsStreaming { get; set; }
        long DataSize { get; set; }
        double Duration { get; set; }
        bool IsLocal { get; set; }
        string FileType { get; set; }
        string Mode { get; set; }
        string BitRate { get; set; }
        string Frequency { get; set; }
        string FormattedDuration { get; set; }
        string Layer { get; set; }
        string Album { get; set; }
    }

    /// <summary>
    /// HandledExtensions is declared here and not on iAttribute, so code that sees the object only
    /// as iAttribute cannot reach it.
    /// </summary>
    public class cAttributes : iAttribute {

        /// <summary>
        /// String fields start as empty strings, so a fresh instance returns "" rather than null
        /// until a caller assigns null.
        /// </summary>
        private string m_Artist = string.Empty;
        private string m_Author = string.Empty;
        private string m_Title = string.Empty;
        private string m_Description = string.Empty;
        private string m_Genre = string.Empty;
        private string m_About = string.Empty;
        private string m_FileType = string.Empty;
        /// <summary>
        /// IsLocal is the only field that starts true; IsVideo and IsStreaming start false.
        /// </summary>
        private bool m_IsLocal = true;
        private string m_Mode = string.Empty;
        private string m_BitRate = string.Empty;
        private string m_Frequency = string.Empty;
        private string m_FormattedDuration = string.Empty;
        private string m_Layer = string.Empty;
        private string m_Album = string.Empty;

        /// <summary>
        /// Each instance gets its own empty list.
        /// </summary>
        private List<string> m_Extensions = new List<string>();

        /// <summary>
        /// Numeric fields keep the default zero, so a Year of 0 or a Duration of 0.0 reads the same
        /// whether it was never set or set to zero.
        /// </summary>
        private int m_TrackNumber;
        private int m_Year;
        private int m_Width;
        private int m_Height;
        private bool m_IsVideo;
        private bool m_IsStreaming;
        private long m_DataSize;
        private double m_Duration;

        public int TrackNumber { get { return m_TrackNumber; } set { m_TrackNumber = value; } }
        public string Artist { get { return m_Artist; } set { m_Artist = value; } }
        public string Author { get { return m_Author; } set { m_Author = value; } }
        public string Title { get { return m_Title; } set { m_Title = value; } }
        public string Description { get { return m_Description; } set { m_Description = value; } }
        public int Year { get { return m_Year; } set { m_Year = value; } }
        public string Genre { get { return m_Genre; } set { m_Genre = value; } }
        public string About { get { return m_About; } set { m_About = value; } }
        public string FileType { get { return m_FileType; } set { m_FileType = value; } }
        public int Width { get { return m_Width; } set { m_Width = value; } }
        public int Height { get { return m_Height; } set { m_Height = value; } }
        public bool IsVideo { get { return m_IsVideo; } set { m_IsVideo = value; } }
        public bool IsStreaming { get { return m_IsStreaming; } set { m_IsStreaming = value; } }
        public long DataSize { get { return m_DataSize; } set { m_DataSize = value; } }
        public double Duration { get { return m_Duration; } set { m_Duration = value; } }
        public bool IsLocal { get { return m_IsLocal; } set { m_IsLocal = value; } }
        public string Mode { get { return m_Mode; } set { m_Mode = value; } }
        public string BitRate { get { return m_BitRate; } set { m_BitRate = value; } }
        public string Frequency { get { return m_Frequency; } set { m_Frequency = value; } }
        public string FormattedDuration { get { return m_FormattedDuration; } set { m_FormattedDuration = value; } }
        public string Layer { get { return m_Layer; } set { m_Layer = value; } }
        public string Album { get { return m_Album; } set { m_Album = value; } }
        /// <summary>
        /// The getter hands out the stored list itself, so a caller adding to it changes this
        /// object, and the setter swaps in the caller's list.
        /// </summary>
        public List<string> HandledExtensions { get { return m_Extensions; } set { m_Extensions = value; } }
    }

    public interface iAttributeHandler {
        void ShowAbout();
        /// <summary>
        /// The return type is the concrete cAttributes rather than iAttribute, so callers can read
        /// HandledExtensions from the result.
        /// </summary>
        cAttributes GetAttributes(string FilePath);
        /// <summary>
        /// The handler keeps its own extension list, and nothing here ties it to the list on the
        /// cAttributes it returns.
        /// </summary>
        List<string> HandledExtensions { get; set; }
        string PluginName { get; }
        string PluginAuthor { get; }
        string PluginDescription { get; }
    }
}
