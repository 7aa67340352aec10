/*
 * Wraps the database reads and writes used by the Windows Forms screens of a milk collection
 * program. Most methods work on a local database reached through ConnectionClass over OLE DB,
 * which holds routes, vendors, collection entries, advances, rates and settings. A few methods
 * talk to a SQL Server reached through ConnectionClassWeb, which supplies master data and receives
 * uploaded records. Each method builds its own connection, runs one SQL statement, closes the
 * connection and turns an exception into a neutral result such as false, an empty string, null,
 * zero or an unchanged control. Several methods read static state shared with the rest of the
 * program, mainly Location1.LocationID and Form1.UserName, so those values must be set before the
 * calls that depend on them. Uploading works row by row: the ...ForSync readers return local rows
 * whose Sync flag is 0, the matching Insert...ForSync method copies one row to the server, and an
 * UpdateRecord method then sets that row's Sync to 1.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Has no fields, so instances carry no state between calls. Any instance can serve any screen,
    /// and a method's result depends only on its arguments, the database contents and the static
    /// Location1 and Form1 values it reads.
    /// </summary>
    class UserClass
    {
        #region Login and Sync
        /// <summary>
        /// Returns the RouteID of the first row the local Route table yields, as text, or an empty
        /// string when the table has no rows or the query throws. With no ORDER BY, the database
        /// decides which row comes first, so the result is only well defined when a single route is
        /// stored.
        /// </summary>
        public string LoginCheck()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select RouteID from [Route]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The value is copied out as a string before the connection is closed, because
                    // a data reader cannot be read once its connection has been closed.
                    string Key = reader[0].ToString();
                    con.CloseConnection();
                    return Key;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Returns the server's tblMCC rows whose MCCKey equals Key. An unknown key gives an empty
        /// table rather than null. Null comes back only when connecting or querying throws, so
        /// callers must handle both an empty table and null.
        /// </summary>
        public DataTable SyncValidity(string Key)
        {
            try
            {
                ConnectionClassWeb con = new ConnectionClassWeb();
                con.OpenConnection();
                SqlCommand cmd = new SqlCommand("select * from [tblMCC] where MCCKey=@Key", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@Key", Key);
                SqlDataAdapter ad = new SqlDataAdapter();
                ad.SelectCommand = cmd;
                DataSet dset = new DataSet();
                // Fill creates a table inside the new DataSet for the single select, so Tables[0]
                // is the only table there is to return.
                ad.Fill(dset);
                con.CloseConnection();
                return dset.Tables[0];
            }
            catch (Exception e)
            {
                return null;
            }
        }
        
        #endregion

        #region Location1

        /// <summary>
        /// Returns true when at least one User row matches both the name and the password exactly
        /// as they are stored. A wrong pair, an unknown user and a database error all return false,
        /// so the caller cannot tell these cases apart.
        /// </summary>
        public bool Login(string UserNo, string Password)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                // OLE DB binds parameters by position, not by name, so in this class the order of
                // the AddWithValue calls must follow the order of the placeholders in the SQL
                // text. The names only serve as labels.
                OleDbCommand cmd = new OleDbCommand(" select * from [User] where UserName=@UserName and Password=@Password", con.connect);
                cmd.Parameters.AddWithValue("@UserName", (UserNo));
                cmd.Parameters.AddWithValue("@Password", (Password));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    reader.Close();
                    con.CloseConnection();
                    return true;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Reports whether DetailInfo already holds an entry with the same vendor, shift, date and
        /// milk type. The date is compared for equality, so a SaveDate that carries a time of day
        /// only matches a row stored with that same time. Any error returns false, which is the
        /// same as "no entry found".
        /// </summary>
        public bool CheckRecord(int VendorID, string Shift, DateTime SaveDate, string Type)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from [DetailInfo] where VendorID=@VendorID and Shift=@Shift and SaveDate=@SaveDate and Type=@Type", con.connect);
                cmd.Parameters.AddWithValue("@VendorID", (VendorID));
                cmd.Parameters.AddWithValue("@Shift", (Shift));
                cmd.Parameters.AddWithValue("@SaveDate", (SaveDate));
                cmd.Parameters.AddWithValue("@Type", (Type));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    reader.Close();
                    con.CloseConnection();
                    return true;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one MCC row into the local MCC table using the id and name given by the caller.
        /// It returns true once the insert has executed, and false if the insert throws for any
        /// reason.
        /// </summary>
        public bool InsertMCC(int MCCID, string MCCName)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("insert into [MCC] ([MCCID],[MCCName]) values(@MCCID,@MCCName)", con.connect);
                cmd.Parameters.AddWithValue("@MCCID", (MCCID));
                cmd.Parameters.AddWithValue("@MCCName", (MCCName));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns every server tblRoute row whose MCCID matches the argument. The result is an
        /// empty table when the MCC has no routes and null when the server cannot be reached or the
        /// query fails.
        /// </summary>
        public DataTable SyncMCC(int MCCID)
        {
            try
            {
                ConnectionClassWeb con = new ConnectionClassWeb();
                con.OpenConnection();
                SqlCommand cmd = new SqlCommand("select * from [tblRoute] where MCCID=@MCCID", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@MCCID", MCCID);
                SqlDataAdapter ad = new SqlDataAdapter();
                ad.SelectCommand = cmd;
                DataSet dset = new DataSet();
                ad.Fill(dset);
                con.CloseConnection();
                return dset.Tables[0];
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Inserts one route into the local Route table with the RouteID supplied by the caller, so
        /// local ids stay equal to the ones passed in. The four parameters are added in the same
        /// order as the column list, as OLE DB positional binding requires.
        /// </summary>
        public bool InsertRoute(int RouteID,string RouteCode, string RouteName, string RouteAddress)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("insert into [Route] ([RouteID],[RouteCode],[RouteName],[RouteAddress]) values(@RouteID,@RouteCode,@RouteName,@RouteAddress)", con.connect);
                cmd.Parameters.AddWithValue("@RouteID", (RouteID));
                cmd.Parameters.AddWithValue("@RouteCode", (RouteCode));
                cmd.Parameters.AddWithValue("@RouteName", (RouteName));
                cmd.Parameters.AddWithValue("@RouteAddress", (RouteAddress));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        /// <summary>
        /// The subquery limits the result to vendors whose route belongs to the given MCC, and the
        /// Status test drops every vendor not marked 'Active'. For example, a vendor on a route of
        /// MCC 3 with Status 'Inactive' is not returned for MCCID 3.
        /// </summary>
        public DataTable SyncVendor(int MCCID)
        {
            try
            {
                ConnectionClassWeb con = new ConnectionClassWeb();
                con.OpenConnection();
                SqlCommand cmd = new SqlCommand("select * from tblVendor where Status='Active' and RouteID in (select RouteID from tblRoute where MCCID=@MCCID)", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@MCCID", MCCID);
                SqlDataAdapter ad = new SqlDataAdapter();
                ad.SelectCommand = cmd;
                DataSet dset = new DataSet();
                ad.Fill(dset);
                con.CloseConnection();
                return dset.Tables[0];
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns only the server expense types whose Status is 'Active', with all of their
        /// columns. Returns null on failure.
        /// </summary>
        public DataTable SyncExpenseType()
        {
            try
            {
                ConnectionClassWeb con = new ConnectionClassWeb();
                con.OpenConnection();
                SqlCommand cmd = new SqlCommand("select * from tblExpenseType where Status='Active'", con.connect);
                cmd.CommandType = CommandType.Text;
                SqlDataAdapter ad = new SqlDataAdapter();
                ad.SelectCommand = cmd;
                DataSet dset = new DataSet();
                ad.Fill(dset);
                con.CloseConnection();
                return dset.Tables[0];
            }
            catch (Exception e)
            {
                return null;
            }
        }
        
        
        /// <summary>
        /// Inserts a vendor under an explicit ID. The joins further down match DetailInfo.VendorID
        /// and Amount.VendorID against Vendor.ID, so the id given here is the one later entries
        /// refer to.
        /// </summary>
        public bool AddVendor(int ID, string VendorName, string BankName, string IFSCCode, string AccountNo, string BranchName, int RouteID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand cmd = new OleDbCommand("insert into Vendor (ID,VendorName,BankName,IFSCCode,AccountNo,BranchName,RouteID)values (@ID,@VendorName,@BankName,@IFSCCode,@AccountNo,@BranchName,@RouteID)", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.Parameters.AddWithValue("@VendorName", (VendorName));
                cmd.Parameters.AddWithValue("@BankName", (BankName));
                cmd.Parameters.AddWithValue("@IFSCCode", (IFSCCode));
                cmd.Parameters.AddWithValue("@AccountNo", (AccountNo));
                cmd.Parameters.AddWithValue("@BranchName", (BranchName));
                cmd.Parameters.AddWithValue("@RouteID", (RouteID));
                cmd.CommandType = CommandType.Text;
                // The connection is opened only after the command has been built. The command
                // already references con.connect, so opening it now is enough for ExecuteNonQuery.
                con.OpenConnection();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }

        }
        /// <summary>
        /// Stores one expense type locally under the caller's ID. FillAdvanceType later binds this
        /// table with ID as the value member, so the ID given here becomes the value selected in
        /// that combo box.
        /// </summary>
        public bool AddExpenseType(int ID, string ExpenseType)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand cmd = new OleDbCommand("insert into tblExpenseType (ID,ExpenseType)values (@ID,@ExpenseType)", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.Parameters.AddWithValue("@ExpenseType", (ExpenseType));
                cmd.CommandType = CommandType.Text;
                con.OpenConnection();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }

        }
        /// <summary>
        /// Binds every local Route row to the combo box. RouteName is shown and RouteID becomes
        /// SelectedValue, and the DropDownList style restricts the user to listed routes. If
        /// anything throws, the combo box keeps whatever it held before.
        /// </summary>
        public void FillLocation(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from Route", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                // The adapter's Fill opens the connection itself when it finds it closed and
                // closes it again afterward. That is why the table is still filled even though the
                // connection was closed above.
                adp2.Fill(dset2);
                con.CloseConnection();
                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "RouteName"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "RouteID"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception a)
            { }

        }
        /// <summary>
        /// Returns the RouteAddress of the given route. It returns an empty string for an unknown
        /// route, for a query error and for an address stored as empty or null, so an empty result
        /// has several possible causes.
        /// </summary>
        public string GetAddressHead2(int RouteID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [RouteAddress] from [Route] where RouteID=@RouteID", con.connect);
                cmd.Parameters.AddWithValue("@RouteID", RouteID);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string address = reader[0].ToString();
                    con.CloseConnection();
                    return address;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Returns the RouteName column for the route, not an address, even though the local
        /// variable is called address. It returns an empty string when no row matches or when the
        /// query throws.
        /// </summary>
        public string GetAddressHead1(int RouteID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [RouteName] from [Route] where RouteID=@RouteID", con.connect);
                cmd.Parameters.AddWithValue("@RouteID", RouteID);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string address = reader[0].ToString();
                    con.CloseConnection();
                    return address;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Returns the MCCID of the first local MCC row as text, or an empty string when the table
        /// is empty or unreadable.
        /// </summary>
        public string GetMCCID()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [MCCID] from [MCC]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string MCCID = reader[0].ToString();
                    con.CloseConnection();
                    return MCCID;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Reads the SyncOn flag of the first MCC row. A null or empty stored value is reported as
        /// "OFF", while a missing MCC row or an error gives an empty string, so "OFF" and "" mean
        /// different things to the caller.
        /// </summary>
        public string GetSMSStatus()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [SyncOn] from [MCC]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string Status = reader[0].ToString();
                    // A database null converts to an empty string through ToString, so a row with
                    // SyncOn never set also ends up here and is reported as "OFF".
                    if (Status == "") Status = "OFF";
                    con.CloseConnection();
                    return Status;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Without a WHERE clause, the update writes the status to every MCC row. It returns true
        /// even when the table is empty and nothing changed.
        /// </summary>
        public bool UpdateSMSStatus(string Status)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Update [MCC] set [SyncOn]=@Status", con.connect);
                cmd.Parameters.AddWithValue("@Status", Status);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes all rows of the local Location table. It returns true whether or not there was
        /// anything to delete, and false only if the statement throws.
        /// </summary>
        public bool DeleteLocation()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Delete from [Location]", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }


        /// <summary>
        /// Returns true when a Route row with exactly this RouteName already exists. It returns
        /// false when no row matches or when the query fails.
        /// </summary>
        public bool CheckRoute(string RouteName)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand(" select * from [Route] where RouteName=@RouteName", con.connect);
                cmd.Parameters.AddWithValue("@RouteName", (RouteName));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    reader.Close();
                    con.CloseConnection();
                    return true;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes every local vendor at once, as opposed to the DeleteVendor(int) overload below,
        /// which removes one vendor. Returns false only when the database rejects the statement.
        /// </summary>
        public bool DeleteVendor()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Delete from [Vendor]", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes every local expense type. FillAdvanceType shows an empty list until
        /// AddExpenseType puts rows back.
        /// </summary>
        public bool DeleteExpenseType()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Delete from [tblExpenseType]", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        
        #endregion

        #region Online Sync (Aldara)
        /// <summary>
        /// Returns the local DetailInfo rows of the current Location1.LocationID whose Sync flag is
        /// still 0, meaning rows not yet uploaded. An empty table means there is nothing to send,
        /// and null means the read failed.
        /// </summary>
        public DataTable GetCollectionDataForSync()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from [DetailInfo] where LocationID=@LocationID and Sync=0", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@LocationID", Location1.LocationID);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = cmd;
                dt.Fill(dset);
                con.CloseConnection();
                return dset;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Same pattern for ExpenseEntry: returns the unsent rows of the current location, or null
        /// on failure.
        /// </summary>
        public DataTable GetExpenseDataForSync()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from [ExpenseEntry] where LocationID=@LocationID and Sync=0", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@LocationID", Location1.LocationID);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = cmd;
                dt.Fill(dset);
                con.CloseConnection();
                return dset;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the unsent Amount rows. Here the table's RouteID column is compared with
        /// Location1.LocationID, so route and location share the same id value for advances.
        /// </summary>
        public DataTable GetAdvanceDataForSync()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from [Amount] where RouteID=@RouteID and Sync=0", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@RouteID", Location1.LocationID);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = cmd;
                dt.Fill(dset);
                con.CloseConnection();
                return dset;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Uploads one collection entry to the server's tblBulk table, storing Location1.LocationID
        /// in its RouteID column. Returns true once the insert has run, which is the signal for
        /// calling UpdateRecord(int) on the local row.
        /// </summary>
        public bool InsertCollectionDataForSync(int VendorID, string Shift, float QuantityLitre, float QuantityKG, float FAT, float CLR, string Type, string ActualDate)
        {
            try
            {
                // ActualDate must begin with a day/month/year date of ten characters. Text
                // beginning "07/11/" followed by a four-digit year Y becomes the parts 07, 11 and
                // Y. Text shorter than ten characters makes Substring throw, and the method
                // returns false.
                string Date = ActualDate.Substring(0, 10);
                string[] dSplit = Date.Split('/');

                ConnectionClassWeb con = new ConnectionClassWeb();
                con.OpenConnection();
                SqlCommand cmd = new SqlCommand("insert into [tblBulk] (RouteID,VendorID,Shift,QuantityLitre,QuantityKg,FAT,CLR,Type,ActualDate) values (@LocationID,@VendorID,@Shift,@QuantityLitre,@QuantityKg,@FAT,@CLR,@Type,@ActualDate)", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@LocationID", Location1.LocationID);
                cmd.Parameters.AddWithValue("@VendorID", VendorID);
                cmd.Parameters.AddWithValue("@Shift", Shift);
                cmd.Parameters.AddWithValue("@QuantityLitre", QuantityLitre);
                cmd.Parameters.AddWithValue("@QuantityKg", QuantityKG);
                cmd.Parameters.AddWithValue("@FAT", FAT);
                cmd.Parameters.AddWithValue("@CLR", CLR);
                cmd.Parameters.AddWithValue("@Type", Type);
                // The parts are reassembled as year-month-day, so the example above is sent as
                // "Y-11-07".
                cmd.Parameters.AddWithValue("@ActualDate", dSplit[2] + "-" + dSplit[1] + "-" + dSplit[0]);
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Uploads one expense entry to the server's tblExpense table. Every figure arrives as text
        /// and is passed on unchanged, and the current Location1.LocationID goes into RouteID. The
        /// date in ActualDate is reordered in the same day/month/year to year-month-day way as in
        /// the collection upload.
        /// </summary>
        public bool InsertExpenseDataForSync(string ActualDate, string Shift, string TotalKGFat, string TotalCLR, string NoOfRecord, string MeterReading,
            string DGReading, string TankerOnDG, string DieselStock, string YesterdayStock, string DieselPurchase, string TotalQty)
        {
            try
            {
                string Date = ActualDate.Substring(0, 10);
                string[] dSplit = Date.Split('/');

                ConnectionClassWeb con = new ConnectionClassWeb();
                con.OpenConnection();
                SqlCommand cmd = new SqlCommand("insert into [tblExpense] (RouteID,Date,Shift,NoOfRecord,TotalQty,TotalKGFat,TotalCLR,MeterReading,DGReading,TankerOnDG,DieselStock,YesterdayStock,DieselPurchase) values (@Location,@Date,@Shift,@NoOfRecord,@TotalQty,@TotalKGFat,@TotalCLR,@MeterReading,@DGReading,@TankerOnDG,@DieselStock,@YesterdayStock,@DieselPurchase)", con.connect);
                cmd.CommandType = CommandType.Text;
                // SqlClient binds parameters by name, so in the server inserts the order of these
                // calls does not need to match the SQL. For instance, @Date is added after
                // @MeterReading.
                cmd.Parameters.AddWithValue("@Location", Location1.LocationID);
                cmd.Parameters.AddWithValue("@Shift", Shift);
                cmd.Parameters.AddWithValue("@NoOfRecord", NoOfRecord);
                cmd.Parameters.AddWithValue("@TotalQty", TotalQty);
                cmd.Parameters.AddWithValue("@TotalKGFat", TotalKGFat);
                cmd.Parameters.AddWithValue("@TotalCLR", TotalCLR);
                cmd.Parameters.AddWithValue("@MeterReading", MeterReading);
                cmd.Parameters.AddWithValue("@Date", dSplit[2] + "-" + dSplit[1] + "-" + dSplit[0]);
                cmd.Parameters.AddWithValue("@DGReading", DGReading);
                cmd.Parameters.AddWithValue("@TankerOnDG", TankerOnDG);
                cmd.Parameters.AddWithValue("@DieselStock", DieselStock);
                cmd.Parameters.AddWithValue("@YesterdayStock", YesterdayStock);
                cmd.Parameters.AddWithValue("@DieselPurchase", DieselPurchase);
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Uploads one advance to tblAdvanceMoneySummary. The two date strings are handled
        /// differently: SaveDate is split on '-' and rejoined in the same order, while TakenDate is
        /// read as day/month/year and reversed.
        /// </summary>
        public bool InsertAdvanceMoneyDataForSync(string SaveDate, string TakenDate, string Amount, string Description, string VendorID,int Installment)
        {
            try
            {
                string Date = SaveDate.Substring(0, 10);
                // For a SaveDate whose first ten characters are three dash-separated parts A-B-C,
                // the value sent is A-B-C unchanged. If SaveDate contains no dash, dSplit has a
                // single element, indexing it throws, and the method returns false.
                string[] dSplit = Date.Split('-');
                string Date1 = TakenDate.Substring(0, 10);
                string[] dSplit1 = Date1.Split('/');
                ConnectionClassWeb con = new ConnectionClassWeb();
                con.OpenConnection();
                SqlCommand cmd = new SqlCommand("insert into [tblAdvanceMoneySummary] (RouteID,Amount,TakenDate,Description,VendorID,SaveDate,Installment) values (@RouteID,@Amount,@TakenDate,@Description,@VendorID,@SaveDate,@Installment)", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@RouteID", Location1.LocationID);
                cmd.Parameters.AddWithValue("@Amount", (Amount));
                cmd.Parameters.AddWithValue("@TakenDate", dSplit1[2] + "-" + dSplit1[1] + "-" + dSplit1[0]);
                cmd.Parameters.AddWithValue("@Description", Description);
                cmd.Parameters.AddWithValue("@VendorID", VendorID);
                cmd.Parameters.AddWithValue("@SaveDate", dSplit[0] + "-" + dSplit[1] + "-" + dSplit[2]);
                cmd.Parameters.AddWithValue("@Installment", Installment);
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Marks one DetailInfo row as uploaded. Call it only after InsertCollectionDataForSync has
        /// returned true for that row. A row marked 1 is no longer returned by
        /// GetCollectionDataForSync and so is never sent again.
        /// </summary>
        public bool UpdateRecord(int ID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Update [detailInfo] set [Sync]=1 where ID=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Marks one ExpenseEntry row as sent. Pair it with a successful InsertExpenseDataForSync
        /// for the same row, for the same reason as UpdateRecord.
        /// </summary>
        public bool UpdateRecordExpense(int ID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Update [ExpenseEntry] set [Sync]=1 where ID=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Marks one Amount row as sent, so GetAdvanceDataForSync stops returning it. Returns true
        /// even when no row has that ID.
        /// </summary>
        public bool UpdateRecordAdvanceMoney(int ID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Update [Amount] set [Sync]=1 where ID=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        
        
        
        #endregion
        #region Vendor
        /// <summary>
        /// Despite its name, this checks by ID. It returns true when a Vendor row with that ID
        /// exists and false when none exists or the query fails.
        /// </summary>
        public bool CheckVendorName(int VendorID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand(" select * from [Vendor] where ID=@VendorID", con.connect);
                cmd.Parameters.AddWithValue("@VendorID", (VendorID));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    reader.Close();
                    con.CloseConnection();
                    return true;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }
        #endregion

        #region Sign In 
        /// <summary>
        /// Writes the new password for the user whose name is in the static Form1.UserName, so that
        /// value must be set before this is called. The affected row count is ignored, so the
        /// method returns true even when no User row matched.
        /// </summary>
        public bool ChangePassword(string Password)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                string UserName = Form1.UserName;
                OleDbCommand cmd = new OleDbCommand("UPDATE [User] set [Password]=@Password where [UserName]=@User", con.connect);
                cmd.Parameters.AddWithValue("@Password", (Password));
                cmd.Parameters.AddWithValue("@User", (UserName));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads the stored password of the user named in Form1.UserName. It returns an empty
        /// string for an unknown user, for an error and for a password stored as empty.
        /// </summary>
        public string GetPassword()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                string UserName = Form1.UserName;
                OleDbCommand cmd = new OleDbCommand("select Password from [User] where [UserName]=@User", con.connect);
                cmd.Parameters.AddWithValue("@User", (UserName));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string Password = reader[0].ToString();
                    con.CloseConnection();
                    return Password;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        #endregion

        #region vendor 1
        /// <summary>
        /// This overload inserts a vendor without ID or RouteID, so ID is left to the table and
        /// RouteID to its default. Because GRID_Vendor filters on RouteID, such a vendor only
        /// appears there if that default equals the route being shown.
        /// </summary>
        public bool AddVendor(string VendorName, string BankName, string IFSCCode, string AccountNo, string BranchName)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand cmd = new OleDbCommand("insert into Vendor (VendorName,BankName,IFSCCode,AccountNo,BranchName)values (@VendorName,@BankName,@IFSCCode,@AccountNo,@BranchName)", con.connect);
                cmd.Parameters.AddWithValue("@VendorName", (VendorName));
                cmd.Parameters.AddWithValue("@BankName", (BankName));
                cmd.Parameters.AddWithValue("@IFSCCode", (IFSCCode));
                cmd.Parameters.AddWithValue("@AccountNo", (AccountNo));
                cmd.Parameters.AddWithValue("@BranchName", (BranchName));
                cmd.CommandType = CommandType.Text;
                con.OpenConnection();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }

        }

        /// <summary>
        /// Updates name and bank details of the vendor with the given ID, leaving RouteID
        /// unchanged. The parameters are added in the SET order (name, bank, account, IFSC, branch)
        /// followed by ID, matching the positional placeholders.
        /// </summary>
        public bool UpdateVendor(string VendorName, int ID, string BankName, string IFSCCode, string AccountNo, string BranchName)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand cmd = new OleDbCommand("update [Vendor] set [VendorName]=@VendorName,[BankName]=@BankName,[AccountNo]=@AccountNo,[IFSCCode]=@IFSCCode,[BranchName]=@BranchName where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@VendorName", (VendorName));
                cmd.Parameters.AddWithValue("@BankName", (BankName));
                cmd.Parameters.AddWithValue("@AccountNo", (AccountNo));
                cmd.Parameters.AddWithValue("@IFSCCode", (IFSCCode));
                cmd.Parameters.AddWithValue("@BranchName", (BranchName));
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.CommandType = CommandType.Text;
                con.OpenConnection();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }

        }
        /// <summary>
        /// Removes the single vendor with this ID. Collection and advance rows that refer to the
        /// vendor are not touched here.
        /// </summary>
        public bool DeleteVendor(int ID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand cmd = new OleDbCommand("Delete * from [Vendor]  where [ID]=@ID ", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.CommandType = CommandType.Text;
                con.OpenConnection();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }

        }
        /// <summary>
        /// Shows the vendors of one route in the grid. When the route has no vendors, the grid is
        /// left bound to whatever it showed before instead of being cleared.
        /// </summary>
        public void GRID_Vendor(DataGridView dataGridView1,int RouteID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select * from Vendor where RouteID=@RouteID", con.connect);
                mcmd1.Parameters.AddWithValue("@RouteID", RouteID);
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                }
                con.CloseConnection();
            }
            catch (Exception a) { }

        }

        #endregion

        #region Detail Info 
        /// <summary>
        /// Lists one vendor's DetailInfo entries with the newest SaveDate first. As in the other
        /// grid loaders, an empty result leaves the previous grid contents in place.
        /// </summary>
        public void Grid_Data(int ID, DataGridView dataGridView1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select [ID], [Type], [SaveDate], [Shift] ,[Quantity],[Amount] from [DetailInfo] where [VendorID]=@ID order by [SaveDate] desc", con.connect);
                mcmd1.Parameters.AddWithValue("@ID", (ID));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Lists the current location's entries, newest ID first, with the vendor name taken from
        /// Vendor. The inner join drops any entry whose VendorID has no Vendor row, and the Sync
        /// column shows which rows have been uploaded.
        /// </summary>
        public void Grid_DataDefault(DataGridView dataGridView1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select x.[ID], x.[Type], x.[SaveDate], x.[Shift],y.[VendorName] ,x.[QuantityLitre],x.[QuantityKg] ,x.[FAT], x.[CLR],x.[Sync] from [DetailInfo] as x inner join [Vendor] as y on x.[VendorID]=y.[ID] WHERE x.LocationID=@LocationID order by [x].[ID] desc ", con.connect);
                mcmd1.CommandType = CommandType.Text;
                mcmd1.Parameters.AddWithValue("@LocationID", Location1.LocationID);
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Binds all vendors to the combo box with an extra "Select" row inserted at index 0. The
        /// placeholder's ID of "0" lets callers treat SelectedValue 0 as "no vendor chosen".
        /// </summary>
        public void FillVendorName(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from Vendor", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();
                DataRow dr = dset2.NewRow();
                dr["VendorName"] = "Select";
                // Assigning the string "0" lets the DataRow convert it to the ID column's type, so
                // the placeholder holds the same kind of value as real IDs.
                dr["ID"] = "0";
                dset2.Rows.InsertAt(dr, 0);
                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "VendorName"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "ID"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                ComboBox1.Items.Add("");
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Returns the Vendor rows with this ID, normally one row or none. On failure it returns a
        /// new empty table rather than null, so callers only need to check Rows.Count.
        /// </summary>
        public DataTable FillTextVendor(int ID)
        {
            DataTable dset2;
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from [Vendor] where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                dset2 = new DataTable();
                con.OpenConnection();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();
                return dset2;
            }
            catch (Exception a)
            {
                dset2 = new DataTable();
                return dset2;
            }
        }
        /// <summary>
        /// Binds the Shift table with ShiftName as both the shown text and the value. SelectedValue
        /// is therefore the shift name string that is stored in DetailInfo.Shift.
        /// </summary>
        public void FillShift(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from Shift", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();
                
                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "ShiftName"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "ShiftName"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Binds tblCalType, showing CalType and returning CalVal as SelectedValue.
        /// </summary>
        public void FillCalType(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from tblCalType", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();

                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "CalType"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "CalVal"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Looks up a rate in a grid table that has one row per FAT value and one column per whole
        /// CLR value. For example, CLR "26" with FatAmt "4.5" runs select [26CLR] ... where
        /// [FAT]=4.5 and returns that cell as text.
        /// </summary>
        public string GetCaldeliaRate(string CLR, string FatAmt)
        {
            try
            {
                int clrValue;
                // The CLR must parse as a whole number. Text such as "26.5" or "" returns an empty
                // string before any database work is done.
                if (!int.TryParse(CLR, out clrValue))
                    return "";
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                // A column name cannot be passed as a parameter, so it is built into the SQL text.
                // Only the parsed integer goes in, never the caller's raw string. The insert below
                // creates columns 22CLR to 30CLR only, so a CLR outside 22 to 30 makes the query
                // throw and the method returns an empty string.
                OleDbCommand cmd = new OleDbCommand("select [" + clrValue + "CLR] from [CaldeliaRate] where [FAT]=@BaseRate", con.connect);
                cmd.Parameters.AddWithValue("@BaseRate", FatAmt);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string Rate = reader[0].ToString();
                    con.CloseConnection();
                    return Rate;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Binds the Type table ordered by MilkType descending, with MilkType as both the shown
        /// text and the value, so the first type in that order is selected initially.
        /// </summary>
        public void FillType(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from Type order by MilkType desc", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();

                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "MilkType"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "MilkType"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Binds AmountType with its Type column as both the shown text and the value.
        /// </summary>
        public void FillAmountType(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from AmountType", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();

                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "Type"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "Type"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Returns CutOffRate from the first SM row as text, or an empty string when the table is
        /// empty or the query fails.
        /// </summary>
        public string GetCutOffSM()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [CutOffRate] from [SM]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string CutOff = reader[0].ToString();
                    con.CloseConnection();
                    return CutOff;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Returns CutOfMark from its own single-value table, which is separate from the SM and WM
        /// cut-off rates.
        /// </summary>
        public string GetCutRate()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [CutOfMark] from [AldaraCutOff]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string CutOff = reader[0].ToString();
                    con.CloseConnection();
                    return CutOff;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Writes only the SM row with ID 1, while GetCutOffSM reads whichever row comes first. The
        /// two agree only when row 1 is the sole row. If no row has ID 1, nothing changes and true
        /// is still returned.
        /// </summary>
        public bool UpdateCutOffSM(string CutOff)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("UPDATE [SM] set [CutOffRate]=@CutOff where [ID]=1", con.connect);
                cmd.Parameters.AddWithValue("@CutOff", (CutOff));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns BaseRate from the first SM row. This is paired with UpdateBaseRateSM, which
        /// writes row ID 1.
        /// </summary>
        public string GetBaseRateSM()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [BaseRate] from [SM]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string BaseRate = reader[0].ToString();
                    con.CloseConnection();
                    return BaseRate;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Sets BaseRate on SM row 1 only. The value is stored as passed, as text. Returns true
        /// even if no row has ID 1.
        /// </summary>
        public bool UpdateBaseRateSM(string BaseRate)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("UPDATE [SM] set [BaseRate]=@BaseRate where [ID]=1", con.connect);
                cmd.Parameters.AddWithValue("@BaseRate", (BaseRate));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// The WM counterpart of GetCutOffSM: returns the first WM row's CutOffRate, or an empty
        /// string.
        /// </summary>
        public string GetCutOffWM()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [CutOffRate] from [WM]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string CutOff = reader[0].ToString();
                    con.CloseConnection();
                    return CutOff;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// The WM counterpart of UpdateCutOffSM: writes only row ID 1 and returns true whether or
        /// not that row exists.
        /// </summary>
        public bool UpdateCutOffWM(string CutOff)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("UPDATE [WM] set [CutOffRate]=@CutOff where [ID]=1", con.connect);
                cmd.Parameters.AddWithValue("@CutOff", (CutOff));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the first WM row's BaseRate as text.
        /// </summary>
        public string GetBaseRateWM()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [BaseRate] from [WM]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string BaseRate = reader[0].ToString();
                    con.CloseConnection();
                    return BaseRate;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Sets BaseRate on WM row 1 only. Returns false only when the update throws.
        /// </summary>
        public bool UpdateBaseRateWM(string BaseRate)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("UPDATE [WM] set [BaseRate]=@BaseRate where [ID]=1", con.connect);
                cmd.Parameters.AddWithValue("@BaseRate", (BaseRate));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Inserts a collection entry with Sync fixed at 0, so GetCollectionDataForSync will offer
        /// it for upload. Unlike most methods here, the location comes from the LocationID argument
        /// rather than from Location1.
        /// </summary>
        public bool InsertSMRecord(DateTime SaveDate, string Shift, int VendorID, string QuantityLitre, string QuantityKg, string FAT, string CLR, string Type,int LocationID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("insert into [DetailInfo] ([SaveDate],[Shift],[VendorID],[QuantityLitre],[QuantityKg],[FAT],[CLR],[Type],[LocationID],[Sync]) values(@SaveDate,@Shift,@VendorID,@QuantityLitre,@QuantityKg,@FAT,@CLR,@Type,@LocationID,0)", con.connect);
                cmd.Parameters.AddWithValue("@SaveDate", (SaveDate));
                cmd.Parameters.AddWithValue("@Shift", (Shift));
                cmd.Parameters.AddWithValue("@VendorID", (VendorID));
                cmd.Parameters.AddWithValue("@QuantityLitre", (QuantityLitre));
                cmd.Parameters.AddWithValue("@QuantityKg", (QuantityKg));
                cmd.Parameters.AddWithValue("@FAT", (FAT));
                cmd.Parameters.AddWithValue("@CLR", (CLR));
                cmd.Parameters.AddWithValue("@Type", (Type));
                cmd.Parameters.AddWithValue("@LocationID", (LocationID));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Edits an existing entry's shift, quantities, fat, CLR and type by ID. It leaves
        /// SaveDate, VendorID, LocationID and Sync as they were.
        /// </summary>
        public bool UpdateRecord(int ID, string Shift, string QuantityLitre, string QuantityKg, string FAT, string CLR, string Type)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("update [DetailInfo] set [Shift]=@Shift,[QuantityLitre]=@QuantityLitre,[QuantityKg]=@QuantityKg,[FAT]=@FAT,[CLR]=@CLR,[Type]=@Type where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@Shift", (Shift));
                cmd.Parameters.AddWithValue("@QuantityLitre", (QuantityLitre));
                cmd.Parameters.AddWithValue("@QuantityKg", (QuantityKg));
                cmd.Parameters.AddWithValue("@FAT", (FAT));
                cmd.Parameters.AddWithValue("@CLR", (CLR));
                cmd.Parameters.AddWithValue("@Type", (Type));
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the name of the vendor with this ID, or an empty string when there is no such
        /// vendor or the query fails.
        /// </summary>
        public string VendorName(int ID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [VendorName] from [Vendor] where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string VendorName = reader[0].ToString();
                    con.CloseConnection();
                    return VendorName;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Finds the vendor's ID by exact name within the current Location1.LocationID. If two
        /// vendors there share a name, the first row the database returns wins. It returns an empty
        /// string when nothing matches.
        /// </summary>
        public string VendorID(string VendorName)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [ID] from [Vendor] where [VendorName]=@VendorName and LocationID=@LocationID", con.connect);
                cmd.Parameters.AddWithValue("@VendorName", VendorName);
                cmd.Parameters.AddWithValue("@LocationID", Location1.LocationID);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string VendorID = reader[0].ToString();
                    con.CloseConnection();
                    return VendorID;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Loads one DetailInfo row into the entry form's controls. The combo boxes are set through
        /// SelectedValue, so they only change when a matching value is among their bound items.
        /// </summary>
        public void FILL_Control(int id, ComboBox cbType, ComboBox cbVendor, DateTimePicker dtPicker, ComboBox cbShift, TextBox txtquantity, TextBox txtFat, TextBox txtClr, TextBox txtrate, TextBox txtAmount)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from [DetailInfo] where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (id));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The reader is read by column position, so the controls follow DetailInfo's
                    // physical column order: 1 date, 2 shift, 3 vendor, 4 quantity, 6 fat, 7 CLR,
                    // 8 type, 12 rate. Reordering the table's columns changes what lands in each
                    // control.
                    cbType.SelectedValue = reader[8].ToString();
                    cbVendor.SelectedValue = reader[3].ToString();
                    dtPicker.Text = reader[1].ToString();
                    cbShift.SelectedValue = reader[2].ToString();
                    txtquantity.Text = reader[4].ToString();
                    txtFat.Text = reader[6].ToString();
                    txtClr.Text = reader[7].ToString();
                    txtrate.Text = reader[12].ToString();
                    // The fat box is editable only when the row's type is exactly "WM". Any other
                    // type disables it.
                    if (reader[8].ToString() == "WM")
                        txtFat.Enabled = true;
                    else
                        txtFat.Enabled = false;
                    con.CloseConnection();
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Loads one DetailInfo row into the modify form, again by column position. The vendor id
        /// goes into a text box as text, column 5 goes into the kilogram box and column 4 into the
        /// quantity label.
        /// </summary>
        public void FillModifyData(int id, ComboBox cbType, TextBox txtVendor, ComboBox cbShift, TextBox txtquantityKg,Label lblQty, TextBox txtFat, TextBox txtClr)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from [DetailInfo] where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (id));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    cbType.SelectedValue = reader[8].ToString();
                    txtVendor.Text = reader[3].ToString();
                    cbShift.SelectedValue = reader[2].ToString();
                    txtquantityKg.Text = reader[5].ToString();
                    lblQty.Text = reader[4].ToString();
                    txtFat.Text = reader[6].ToString();
                    txtClr.Text = reader[7].ToString();
                   con.CloseConnection();
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Lists one vendor's entries of one type between two dates, with both ends included, in
        /// date order. Unlike the other grid loaders, it clears the grid when nothing matches.
        /// </summary>
        public void Grid_Special(int ID, string TYPE, DataGridView dataGridView1, DateTime DATE1, DateTime DATE2)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select [ID], [SaveDate],[Quantity],[FAT],[CLR],[RATE],[Amount] from [DetailInfo] where [VendorID]=@ID and [TYPE]=@TYPE and [SAVEDATE] between @DATE1 and @DATE2 order by [SAVEDATE]", con.connect);
                mcmd1.Parameters.AddWithValue("@ID", (ID));
                mcmd1.Parameters.AddWithValue("@TYPE", (TYPE));
                mcmd1.Parameters.AddWithValue("@DATE1", (DATE1));
                mcmd1.Parameters.AddWithValue("@DATE2", (DATE2));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                }
                else
                {
                    dataGridView1.DataSource = null;
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Stores a rate and amount on one entry, both as text, leaving every other column as it
        /// was.
        /// </summary>
        public bool UpdateRecordSpecial(int ID, string Rate, string Amount)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("update [DetailInfo] set [Rate]=@Rate,[Amount]=@Amount where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@Rate", Rate);
                cmd.Parameters.AddWithValue("@Amount", Amount);
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes one DetailInfo entry by ID. Returns true even when no row had that ID.
        /// </summary>
        public bool DeleteRecord(int ID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Delete from [DetailInfo] where [ID]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        #endregion

        #region Address 
        /// <summary>
        /// Returns the vendor name only when the vendor with this ID is on the given route. The
        /// same ID on another route yields an empty string.
        /// </summary>
        public string GetVendorName1(int ID,int LocationID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select VendorName from [Vendor] where ID=@ID and RouteID=@LocationID", con.connect);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LocationID", LocationID);
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string VendorName = reader[0].ToString();
                    con.CloseConnection();
                    return VendorName;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Copies Header1 and Header2 of the first Address row into the two text boxes. With no
        /// row, or on error, the boxes keep their text.
        /// </summary>
        public void GetAddress(TextBox Head1, TextBox Head2)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [Header1],[Header2] from [Address]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    Head1.Text = reader[0].ToString();
                    Head2.Text = reader[1].ToString();
                    con.CloseConnection();
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                }
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Updates both headers on every Address row, since there is no WHERE clause.
        /// </summary>
        public bool UpdateAddress(string Head1,string Head2)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("update [Address] set [Header1]=@Header1,[Header2]=@Header2", con.connect);
                cmd.Parameters.AddWithValue("@Header1", Head1);
                cmd.Parameters.AddWithValue("@Header2", Head2);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        #endregion

        #region Advance Money
        /// <summary>
        /// Sums the vendor's Amount rows that are still 'Pending' and of type 'Given'.
        /// </summary>
        public string GetAmountGiven(int VendorID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select sum([Amount]) from [Amount] where [VendorID]=@ID and Status='Pending' and AmountType='Given'", con.connect);
                cmd.Parameters.AddWithValue("@ID", VendorID);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string amountGiven = reader[0].ToString();
                    con.CloseConnection();
                    // SUM over no matching rows yields a database null, which ToString turns into
                    // "", so it becomes "0". An empty string is therefore returned only after an
                    // error.
                    if (amountGiven == "")
                        amountGiven = "0";
                    return amountGiven;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Same total for 'Taken' rows that are still pending. No matching rows gives "0" and a
        /// failure gives "".
        /// </summary>
        public string GetAmountTaken(int VendorID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select sum([Amount]) from [Amount] where [VendorID]=@ID and Status='Pending' and AmountType='Taken'", con.connect);
                cmd.Parameters.AddWithValue("@ID", VendorID);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string amountTaken = reader[0].ToString();
                    con.CloseConnection();
                    if (amountTaken == "")
                        amountTaken = "0";
                    return amountTaken;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Same total for pending 'Interest' rows, with the same "0" and "" outcomes.
        /// </summary>
        public string GetAmountInterest(int VendorID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select sum([Amount]) from [Amount] where [VendorID]=@ID and Status='Pending' and AmountType='Interest'", con.connect);
                cmd.Parameters.AddWithValue("@ID", VendorID);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string amountInterest = reader[0].ToString();
                    con.CloseConnection();
                    if (amountInterest == "")
                        amountInterest = "0";
                    return amountInterest;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Records an advance for a vendor. The SaveDate argument is stored in TakenDate, while the
        /// SaveDate column gets the current date and time and ActualSaveDate gets today as
        /// dd/MM/yyyy text. Sync starts at 0 so GetAdvanceDataForSync picks the row up.
        /// </summary>
        public bool InsertAmount(string SaveDate, int VendorID, string Amount, string Description,int Installment,int ExpenseID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("insert into [Amount] ([VendorID],[SaveDate],[AmountAdvance],[Description],[Sync],[TakenDate],[RouteID],[ActualSaveDate],[Installment],[ExpenseID]) values(@VendorID,@SaveDate,@AmountAdvance,@Description,@Sync,@TakenDate,@LocationID,@ActualSaveDate,@Installment,@ExpenseID)", con.connect);
                cmd.Parameters.AddWithValue("@VendorID", (VendorID));
                cmd.Parameters.AddWithValue("@SaveDate", DateTime.Now);
                cmd.Parameters.AddWithValue("@AmountAdvance", (Amount));
                cmd.Parameters.AddWithValue("@Description", (Description));
                cmd.Parameters.AddWithValue("@Sync", 0);
                cmd.Parameters.AddWithValue("@TakenDate", SaveDate);
                // RouteID receives Location1.LocationID converted to an integer. A LocationID that
                // is not numeric makes Convert throw, so nothing is inserted and the method
                // returns false.
                cmd.Parameters.AddWithValue("@LocationID", Convert.ToInt32 (Location1.LocationID));
                cmd.Parameters.AddWithValue("@ActualSaveDate", DateTime.Now.ToString("dd/MM/yyyy"));
                cmd.Parameters.AddWithValue("@Installment", Installment);
                cmd.Parameters.AddWithValue("@ExpenseID", ExpenseID);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Lists all advances of a vendor, newest SaveDate first. An empty result leaves the grid
        /// unchanged.
        /// </summary>
        public void GridAmount(int ID, DataGridView dataGridView1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select [SaveDate],[TakenDate],[AmountAdvance],[Description],[Installment],[Sync] from [Amount] where [VendorID]=@ID order by [SaveDate] desc", con.connect);
                mcmd1.Parameters.AddWithValue("@ID", (ID));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }

        /// <summary>
        /// Sets Status to 'Closed' on every Amount row of the vendor. After this, GetAmountGiven,
        /// GetAmountTaken and GetAmountInterest, which count only 'Pending' rows, return "0" for
        /// that vendor.
        /// </summary>
        public bool UpdateAccount(int VendorID)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("UPDATE [Amount] set [Status]='Closed' where [VendorID]=@VendorID", con.connect);
                cmd.Parameters.AddWithValue("@VendorID", (VendorID));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        #endregion

        #region Caldelia Rate
        /// <summary>
        /// Adds one FAT row to the CLR rate grid, with one rate per CLR column from 22 to 30. These
        /// are the only columns the lookup by CLR can find.
        /// </summary>
        public bool InsertCaldeliaRate(string FAT, string CLR22, string CLR23, string CLR24, string CLR25, string CLR26, string CLR27, string CLR28, string CLR29, string CLR30)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("insert into [CaldeliaRate] ([FAT],[22CLR],[23CLR],[24CLR],[25CLR],[26CLR],[27CLR],[28CLR],[29CLR],[30CLR]) values(@FAT,@22CLR,@23CLR,@24CLR,@25CLR,@26CLR,@27CLR,@28CLR,@29CLR,@30CLR)", con.connect);
                cmd.Parameters.AddWithValue("@FAT", (FAT));
                cmd.Parameters.AddWithValue("@22CLR", (CLR22));
                cmd.Parameters.AddWithValue("@23CLR", (CLR23));
                cmd.Parameters.AddWithValue("@24CLR", (CLR24));
                cmd.Parameters.AddWithValue("@25CLR", (CLR25));
                cmd.Parameters.AddWithValue("@26CLR", (CLR26));
                cmd.Parameters.AddWithValue("@27CLR", (CLR27));
                cmd.Parameters.AddWithValue("@28CLR", (CLR28));
                cmd.Parameters.AddWithValue("@29CLR", (CLR29));
                cmd.Parameters.AddWithValue("@30CLR", (CLR30));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        public bool UpdateCaldeliaRate(string FAT, string CLR22, string CLR23, string CLR24, string CLR25, string CLR26, string CLR27, string CLR28, string CLR29, string CLR30)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("Update [CaldeliaRate] set [22CLR]=@22CLR, [23CLR]=@23CLR,[24CLR]=@24CLR,[25CLR]=@25CLR,[26CLR]=@26CLR,[27CLR]=@27CLR,[28CLR]=@28CLR,[29CLR]=@29CLR,[30CLR]=@30CLR where [FAT]=@FAT", con.connect);
                cmd.Parameters.AddWithValue("@22CLR", (CLR22));
                cmd.Parameters.AddWithValue("@23CLR", (CLR23));
                cmd.Parameters.AddWithValue("@24CLR", (CLR24));
                cmd.Parameters.AddWithValue("@25CLR", (CLR25));
                cmd.Parameters.AddWithValue("@26CLR", (CLR26));
                cmd.Parameters.AddWithValue("@27CLR", (CLR27));
                cmd.Parameters.AddWithValue("@28CLR", (CLR28));
                cmd.Parameters.AddWithValue("@29CLR", (CLR29));
                cmd.Parameters.AddWithValue("@30CLR", (CLR30));
                cmd.Parameters.AddWithValue("@FAT", (FAT));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the rate row for this FAT value. Returns true even when no such row existed.
        /// </summary>
        public bool DeleteCaldeliaRate(string FAT)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand cmd = new OleDbCommand("Delete * from [CaldeliaRate]  where [FAT]=@ID ", con.connect);
                cmd.Parameters.AddWithValue("@ID", (FAT));
                cmd.CommandType = CommandType.Text;
                con.OpenConnection();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception a)
            {
                return false;
            }
        }
        /// <summary>
        /// Shows the whole rate grid ordered by FAT. An empty table leaves the grid as it was.
        /// </summary>
        public void GridCaldeliaRate(DataGridView dataGridView1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select [FAT] ,[22CLR],[23CLR],[24CLR],[25CLR],[26CLR],[27CLR],[28CLR],[29CLR],[30CLR] from [CaldeliaRate] order by [FAT]", con.connect);
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// The select lists 22CLR last, so reader index 9 goes to txt22 and indexes 1 to 8 go to
        /// the 23 to 30 boxes. Changing the column list requires moving these indexes with it.
        /// </summary>
        public void FILL_Control_CaldeliaRate(string id, TextBox txtFat, TextBox txt22, TextBox txt23, TextBox txt24, TextBox txt25, TextBox txt26, TextBox txt27, TextBox txt28, TextBox txt29, TextBox txt30)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [FAT] ,[23CLR],[24CLR],[25CLR],[26CLR],[27CLR],[28CLR],[29CLR],[30CLR],[22CLR] from [CaldeliaRate] where [FAT]=@ID", con.connect);
                cmd.Parameters.AddWithValue("@ID", (id));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    txtFat.Text = reader[0].ToString();
                    txt23.Text = reader[1].ToString();
                    txt24.Text = reader[2].ToString();
                    txt25.Text = reader[3].ToString();
                    txt26.Text = reader[4].ToString();
                    txt27.Text = reader[5].ToString();
                    txt28.Text = reader[6].ToString();
                    txt29.Text = reader[7].ToString();
                    txt30.Text = reader[8].ToString();
                    txt22.Text = reader[9].ToString();
                    con.CloseConnection();
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                }
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #region Report
        /// <summary>
        /// Returns every entry whose SaveDate lies between the two dates, both included, in ID
        /// order, ready for export. Returns null on failure.
        /// </summary>
        public DataTable GenerateExcel(DateTime DATE1, DateTime DATE2)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select [SaveDate],[Shift],[VendorID],[Quantity],[FAT],[CLR],[RATE],[Amount],[Type] from [DetailInfo] where [SAVEDATE] between @DATE1 and @DATE2 order by [ID]", con.connect);
                mcmd1.Parameters.AddWithValue("@DATE1", (DATE1));
                mcmd1.Parameters.AddWithValue("@DATE2", (DATE2));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                con.CloseConnection();
                return dset;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Despite the name, this totals the vendor's 'Taken' Amount rows whose SaveDate falls in
        /// the range.
        /// </summary>
        public int GetGivenAmt(int ID, DateTime Date1, DateTime Date2)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select sum([Amount]) from [Amount] where [VendorID]=@ID and [AmountType]='Taken' and [SAVEDATE] between @DATE1 and @DATE2", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.Parameters.AddWithValue("@DATE1", (Date1));
                cmd.Parameters.AddWithValue("@DATE2", (Date2));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The sum is converted through its text form. "250" gives 250, but no matching
                    // rows gives "" and a fractional total such as "250.5" cannot be parsed as an
                    // integer. Both cases throw, and the method returns 0.
                    int amount = Convert.ToInt32(reader[0].ToString());
                    con.CloseConnection();
                    return amount;
                }

                con.CloseConnection();
                return 0;
            }
            catch (Exception e)
            {
                return 0;
            }
        }
        /// <summary>
        /// Totals the vendor's 'Store Article' Amount rows in the date range, with the same integer
        /// conversion and the same 0 result on empty or fractional totals.
        /// </summary>
        public int GetStoreAmt(int ID, DateTime Date1, DateTime Date2)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select sum([Amount]) from [Amount] where [VendorID]=@ID and [AmountType]='Store Article' and [SAVEDATE] between @DATE1 and @DATE2", con.connect);
                cmd.Parameters.AddWithValue("@ID", (ID));
                cmd.Parameters.AddWithValue("@DATE1", (Date1));
                cmd.Parameters.AddWithValue("@DATE2", (Date2));
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int amount = Convert.ToInt32(reader[0].ToString());
                    con.CloseConnection();
                    return amount;
                }
                con.CloseConnection();
                return 0;
            }
            catch (Exception e)
            {
                return 0;
            }
        }
        #endregion
        #region Expense
        /// <summary>
        /// Reads ProjectLocation from the first Address row while Location1.LocationID is
        /// temporarily set to "1".
        /// </summary>
        public string ProjectName()
        {
            // The current value is saved before the try block so that it can be restored on both
            // the normal path and the exception path.
            string LocationID = Location1.LocationID;
            try
            {
                Location1.LocationID="1";
                
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [ProjectLocation ] from [Address]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();

                // The saved LocationID is put back right after the query has executed, before the
                // row is read, so later code sees the caller's value again.
                Location1.LocationID = LocationID;
                if (reader.Read())
                {
                    string ProjectLocation = reader[0].ToString();
                    con.CloseConnection();
                    return ProjectLocation;
                }

                con.CloseConnection();
                return "";
            }
            catch (Exception e)
            {
                Location1.LocationID = LocationID;
                return "";
            }
        }

        /// <summary>
        /// Stores one shift's expense figures as text with Sync 0, so GetExpenseDataForSync will
        /// return the row until UpdateRecordExpense marks it.
        /// </summary>
        public bool SaveExpenseEntry(DateTime SaveDate, string Shift, string TotalKg, string TotalFat, string TotalClr, string NoOFRecord,
            string MeterReading,string DGReading,string TankeronDG,string DieselStock,string YesterdayClosingKGMilk,string DieselPurchaseQuality)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("insert into [ExpenseEntry] ([SaveDate],[Shift],[TotalKg],[TotalFat],[TotalClr],[NoOFRecord],[MeterReading],[DGReading],[TankeronDG],[DieselStock],[YesterdayClosingKGMilk],[DieselPurchaseQuality],[RouteID],[Sync]) values(@SaveDate,@Shift,@TotalKg,@TotalFat,@TotalClr,@NoOFRecord,@MeterReading,@DGReading,@TankeronDG,@DieselStock,@YesterdayClosingKGMilk,@DieselPurchaseQuality,@LocationID,@Sync)", con.connect);
                cmd.Parameters.AddWithValue("@SaveDate", (SaveDate));
                cmd.Parameters.AddWithValue("@Shift", (Shift));
                cmd.Parameters.AddWithValue("@TotalKg", (TotalKg));
                cmd.Parameters.AddWithValue("@TotalFat", (TotalFat));
                cmd.Parameters.AddWithValue("@TotalClr", (TotalClr));
                cmd.Parameters.AddWithValue("@NoOFRecord", (NoOFRecord));
                cmd.Parameters.AddWithValue("@MeterReading", (MeterReading));
                cmd.Parameters.AddWithValue("@DGReading", (DGReading));
                cmd.Parameters.AddWithValue("@TankeronDG", (TankeronDG));
                cmd.Parameters.AddWithValue("@DieselStock", (DieselStock));
                cmd.Parameters.AddWithValue("@YesterdayClosingKGMilk", (YesterdayClosingKGMilk));
                cmd.Parameters.AddWithValue("@DieselPurchaseQuality", (DieselPurchaseQuality));
                // The location goes into the RouteID column. GetExpenseDataForSync filters on a
                // LocationID column instead, so the stored rows must have that column set for the
                // upload to find them.
                cmd.Parameters.AddWithValue("@LocationID", (Location1.LocationID));
                cmd.Parameters.AddWithValue("@Sync", (0));
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Lists every ExpenseEntry row of every location, newest first. An empty table leaves the
        /// grid unchanged.
        /// </summary>
        public void GRID_ExpenseList(DataGridView dataGridView1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select * from ExpenseEntry order by ID desc", con.connect);
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }

        }
        #endregion 

        #region Login 
        /// <summary>
        /// Reads RateFrom from the Address table through a connection it builds itself instead of
        /// through ConnectionClass. The database file it opens depends on Location1.ProjectNameID
        /// and Location1.LocationID.
        /// </summary>
        public string GetRateFrom()
        {
            try
            {
                // Both static values must be set before this call. A different project or location
                // pair points the connection at a different database file.
                OleDbConnection connect = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=D:\\\\AldaraDairyDB-Secure\\\\AldaraDB-" + Location1.ProjectNameID + "\\AldaraDairy" + Location1.LocationID + ".accdb");
                connect.Open();
                OleDbCommand cmd = new OleDbCommand("select RateFrom from [Address]",connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string Rate = reader[0].ToString();
                    connect.Close();
                    return Rate;
                }
                else
                {
                    reader.Close();
                    connect.Close(); 
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Writes RateFrom on every Address row of the same project and location file that
        /// GetRateFrom reads. Returns false if the file cannot be opened.
        /// </summary>
        public bool UpdateRateFrom(string Value)
        {
            try
            {
                OleDbConnection connect = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=D:\\\\AldaraDairyDB-Secure\\\\AldaraDB-" + Location1.ProjectNameID + "\\AldaraDairy" + Location1.LocationID + ".accdb");
                connect.Open();
                OleDbCommand cmd = new OleDbCommand("UPDATE [Address] set [RateFrom]=@RateFrom", connect);
                cmd.Parameters.AddWithValue("@RateFrom", Value);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                connect.Close(); 
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        #endregion
        #region Check and overwrite Report Part
        #region Collection Sheet
        /// <summary>
        /// Returns the name stored in the first MCC row, or an empty string.
        /// </summary>
        public string MCCName()
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select [MCCName] from [MCC]", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string name = reader[0].ToString();
                    con.CloseConnection();
                    return name;
                }
                else
                {
                    reader.Close();
                    con.CloseConnection();
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Fills the collection sheet grid for one location, date and shift. Each row carries
        /// computed KgFat, SNF and KGSNF columns, and the label shows the row count. When nothing
        /// matches, both the grid and the label keep their old values.
        /// </summary>
        public void CollectionSheet(DataGridView dataGridView1, int LocationID, DateTime date, string  Shift,Label lblNo)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                // KgFat = FAT times kg divided by 100, and SNF = CLR/4 + FAT*0.2 + 0.70, each
                // rounded to two places. For FAT 4.0, CLR 28 and 100 kg: KgFat = 4.0, SNF = 7 +
                // 0.8 + 0.7 = 8.5, and KGSNF = 8.5 * 100 / 100 = 8.5.
                OleDbCommand mcmd1 = new OleDbCommand("select y.VendorName,x.QuantityLitre,x.QuantityKg ,x.FAT,x.CLR ,x.Type,round((x.FAT*x.QuantityKg)/100,2) as KgFat ,round((((x.CLR)/4)+((x.FAT)*.2)+0.70),2) as SNF,round(((((x.CLR)/4)+((x.FAT)*.2)+0.70)*(x.QuantityKg))/100,2) as KGSNF  from DetailInfo as x inner join Vendor as y on x.VendorID=y.ID  where x.LocationID=@LocationID and x.Savedate=@SaveDate and x.Shift=@Shift order by x.ID", con.connect);
                mcmd1.Parameters.AddWithValue("@LocationID", (LocationID));
                mcmd1.Parameters.AddWithValue("@SaveDate", (date));
                mcmd1.Parameters.AddWithValue("@Shift", (Shift));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                    lblNo.Text = "Total No- " +Convert.ToString( dset.Rows.Count);
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }
        #endregion
        /// <summary>
        /// Lists the advances of one route whose ActualSaveDate lies in the range, newest first,
        /// and writes the entry count and the total amount into the summary label.
        /// </summary>
        public void AdvanceMoneyReport(DateTime Date1, DateTime Date2, DataGridView dataGridView1,int LocationID,Label lblSummary)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select y.[VendorName],x.[AmountAdvance],x.[Description],x.[TakenDate],x.[Installment] from [Amount] as x inner Join [Vendor] as y on x.[VendorID]=y.[ID] where  x.[RouteID]=@RouteID and x.ActualSaveDate between @SaveDate1 and @SaveDate2 order by x.[ID] desc", con.connect);
                mcmd1.Parameters.AddWithValue("@RouteID", (LocationID));
                mcmd1.Parameters.AddWithValue("@SaveDate1", (Date1));
                mcmd1.Parameters.AddWithValue("@SaveDate2", (Date2));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    dataGridView1.DataSource = dset;
                    float TotAmount = 0;
                    for (int i = 0; i < dset.Rows.Count; i++)
                    {
                        // Each AmountAdvance is summed through its text form as a float. A null
                        // amount turns into "", which throws, and the method stops with the grid
                        // already bound and the label unchanged.
                        TotAmount = TotAmount + (float)Convert.ToDouble(dset.Rows[i]["AmountAdvance"].ToString()); 
                    }
                    // For three rows of 100, 250.5 and 50, the label reads "Total Entry : 3"
                    // followed by spaces and "Total Amount : 400.5".
                    lblSummary.Text = "Total Entry : " + dset.Rows.Count + "          Total Amount : " + TotAmount;
                }
                else
                {
                    // When no advance falls in the range, the label goes back to its plain
                    // "Summary" caption, but the grid keeps its previous rows.
                    lblSummary.Text = "Summary";
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }
        /// <summary>
        /// Writes the shift totals for one location and date into the four labels: litres,
        /// kilograms, kg of fat and kg of SNF, using the same formulas as CollectionSheet. It
        /// returns true only when a kilogram total exists.
        /// </summary>
        public bool CollectionSheetSum(Label txtQty,Label txtGt,Label txtSNF,int LocationID, DateTime date, string Shift, Label txtQtyL)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select sum(x.QuantityLitre) as QTYL ,sum(x.QuantityKg) as QTYKG,sum(round((x.FAT*x.QuantityKg)/100,2)) as KgFat ,sum(round(((((x.CLR)/4)+((x.FAT)*.2)+0.70)*(x.QuantityKg))/100,2)) as SNF  from DetailInfo as x where x.LocationID=@LocationID and x.Savedate=@SaveDate and x.Shift=@Shift", con.connect);
                mcmd1.Parameters.AddWithValue("@LocationID", (LocationID));
                mcmd1.Parameters.AddWithValue("@SaveDate", (date));
                mcmd1.Parameters.AddWithValue("@Shift", (Shift));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                // An aggregate query without GROUP BY always returns one row. When no entry
                // matches, every sum is null and shows as "", so the labels are blanked and the
                // check below returns false.
                if (dset.Rows.Count > 0)
                {
                    txtQty.Text = dset.Rows[0]["QTYKG"].ToString();
                    txtGt.Text = dset.Rows[0]["KgFat"].ToString();
                    txtSNF.Text = dset.Rows[0]["SNF"].ToString();
                    txtQtyL.Text = dset.Rows[0]["QTYL"].ToString();
                    con.CloseConnection();
                    if (txtQty.Text != "")
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception a)
            {
                return false;
            }
        }

        /// <summary>
        /// Binds the local expense types, showing ExpenseType and returning ID as SelectedValue.
        /// </summary>
        public void FillAdvanceType(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from tblExpenseType", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();

                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "ExpenseType"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "ID"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception a)
            { }
        }

        /// <summary>
        /// Binds tblInstallment using its ID column as both the shown text and the value, so the
        /// chosen number itself is the value.
        /// </summary>
        public void FillInstallmentType(ComboBox ComboBox1)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                con.OpenConnection();
                OleDbCommand cmd = new OleDbCommand("select * from tblInstallment", con.connect);
                cmd.CommandType = CommandType.Text;
                OleDbDataAdapter adp2 = new OleDbDataAdapter();
                cmd.ExecuteNonQuery();
                con.CloseConnection();
                DataTable dset2 = new DataTable();
                adp2.SelectCommand = cmd;
                adp2.Fill(dset2);
                con.CloseConnection();

                ComboBox1.DataSource = dset2;
                ComboBox1.DisplayMember = "ID"; //Column name which is shown in combobox 
                ComboBox1.ValueMember = "ID"; //Column name which is uesd as primary key 
                ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception a)
            { }
        }

        /// <summary>
        /// Puts the total kilograms collected for one location, date and shift into the label. The
        /// date arrives as a string and is passed as a text parameter, so its form must be one the
        /// database accepts for comparison with Savedate.
        /// </summary>
        public void QuantitySummary(int LocationID, string Shift, string date,Label  lbl)
        {
            try
            {
                ConnectionClass con = new ConnectionClass();
                OleDbCommand mcmd1 = new OleDbCommand("select sum(x.QuantityKg) from DetailInfo as x where x.LocationID=@LocationID and x.Savedate=@SaveDate and x.Shift=@Shift", con.connect);
                mcmd1.Parameters.AddWithValue("@LocationID", (LocationID));
                mcmd1.Parameters.AddWithValue("@SaveDate", (date));
                mcmd1.Parameters.AddWithValue("@Shift", (Shift));
                mcmd1.CommandType = CommandType.Text;
                OleDbDataAdapter dt = new OleDbDataAdapter();
                DataTable dset = new DataTable();
                con.OpenConnection();
                dt.SelectCommand = mcmd1;
                dt.Fill(dset);
                if (dset.Rows.Count > 0)
                {
                    // A null sum, which means no matching entries, shows as "0" instead of an
                    // empty label.
                    if(dset.Rows[0][0].ToString()=="")
                        lbl.Text="0";
                    else
                    lbl.Text = dset.Rows[0][0].ToString();
                }
                else
                {
                    lbl.Text = "0";
                }
                con.CloseConnection();
            }
            catch (Exception a)
            { }
        }
        #endregion
    }
}
