/*
 * Builds a cAttributes record for a WAV file from its name and its RIFF header. GetAttributes
 * first sets type, size, artist and title from the file, then walks the header chunks: "fmt "
 * supplies channels, sample rate and byte rate, and "data" supplies the duration. A file that does
 * not start with RIFF and WAVE comes back with only the name-based fields set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FI_PlugIn;

/// <summary>
/// Sample attribute plug-in. The jukebox looks the type up by the name "cAttributeHandler"
/// with no namespace. It reads the RIFF header of a WAV file for duration, frequency,
/// channels and bit rate, and takes artist and title from a file name "Artist - Title.wav".
/// </summary>
public class cAttributeHandler : iAttributeHandler {

    private List<string> m_Extensions = new List<string>(new string[] { ".wav" });

    public List<string> HandledExtensions { get { return m_Extensions; } set { m_Extensions = value; } }
    public string PluginName { get { return "WAV header reader (sample)"; } }
    public string PluginAuthor { get { return "FI_PlugIn example"; } }
    public string PluginDescription { get { return "Reads duration, frequency, channels and bit rate from a WAV file's header; artist and title from \"Artist - Title.wav\"."; } }

    public void ShowAbout() {
        MessageBox.Show(PluginName + "\n" + PluginDescription, "About " + PluginName);
    }

    public cAttributes GetAttributes(string FilePath) {
        FileInfo FInfo = new FileInfo(FilePath);
        cAttributes Attr = new cAttributes();
        Attr.FileType = FInfo.Extension;
        Attr.DataSize = FInfo.Length;

        string Name = Path.GetFileNameWithoutExtension(FilePath);
        int Dash = Name.IndexOf(" - ");
        if (Dash >= 0) {
            Attr.Artist = Name.Substring(0, Dash).Trim();
            // Dash + 3 skips the separator, so "Band - Song" gives Artist "Band" and Title "Song".
            // Only the first " - " splits, so "A - B - C" leaves Title "B - C".
            Attr.Title = Name.Substring(Dash + 3).Trim();
        }
        else {
            Attr.Title = Name;
        }

        using (BinaryReader br = new BinaryReader(File.OpenRead(FilePath))) {
            if (new string(br.ReadChars(4)) != "RIFF") return Attr;
            br.ReadInt32();
            if (new string(br.ReadChars(4)) != "WAVE") return Attr;
            int Channels = 0, SampleRate = 0, ByteRate = 0;
            // Chunks follow as 4-character id, 32-bit size, data padded to an even length.
            while (br.BaseStream.Position + 8 <= br.BaseStream.Length) {
                string Id = new string(br.ReadChars(4));
                int Size = br.ReadInt32();
                // Next is the start of the following chunk, past any pad byte: a 9-byte chunk also
                // skips one pad byte.
                long Next = br.BaseStream.Position + Size + (Size & 1);
                if (Id == "fmt ") {
                    Attr.Layer = br.ReadInt16() == 1 ? "PCM" : "";
                    Channels = br.ReadInt16();
                    SampleRate = br.ReadInt32();
                    ByteRate = br.ReadInt32();
                }
                else if (Id == "data" && ByteRate > 0) {
                    // Bytes divided by bytes per second, in milliseconds: 1,764,000 bytes at
                    // 176,400 gives 10000. A data chunk that comes before fmt is skipped, since
                    // ByteRate is still 0.
                    Attr.Duration = Math.Round((double)Size * 1000 / ByteRate);
                    break;
                }
                br.BaseStream.Position = Next;
            }
            Attr.Mode = Channels == 1 ? "Mono" : Channels == 2 ? "Stereo" : Channels + " channels";
            Attr.Frequency = SampleRate + " Hz";
            // Integer maths, so a byte rate of 176,400 gives 1411 kbps.
            Attr.BitRate = (ByteRate * 8 / 1000) + " kbps";
            TimeSpan ts = TimeSpan.FromMilliseconds(Attr.Duration);
            // Hours come from the whole total, so a length past 24 hours does not wrap back to 00.
            Attr.FormattedDuration = ((int)ts.TotalHours).ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
        }
        return Attr;
    }
}
