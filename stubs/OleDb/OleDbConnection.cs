// Stand-in for the Jet OLE DB provider's System.Data.OleDb.OleDbConnection (no Jet engine and no
// libgda under Mono): the database file named by the connection string's Data Source is an SQLite
// file, opened through Mono.Data.Sqlite.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private SqliteConnection m_Con;
        private string m_FilePath;

        public OleDbConnection(string connectionString)
        {
            m_FilePath = GetFilePath(connectionString);
            SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder();
            csb.DataSource = m_FilePath;
            m_Con = new SqliteConnection(csb.ToString());
        }

        /// <summary>
        /// The file of the connection string's Data Source, with this system's separators.
        /// </summary>
        internal static string GetFilePath(string connectionString)
        {
            return GetDataSource(connectionString).Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The value of "Data Source=" (spaces around "=" allowed), with or without quotes, e.g.
        /// "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='C:\x.dat';" gives C:\x.dat.
        /// </summary>
        private static string GetDataSource(string connectionString)
        {
            int i = connectionString.IndexOf("Data Source", StringComparison.OrdinalIgnoreCase);
            if (i < 0)
                return "";
            string v = connectionString.Substring(i + "Data Source".Length).TrimStart();
            if (!v.StartsWith("="))
                return "";
            v = v.Substring(1).TrimStart();
            if (v.Length > 0 && (v[0] == '\'' || v[0] == '"'))
            {
                int end = v.IndexOf(v[0], 1);
                return end < 0 ? v.Substring(1) : v.Substring(1, end - 1);
            }
            int semi = v.IndexOf(';');
            return (semi < 0 ? v : v.Substring(0, semi)).Trim();
        }

        internal SqliteConnection Inner
        {
            get { return m_Con; }
        }

        public ConnectionState State
        {
            get { return m_Con.State; }
        }

        /// <summary>
        /// Jet does not create a missing database file: neither does this.
        /// </summary>
        public void Open()
        {
            if (!File.Exists(m_FilePath))
                throw new OleDbException("Could not find file '" + m_FilePath + "'.");
            m_Con.Open();
        }

        public void Close()
        {
            m_Con.Close();
        }

        public void Dispose()
        {
            m_Con.Dispose();
        }
    }
}
