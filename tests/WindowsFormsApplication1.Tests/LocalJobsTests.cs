/*
 * Exercises the local data calls of UserClass against a fresh SQLite location file, checking what
 * each call writes and what its readers, grids and combo boxes then give back. The constructor
 * rebuilds location 1 before every test and makes it current, so each test starts from the
 * schema's rows alone. Tests run one at a time, as the assembly attribute sets, because they share
 * the static location, the signed-in user name and the same files. Grids and combos are put on a
 * form before binding, and their bound DataTable is read back for the checks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class LocalJobsTests
    {
        readonly UserClass user = new UserClass();
        /// <summary>
        /// Fixed collection day, so date ranges have known bounds: a range from day to
        /// day.AddDays(1) holds the entries saved on it.
        /// </summary>
        readonly DateTime day = new DateTime(2026, 12, 14);

        /// <summary>
        /// xUnit builds a new instance for each fact, so before every test the location 1 file is
        /// deleted and recreated, location 1 becomes current and the signed-in user becomes admin.
        /// </summary>
        public LocalJobsTests()
        {
            LocalDb.Create("1");
        }

        /// <summary>
        /// Uses the AddVendor overload without an ID and reads back the largest ID, which is the
        /// new row's in a freshly created file.
        /// </summary>
        int AddVendor(string name)
        {
            Assert.True(user.AddVendor(name, "SBI", "SBIN0001", "1234", "Main"));
            return Convert.ToInt32(LocalDb.Scalar("select max(ID) from Vendor"));
        }

        [Fact]
        public void PasswordIsReadAndChangedForTheSignedInUser()
        {
            // The seed user's password is admin; ChangePassword acts on the user name that
            // LocalDb.Create set, and Login then accepts the new password.
            Assert.Equal("admin", user.GetPassword());
            Assert.True(user.ChangePassword("secret"));
            Assert.Equal("secret", user.GetPassword());
            Assert.True(user.Login("admin", "secret"));
        }

        [Fact]
        public void VendorsAreAddedListedFoundAndDeleted()
        {
            int id = AddVendor("Ram");
            // The overload with an explicit ID 7 and route 1; the later lookups by ID use 7.
            Assert.True(user.AddVendor(7, "Shyam", "PNB", "PUNB0002", "5678", "East", 1));
            DataGridView grid = LocalDb.OnForm(new DataGridView());
            // Filters on route 1, the route given to the second vendor, whose row is expected
            // first.
            user.GRID_Vendor(grid, 1);
            Assert.Equal("Shyam", ((DataTable)grid.DataSource).Rows[0]["VendorName"]);
            Assert.Equal("Ram", user.VendorName(id));
            Assert.Equal("7", user.VendorID("Shyam"));
            Assert.Equal("Shyam", user.GetVendorName1(7, 1));
            Assert.Equal("PNB", user.FillTextVendor(7).Rows[0]["BankName"]);
            ComboBox combo = LocalDb.OnForm(new ComboBox());
            // The list is expected to start with a Select entry, followed by the vendor names in
            // insertion order.
            user.FillVendorName(combo);
            Assert.Equal(new[] { "Select", "Ram", "Shyam" }, NamesIn(combo, "VendorName"));
            Assert.True(user.DeleteVendor(id));
            // A deleted ID gives an empty string rather than an error.
            Assert.Equal("", user.VendorName(id));
        }

        /// <summary>
        /// Reads one column from every row of a combo's bound DataTable, in table order, as
        /// strings.
        /// </summary>
        static string[] NamesIn(ComboBox combo, string column)
        {
            return Array.ConvertAll(((DataTable)combo.DataSource).Select(), r => r[column].ToString());
        }

        [Fact]
        public void CollectionEntriesAreSavedShownChangedAndDeleted()
        {
            int vendor = AddVendor("Ram");
            // Arguments are day, shift, vendor, litres, kg, fat, CLR, milk type and route;
            // FillModifyData below shows 10 coming back as litres and 10.3 as kg.
            Assert.True(user.InsertSMRecord(day, "Morning", vendor, "10", "10.3", "4.5", "28", "SM", 1));
            // The duplicate check keys on vendor, shift, day and milk type, so the Evening shift
            // of the same day finds nothing.
            Assert.True(user.CheckRecord(vendor, "Morning", day, "SM"));
            Assert.False(user.CheckRecord(vendor, "Evening", day, "SM"));
            int id = Convert.ToInt32(LocalDb.Scalar("select max(ID) from DetailInfo"));

            DataGridView grid = LocalDb.OnForm(new DataGridView());
            user.Grid_DataDefault(grid);
            Assert.Equal("Ram", ((DataTable)grid.DataSource).Rows[0]["VendorName"]);
            ComboBox type = LocalDb.OnForm(new ComboBox()), shift = LocalDb.OnForm(new ComboBox());
            user.FillType(type);
            Assert.Equal(new[] { "WM", "SM" }, NamesIn(type, "MilkType"));
            ComboBox amountTypes = LocalDb.OnForm(new ComboBox());
            user.FillAmountType(amountTypes);
            Assert.Equal(new[] { "Given", "Taken", "Interest", "Store Article" }, NamesIn(amountTypes, "Type"));
            TextBox vendorBox = new TextBox(), kg = new TextBox(), fat = new TextBox(), clr = new TextBox();
            Label litres = new Label();
            // The type combo must already be bound by FillType so that its SelectedValue can be
            // set to the stored type.
            user.FillModifyData(id, type, vendorBox, shift, kg, litres, fat, clr);
            Assert.Equal(new[] { "SM", vendor.ToString(), "10.3", "10", "4.5", "28" },
                new[] { (string)type.SelectedValue, vendorBox.Text, kg.Text, litres.Text, fat.Text, clr.Text });

            Assert.True(user.UpdateRecord(id, "Morning", "12", "12.4", "5", "29", "SM"));
            // Worked number: an amount of 372 is the updated 12.4 kg times the rate of 30.
            Assert.True(user.UpdateRecordSpecial(id, "30", "372"));
            user.Grid_Special(vendor, "SM", grid, day, day.AddDays(1));
            DataRow row = ((DataTable)grid.DataSource).Rows[0];
            Assert.Equal(new object[] { 5.0, 29.0, 30.0, 372.0 }, new[] { row["FAT"], row["CLR"], row["RATE"], row["Amount"] });
            user.Grid_Special(vendor, "SM", grid, day.AddDays(1), day.AddDays(2));
            // A range holding no entries leaves DataSource null instead of binding an empty table.
            Assert.Null(grid.DataSource);

            Assert.True(user.DeleteRecord(id));
            Assert.False(user.CheckRecord(vendor, "Morning", day, "SM"));
        }

        [Fact]
        public void RatesAreKeptPerMilkType()
        {
            // Cut-off and base rate are kept separately for SM and WM and read back as the text
            // written; the cut rate, never set here, reads 0.
            Assert.True(user.UpdateCutOffSM("3.5"));
            Assert.True(user.UpdateBaseRateSM("30"));
            Assert.True(user.UpdateCutOffWM("6"));
            Assert.True(user.UpdateBaseRateWM("45"));
            Assert.Equal(new[] { "3.5", "30", "6", "45", "0" },
                new[] { user.GetCutOffSM(), user.GetBaseRateSM(), user.GetCutOffWM(), user.GetBaseRateWM(), user.GetCutRate() });
            // A Caldelia row is a fat value and nine rates, and GetCaldeliaRate takes a CLR and a
            // fat: CLR 22 to 30 pick the nine rates in order, so CLR 28 at fat 4.5 gives the
            // seventh rate, 28.
            Assert.True(user.InsertCaldeliaRate("4.5", "22", "23", "24", "25", "26", "27", "28", "29", "30"));
            Assert.Equal("28", user.GetCaldeliaRate("28", "4.5"));
            // A CLR between the columns, such as 28.5, matches nothing and gives an empty string.
            Assert.Equal("", user.GetCaldeliaRate("28.5", "4.5"));
        }

        [Fact]
        public void CaldeliaRateChartIsEditedRowByRow()
        {
            Assert.True(user.InsertCaldeliaRate("4.5", "22", "23", "24", "25", "26", "27", "28", "29", "30"));
            Assert.True(user.InsertCaldeliaRate("5", "32", "33", "34", "35", "36", "37", "38", "39", "40"));
            DataGridView grid = LocalDb.OnForm(new DataGridView());
            user.GridCaldeliaRate(grid);
            Assert.Equal(2, ((DataTable)grid.DataSource).Rows.Count);
            TextBox[] boxes = new TextBox[10];
            for (int i = 0; i < boxes.Length; i++)
                boxes[i] = new TextBox();
            // Loads the row whose fat is 5 into ten boxes, the fat first and then its nine rates.
            user.FILL_Control_CaldeliaRate("5", boxes[0], boxes[1], boxes[2], boxes[3], boxes[4], boxes[5], boxes[6], boxes[7], boxes[8], boxes[9]);
            Assert.Equal(new[] { "5", "32", "33", "34", "35", "36", "37", "38", "39", "40" }, Array.ConvertAll(boxes, b => b.Text));
            // Rows are deleted by fat value; only the fat 5 row is left, read back as the double
            // 5.0.
            Assert.True(user.DeleteCaldeliaRate("4.5"));
            grid = LocalDb.OnForm(new DataGridView());
            user.GridCaldeliaRate(grid);
            Assert.Equal(5.0, ((DataTable)grid.DataSource).Rows[0]["FAT"]);
            Assert.Single(((DataTable)grid.DataSource).Rows);
        }

        [Fact]
        public void AddressAndSettingsAreReadAndChanged()
        {
            // Both header lines are stored, and GetAddress writes them into two text boxes.
            Assert.True(user.UpdateAddress("Aldara Dairy", "Village Road"));
            TextBox head1 = new TextBox(), head2 = new TextBox();
            user.GetAddress(head1, head2);
            Assert.Equal("Aldara Dairy/Village Road", head1.Text + "/" + head2.Text);
            Assert.True(user.UpdateRateFrom("Caldelia"));
            Assert.Equal("Caldelia", user.GetRateFrom());

            LocalDb.Execute("1", "update Address set ProjectLocation='Pune'");
            LocalDb.Create("2");
            // The value was written only into location 1's file, yet it is expected while location
            // 2 is current.
            Assert.Equal("Pune", user.ProjectName());
            Assert.Equal("2", Location1.LocationID);
        }

        [Fact]
        public void AdvanceMoneyIsGivenListedSummedAndClosed()
        {
            int vendor = AddVendor("Ram");
            // The amount, 500, later shows in the AmountAdvance column; the SyncTests expectations
            // show the 2 as the installment count.
            Assert.True(user.InsertAmount("14/12/2026", vendor, "500", "Seed money", 2, 1));
            DataGridView grid = LocalDb.OnForm(new DataGridView());
            user.GridAmount(vendor, grid);
            Assert.Equal(500.0, ((DataTable)grid.DataSource).Rows[0]["AmountAdvance"]);
            Label summary = new Label();
            // The report filters on save date, which is the current day rather than the text date
            // passed in, so a range of today finds the single entry; the label text is checked
            // exactly, spacing included.
            user.AdvanceMoneyReport(DateTime.Today, DateTime.Today, grid, 1, summary);
            Assert.Equal("Total Entry : 1          Total Amount : 500", summary.Text);

            LocalDb.Execute("1", "insert into Amount (VendorID, Amount, AmountType) values (" + vendor + ", 300, 'Given'), ("
                + vendor + ", 120, 'Taken'), (" + vendor + ", 15, 'Interest'), (" + vendor + ", 80, 'Given')");
            // Each getter sums one AmountType for the vendor: Given is 300 + 80 = 380, and the 500
            // from InsertAmount is not part of these sums.
            Assert.Equal(new[] { "380", "120", "15" },
                new[] { user.GetAmountGiven(vendor), user.GetAmountTaken(vendor), user.GetAmountInterest(vendor) });
            // After UpdateAccount the Given total reads 0.
            Assert.True(user.UpdateAccount(vendor));
            Assert.Equal("0", user.GetAmountGiven(vendor));

            ComboBox types = LocalDb.OnForm(new ComboBox());
            // The type gets an explicit ID and is then the only entry FillAdvanceType lists.
            Assert.True(user.AddExpenseType(3, "Feed"));
            user.FillAdvanceType(types);
            Assert.Equal(new[] { "Feed" }, NamesIn(types, "ExpenseType"));
        }

        [Fact]
        public void AReaderLeftOpenByACaughtErrorDoesNotBlockTheNextWrite()
        {
            int vendor = AddVendor("Ram");
            // No Taken rows: the empty sum throws in Convert.ToInt32 and the catch leaves the reader open.
            Assert.Equal(0, user.GetGivenAmt(vendor, day, day.AddDays(1)));
            // The five-second bound makes a lock left by the unclosed reader show up as a failed
            // test rather than a slow pass.
            DateTime start = DateTime.Now;
            Assert.True(user.InsertSMRecord(day, "Morning", vendor, "10", "10.3", "4.5", "28", "SM", 1));
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void ReportsComputeKgFatAndSnf()
        {
            int vendor = AddVendor("Ram");
            user.InsertSMRecord(day, "Morning", vendor, "10", "10.3", "4.5", "28", "SM", 1);
            user.InsertSMRecord(day, "Morning", vendor, "20", "20.6", "6", "30", "WM", 1);
            user.InsertSMRecord(day, "Evening", vendor, "5", "5.2", "4", "27", "SM", 1);
            DataGridView grid = LocalDb.OnForm(new DataGridView());
            Label count = new Label();
            user.CollectionSheet(grid, 1, day, "Morning", count);
            // Trace for the first morning row: 4.5 × 10.3 / 100 = 0.4635, shown as 0.46; SNF is 7
            // + 0.9 + 0.7 = 8.6; the evening row is left out, so the count is 2.
            DataRow row = ((DataTable)grid.DataSource).Rows[0];
            // KgFat = round(4.5 * 10.3 / 100, 2); SNF = 28/4 + 0.2*4.5 + 0.70
            Assert.Equal(new object[] { "Ram", 0.46, 8.6 }, new[] { row["VendorName"], row["KgFat"], row["SNF"] });
            Assert.Equal("Total No- 2", count.Text);

            Label kg = new Label(), kgFat = new Label(), snf = new Label(), litres = new Label();
            Assert.True(user.CollectionSheetSum(kg, kgFat, snf, 1, day, "Morning", litres));
            // Morning totals: kg 10.3 + 20.6 = 30.9; kg fat 0.4635 + 1.236 = 1.6995, shown as 1.7;
            // litres 10 + 20 = 30.
            Assert.Equal(new[] { "30.9", "1.7", "2.83", "30" }, new[] { kg.Text, kgFat.Text, snf.Text, litres.Text });
            // With no entries for that day and shift the call returns false.
            Assert.False(user.CollectionSheetSum(kg, kgFat, snf, 1, day.AddDays(1), "Morning", litres));
            // Takes the day as text and writes the shift's kg total, here the single evening
            // entry's 5.2, into the label.
            user.QuantitySummary(1, "Evening", "14/12/2026", count);
            Assert.Equal("5.2", count.Text);
            // The export holds all three entries of the day, both shifts and both milk types.
            Assert.Equal(3, user.GenerateExcel(day, day).Rows.Count);

            LocalDb.Execute("1", "insert into Amount (VendorID, Amount, AmountType, SaveDate) values (" + vendor
                + ", 250, 'Taken', '2026-12-14 09:00:00'), (" + vendor + ", 40, 'Store Article', '2026-12-13 09:00:00')");
            // GetGivenAmt sums the Taken rows in the range, here 250.
            Assert.Equal(250, user.GetGivenAmt(vendor, day, day.AddDays(1)));
            Assert.Equal(0, user.GetStoreAmt(vendor, day, day.AddDays(1)));
            // Store totals follow save time: the row saved the day before falls in the range that
            // starts the day before, not in the one that starts on the test day.
            Assert.Equal(40, user.GetStoreAmt(vendor, day.AddDays(-1), day));
        }

        [Fact]
        public void ExpenseEntriesAreSavedAndListed()
        {
            // After the date and shift come the expense values, TotalKg first; RouteID comes back
            // as the long 1, the current location.
            Assert.True(user.SaveExpenseEntry(day, "Morning", "30.9", "1.7", "2.75", "2", "1200", "300", "40", "55", "12", "20"));
            DataGridView grid = LocalDb.OnForm(new DataGridView());
            user.GRID_ExpenseList(grid);
            DataRow row = ((DataTable)grid.DataSource).Rows[0];
            Assert.Equal(new object[] { day, 30.9, 1L }, new[] { row["SaveDate"], row["TotalKg"], row["RouteID"] });
        }

        [Fact]
        public void WithoutTheLocationDatabaseTheCallsReturnWhatTheirCatchBlocksDo()
        {
            // Location 99 has no file: each call's failure ends in its catch, giving false, empty
            // text, null, an empty table or 0, and the second existence check shows that none of
            // the calls created the file.
            Location1.LocationID = "99";
            Assert.False(System.IO.File.Exists(LocalDb.PathOf("99")));
            Assert.False(user.Login("admin", "admin"));
            Assert.Equal("", user.GetPassword());
            Assert.Null(user.GetCollectionDataForSync());
            Assert.Equal(0, user.FillTextVendor(1).Rows.Count);
            Assert.Equal(0, user.GetGivenAmt(1, day, day));
            Assert.False(System.IO.File.Exists(LocalDb.PathOf("99")));
        }
    }
}
