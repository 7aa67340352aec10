-- A location's database (AldaraDairy<LocationID>.accdb), held by SQLite through stubs/OleDb.
-- Location 1's file also holds the users and the route list.
CREATE TABLE [User] (UserName TEXT, Password TEXT);
CREATE TABLE [Route] (RouteID INTEGER PRIMARY KEY, RouteCode TEXT, RouteName TEXT, RouteAddress TEXT);
CREATE TABLE [MCC] (MCCID INTEGER, MCCName TEXT, SyncOn TEXT);
CREATE TABLE [Location] (LocationID INTEGER);
-- AddVendor(ID, ...) writes RouteID; VendorID(name) reads it as LocationID.
CREATE TABLE [Vendor] (ID INTEGER PRIMARY KEY, VendorName TEXT, BankName TEXT, IFSCCode TEXT, AccountNo TEXT,
  BranchName TEXT, RouteID INTEGER, LocationID INTEGER GENERATED ALWAYS AS (RouteID));
CREATE TABLE [tblExpenseType] (ID INTEGER PRIMARY KEY, ExpenseType TEXT);
-- The columns after ID stand in the order InsertSMRecord names them: FillModifyData reads them by index.
CREATE TABLE [DetailInfo] (ID INTEGER PRIMARY KEY, SaveDate DATETIME, Shift TEXT, VendorID INTEGER,
  QuantityLitre DOUBLE, QuantityKg DOUBLE, FAT DOUBLE, CLR DOUBLE, Type TEXT, LocationID INTEGER, Sync INTEGER DEFAULT 0,
  Quantity DOUBLE, Rate DOUBLE, Amount DOUBLE);
-- SaveExpenseEntry writes RouteID; GetExpenseDataForSync reads it as LocationID.
CREATE TABLE [ExpenseEntry] (ID INTEGER PRIMARY KEY, SaveDate DATETIME, Shift TEXT, TotalKg DOUBLE, TotalFat DOUBLE,
  TotalClr DOUBLE, NoOFRecord INTEGER, MeterReading DOUBLE, DGReading DOUBLE, TankeronDG DOUBLE, DieselStock DOUBLE,
  YesterdayClosingKGMilk DOUBLE, DieselPurchaseQuality DOUBLE, RouteID INTEGER,
  LocationID INTEGER GENERATED ALWAYS AS (RouteID), Sync INTEGER DEFAULT 0);
-- SaveDate reads back as its stored text (yyyy-MM-dd ...), TakenDate as a date.
CREATE TABLE [Amount] (ID INTEGER PRIMARY KEY, VendorID INTEGER, SaveDate TEXT, AmountAdvance DOUBLE, Description TEXT,
  Sync INTEGER DEFAULT 0, TakenDate DATETIME, RouteID INTEGER, ActualSaveDate DATETIME, Installment INTEGER,
  ExpenseID INTEGER, Amount DOUBLE, AmountType TEXT, Status TEXT DEFAULT 'Pending');
CREATE TABLE [Shift] (ShiftName TEXT);
CREATE TABLE [Type] (MilkType TEXT);
CREATE TABLE [AmountType] (Type TEXT);
CREATE TABLE [tblCalType] (CalType TEXT, CalVal TEXT);
CREATE TABLE [tblInstallment] (ID INTEGER);
CREATE TABLE [SM] (ID INTEGER PRIMARY KEY, CutOffRate DOUBLE, BaseRate DOUBLE);
CREATE TABLE [WM] (ID INTEGER PRIMARY KEY, CutOffRate DOUBLE, BaseRate DOUBLE);
CREATE TABLE [AldaraCutOff] (CutOfMark DOUBLE);
CREATE TABLE [CaldeliaRate] (FAT DOUBLE, [22CLR] DOUBLE, [23CLR] DOUBLE, [24CLR] DOUBLE, [25CLR] DOUBLE, [26CLR] DOUBLE,
  [27CLR] DOUBLE, [28CLR] DOUBLE, [29CLR] DOUBLE, [30CLR] DOUBLE);
-- ProjectName selects [ProjectLocation ], with a space inside the brackets.
CREATE TABLE [Address] (Header1 TEXT, Header2 TEXT, ProjectLocation TEXT,
  [ProjectLocation ] TEXT GENERATED ALWAYS AS (ProjectLocation), RateFrom TEXT);

INSERT INTO [User] (UserName, Password) VALUES ('admin', 'admin');
INSERT INTO [SM] (ID) VALUES (1);
INSERT INTO [WM] (ID) VALUES (1);
INSERT INTO [AldaraCutOff] (CutOfMark) VALUES (0);
INSERT INTO [Address] DEFAULT VALUES;
INSERT INTO [Type] (MilkType) VALUES ('SM'), ('WM');
INSERT INTO [AmountType] (Type) VALUES ('Given'), ('Taken'), ('Interest'), ('Store Article');
