// Stand-in for System.Data.OleDb.OleDbParameter and OleDbParameterCollection of the Jet OLE DB
// provider (see OleDbConnection.cs). As with Jet, the name does not bind: OleDbCommand binds the
// parameters by their position.
using System.Collections.Generic;
using System.Data;

namespace System.Data.OleDb
{
    public class OleDbParameter
    {
        private string m_ParameterName = "";
        private object m_Value;
        private DbType m_DbType = DbType.Object;
        private bool m_DbTypeSet = false;

        public OleDbParameter() {}

        public OleDbParameter(string name, object value)
        {
            m_ParameterName = name;
            m_Value = value;
        }

        public string ParameterName
        {
            get { return m_ParameterName; }
            set { m_ParameterName = value; }
        }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// When set, the value is converted to this type when bound (Jet turns "1985" into 1985 for
        /// an Int32 parameter).
        /// </summary>
        public DbType DbType
        {
            get { return m_DbType; }
            set { m_DbType = value; m_DbTypeSet = true; }
        }

        internal bool DbTypeSet
        {
            get { return m_DbTypeSet; }
        }
    }

    public class OleDbParameterCollection
    {
        private List<OleDbParameter> m_List = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            m_List.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        internal List<OleDbParameter> Items
        {
            get { return m_List; }
        }
    }
}
