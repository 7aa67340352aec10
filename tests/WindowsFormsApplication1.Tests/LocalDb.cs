using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsApplication1.Tests
{
    /// <summary>Makes location databases from db/schema.sql where ConnectionClass looks for them.</summary>
    static class LocalDb
    {
        public static string PathOf(string locationId)
        {
            return "D/AldaraDairyDB-Secure/AldaraDB-" + Location1.ProjectNameID + "/AldaraDairy" + locationId + ".accdb";
        }

        /// <summary>A new database for the location, which becomes the current one.</summary>
        public static void Create(string locationId)
        {
            string path = PathOf(locationId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            Execute(locationId, File.ReadAllText("schema.sql"));
            Location1.LocationID = locationId;
            Form1.UserName = "admin";
        }

        public static void Execute(string locationId, string sql)
        {
            Run(PathOf(locationId), sql);
        }

        public static object Scalar(string sql)
        {
            return Run(PathOf(Location1.LocationID), sql);
        }

        /// <summary>Runs SQL straight on a SQLite file, beside the code under test, leaving its journal mode as it is.</summary>
        public static object Run(string file, string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file + ";Journal Mode=Default"))
            {
                connection.Open();
                return new SqliteCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>Puts the control on a form, so that data binding has a context.</summary>
        public static T OnForm<T>(T control) where T : Control
        {
            new Form().Controls.Add(control);
            return control;
        }
    }
}
