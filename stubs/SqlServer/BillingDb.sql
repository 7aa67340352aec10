-- The central database (BillingDb) of the SQL Server stand-in: the tables that UserClass names on
-- that connection, with the columns its SQL names and those the local inserts take from a synced row.
CREATE TABLE tblMCC (MCCID INTEGER, MCCName TEXT, MCCKey TEXT);
CREATE TABLE tblRoute (RouteID INTEGER, RouteCode TEXT, RouteName TEXT, RouteAddress TEXT, MCCID INTEGER);
CREATE TABLE tblVendor (ID INTEGER, VendorName TEXT, BankName TEXT, IFSCCode TEXT, AccountNo TEXT, BranchName TEXT,
  RouteID INTEGER, Status TEXT);
CREATE TABLE tblExpenseType (ID INTEGER, ExpenseType TEXT, Status TEXT);
CREATE TABLE tblBulk (ID INTEGER PRIMARY KEY, RouteID INTEGER, VendorID INTEGER, Shift TEXT, QuantityLitre DOUBLE,
  QuantityKg DOUBLE, FAT DOUBLE, CLR DOUBLE, Type TEXT, ActualDate TEXT);
CREATE TABLE tblExpense (ID INTEGER PRIMARY KEY, RouteID INTEGER, Date TEXT, Shift TEXT, NoOfRecord TEXT, TotalQty TEXT,
  TotalKGFat TEXT, TotalCLR TEXT, MeterReading TEXT, DGReading TEXT, TankerOnDG TEXT, DieselStock TEXT,
  YesterdayStock TEXT, DieselPurchase TEXT);
CREATE TABLE tblAdvanceMoneySummary (ID INTEGER PRIMARY KEY, RouteID INTEGER, Amount TEXT, TakenDate TEXT,
  Description TEXT, VendorID TEXT, SaveDate TEXT, Installment INTEGER);
