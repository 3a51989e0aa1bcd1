/*
 * Drives the library dialogs and frmMain's file jobs through their own controls, found by name and
 * clicked with PerformClick. Private frmMain members are reached through reflection. Each test
 * instance gets its own temp folder for databases, source files and copy targets, and Dispose
 * deletes that folder. The tests cover new playlist naming, the folder list and scan extensions
 * written back to cSettings, the scan mode choice, copying the playing file, playlist export with
 * its dialogs answered automatically, copy progress values, and finding a file by title.
 */
extern alias JB;
using System;
using System.Collections;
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
    public class LibraryFormsTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives every test its own folder, since xUnit builds a new
        /// instance for each test.
        /// </summary>
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "LibraryFormsTests_" + Guid.NewGuid().ToString("N"));

        public LibraryFormsTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            // Errors from the delete are ignored so that a file still held open cannot fail the
            // test run.
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        static T Find<T>(Form frm, string name) where T : Control
        {
            // Searches nested controls too; indexing [0] throws if no control has that name.
            return (T)frm.Controls.Find(name, true)[0];
        }

        static string[] PlaylistNames(OleDbConnection con)
        {
            return new cFileSystem().GetPlaylists(con, true).Select(p => p.PlaylistName).ToArray();
        }

        /// <summary>Types a name in frmPlaylists (owned by frmMain, as its callers show it) and presses OK.</summary>
        static frmPlaylists NewPlaylist(frmMain main, string name)
        {
            frmPlaylists frm = new frmPlaylists();
            frm.Owner = main;
            frm.Show();
            Find<TextBox>(frm, "txtPlaylistName").Text = name;
            Find<Button>(frm, "cmdOK").PerformClick();
            // DialogResult and NewPlaylistID remain readable after the form is closed.
            frm.Close();
            return frm;
        }

        [Fact]
        public void NewPlaylistIsCreatedOnlyForANameAndAnExistingNameIsNumbered()
        {
            OleDbConnection con = TestFiles.NewDatabase(m_Dir);
            frmMain main = new frmMain();
            main.Con = con;

            // A name of only spaces counts as no name: no playlist is made, the ID stays -1 and
            // the dialog does not give OK.
            frmPlaylists frm = NewPlaylist(main, "  ");
            Assert.Equal(-1, frm.NewPlaylistID);
            Assert.NotEqual(DialogResult.OK, frm.DialogResult);

            frm = NewPlaylist(main, "Rock");
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            // A new database already holds [Default] and [Party Mode] (IDs 1 and 2), so the first
            // added playlist gets ID 3.
            Assert.Equal(3, frm.NewPlaylistID);

            // A name that differs from an existing one only in case counts as taken, so it is
            // saved as "rock (1)".
            frm = NewPlaylist(main, "rock");
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal(4, frm.NewPlaylistID);
            Assert.Equal(new[] { "[Default]", "[Party Mode]", "Rock", "rock (1)" }, PlaylistNames(con));
            con.Close();
        }

        [Fact]
        public void FoldersAreWrittenBackAsParallelListsOnScan()
        {
            cSettings settings = new cSettings();
            settings.ScanPaths = new ArrayList { "/music/a", "/music/b", "/music/c" };
            // ScanPathsEnabled runs parallel to ScanPaths: entry i holds the enabled flag of path
            // i.
            settings.ScanPathsEnabled = new ArrayList { true, false, true };
            settings.ScanExtensions = new ArrayList { ".mp3" };
            frmFolders frm = new frmFolders();
            frm.Settings = settings;
            frm.Show();

            CheckedListBox lst = Find<CheckedListBox>(frm, "lstFolders");
            Assert.Equal(new[] { true, false, true }, Enumerable.Range(0, 3).Select(lst.GetItemChecked).ToArray());
            // Removing /music/a moves /music/b to index 0, and checking that index enables b, so
            // both remaining paths come back enabled.
            lst.SelectedIndex = 0;
            Find<Button>(frm, "cmdRemove").PerformClick();
            lst.SetItemChecked(0, true);
            // The text is split on ';' with blanks trimmed and empty entries dropped, keeping the
            // order typed: ".wav" then ".mp3".
            Find<TextBox>(frm, "txtExtensions").Text = " .wav; ;.mp3";
            Find<Button>(frm, "cmdScan").PerformClick();
            frm.Close();

            Assert.True(frm.DoScan);
            Assert.Equal(new object[] { "/music/b", "/music/c" }, settings.ScanPaths.ToArray());
            Assert.Equal(new object[] { true, true }, settings.ScanPathsEnabled.ToArray());
            Assert.Equal(new object[] { ".wav", ".mp3" }, settings.ScanExtensions.ToArray());
        }

        [Fact]
        public void ScanMethodGivesTheChosenModeAndClearPlaylists()
        {
            frmScanMethod frm = new frmScanMethod();
            frm.Show();
            Find<RadioButton>(frm, "rbFolders").Checked = true;
            Find<CheckBox>(frm, "chkClearPlaylists").Checked = true;
            Find<Button>(frm, "cmdOK").PerformClick();
            frm.Close();
            // The Folders option maps to the differential folder scan.
            Assert.Equal(cFileSystem.ScanModes.smFoldersDifferential, frm.ScanMode);
            Assert.True(frm.ClearPlaylists);
        }

        [Fact]
        public void CopyPlayingFileCopiesIntoTheCopyToFolderAndKeepsAnExistingFile()
        {
            string src = Path.Combine(m_Dir, "src");
            string dst = Path.Combine(m_Dir, "dst");
            Directory.CreateDirectory(src);
            Directory.CreateDirectory(dst);
            // Three cases: a 1000-byte file, an empty file, and a file whose name already exists
            // in the target with other content.
            File.WriteAllBytes(Path.Combine(src, "a.wav"), new byte[1000]);
            File.WriteAllBytes(Path.Combine(src, "empty.wav"), new byte[0]);
            File.WriteAllText(Path.Combine(dst, "b.wav"), "old");
            File.WriteAllText(Path.Combine(src, "b.wav"), "new");
            frmMain main = new frmMain();
            main.Settings.CopyToFolder = dst;

            foreach (string f in new[] { "a.wav", "empty.wav", "b.wav" })
            {
                main.Settings.LastFilePath = Path.Combine(src, f);
                // Copies the file named by LastFilePath into CopyToFolder.
                main.CopyPlayingFile();
            }

            Assert.Equal(new FileInfo(Path.Combine(src, "a.wav")).Length, new FileInfo(Path.Combine(dst, "a.wav")).Length);
            Assert.True(File.Exists(Path.Combine(dst, "empty.wav")));
            // The existing target file is kept, not overwritten.
            Assert.Equal("old", File.ReadAllText(Path.Combine(dst, "b.wav")));
            // No owned form is left open after the three copies.
            Assert.Empty(main.OwnedForms);
        }

        /// <summary>
        /// Exports the playlist with its files into dst, answering each dialog as a user who goes
        /// on: Yes, the folder, OK; No when a copy fails. Gives the captions of the message boxes.
        /// </summary>
        List<string> Export(frmMain main, string dst)
        {
            // The private LastExportFolder field is set to dst; the handler only confirms the
            // folder dialog with OK and never picks a folder itself.
            typeof(frmMain).GetField("LastExportFolder", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, dst);
            List<string> captions = new List<string>();
            TestFiles.RunHandlingForms(f =>
            {
                // Forms other than message boxes and the folder browser are left alone, shown by
                // returning false.
                if (!f.GetType().Name.Contains("MessageBox") && f.Text != "Browse For Folder") return false;
                if (f.GetType().Name.Contains("MessageBox")) captions.Add(f.Text);
                // Copy errors are answered No, which stops the export; every other prompt gets
                // Yes.
                string answer = f.Text == "Error" ? "No" : "Yes";
                // The '&' is stripped because a button's text can carry a mnemonic marker; the OK
                // button is taken as a fallback.
                Button b = f.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == answer || c.Text == "OK");
                if (b != null) b.PerformClick();
                return b != null;
            }, () => typeof(frmMain).GetMethod("GenerateImportFileForSelectedPlaylist", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null));
            return captions;
        }

        [Fact]
        public void ExportCopiesThePlaylistOverFilesOfTheSameNameAndTellsOnlyOfAWholeExport()
        {
            string src = Path.Combine(m_Dir, "src");
            string dst = Path.Combine(m_Dir, "dst");
            Directory.CreateDirectory(src);
            Directory.CreateDirectory(dst);
            TestFiles.WriteWav(Path.Combine(src, "a.wav"), 1, 0.1, 440, x => 0.5);
            TestFiles.WriteWav(Path.Combine(src, "b.wav"), 1, 0.1, 440, x => 0.5);
            // The target already holds an older a.wav and an unrelated keep.txt.
            File.WriteAllText(Path.Combine(dst, "a.wav"), "old");
            File.WriteAllText(Path.Combine(dst, "keep.txt"), "mine");
            OleDbConnection con = TestFiles.NewDatabase(m_Dir);
            frmMain main = new frmMain();
            main.Con = con;
            cFileSystem fs = new cFileSystem(true);
            // The tracks must be in the database, through a scan, before they can be added to a
            // playlist.
            Assert.True(fs.ScanPath(src, "*.wav", false, con, cFileSystem.ScanModes.smComplete));
            int pl = fs.AddPlaylist("Mix", con);
            fs.AddTrackToPlayList(pl, "a.wav", src, -1, con);
            fs.AddTrackToPlayList(pl, "b.wav", src, -1, con);
            // Fills lstPlayLists; each item's Tag holds a playlist ID.
            main.LoadPlaylists();
            ListView lists = (ListView)typeof(frmMain).GetField("lstPlayLists", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            // The list's selection, as the user's click makes it, needs its window.
            Assert.NotEqual(IntPtr.Zero, lists.Handle);
            lists.Items.Cast<ListViewItem>().First(i => (int)i.Tag == pl).Selected = true;

            Assert.Contains("Export successfully", Export(main, dst));
            Assert.Equal("mine", File.ReadAllText(Path.Combine(dst, "keep.txt")));
            Assert.Equal(new FileInfo(Path.Combine(src, "a.wav")).Length, new FileInfo(Path.Combine(dst, "a.wav")).Length);
            // The export writes both tracks plus filelist.ujl, and leaves keep.txt in place.
            Assert.Equal(new[] { "a.wav", "b.wav", "filelist.ujl", "keep.txt" }, Directory.GetFiles(dst).Select(Path.GetFileName).OrderBy(n => n).ToArray());

            // A track that cannot be copied, and the user stops: no success is told, and the
            // copy of it exported before is kept.
            File.Delete(Path.Combine(src, "b.wav"));
            List<string> captions = Export(main, dst);
            Assert.Contains("Error", captions);
            Assert.DoesNotContain("Export successfully", captions);
            Assert.True(File.Exists(Path.Combine(dst, "b.wav")));
            con.Close();
            main.Dispose();
        }

        [Fact]
        public void CopyProgressKeepsTheEmptyFilesPercentageInRangeAndCancelAborts()
        {
            frmCopyFile frm = new frmCopyFile();
            frm.Show();
            // CopyFileTo's percentage for an empty file is 0/0, cast to int.
            double nan = 0 / (0 / 100.0);
            frm.ProgressBar1((int)nan, 100);
            // 250 out of 100 is expected to be capped at the bar's 100.
            frm.ProgressBar2(250, 100);
            Assert.Equal(100, Find<ProgressBar>(frm, "progressBar2").Value);
            Assert.False(frm.Aborted);
            // Cancel sets Aborted.
            Find<Button>(frm, "cmdCancel").PerformClick();
            Assert.True(frm.Aborted);
            frm.Close();
        }

        [Fact]
        public void FindSelectsTheFileWhoseTitleHoldsTheText()
        {
            frmMain main = new frmMain();
            ListView files = (ListView)typeof(frmMain).GetField("lstFiles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main);
            // No, TN, Title: the text stands in the first row's track number and the second row's title.
            files.Items.Add(new ListViewItem(new[] { "0001", "05", "Intro" }));
            files.Items.Add(new ListViewItem(new[] { "0002", "01", "Take 05" }));
            // Only the second row is expected to be selected: "05" matches its title, while the
            // first row's "05" sits in the track number column and does not count.
            typeof(frmMain).GetMethod("Find", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, new object[] { "05" });
            Assert.False(files.Items[0].Selected);
            Assert.True(files.Items[1].Selected);
        }
    }
}
