/*
 * Checks that UserClass calls add their parameters in the same order as the placeholders in their
 * SQL, so that each value lands in its own column and each WHERE clause picks the intended row.
 * Each test starts from a freshly created location 1 file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>The local database binds parameters by position, as ACE does.</summary>
    public class ParameterOrderTests
    {
        readonly UserClass user = new UserClass();

        public ParameterOrderTests()
        {
            LocalDb.Create("1");
        }

        [Fact]
        public void UpdateVendorPutsTheAccountNumberAndIfscCodeInTheirOwnColumns()
        {
            Assert.True(user.AddVendor(4, "Ram", "SBI", "SBIN0001", "1234", "Main", 1));
            // Arguments are name, ID, bank, IFSC, account and branch; each is read back from its
            // own column.
            Assert.True(user.UpdateVendor("Ram", 4, "PNB", "PUNB0009", "9876", "East"));
            DataRow row = user.FillTextVendor(4).Rows[0];
            Assert.Equal(new object[] { "PNB", "PUNB0009", "9876", "East" },
                new[] { row["BankName"], row["IFSCCode"], row["AccountNo"], row["BranchName"] });
        }

        [Fact]
        public void UpdateCaldeliaRateChangesTheRowOfItsFat()
        {
            user.InsertCaldeliaRate("4.5", "22", "23", "24", "25", "26", "27", "28", "29", "30");
            user.InsertCaldeliaRate("5", "32", "33", "34", "35", "36", "37", "38", "39", "40");
            // Only the fat 5 row changes: CLR 22 at fat 5 now gives 52 and CLR 30 gives 60, while
            // the fat 4.5 row still gives 22.
            Assert.True(user.UpdateCaldeliaRate("5", "52", "53", "54", "55", "56", "57", "58", "59", "60"));
            Assert.Equal(new[] { "52", "60", "22" },
                new[] { user.GetCaldeliaRate("22", "5"), user.GetCaldeliaRate("30", "5"), user.GetCaldeliaRate("22", "4.5") });
        }

        [Fact]
        public void FillControlReadsTheEntryFromTheSchemaColumns()
        {
            user.AddVendor(4, "Ram", "SBI", "SBIN0001", "1234", "Main", 1);
            user.InsertSMRecord(new DateTime(2026, 12, 14), "Evening", 4, "20", "20.6", "6", "30", "WM", 1);
            // The entry is ID 1 in the fresh file; the amount 824 is 20.6 kg times the rate of 40.
            user.UpdateRecordSpecial(1, "40", "824");
            ComboBox type = LocalDb.OnForm(new ComboBox());
            user.FillType(type);
            // Mono's DateTimePicker parses its Text in its own format only.
            DateTimePicker date = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm:ss" };
            TextBox quantity = new TextBox(), fat = new TextBox(), clr = new TextBox(), rate = new TextBox();
            user.FILL_Control(1, type, new ComboBox(), date, new ComboBox(), quantity, fat, clr, rate, new TextBox());
            // Values come from the entry's columns, the 20 litres into the quantity box, and the
            // fat box is left enabled.
            Assert.Equal(new object[] { "WM", "20", "6", "30", "40", true },
                new object[] { type.SelectedValue, quantity.Text, fat.Text, clr.Text, rate.Text, fat.Enabled });
            Assert.Equal(new DateTime(2026, 12, 14), date.Value.Date);
        }
    }
}
