// Stand-in for System.Data.OleDb with the Access (ACE) provider, which Mono lacks: the members
// that UserClass and ConnectionClass call, handing the work to SQLite (Mono.Data.Sqlite).
// "Data Source=X:\a\b\c.accdb" is the SQLite file X/a/b/c.accdb under the working directory.
// Access's rules kept: a missing file is an error on Open, and a reader left open on one
// connection does not block writes on another (SQLite's WAL journal; its side files sit by the file).
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection inner;

        public OleDbConnection()
        {
            inner = new SqliteConnection();
        }

        public OleDbConnection(string connectionString)
        {
            string source = connectionString.Split(';').Select(p => p.Split(new[] { '=' }, 2))
                .First(p => p[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))[1];
            string path = string.Join("/", source.Replace(":", "").Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries));
            // As with ACE, a missing file is an error on Open, never a new empty database.
            inner = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;Journal Mode=Wal");
        }

        public ConnectionState State
        {
            get { return inner.State; }
        }

        public void Open()
        {
            inner.Open();
        }

        public void Close()
        {
            inner.Close();
        }
    }
}
