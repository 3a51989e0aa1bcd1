// Stand-in for Jet's JRO engine (the COM class JRO.JetEngine), which Mono cannot activate: the
// database of the OleDb stand-in is an SQLite file, so CompactDatabase writes a compacted copy of it
// with SQLite's VACUUM INTO, through Mono.Data.Sqlite.
using System.Data.OleDb;
using System.IO;
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngine
    {
        /// <summary>
        /// Writes a compacted copy of the source connection string's database to the file of the
        /// destination's. As in Jet, the source must exist (Open throws) and the destination must not.
        /// </summary>
        public void CompactDatabase(string SourceConnection, string DestConnection)
        {
            using (OleDbConnection con = new OleDbConnection(SourceConnection))
            {
                con.Open();
                string dest = OleDbConnection.GetFilePath(DestConnection);
                if (File.Exists(dest))
                    throw new OleDbException("Database '" + dest + "' already exists.");
                using (SqliteCommand cmd = new SqliteCommand("VACUUM INTO @dest", con.Inner))
                {
                    cmd.Parameters.AddWithValue("@dest", dest);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
