/*
 * Exercises cFileSystem, cFolder, the radio station editor, database compaction and schema upgrade
 * against an SQLite database opened through the program's OleDb classes. Each test creates its
 * database in its own temporary folder. Tests that leave a connection open store it in m_Con, so
 * that Dispose closes it before the folder is deleted. AddLibrary fills a fixed three-track
 * library, and most tests assert on it by file name.
 */
extern alias JB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JB::System.Data.OleDb;
using Universal_JukeBox;
using Xunit;

namespace JukeBox.Tests
{
    public class DatabaseTests : IDisposable
    {
        string m_Dir;
        OleDbConnection m_Con;
        /// <summary>
        /// One instance serves every call in a test; it receives the connection on each call rather
        /// than holding one.
        /// </summary>
        cFileSystem m_FS = new cFileSystem();

        public DatabaseTests()
        {
            m_Dir = Path.Combine(Path.GetTempPath(), "jbdb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            if (m_Con != null)
                m_Con.Close();
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// A fixed modification date and size give every track the same values, so only the name,
        /// title and genre tell the tracks apart.
        /// </summary>
        static cFile Track(string name, string title, string genre)
        {
            cFile f = new cFile();
            f.FileName = name;
            f.Modified = new DateTime(2020, 1, 2, 3, 4, 5);
            f.Attributes.Title = title;
            f.Attributes.Genre = genre;
            f.Attributes.DataSize = 1000;
            return f;
        }

        /// <summary>Folders "Music/Rock" (two rock tracks, one live) and "Music/Jazz" (one jazz track).</summary>
        string[] AddLibrary(OleDbConnection con)
        {
            // Folder paths sit under this test's own directory, so the stored paths are unique to
            // the test run.
            string rock = Path.Combine(m_Dir, "Music", "Rock");
            string jazz = Path.Combine(m_Dir, "Music", "Jazz");
            m_FS.AddDBFolder(new List<cFile> { Track("stone.mp3", "Stone Song", "Rock"), Track("alive.mp3", "Live at Home", "Rock") }, rock, con);
            m_FS.AddDBFolder(new List<cFile> { Track("blue.mp3", "Blue Note", "Jazz") }, jazz, con);
            return new[] { rock, jazz };
        }

        [Fact]
        public void ScanAddsFolderAndFileRowsForMatchingFilesOnce()
        {
            // Assigning m_Con lets Dispose close the connection even when an assertion fails.
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir);
            string album = Path.Combine(m_Dir, "scan", "Album");
            Directory.CreateDirectory(album);
            File.WriteAllBytes(Path.Combine(album, "one.mp3"), new byte[100]);
            // two.WAV checks that extensions match the "*.wav" pattern regardless of case, while
            // notes.txt matches no pattern and is left out.
            File.WriteAllBytes(Path.Combine(album, "two.WAV"), new byte[200]);
            File.WriteAllText(Path.Combine(album, "notes.txt"), "x");

            Assert.True(m_FS.ScanPath(Path.Combine(m_Dir, "scan"), "*.mp3;*.wav", true, con, cFileSystem.ScanModes.smComplete));
            // A differential rescan skips the unchanged files and stores a changed one again,
            // without counting it twice in the folder's totals.
            File.SetLastWriteTime(Path.Combine(album, "one.mp3"), DateTime.Now.AddHours(1));
            m_FS.ScanPath(Path.Combine(m_Dir, "scan"), "*.mp3;*.wav", true, con, cFileSystem.ScanModes.smFilesDifferential);

            // Only the Album folder is expected. The scan root holds no matching file directly, so
            // no row is stored for it.
            List<cFolder> folders = m_FS.GetDBFolders("", false, con);
            cFolder folder = Assert.Single(folders);
            Assert.Equal(album, folder.FolderPath);
            Assert.Equal("Album", folder.FolderName);
            Assert.Equal(2, folder.NumberOfFiles);
            // The folder size is 100 + 200 = 300 bytes, with one.mp3 counted once despite the
            // rescan. The size is compared as a decimal.
            Assert.Equal(300m, folder.Size);
            List<cFile> files = folder.GetDBFiles("", false, con);
            Assert.Equal(new[] { "one.mp3", "two.WAV" }, files.Select(f => f.FileName).ToArray());
            // The zero-filled file carries no tags, so its title comes from the file name.
            Assert.Equal("one", files[0].Attributes.Title);
        }

        [Fact]
        public void AddPlaylistRenamesAClashingName()
        {
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir);
            int first = m_FS.AddPlaylist("Mix", true, con);
            int second = m_FS.AddPlaylist("Mix", true, con);
            int third = m_FS.AddPlaylist("Mix", true, con);
            // A new database already holds playlists 1 and 2, so new ones are numbered from 3.
            Assert.Equal(new[] { 3, 4, 5 }, new[] { first, second, third });
            Assert.Equal("Mix (1)", m_FS.GetPlaylist(second, con).PlaylistName);
            // Each further clash takes the next free suffix: "Mix", "Mix (1)", then "Mix (2)".
            Assert.Equal("Mix (2)", m_FS.GetPlaylist(third, con).PlaylistName);
        }

        [Fact]
        public void PlaylistTracksComeBackInSortIDOrder()
        {
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir);
            string[] folders = AddLibrary(con);
            int pl = m_FS.AddPlaylist("Mine", con);
            // With -1 as the position, tracks come back in the order they were added.
            m_FS.AddTrackToPlayList(pl, "stone.mp3", folders[0], -1, con);
            m_FS.AddTrackToPlayList(pl, "blue.mp3", folders[1], -1, con);
            m_FS.AddTrackToPlayList(pl, "alive.mp3", folders[0], -1, con);
            cFolder reader = new cFolder();
            List<cFile> files = reader.GetDBPlaylistFiles(pl, "", con);
            Assert.Equal(new[] { "stone.mp3", "blue.mp3", "alive.mp3" }, files.Select(f => f.FileName).ToArray());
            // Entries from different folders in one playlist each keep their own folder path.
            Assert.Equal(folders[1], files[1].FolderPath);

            // Moving the first entry to the end, as dragging it in the list does.
            m_FS.SetPlaylistTrackSortID(files[0].ID, 3, con);
            files = reader.GetDBPlaylistFiles(pl, "", con);
            Assert.Equal(new[] { "blue.mp3", "alive.mp3", "stone.mp3" }, files.Select(f => f.FileName).ToArray());
            // Moving an entry does not change the playlist's track count.
            Assert.Equal(3, m_FS.GetPlaylist(pl, con).FilesCount);
        }

        [Fact]
        public void PlaylistListHasDefaultAndPartyModeFirstThenNames()
        {
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir);
            m_FS.AddPlaylist("Zebra", con);
            m_FS.AddPlaylist("Apple", con);
            // Zebra gets ID 3 and Apple ID 4. IDs 1 and 2 come first, and the rest follow by name,
            // so Apple (4) comes before Zebra (3). Both values of the second argument must give
            // this same order.
            foreach (bool fast in new[] { false, true })
                Assert.Equal(new[] { 1, 2, 4, 3 }, m_FS.GetPlaylists(con, fast).Select(p => p.PlaylistID).ToArray());
        }

        [Fact]
        public void FilterWordsFindRequireAndExclude()
        {
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir);
            AddLibrary(con);
            Func<string, string[]> names = filter => m_FS.GetDBFilesWithFilter(filter, "", true, con).Select(f => f.FileName).ToArray();
            // Plain words match any track with any of them. The space after the comma does not
            // stop "jazz" from matching.
            Assert.Equal(new[] { "alive.mp3", "blue.mp3", "stone.mp3" }, names("rock, jazz"));
            // A '-' word removes matches: "Live at Home" drops alive.mp3 even though its genre is
            // rock.
            Assert.Equal(new[] { "blue.mp3", "stone.mp3" }, names("rock,blue,-live"));
            // '+' words must all match, and only alive.mp3 has both the genre Rock and the title
            // word "home".
            Assert.Equal(new[] { "alive.mp3" }, names("+rock,+home"));
            // An excluded word on its own still returns every other track.
            Assert.Equal(new[] { "blue.mp3", "stone.mp3" }, names("-live"));
            // An empty filter returns nothing rather than the whole library.
            Assert.Empty(names(""));
            // Without wildcards a word must match a whole value.
            Assert.Empty(m_FS.GetDBFilesWithFilter("roc", "", false, con));
        }

        [Fact]
        public void RandomTrackHonoursGenresAndExcludedWords()
        {
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir);
            string[] folders = AddLibrary(con);
            cFile file = null;
            for (int i = 0; i < 20; i++)
            {
                // The pick is random, so it is repeated 20 times. With genre Rock and the '%'
                // pattern ruling out alive.mp3, stone.mp3 is the only possible result.
                Assert.True(m_FS.GetRandomTrack(new[] { "Rock" }, "", ref file, new[] { "%alive%" }, con));
                Assert.Equal("stone.mp3", file.FileName);
                Assert.Equal(folders[0], file.FolderPath);
            }
            // The excluded path is not picked again while another track is left.
            for (int i = 0; i < 20; i++)
            {
                // No genre is given, the full path of stone.mp3 is excluded, and blue.mp3 is
                // excluded by its folder name, so alive.mp3 is the only track left.
                m_FS.GetRandomTrack(null, Path.Combine(folders[0], "stone.mp3"), ref file, new[] { "%jazz%" }, con);
                Assert.Equal("alive.mp3", file.FileName);
            }
            // When no track qualifies, the result is false and the ref argument is reset to null.
            Assert.False(m_FS.GetRandomTrack(new[] { "Pop" }, "", ref file, null, con));
            Assert.Null(file);
        }

        /// <summary>
        /// Check Count in the station editor: the genre and its excluded word, then words with an
        /// empty one between two commas, and nothing at all without a station. Both stations can
        /// be removed.
        /// </summary>
        [Fact]
        public void RadioEditorCountsTheSelectedStationsTracks()
        {
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir);
            AddLibrary(con);
            cRadioStation rock = new cRadioStation();
            rock.StationName = "Rock";
            rock.Genres.Add("Rock");
            // The word is written with its leading '-', and it is expected to exclude alive.mp3,
            // leaving one rock track.
            rock.NoWords.Add("-alive.mp3");
            cRadioStation titles = new cRadioStation();
            titles.StationName = "Titles";
            // An empty word between two commas matches nothing extra: only the two named titles
            // are counted.
            titles.SearchCriteria = "Blue Note,,Stone Song";
            frmMain main = new frmMain();
            // The editor is given main as its Owner, and main carries the connection that Check
            // Count uses.
            main.Con = con;
            foreach (List<cRadioStation> stations in new[] { new List<cRadioStation> { rock, titles }, new List<cRadioStation>() })
            {
                frmRadioSchemes frm = new frmRadioSchemes();
                frm.RadioStations = stations;
                frm.Owner = main;
                frm.Show();
                Func<string, object> field = name => typeof(frmRadioSchemes).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                Button check = (Button)field("cmdCheckCount");
                ToolStripItem status = (ToolStripItem)field("txtStatus");
                string before = status.Text;
                check.PerformClick();
                if (stations.Count > 0)
                {
                    // The first station is selected when the form opens.
                    Assert.StartsWith("1 tracks", status.Text);
                    ((ComboBox)field("cmbRadioStations")).SelectedIndex = 1;
                    check.PerformClick();
                    Assert.StartsWith("2 tracks", status.Text);
                    Button remove = (Button)field("cmdRemoveRadioStation");
                    // Each removal asks for confirmation, which is answered Yes. The editor
                    // removes stations from the list object it was given, so stations ends up
                    // empty.
                    TestFiles.RunAnsweringMessageBoxes("Yes", remove.PerformClick);
                    TestFiles.RunAnsweringMessageBoxes("Yes", remove.PerformClick);
                    Assert.Empty(stations);
                }
                else
                {
                    // With no station to count, the status text stays as it was.
                    Assert.Equal(before, status.Text);
                }
                frm.Dispose();
            }
            main.Dispose();
        }

        [Fact]
        public void CompactShrinksTheDatabaseAndKeepsItsRows()
        {
            OleDbConnection con = TestFiles.NewDatabase(m_Dir);
            string[] folders = AddLibrary(con);
            int kept = m_FS.AddPlaylist("Kept", con);
            m_FS.AddTrackToPlayList(kept, "blue.mp3", folders[1], -1, con);
            int big = m_FS.AddPlaylist("Big", con);
            // The 2000 entries are deleted again with their playlist, leaving free space in the
            // file for compaction to reclaim.
            for (int i = 0; i < 2000; i++)
                m_FS.AddTrackToPlayList(big, "stone.mp3", folders[0], -1, con);
            m_FS.RemovePlaylist(big, con);
            // The connection is closed before compaction, which works on the files by their paths.
            con.Close();
            string db = Path.Combine(m_Dir, TestFiles.DatabaseFile);
            string temp = Path.Combine(m_Dir, "FileSystem_J_cTmp.dat");
            long before = new FileInfo(db).Length;

            bool compacted = false;
            // Success shows no message box. The compacted copy goes through the temporary file,
            // and that file is removed afterwards.
            Assert.Equal(0, TestFiles.RunClosingMessageBoxes(() => compacted = cJRONativeLateBind.CompactAccessDB(db, temp)));
            Assert.True(compacted);

            Assert.InRange(new FileInfo(db).Length, 1, before - 1);
            Assert.False(File.Exists(temp));
            // A Jet-style connection string with a quoted Data Source is expected to open the
            // compacted SQLite file.
            con = m_Con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + db + "';");
            con.Open();
            // Rock sorts after Jazz, so descending order reproduces AddLibrary's order.
            Assert.Equal(folders, m_FS.GetDBFolders("", false, con).Select(f => f.FolderPath).OrderByDescending(p => p).ToArray());
            // The removed playlist is gone, and the kept playlist keeps its ID after compaction.
            Assert.Equal(new[] { 1, 2, kept }, m_FS.GetPlaylists(con, false).Select(p => p.PlaylistID).ToArray());
            Assert.Equal("blue.mp3", Assert.Single(new cFolder().GetDBPlaylistFiles(kept, "", con)).FileName);
        }

        [Fact]
        public void VersionZeroDatabaseIsUpgraded()
        {
            // The old schema uses Jet type names such as CURRENCY, MEMO and YESNO, which SQLite
            // accepts as declared column types. The one file row has no track number and no
            // modification date.
            OleDbConnection con = m_Con = TestFiles.NewDatabase(m_Dir, @"
                CREATE TABLE TAB_FOLDERS (ID INTEGER PRIMARY KEY, FolderPath VARCHAR(255), FolderSize CURRENCY, NumberOfFiles INTEGER, FolderName VARCHAR(255));
                CREATE TABLE TAB_FILES (FolderID INTEGER, FileName VARCHAR(255), attArtist VARCHAR(255), attAuthor VARCHAR(255), attTitle VARCHAR(255),
                    attDescription MEMO, attYear INTEGER, attGenre VARCHAR(255), attAbout MEMO, attWidth INTEGER, attHeight INTEGER, attIsVideo YESNO,
                    attIsStreaming YESNO, attDataSize INTEGER, attDuration DOUBLE, attIsLocal YESNO, attFileType VARCHAR(50), attMode VARCHAR(50),
                    attBitRate VARCHAR(50), attFrequency VARCHAR(50), attFormattedDuration VARCHAR(50), attLayer VARCHAR(50), attAlbum VARCHAR(255));
                INSERT INTO TAB_FOLDERS VALUES (1, '/m', 10, 1, 'm');
                INSERT INTO TAB_FILES VALUES (1, 'old.mp3', '', '', 'Old', '', 0, '', '', 0, 0, 0, 0, 10, 0, 1, '.mp3', '', '', '', '', '', '')");
            Assert.Equal(0, cDBMaintenance.GetVersion(ref con));
            Assert.True(cDBMaintenance.NeedsUpgrade(ref con));

            // Two seconds of slack allow for the clock's resolution when comparing the date that
            // the upgrade writes.
            DateTime before = DateTime.Now.AddSeconds(-2);
            // A null result means the upgrade ran without an error message.
            Assert.Null(cDBMaintenance.UpgradeDatabase(ref con));

            // The upgrade goes from version 0 to version 2 in one call.
            Assert.Equal(2, cDBMaintenance.GetVersion(ref con));
            Assert.False(cDBMaintenance.NeedsUpgrade(ref con));
            cFile file = Assert.Single(m_FS.GetDBFolder(1, con).GetDBFiles("", false, con));
            // The upgrade gives the existing track the track number 1 and stamps its modification
            // time with the time of the upgrade.
            Assert.Equal(1, file.Attributes.TrackNumber);
            Assert.InRange(file.Modified, before, DateTime.Now);
        }
    }
}
