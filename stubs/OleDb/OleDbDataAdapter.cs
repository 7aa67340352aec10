// Stand-in for System.Data.OleDb (see OleDbConnection.cs): fills a DataTable from a query.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand;

        // As in ADO.NET, a closed connection is opened for the fill and closed again.
        public int Fill(DataTable dataTable)
        {
            OleDbConnection connection = SelectCommand.Connection;
            bool closed = connection.State != ConnectionState.Open;
            if (closed)
                connection.Open();
            try
            {
                return new SqliteDataAdapter(SelectCommand.ToSqlite()).Fill(dataTable);
            }
            finally
            {
                if (closed)
                    connection.Close();
            }
        }
    }
}
