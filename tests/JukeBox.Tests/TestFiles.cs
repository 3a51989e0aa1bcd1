extern alias JB;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JB::System.Data.OleDb;

namespace JukeBox.Tests
{
    /// <summary>
    /// Files the tests make: the repository's own files, a database from the schema script and WAVs.
    /// </summary>
    static class TestFiles
    {
        /// <summary>The name NewDatabase gives the database file in its folder.</summary>
        public const string DatabaseFile = "FileSystem_J.dat";

        /// <summary>The full path of a file given relative to the repository root.</summary>
        public static string RepoFile(string relative)
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, relative)))
                d = d.Parent;
            return Path.Combine(d.FullName, relative);
        }

        /// <summary>
        /// An open connection, through the OleDb stand-in, to a new database in the folder made from
        /// the program's schema script.
        /// </summary>
        public static OleDbConnection NewDatabase(string folder)
        {
            return NewDatabase(folder, File.ReadAllText(RepoFile("003_UniversalJukeBox/Data/FileSystem_Org.sql")));
        }

        /// <summary>The same, made from the given statements ("--" lines are comments).</summary>
        public static OleDbConnection NewDatabase(string folder, string script)
        {
            string db = Path.Combine(folder, DatabaseFile);
            File.WriteAllBytes(db, new byte[0]);
            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + db + "';");
            con.Open();
            string sql = string.Join("\n", script.Split('\n').Where(l => !l.TrimStart().StartsWith("--")).ToArray());
            foreach (string statement in sql.Split(';'))
            {
                if (statement.Trim().Length > 0)
                    new OleDbCommand(statement, con).ExecuteNonQuery();
            }
            return con;
        }

        /// <summary>Runs the action and closes each message box it shows; gives the number closed.</summary>
        public static int RunClosingMessageBoxes(Action action)
        {
            return RunClosingForms("MessageBox", action);
        }

        /// <summary>Runs the action and answers each message box it shows with the given button.</summary>
        public static void RunAnsweringMessageBoxes(string button, Action action)
        {
            RunHandlingForms(f =>
            {
                Button b = f.GetType().Name.Contains("MessageBox") ? f.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == button) : null;
                if (b != null) b.PerformClick();
                return b != null;
            }, action);
        }

        /// <summary>
        /// Runs the action and closes (as Cancel) each form it shows whose type name holds the
        /// given text; gives the number closed.
        /// </summary>
        public static int RunClosingForms(string typeName, Action action)
        {
            int Closed = 0;
            RunHandlingForms(f =>
            {
                if (!f.GetType().Name.Contains(typeName)) return false;
                f.Close();
                Closed++;
                return true;
            }, action);
            return Closed;
        }

        /// <summary>
        /// Runs the action and, every 50 ms while it runs, hands the open forms to Handle one at a
        /// time until it says it acted on one.
        /// </summary>
        public static void RunHandlingForms(Func<Form, bool> handle, Action action)
        {
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (handle(f)) break;
                }
            };
            t.Start();
            action();
            t.Stop();
            t.Dispose();
        }

        /// <summary>
        /// A 16-bit 44.1 kHz WAV of a sine of the given pitch, the same in every channel; Level gives
        /// its height (a share of full scale) at each time in seconds.
        /// </summary>
        public static void WriteWav(string path, short channels, double seconds, double hz, Func<double, double> level)
        {
            int frames = (int)(44100 * seconds);
            int block = channels * 2;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + frames * block); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write(channels);
                w.Write(44100); w.Write(44100 * block); w.Write((short)block); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(frames * block);
                for (int i = 0; i < frames; i++)
                {
                    double t = i / 44100.0;
                    short v = (short)(level(t) * 32767 * Math.Sin(2 * Math.PI * hz * t));
                    for (int c = 0; c < channels; c++)
                        w.Write(v);
                }
            }
        }
    }
}
