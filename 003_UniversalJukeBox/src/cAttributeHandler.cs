using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FI_PlugIn;

namespace Universal_JukeBox
{
    /// <summary>
    /// The built-in attribute plug-in, used when no plugins/*.upa loads. It reads tags and audio
    /// properties with TagLib#. A file TagLib# cannot read throws out of GetAttributes, so that
    /// cFileSystem.GetFileAttributes logs it in FileErrors and leaves the file out of the scan.
    /// </summary>
    public class cAttributeHandler : iAttributeHandler
    {
        // The types the scan looks for (frmMain ScanExt), except CD tracks (.cda), which are no
        // audio files and get cFileSystem's plain attributes.
        private List<string> m_Extensions = new List<string>(new string[] { ".mp3", ".mp2", ".wav", ".wma" });

        public List<string> HandledExtensions
        {
            get { return m_Extensions; }
            set { m_Extensions = value; }
        }

        public string PluginName
        {
            get { return "Built-in attribute reader"; }
        }

        public string PluginAuthor
        {
            get { return "Universal JukeBox"; }
        }

        public string PluginDescription
        {
            get { return "Reads tags and audio properties of MP3, MP2, WAV and WMA files with TagLib#."; }
        }

        public void ShowAbout()
        {
            MessageBox.Show(PluginName + "\n\n" + PluginDescription, "About " + PluginName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public cAttributes GetAttributes(string FilePath)
        {
            FileInfo FInfo = new FileInfo(FilePath);
            cAttributes Attr = new cAttributes();
            Attr.FileType = FInfo.Extension;
            Attr.DataSize = FInfo.Length;

            TagLib.File TF = TagLib.File.Create(FilePath);
            try
            {
                Attr.Title = TF.Tag.Title;
                // Untitled files keep their file name, as cFileSystem does for files no plug-in
                // handles.
                if (String.IsNullOrEmpty(Attr.Title))
                {
                    Attr.Title = Path.GetFileNameWithoutExtension(FInfo.Name);
                }
                Attr.Artist = TF.Tag.JoinedPerformers ?? "";
                Attr.Album = TF.Tag.Album ?? "";
                Attr.Genre = TF.Tag.JoinedGenres ?? "";
                Attr.Year = (int)TF.Tag.Year;
                Attr.TrackNumber = (int)TF.Tag.Track;

                // Durations are stored in milliseconds (the playlists sum attDuration / 1000),
                // and shown as HH:MM:SS (the party list splits the text on ':').
                TimeSpan Length = TF.Properties.Duration;
                Attr.Duration = Math.Round(Length.TotalMilliseconds);
                Attr.FormattedDuration = ((int)Length.TotalHours).ToString("00") + ":" + Length.Minutes.ToString("00") + ":" + Length.Seconds.ToString("00");
                Attr.BitRate = TF.Properties.AudioBitrate.ToString() + " kbps";
                Attr.Frequency = TF.Properties.AudioSampleRate.ToString() + " Hz";

                if (TF.Properties.AudioChannels == 1)
                {
                    Attr.Mode = "Mono";
                }
                else if (TF.Properties.AudioChannels == 2)
                {
                    Attr.Mode = "Stereo";
                }
                else
                {
                    Attr.Mode = TF.Properties.AudioChannels.ToString() + " channels";
                }

                foreach (TagLib.ICodec Codec in TF.Properties.Codecs)
                {
                    if (Codec is TagLib.Mpeg.AudioHeader)
                    {
                        TagLib.Mpeg.AudioHeader Header = (TagLib.Mpeg.AudioHeader)Codec;
                        Attr.Layer = "Layer " + Header.AudioLayer.ToString();
                        switch (Header.ChannelMode)
                        {
                            case TagLib.Mpeg.ChannelMode.JointStereo: Attr.Mode = "Joint Stereo"; break;
                            case TagLib.Mpeg.ChannelMode.DualChannel: Attr.Mode = "Dual Channel"; break;
                            case TagLib.Mpeg.ChannelMode.SingleChannel: Attr.Mode = "Mono"; break;
                            default: Attr.Mode = "Stereo"; break;
                        }
                    }
                }
            }
            finally
            {
                TF.Dispose();
            }
            return Attr;
        }
    }
}
