// Stand-in for the central SQL Server (BillingDb) that ConnectionClassWeb dials: a TDS server on
// 127.0.0.1 that runs each batch and sp_executesql call on a SQLite file. See TdsServer.cs.
// Usage: SqlServerStub.exe [port, 1433] [database file, BillingDb.sqlite]
using System;
using System.IO;

namespace SqlServerStub
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string database = args.Length > 1 ? args[1] : "BillingDb.sqlite";
            TdsServer server = new TdsServer(database, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BillingDb.sql"));
            server.Start(port);
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + server.Port + ", database " + database);
            server.Wait();
        }
    }
}
