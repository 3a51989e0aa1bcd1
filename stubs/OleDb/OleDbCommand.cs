// Stand-in for System.Data.OleDb.OleDbCommand of the Jet OLE DB provider (see OleDbConnection.cs).
// The program's Jet SQL is handed to SQLite after the few changes its statements need:
// "SELECT TOP n" becomes "LIMIT n", "DELETE * FROM" becomes "DELETE FROM", a comparison in ORDER BY
// sorts as Jet's True = -1, and the @names are bound by position like Jet's parameters.
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        private string m_CommandText;
        private OleDbConnection m_Connection;
        private OleDbParameterCollection m_Parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            m_CommandText = cmdText;
            m_Connection = connection;
        }

        public OleDbParameterCollection Parameters
        {
            get { return m_Parameters; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(CreateCommand().ExecuteReader(), m_Connection);
        }

        /// <summary>
        /// The first column of the first row, converted as OleDbDataReader does; null when there is
        /// no row.
        /// </summary>
        public object ExecuteScalar()
        {
            OleDbDataReader rdr = ExecuteReader();
            try
            {
                return rdr.Read() ? rdr.GetValue(0) : null;
            }
            finally
            {
                rdr.Close();
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateCommand())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Jet binds by position: the n-th distinct @name of the SQL takes the n-th parameter added,
        /// and a name written twice is the same parameter.
        /// </summary>
        private SqliteCommand CreateCommand()
        {
            List<string> names;
            SqliteCommand cmd = new SqliteCommand(ToSqlite(m_CommandText, out names), m_Connection.Inner);
            List<OleDbParameter> items = m_Parameters.Items;
            for (int i = 0; i < names.Count && i < items.Count; i++)
            {
                object value = items[i].Value;
                if (items[i].DbTypeSet && value != null && !(value is DBNull))
                    value = ToDbType(value, items[i].DbType);
                cmd.Parameters.Add(new SqliteParameter("@p" + (i + 1).ToString(), value));
            }
            return cmd;
        }

        private static object ToDbType(object value, DbType type)
        {
            switch (type)
            {
                case DbType.Int32:
                    return Convert.ToInt32(value);
                case DbType.String:
                    return Convert.ToString(value);
                case DbType.Boolean:
                    return Convert.ToBoolean(value);
                case DbType.Double:
                    return Convert.ToDouble(value);
                case DbType.DateTime:
                    return Convert.ToDateTime(value);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Rewrites the Jet dialect of one statement. Text inside '...' literals is never changed.
        /// </summary>
        internal static string ToSqlite(string sql, out List<string> names)
        {
            Match m = Regex.Match(Mask(sql), @"^\s*DELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase);
            if (m.Success)
                sql = "DELETE FROM" + sql.Substring(m.Length);

            sql = OrderByTrueFirst(sql);

            m = Regex.Match(Mask(sql), @"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (m.Success)
                sql = "SELECT " + sql.Substring(m.Length).TrimEnd().TrimEnd(';') + " LIMIT " + m.Groups[1].Value;

            names = new List<string>();
            StringBuilder sb = new StringBuilder();
            int last = 0;
            foreach (Match p in Regex.Matches(Mask(sql), @"@(\w+)"))
            {
                string name = p.Groups[1].Value.ToLowerInvariant();
                if (!names.Contains(name))
                    names.Add(name);
                sb.Append(sql, last, p.Index - last).Append("@p").Append(names.IndexOf(name) + 1);
                last = p.Index + p.Length;
            }
            return sb.Append(sql, last, sql.Length - last).ToString();
        }

        /// <summary>
        /// A comparison is -1 when true in Jet and 1 in SQLite, so "ORDER BY ID = 1, Name" puts
        /// ID 1 first in Jet: each comparison in the outer ORDER BY is sorted as -(comparison).
        /// </summary>
        private static string OrderByTrueFirst(string sql)
        {
            string mask = Mask(sql);
            MatchCollection obs = Regex.Matches(mask, @"\bORDER\s+BY\b", RegexOptions.IgnoreCase);
            if (obs.Count == 0)
                return sql;
            Match ob = obs[obs.Count - 1];
            int depth = 0;
            for (int i = 0; i < ob.Index; i++)
                depth += mask[i] == '(' ? 1 : mask[i] == ')' ? -1 : 0;
            if (depth != 0)
                return sql;

            StringBuilder sb = new StringBuilder(sql.Substring(0, ob.Index + ob.Length));
            int start = ob.Index + ob.Length;
            for (int i = start; i <= sql.Length; i++)
            {
                if (i < sql.Length)
                {
                    depth += mask[i] == '(' ? 1 : mask[i] == ')' ? -1 : 0;
                    if (mask[i] != ',' || depth != 0)
                        continue;
                }
                Match item = Regex.Match(sql.Substring(start, i - start), @"^(\s*)(.*?)(\s+(?:ASC|DESC))?(\s*;?\s*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                string expr = item.Groups[2].Value;
                if (mask.Substring(start + item.Groups[2].Index, expr.Length).IndexOfAny(new char[] { '=', '<', '>' }) > -1)
                    expr = "-(" + expr + ")";
                sb.Append(item.Groups[1].Value).Append(expr).Append(item.Groups[3].Value).Append(item.Groups[4].Value);
                if (i < sql.Length)
                    sb.Append(',');
                start = i + 1;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The SQL with the contents of its '...' literals blanked, so that searches see only SQL.
        /// </summary>
        private static string Mask(string sql)
        {
            char[] c = sql.ToCharArray();
            bool inText = false;
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == '\'')
                    inText = !inText;
                else if (inText)
                    c[i] = ' ';
            }
            return new string(c);
        }
    }
}
