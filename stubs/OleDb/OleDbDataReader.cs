// Stand-in for System.Data.OleDb (see OleDbConnection.cs): the rows of a query, read forward.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader
    {
        SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            inner = reader;
        }

        public object this[int ordinal]
        {
            get { return inner.GetValue(ordinal); }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public void Close()
        {
            inner.Close();
        }
    }
}
