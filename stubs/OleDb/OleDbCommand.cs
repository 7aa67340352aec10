// Stand-in for System.Data.OleDb (see OleDbConnection.cs): a command run by SQLite under Access's
// rules: parameters bind by position, "Delete * from" deletes rows, and dates are held in one
// sortable text form so that = and between compare them as Access does.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        public string CommandText;
        public OleDbConnection Connection;
        public CommandType CommandType;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public int ExecuteNonQuery()
        {
            return ToSqlite().ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader());
        }

        // Each @name outside a string literal is one placeholder, bound in the order the values
        // were added, whatever their names.
        internal SqliteCommand ToSqlite()
        {
            int n = 0;
            string sql = Regex.Replace(CommandText, @"'[^']*'|@\w+", m => m.Value[0] == '@' ? "@p" + n++ : m.Value);
            sql = Regex.Replace(sql, @"^\s*delete\s+\*\s+from", "delete from", RegexOptions.IgnoreCase);
            SqliteCommand command = new SqliteCommand(sql, Connection.inner);
            for (int i = 0; i < Parameters.values.Count; i++)
                command.Parameters.AddWithValue("@p" + i, AccessValue(Parameters.values[i]));
            return command;
        }

        static object AccessValue(object value)
        {
            string d = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            DateTime date;
            if (value is string && DateTime.TryParseExact((string)value, new[] { d, d + " HH:mm:ss", d + " H:mm:ss" },
                    CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                value = date;
            return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : value;
        }
    }

    public class OleDbParameterCollection
    {
        internal List<object> values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            values.Add(value);
        }
    }
}
