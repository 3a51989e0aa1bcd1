// Stand-in for Jet's JRO engine (the COM class JRO.JetEngine), which Mono cannot activate: the
// database of the OleDb stand-in is an SQLite file, so CompactDatabase writes a compacted copy of it
// with SQLite's VACUUM INTO, through Mono.Data.Sqlite.
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngine
    {
        /// <summary>
        /// Writes a compacted copy of the source connection string's database to the file of the
        /// destination's. As in Jet, the source must exist and the destination must not.
        /// </summary>
        public void CompactDatabase(string SourceConnection, string DestConnection)
        {
            string source = GetDataSource(SourceConnection);
            string dest = GetDataSource(DestConnection);
            if (!File.Exists(source))
                throw new OleDbException("Could not find file '" + source + "'.");
            if (File.Exists(dest))
                throw new OleDbException("Database '" + dest + "' already exists.");
            SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder();
            csb.DataSource = source;
            using (SqliteConnection con = new SqliteConnection(csb.ToString()))
            {
                con.Open();
                using (SqliteCommand cmd = new SqliteCommand("VACUUM INTO @dest", con))
                {
                    cmd.Parameters.AddWithValue("@dest", dest);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The file of "Data Source", which the callers write with or without spaces around "=".
        /// </summary>
        private static string GetDataSource(string connectionString)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = connectionString;
            return ((string)csb["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
