// Stand-in for System.Data.OleDb.OleDbDataReader of the Jet OLE DB provider (see
// OleDbConnection.cs). Values come back as Jet gives them: integers as Int32 (Jet's Long), Yes/No
// as bool, DATETIME as DateTime, DOUBLE as double, CURRENCY as decimal, and a SUM as a double, or
// as a decimal when it sums a CURRENCY column.
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader
    {
        private SqliteDataReader m_Rdr;
        private OleDbConnection m_Connection;

        internal OleDbDataReader(SqliteDataReader rdr, OleDbConnection connection)
        {
            m_Rdr = rdr;
            m_Connection = connection;
        }

        public bool Read()
        {
            return m_Rdr.Read();
        }

        public void Close()
        {
            m_Rdr.Close();
        }

        /// <summary>
        /// Column names match without regard to case, as in Jet.
        /// </summary>
        public object this[string name]
        {
            get
            {
                for (int i = 0; i < m_Rdr.FieldCount; i++)
                {
                    if (string.Compare(m_Rdr.GetName(i), name, StringComparison.OrdinalIgnoreCase) == 0)
                        return GetValue(i);
                }
                throw new IndexOutOfRangeException(name);
            }
        }

        internal object GetValue(int i)
        {
            object v = m_Rdr.GetValue(i);
            if (v is DBNull)
                return v;
            Match sum = Regex.Match(m_Rdr.GetName(i), @"^\s*sum\s*\(\s*(?:\w+\.)?(\w+)\s*\)\s*$", RegexOptions.IgnoreCase);
            if (sum.Success)
            {
                if (IsCurrencyColumn(sum.Groups[1].Value))
                    return Convert.ToDecimal(v);
                return Convert.ToDouble(v);
            }
            if (v is long)
                return (int)(long)v;
            return v;
        }

        private bool IsCurrencyColumn(string column)
        {
            using (SqliteCommand cmd = new SqliteCommand("SELECT p.type FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND p.name = @c COLLATE NOCASE", m_Connection.Inner))
            {
                cmd.Parameters.Add(new SqliteParameter("@c", column));
                string type = Convert.ToString(cmd.ExecuteScalar()).ToUpperInvariant();
                return type == "CURRENCY" || type == "MONEY" || type.StartsWith("DECIMAL") || type.StartsWith("NUMERIC");
            }
        }
    }
}
