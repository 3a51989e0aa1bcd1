extern alias JB;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using JB::System.Data.OleDb;
using Universal_JukeBox;
using Xunit;

namespace JukeBox.Tests
{
    /// <summary>
    /// Playback through frmMain's own player code: a frmMain whose database is a temp copy of the
    /// schema, a scanned temp folder of generated WAVs, and the FMOD stand-in as its sound system.
    /// </summary>
    [CollectionDefinition("Player", DisableParallelization = true)]
    public class PlayerCollection { }

    [Collection("Player")]
    public class PlayerTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "pplayer_" + Guid.NewGuid().ToString("N"));
        readonly frmMain m_Main;

        public PlayerTests()
        {
            Directory.CreateDirectory(m_Dir);
            // a: 0.3 s, b: 2 s; half loud, half quiet.
            TestFiles.WriteWav(Path.Combine(m_Dir, "a.wav"), 1, 0.3, 1000, t => t < 0.15 ? 30000 / 32767.0 : 0);
            TestFiles.WriteWav(Path.Combine(m_Dir, "b.wav"), 1, 2.0, 1000, t => t < 1.0 ? 30000 / 32767.0 : 0);

            TestFiles.NewDatabase(m_Dir).Close();
            string db = Path.Combine(m_Dir, TestFiles.DatabaseFile);

            m_Main = new frmMain();
            typeof(frmMain).GetField("m_DatabasePath", Any).SetValue(m_Main, db);
            Assert.True((bool)Call("OpenCon"));
            Assert.True(new cFileSystem().ScanPath(m_Dir, "*.wav", false, m_Main.Con, cFileSystem.ScanModes.smComplete));

            // The folder's files are on screen, as after the user picked the folder.
            Call("LoadFiles", m_Dir, false);

            FMOD.System system = null;
            FMOD.Factory.System_Create(ref system);
            system.init(2, FMOD.INITFLAG.NORMAL, IntPtr.Zero);
            // frmMain keeps its sound system, sounds and channels in static fields.
            typeof(frmMain).GetField("system", Static).SetValue(null, system);
            Array.Clear((Array)typeof(frmMain).GetField("sound", Static).GetValue(null), 0, 2);
            Array.Clear((Array)typeof(frmMain).GetField("channel", Static).GetValue(null), 0, 2);
        }

        public void Dispose()
        {
            m_Main.Con.Close();
            m_Main.Dispose();
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        object Call(string name, params object[] args)
        {
            foreach (MethodInfo m in typeof(frmMain).GetMethods(Any))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    return m.Invoke(m_Main, args);
                }
            }
            throw new MissingMethodException(name);
        }

        T Field<T>(string name)
        {
            return (T)typeof(frmMain).GetField(name, Any).GetValue(m_Main);
        }

        double PosMs()
        {
            return ((TimeSpan)Call("GetSongPos")).TotalMilliseconds;
        }

        [Fact]
        public void PositionRunsInRealTimeHoldsWhilePausedAndJumpsToTheSeekBarClick()
        {
            m_Main.HandleFileSelect(m_Dir, "b.wav", false, -1, false);
            Thread.Sleep(400);
            double p = PosMs();
            Assert.InRange(p, 350, 900);

            Call("Pause", 1);
            p = PosMs();
            Thread.Sleep(300);
            Assert.Equal(p, PosMs());

            // A click at a quarter of the seek bar goes to a quarter of the 2 s track; the tick
            // draws it on the time display.
            Call("SetPosFromPosBar", Field<System.Windows.Forms.PictureBox>("PosPanel").Width / 4);
            Assert.InRange(PosMs(), 450, 550);
            System.Drawing.Image bar = Field<System.Windows.Forms.PictureBox>("PosPanel").Image;
            Call("FMOD_TICK");
            Assert.StartsWith("00:00:00 <> 00:00:02", Field<LCDDotMatrix.LCD>("lcd5").DisplayText);
            // The tick's new seek bar image replaces the last one, which is released.
            Assert.Throws<ArgumentException>(() => bar.Width);
        }

        /// <summary>
        /// a.wav (0.3 s) is followed by b.wav in the folder. At its end the tick moves on to b in
        /// NextTrack mode, starts a again in Repeat mode, and stops in Stop mode.
        /// </summary>
        [Theory]
        [InlineData(cSettings.TrackModes.NextTrack, "b.wav", true)]
        [InlineData(cSettings.TrackModes.Repeat, "a.wav", true)]
        [InlineData(cSettings.TrackModes.Stop, "a.wav", false)]
        public void EndOfTrackFollowsTheTrackMode(cSettings.TrackModes mode, string next, bool playing)
        {
            m_Main.Settings.TrackMode = mode;
            m_Main.HandleFileSelect(m_Dir, "a.wav", false, -1, false);
            Thread.Sleep(500);
            Call("FMOD_TICK");

            Assert.Equal(next, m_Main.Settings.LastFileID);
            Assert.Equal(playing ? "Stop" : "Play", (string)Field<System.Windows.Forms.Button>("playButton").Tag);
            if (playing)
            {
                Assert.InRange(PosMs(), 0, 200);
            }
        }

        /// <summary>
        /// A playlist of b.wav and a.wav twice. Previous track goes back from the first a to b with
        /// no folder recorded; in random mode a track picked by hand keeps its folder and file, and
        /// once only the second a is left unplayed while the first plays, it is picked. A random
        /// list is drawn among the playlists that exist.
        /// </summary>
        [Fact]
        public void PlaylistGoesBackAndPlaysRandomlyEveryEntry()
        {
            cFileSystem fs = new cFileSystem();
            int pl = fs.AddPlaylist("Twice", m_Main.Con);
            foreach (string f in new[] { "b.wav", "a.wav", "a.wav" })
                fs.AddTrackToPlayList(pl, f, m_Dir, -1, m_Main.Con);
            List<cFile> entries = new cFolder().GetDBPlaylistFiles(pl, "", m_Main.Con);
            m_Main.Settings.PlayingFromPlaylist = true;
            m_Main.Settings.LastPlaylistID = pl;

            m_Main.Settings.TrackMode = cSettings.TrackModes.NextTrack;
            m_Main.HandleFileSelect(m_Dir, "a.wav", false, entries[1].ID, false);
            m_Main.Settings.LastFolderID = "";
            Call("PlayPreviousTrack");
            Assert.Equal(entries[0].ID, m_Main.Settings.LastPlaylistFileID);

            m_Main.Settings.TrackMode = cSettings.TrackModes.RandomTrack;
            m_Main.HandleFileSelect(m_Dir, "b.wav", false, entries[0].ID, false);
            Assert.Equal(m_Dir, m_Main.Settings.LastFolderID);
            Assert.Equal("b.wav", m_Main.Settings.LastFileID);
            List<int> played = new List<int>();
            for (int i = 0; i < 2; i++)
            {
                Task<object> pick = Task.Run(() => Call("RandomTrack"));
                Assert.True(pick.Wait(5000));
                played.Add(m_Main.Settings.LastPlaylistFileID);
            }
            Assert.Equal(new[] { entries[1].ID, entries[2].ID }, played.OrderBy(id => id).ToArray());

            int gone = fs.AddPlaylist("Gone", m_Main.Con);
            int last = fs.AddPlaylist("Last", m_Main.Con);
            fs.RemovePlaylist(gone, m_Main.Con);
            for (int i = 0; i < 30; i++)
            {
                m_Main.Settings.LastPlaylistID = 1;
                Call("RandomList");
                Assert.Contains(m_Main.Settings.LastPlaylistID, new[] { 2, pl, last });
            }
        }

        /// <summary>
        /// A CD track asked for while b.wav plays: b is stopped and released, and with no disc
        /// the load fails.
        /// </summary>
        [Fact]
        public void CdTrackWithoutADiscReleasesThePlayingTrack()
        {
            m_Main.HandleFileSelect(m_Dir, "b.wav", false, -1, false);
            FMOD.Sound[] sounds = (FMOD.Sound[])typeof(frmMain).GetField("sound", Static).GetValue(null);
            FMOD.Sound playing = Array.Find(sounds, x => x != null);
            bool loaded = true;
            Assert.Equal(1, TestFiles.RunClosingMessageBoxes(() => loaded = (bool)Call("LoadFile", @"D:\Track01.cda")));
            Assert.False(loaded);
            uint length = 0;
            Assert.Equal(FMOD.RESULT.ERR_INVALID_HANDLE, playing.getLength(ref length, FMOD.TIMEUNIT.MS));
        }

        /// <summary>
        /// The VU meters of the playing track, through the external VU lamps that cFMODDisplay
        /// lights from them: all eight in b's loud first half, none in its silent second half.
        /// </summary>
        [Fact]
        public void VUMetersFollowLoudAndQuietParts()
        {
            m_Main.HandleFileSelect(m_Dir, "b.wav", false, -1, false);
            FMOD.System system = (FMOD.System)typeof(frmMain).GetField("system", Static).GetValue(null);
            cFMODDisplay display = new cFMODDisplay();
            display.UseExternalVU = true;
            int lit = -1;
            display.ExternalVUDataChanged += delegate (bool[] bits) { lit = Array.FindAll(bits, b => b).Length; };
            System.Windows.Forms.PictureBox left = new System.Windows.Forms.PictureBox(), right = new System.Windows.Forms.PictureBox();

            Thread.Sleep(300);
            display.DrawVUMeters(ref system, ref left, ref right, false, false, false);
            Assert.Equal(8, lit);

            Call("SetPosFromPosBar", Field<System.Windows.Forms.PictureBox>("PosPanel").Width * 3 / 4);
            Thread.Sleep(100);
            display.DrawVUMeters(ref system, ref left, ref right, false, false, false);
            Assert.Equal(0, lit);
        }
    }
}
