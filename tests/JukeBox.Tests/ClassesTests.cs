/*
 * Drives the program's classes against real files in a fresh temporary folder and checks what they
 * produce. The tests cover library scans (tags, durations, errors), plugin loading, waveform peaks
 * with their saved cache, colour scheme files and the Find Track column sort. Each test builds its
 * own input: WAV files from TestFiles, silent MP3 frames from WriteMp3, tags written with TagLib,
 * and a database from TestFiles.NewDatabase. The folder is named from a new Guid, so tests never
 * share files. Dispose removes it.
 */
extern alias JB;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JB::System.Data.OleDb;
using Universal_JukeBox;
using Xunit;

namespace JukeBox.Tests
{
    public class ClassesTests : IDisposable
    {
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "classes_" + Guid.NewGuid().ToString("N"));

        public ClassesTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            // Cleanup errors are swallowed so that a file still held open cannot turn a passed
            // test into a failure.
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        /// <summary>
        /// Silent MPEG-1 Layer III, 128 kbps, 44.1 kHz stereo: frame headers with all-zero side
        /// information and main data, about one second.
        /// </summary>
        static void WriteMp3(string path)
        {
            using (FileStream f = File.Create(path))
            {
                // 39 frames of 417 bytes each. Only the four header bytes are set; every other
                // byte stays zero.
                for (int i = 0; i < 39; i++)
                {
                    byte[] frame = new byte[417];
                    frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x04;
                    f.Write(frame, 0, frame.Length);
                }
            }
        }

        static void Tag(string path, string title, string artist, string album, uint year, string genre, uint track)
        {
            using (TagLib.File f = TagLib.File.Create(path))
            {
                f.Tag.Title = title;
                f.Tag.Performers = new[] { artist };
                f.Tag.Album = album;
                f.Tag.Year = year;
                f.Tag.Genres = new[] { genre };
                f.Tag.Track = track;
                f.Save();
            }
        }

        [Fact]
        public void ScanStoresTheTagsOfWavAndMp3Files()
        {
            string music = Path.Combine(m_Dir, "music");
            Directory.CreateDirectory(music);
            // one.wav is read back below with a formatted duration of 00:00:02, and three.wav with
            // 00:00:01.
            TestFiles.WriteWav(Path.Combine(music, "one.wav"), 2, 2, 440, t => 0.9);
            Tag(Path.Combine(music, "one.wav"), "Wave Title", "Wave Artist", "Wave Album", 1999, "Rock", 3);
            WriteMp3(Path.Combine(music, "two.mp3"));
            Tag(Path.Combine(music, "two.mp3"), "Mpeg Title", "Mpeg Artist", "Mpeg Album", 2005, "Jazz", 7);
            TestFiles.WriteWav(Path.Combine(music, "three.wav"), 1, 1, 440, t => 0.5);

            // The patterns are separated by ';', and the last argument asks for a complete scan
            // rather than a differential one.
            using (OleDbConnection con = TestFiles.NewDatabase(m_Dir))
            {
                cFileSystem fs = new cFileSystem(true);
                Assert.True(fs.ScanPath(music, "*.mp3;*.wav", true, con, cFileSystem.ScanModes.smComplete));
                Assert.Empty(fs.FileErrors);

                OleDbDataReader r = new OleDbCommand("SELECT * FROM TAB_FILES ORDER BY FileName", con).ExecuteReader();
                List<string> rows = new List<string>();
                // The reader's indexer matches column names without regard to case, and each row
                // is flattened to one string so the whole table compares in a single Assert.
                while (r.Read())
                    rows.Add(r["FileName"] + "|" + r["attTitle"] + "|" + r["attArtist"] + "|" + r["attAlbum"] + "|" + r["attYear"] + "|" + r["attGenre"] + "|" + r["attTrackNumber"] + "|" + r["attFormattedDuration"]);
                r.Close();
                // The untagged three.wav takes its title from its file name without the extension,
                // and its year and track number read as 0.
                Assert.Equal(new[] {
                    "one.wav|Wave Title|Wave Artist|Wave Album|1999|Rock|3|00:00:02",
                    "three.wav|three|||0||0|00:00:01",
                    "two.mp3|Mpeg Title|Mpeg Artist|Mpeg Album|2005|Jazz|7|00:00:01" }, rows.ToArray());
                // An excluded word is looked for in the tags, the untagged file's empty ones too.
                Assert.Equal(new[] { "three.wav", "two.mp3" }, fs.GetDBFilesWithFilter("-wave", "", true, con).Select(f => f.FileName).ToArray());
                // The cast needs the value to be a double. The reader returns a stored real as it
                // is, so a 2-second file is expected to hold 2000.
                Assert.Equal(2000d, (double)new OleDbCommand("SELECT attDuration FROM TAB_FILES WHERE FileName = 'one.wav'", con).ExecuteScalar());
                Assert.Equal(music, (string)new OleDbCommand("SELECT FolderPath FROM TAB_FOLDERS", con).ExecuteScalar());
            }
        }

        [Fact]
        public void UnreadableFileIsLoggedAndLeftOutOfTheScan()
        {
            string music = Path.Combine(m_Dir, "music");
            Directory.CreateDirectory(music);
            File.WriteAllText(Path.Combine(music, "broken.wav"), "not audio");

            using (OleDbConnection con = TestFiles.NewDatabase(m_Dir))
            {
                cFileSystem fs = new cFileSystem(true);
                fs.ScanPath(music, "*.wav", true, con, cFileSystem.ScanModes.smComplete);
                // The file that cannot be read is reported once in FileErrors, with its full path,
                // and no row is stored for it.
                Assert.Equal(Path.Combine(music, "broken.wav"), Assert.Single(fs.FileErrors).FilePath);
                // Convert.ToInt64 is used because the reader turns SQLite's 64-bit integers into
                // Int32, so a (long) cast of the result would fail.
                Assert.Equal(0L, Convert.ToInt64(new OleDbCommand("SELECT COUNT(*) FROM TAB_FILES", con).ExecuteScalar()));
            }
        }

        [Fact]
        public void PluginThatIsNoAssemblyIsLoggedAndTheBuiltInHandlerServes()
        {
            string plugins = Path.Combine(m_Dir, "plugins");
            Directory.CreateDirectory(plugins);
            File.WriteAllText(Path.Combine(plugins, "broken.upa"), "not an assembly");
            List<FI_PlugIn.iAttributeHandler> loaded = null;
            // RunClosingMessageBoxes returns how many message boxes it closed. One box is
            // expected, for the one broken plugin file.
            Assert.Equal(1, TestFiles.RunClosingMessageBoxes(() => loaded = new cFileSystem().Load_iA_Plugins(plugins)));
            // With no loadable plugin, the list holds only the built-in cAttributeHandler.
            Assert.IsType<cAttributeHandler>(Assert.Single(loaded));
            Assert.Contains("broken.upa", File.ReadAllText(Path.Combine(plugins, "errors.log")));
        }

        [Fact]
        public void WaveformHasItsPeaksWhereTheSoundIsLoudAndItsUwfLoadsBack()
        {
            string wav = Path.Combine(m_Dir, "middle.wav");
            // A 6-second file at amplitude 0.02, except from 2 s up to 4 s, where it is 0.9.
            TestFiles.WriteWav(wav, 2, 6, 440, t => t >= 2 && t < 4 ? 0.9 : 0.02);

            cFMODDisplayWaveForm wf = new cFMODDisplayWaveForm();
            Bitmap bmp = wf.DisplayWaveForm(60, 40, wav, Color.Black, Color.Red, Color.Yellow, false, 2, cFMODDisplayWaveForm.enCrossFade.Disabled);
            Assert.NotNull(bmp);

            // Two steps a second: 12 steps, loud in steps 4 to 7.
            short[] peaks = wf._WFData.peakdata;
            Assert.Equal(12, peaks.Length);
            for (int i = 0; i < peaks.Length; i++)
            {
                if (i >= 4 && i < 8) Assert.True(peaks[i] > 25000, "step " + i + ": " + peaks[i]);
                else Assert.True(peaks[i] < 1000, "step " + i + ": " + peaks[i]);
            }
            // The loudest step is expected in step 5, inside the loud stretch.
            Assert.Equal(peaks[5], wf._WFData.globalpeak);

            // The bitmap: quiet columns near the centre line only, loud columns reach the top.
            Assert.NotEqual(Color.Black.ToArgb(), bmp.GetPixel(30, 2).ToArgb());
            // With 60 columns over 6 seconds, column x lies at x/10 s. Column 30 (3 s) is loud,
            // while columns 5 (0.5 s) and 55 (5.5 s) are quiet, so their top rows keep the
            // background colour.
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(5, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(55, 2).ToArgb());

            // Saves the computed peaks for the track, so that a new instance can load them instead
            // of reading the audio again.
            Assert.True(wf.SaveWaveForm(wav, true));
            cFMODDisplayWaveForm loaded = new cFMODDisplayWaveForm();
            Assert.True(loaded.LoadWaveForm(wav, 2));
            Assert.Equal(peaks, loaded._WFData.peakdata);
            Assert.Equal(wf._WFData.weakdata, loaded._WFData.weakdata);
            Assert.Equal(12, loaded._WFData.audiolength);

            // Another scale, or a changed track, misses.
            Assert.False(new cFMODDisplayWaveForm().LoadWaveForm(wav, 1));
            // Moving the file's write time forward makes the cached data count as stale, so
            // LoadWaveFormData returns null.
            File.SetLastWriteTime(wav, DateTime.Now.AddMinutes(1));
            Assert.Null(new cWaveFormTools().LoadWaveFormData(wav, 2, false));
        }

        [Fact]
        public void WaveformOfAFileThatIsNoAudioIsNull()
        {
            string bad = Path.Combine(m_Dir, "bad.wav");
            File.WriteAllText(bad, "not audio");
            // A file that cannot be decoded gives null rather than an exception or an empty
            // bitmap.
            Assert.Null(new cFMODDisplayWaveForm().DisplayWaveForm(60, 40, bad, Color.Black, Color.Red, Color.Yellow, false, 2, cFMODDisplayWaveForm.enCrossFade.Disabled));
        }

        [Fact]
        public void ColourSchemesSavedAndLoadedKeepTheirColours()
        {
            cColorScheme a = new cColorScheme("Night");
            cColorScheme b = new cColorScheme("Day");
            b.DisplayActiveDotColor = Color.FromArgb(10, 20, 30);
            // A colour with alpha 128 checks that transparency survives the round trip, not only
            // the RGB values.
            b.SeekBarWaveFormB = Color.FromArgb(128, 1, 2, 3);
            b.SpectrumColorC = Color.Blue;
            b.VUMeterRColor = Color.FromArgb(200, 100, 50);
            string file = Path.Combine(m_Dir, "colorschemes.clr");

            // Scheme b has four colours changed, while scheme a keeps its defaults, so both kinds
            // of value are checked.
            Assert.True(cColorSchemeHelper.SaveColorSchemes(new List<cColorScheme> { a, b }, file));
            List<cColorScheme> back = cColorSchemeHelper.LoadColorSchemes(file, null);

            Assert.Equal(new[] { "Night", "Day" }, back.ConvertAll(s => s.SchemeName).ToArray());
            // Reflection covers every Color property, so a newly added colour is checked without
            // changing this test. ToArgb is compared because Color equality also compares names,
            // and Color.Blue would not equal the same value read back as plain ARGB.
            foreach (PropertyInfo p in typeof(cColorScheme).GetProperties())
            {
                if (p.PropertyType != typeof(Color)) continue;
                Assert.Equal(((Color)p.GetValue(a)).ToArgb(), ((Color)p.GetValue(back[0])).ToArgb());
                Assert.Equal(((Color)p.GetValue(b)).ToArgb(), ((Color)p.GetValue(back[1])).ToArgb());
            }
        }

        [Fact]
        public void ColourSchemesFallBackToTheOriginalFile()
        {
            string org = Path.Combine(m_Dir, "colorschemes_org.clr");
            cColorScheme s = new cColorScheme("Shipped");
            s.SpectrumColor = Color.Orange;
            cColorSchemeHelper.SaveColorSchemes(new List<cColorScheme> { s }, org);

            // The first path does not exist, so the second path (the original file) is loaded in
            // its place. The test passes null as the second path where it wants no fallback.
            List<cColorScheme> fromOrg = cColorSchemeHelper.LoadColorSchemes(Path.Combine(m_Dir, "missing.clr"), org);
            Assert.Equal("Shipped", Assert.Single(fromOrg).SchemeName);
            Assert.Equal(Color.Orange.ToArgb(), fromOrg[0].SpectrumColor.ToArgb());

            // The shipped default file loads.
            Assert.NotEmpty(cColorSchemeHelper.LoadColorSchemes(TestFiles.RepoFile("003_UniversalJukeBox/Data/colorschemes_org.clr"), null));
        }

        [Fact]
        public void FindTrackSortsByTheClickedColumnBothWays()
        {
            using (frmFindTrack form = new frmFindTrack())
            {
                // The list and its click handler are private, so they are reached through
                // reflection and the handler is invoked directly with ColumnClickEventArgs.
                ListView list = (ListView)typeof(frmFindTrack).GetField("lstFiles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                MethodInfo click = typeof(frmFindTrack).GetMethod("lstFiles_ColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                IntPtr handle = list.Handle; // Mono's ListView sorts only once it has a window.
                while (list.Columns.Count < 3) list.Columns.Add("c" + list.Columns.Count);
                list.Items.Add(new ListViewItem(new[] { "1", "beta", "Zed" }));
                list.Items.Add(new ListViewItem(new[] { "2", "Alpha", "ann" }));
                list.Items.Add(new ListViewItem(new[] { "3", "gamma", "Max" }));
                // Reads one column's texts in display order. EnumerateItems is needed because
                // ListView.Items enumerates only as a non-generic IEnumerable.
                Func<int, string> column = c => string.Join(",", new List<ListViewItem>(EnumerateItems(list)).ConvertAll(i => i.SubItems[c].Text).ToArray());

                click.Invoke(form, new object[] { list, new ColumnClickEventArgs(2) });
                // The sort ignores case: "ann" comes before "Max" and "Zed".
                Assert.Equal("ann,Max,Zed", column(2));
                // The clicked column gets image 8 when sorted ascending and 9 when descending. The
                // other columns get -1.
                Assert.Equal(8, list.Columns[2].ImageIndex);
                Assert.Equal(-1, list.Columns[1].ImageIndex);

                // A second click on the same column reverses the order.
                click.Invoke(form, new object[] { list, new ColumnClickEventArgs(2) });
                Assert.Equal("Zed,Max,ann", column(2));
                Assert.Equal(9, list.Columns[2].ImageIndex);

                // Clicking another column starts it ascending and clears the previous column's
                // image.
                click.Invoke(form, new object[] { list, new ColumnClickEventArgs(1) });
                Assert.Equal("Alpha,beta,gamma", column(1));
                Assert.Equal(8, list.Columns[1].ImageIndex);
                Assert.Equal(-1, list.Columns[2].ImageIndex);
            }
        }

        static IEnumerable<ListViewItem> EnumerateItems(ListView list)
        {
            foreach (ListViewItem i in list.Items) yield return i;
        }
    }
}
