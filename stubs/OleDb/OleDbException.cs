// Stand-in for System.Data.OleDb.OleDbException: what the Jet OLE DB stand-in throws when Open
// finds no database file.
using System.Data.Common;

namespace System.Data.OleDb
{
    public class OleDbException : DbException
    {
        public OleDbException(string message) : base(message) {}
    }
}
