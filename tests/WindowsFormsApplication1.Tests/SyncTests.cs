/*
 * Runs the sync calls of UserClass between a local location file and a central server that answers
 * SQL Server clients from a SQLite file, on the port that App.config names. CentralServer is an
 * xUnit class fixture, started once for the SyncTests class and stopped when the class is done.
 * Each SyncTests instance empties the central tables and recreates location 1. The checks then
 * read central rows straight from the SQLite file. NoServerTests uses no fixture, so its calls are
 * expected to fail.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using SqlServerStub;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>The SQL Server stand-in, on the port that App.config names, over a new database.</summary>
    public class CentralServer : IDisposable
    {
        /// <summary>
        /// SQLite file behind the server, deleted and rebuilt from BillingDb.sql each time the
        /// fixture is built.
        /// </summary>
        const string File = "BillingDb.test.sqlite";
        readonly TdsServer server;

        public CentralServer()
        {
            // Drops pooled connections so the sync calls open new ones to this server.
            SqlConnection.ClearAllPools();
            System.IO.File.Delete(File);
            server = new TdsServer(File, "BillingDb.sql");
            string source = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["BillingDb"].ConnectionString).DataSource;
            // The port is the text after the comma in the data source: one ending in ",1450" gives
            // 1450, while one without a comma is parsed whole and int.Parse throws.
            server.Start(int.Parse(source.Substring(source.IndexOf(',') + 1)));
        }

        /// <summary>
        /// Reads and writes the central SQLite file directly, not through the server.
        /// </summary>
        public static object Scalar(string sql)
        {
            return LocalDb.Run(File, sql);
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    public class SyncTests : IClassFixture<CentralServer>
    {
        readonly UserClass user = new UserClass();
        readonly DateTime day = new DateTime(2026, 12, 14);

        public SyncTests()
        {
            LocalDb.Create("1");
            // The server and its file are shared across the class, so the central tables are
            // emptied for each test.
            CentralServer.Scalar("delete from tblMCC; delete from tblRoute; delete from tblVendor; delete from tblExpenseType;"
                + "delete from tblBulk; delete from tblExpense; delete from tblAdvanceMoneySummary");
        }

        [Fact]
        public void MasterDataComesDownIntoTheLocalTables()
        {
            CentralServer.Scalar("insert into tblMCC values (1, 'Centre One', 'KEY1'), (2, 'Centre Two', 'KEY2');"
                + "insert into tblRoute values (2, 'R2', 'North Route', 'Village Road 4', 1), (9, 'R9', 'Far Route', 'Hill', 2);"
                + "insert into tblVendor values (4, 'Ram', 'SBI', 'SBIN0001', '1234', 'Main', 2, 'Active'),"
                + " (5, 'Gone', 'SBI', 'SBIN0001', '5555', 'Main', 2, 'Inactive'), (6, 'Far', 'SBI', 'SBIN0001', '6666', 'Main', 9, 'Active');"
                + "insert into tblExpenseType values (1, 'Feed', 'Active'), (2, 'Old', 'Inactive')");
            // With no routes stored locally LoginCheck gives an empty string; once routes come
            // down it gives 2, the first route's ID.
            Assert.Equal("", user.LoginCheck());
            DataTable mcc = user.SyncValidity("KEY1");
            Assert.Single(mcc.Rows);
            Assert.True(user.InsertMCC(Convert.ToInt32(mcc.Rows[0]["MCCID"]), mcc.Rows[0]["MCCName"].ToString()));
            Assert.Equal(new[] { "1", "Centre One" }, new[] { user.GetMCCID(), user.MCCName() });

            // SyncMCC(1) returns only MCC 1's routes, so route 9 of MCC 2 never reaches the local
            // table, as the CheckRoute calls confirm.
            foreach (DataRow route in user.SyncMCC(1).Rows)
                Assert.True(user.InsertRoute(Convert.ToInt32(route["RouteID"]), route["RouteCode"].ToString(), route["RouteName"].ToString(), route["RouteAddress"].ToString()));
            Assert.Equal("2", user.LoginCheck());
            Assert.True(user.CheckRoute("North Route"));
            Assert.False(user.CheckRoute("Far Route"));

            // Of the three central vendors only 4 comes down: 5 is Inactive and 6 is on route 9 of
            // MCC 2.
            DataTable vendors = user.SyncVendor(1);
            Assert.Single(vendors.Rows);
            foreach (DataRow v in vendors.Rows)
                Assert.True(user.AddVendor(Convert.ToInt32(v["ID"]), v["VendorName"].ToString(), v["BankName"].ToString(), v["IFSCCode"].ToString(),
                    v["AccountNo"].ToString(), v["BranchName"].ToString(), Convert.ToInt32(v["RouteID"])));
            Assert.True(user.CheckVendorName(4));
            Assert.Equal("Ram", user.GetVendorName1(4, 2));

            // The Inactive expense type is left out.
            DataTable types = user.SyncExpenseType();
            Assert.Equal("Feed", types.Rows[0]["ExpenseType"]);
            Assert.Single(types.Rows);
            Assert.True(user.AddExpenseType(Convert.ToInt32(types.Rows[0]["ID"]), types.Rows[0]["ExpenseType"].ToString()));

            Assert.Equal("OFF", user.GetSMSStatus());
            user.UpdateSMSStatus("ON");
            Assert.Equal("ON", user.GetSMSStatus());
            // The overloads without arguments clear the local vendor, expense type and location
            // tables.
            Assert.True(user.DeleteVendor() && user.DeleteExpenseType() && user.DeleteLocation());
            Assert.False(user.CheckVendorName(4));
        }

        [Fact]
        public void CollectionDataGoesUpAndIsMarkedSynced()
        {
            // Location 2 becomes current, so every row sent up carries route ID 2.
            LocalDb.Create("2");
            user.AddVendor(4, "Ram", "SBI", "SBIN0001", "1234", "Main", 2);
            user.InsertSMRecord(day, "Morning", 4, "10", "10.3", "4.5", "28", "SM", 2);
            user.SaveExpenseEntry(day, "Morning", "10.3", "0.46", "0.89", "1", "1200", "300", "40", "55", "12", "20");
            user.InsertAmount("13/12/2026", 4, "500", "Seed money", 2, 1);

            // Each row is sent up and then marked synced by its local ID; after all three loops
            // the sync queries return no rows.
            foreach (DataRow r in user.GetCollectionDataForSync().Rows)
            {
                // Quantities go up as float, so 10.3 does not return exactly; the check rounds
                // QuantityKg to two places, and CLR reads 28.0.
                Assert.True(user.InsertCollectionDataForSync(Convert.ToInt32(r["VendorID"]), r["Shift"].ToString(), Convert.ToSingle(r["QuantityLitre"]),
                    Convert.ToSingle(r["QuantityKg"]), Convert.ToSingle(r["FAT"]), Convert.ToSingle(r["CLR"]), r["Type"].ToString(), r["SaveDate"].ToString()));
                Assert.True(user.UpdateRecord(Convert.ToInt32(r["ID"])));
            }
            foreach (DataRow r in user.GetExpenseDataForSync().Rows)
            {
                Assert.True(user.InsertExpenseDataForSync(r["SaveDate"].ToString(), r["Shift"].ToString(), r["TotalFat"].ToString(), r["TotalClr"].ToString(),
                    r["NoOFRecord"].ToString(), r["MeterReading"].ToString(), r["DGReading"].ToString(), r["TankeronDG"].ToString(),
                    r["DieselStock"].ToString(), r["YesterdayClosingKGMilk"].ToString(), r["DieselPurchaseQuality"].ToString(), r["TotalKg"].ToString()));
                Assert.True(user.UpdateRecordExpense(Convert.ToInt32(r["ID"])));
            }
            foreach (DataRow r in user.GetAdvanceDataForSync().Rows)
            {
                Assert.True(user.InsertAdvanceMoneyDataForSync(r["SaveDate"].ToString(), r["TakenDate"].ToString(), r["AmountAdvance"].ToString(),
                    r["Description"].ToString(), r["VendorID"].ToString(), Convert.ToInt32(r["Installment"])));
                Assert.True(user.UpdateRecordAdvanceMoney(Convert.ToInt32(r["ID"])));
            }

            Assert.Equal("2|4|Morning|10.3|4.5|28.0|SM|2026-12-14", CentralServer.Scalar(
                "select RouteID||'|'||VendorID||'|'||Shift||'|'||round(QuantityKg,2)||'|'||FAT||'|'||CLR||'|'||Type||'|'||ActualDate from tblBulk"));
            // TotalQty, TotalKGFat and TotalCLR take the first three values after the shift given
            // to SaveExpenseEntry, NoOfRecord the fourth and DieselPurchase the last.
            Assert.Equal("2|2026-12-14|Morning|1|10.3|0.46|0.89|20", CentralServer.Scalar(
                "select RouteID||'|'||Date||'|'||Shift||'|'||NoOfRecord||'|'||TotalQty||'|'||TotalKGFat||'|'||TotalCLR||'|'||DieselPurchase from tblExpense"));
            // TakenDate is the text date given to InsertAmount, stored in year-month-day form;
            // SaveDate is the current day, so that part of the expected text is built from
            // DateTime.Today.
            Assert.Equal("2|500|2026-12-13|4|" + DateTime.Today.ToString("yyyy-MM-dd") + "|2", CentralServer.Scalar(
                "select RouteID||'|'||Amount||'|'||TakenDate||'|'||VendorID||'|'||SaveDate||'|'||Installment from tblAdvanceMoneySummary"));
            Assert.Empty(user.GetCollectionDataForSync().Rows);
            Assert.Empty(user.GetExpenseDataForSync().Rows);
            Assert.Empty(user.GetAdvanceDataForSync().Rows);
        }
    }

    public class NoServerTests
    {
        [Fact]
        public void WithNoServerListeningTheSyncCallsFail()
        {
            // No pooled connection from the fixture's server is reused, so SyncMCC is expected to
            // give null and the insert false.
            SqlConnection.ClearAllPools();
            Assert.Null(new UserClass().SyncMCC(1));
            Assert.False(new UserClass().InsertCollectionDataForSync(4, "Morning", 10, 10.3f, 4.5f, 28, "SM", "14/12/2026"));
        }
    }
}
