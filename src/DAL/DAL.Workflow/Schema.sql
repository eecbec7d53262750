-- The tables and views that BLL.Workflow reads (SQLite, through the SQL Server stand-in in stubs/).
CREATE TABLE Employees (EmployeeCode INTEGER NOT NULL, ContractCode INTEGER NOT NULL, Name TEXT, ArabicName TEXT,
    HiringDate DATETIME, LocationCode INTEGER, LevelCode INTEGER, Email TEXT, Mobile TEXT, CostCenter INTEGER,
    PositionCode INTEGER, SectionCode INTEGER, DepartmentCode INTEGER, DivisionCode INTEGER, ContractDate DATETIME,
    ContractExpireDate DATETIME, NationalityCode INTEGER, EmployeeGuide TEXT, Sex INTEGER, PRIMARY KEY (EmployeeCode, ContractCode));
CREATE TABLE Contracts (ContractCode INTEGER PRIMARY KEY, Name TEXT, ArabicName TEXT);
CREATE TABLE Positions (PositionCode INTEGER PRIMARY KEY, Name TEXT, ArabicName TEXT, SectionCode INTEGER, DepartmentCode INTEGER);
CREATE TABLE Sections (SectionCode INTEGER PRIMARY KEY, Name TEXT, ArabicName TEXT);
CREATE TABLE Departments (DepartmentCode INTEGER PRIMARY KEY, Name TEXT, ArabicName TEXT);
CREATE TABLE Divisions (DivisionCode INTEGER PRIMARY KEY, Name TEXT, ArabicName TEXT);
CREATE TABLE Levels (LevelCode INTEGER PRIMARY KEY, Name TEXT, Arabic_Name TEXT);
CREATE TABLE Nationalities (NationalityCode INTEGER PRIMARY KEY, Name TEXT, Arabic_Name TEXT);
CREATE TABLE Foundations (FoundationCode INTEGER PRIMARY KEY, Name TEXT, Arabic_Name TEXT);
CREATE TABLE CostCenters (CostCenter INTEGER PRIMARY KEY, Name TEXT, Arabic_Name TEXT, Status INTEGER NOT NULL);
CREATE TABLE Establishments (EstablishmentCode INTEGER PRIMARY KEY, FoundationCode INTEGER);
CREATE TABLE EmployeeLaborOffices (EmployeeCode INTEGER PRIMARY KEY, EstablishmentCode INTEGER);
CREATE TABLE EmployeesExtend (EmployeeExtendCode INTEGER PRIMARY KEY, ResidenceNumber TEXT, ProfileImageName TEXT);
CREATE TABLE Users (UserId INTEGER PRIMARY KEY, EmployeeCode INTEGER NOT NULL);
CREATE TABLE FirebaseUserDevices (DeviceFirbaseTokenId TEXT PRIMARY KEY, UserId INTEGER NOT NULL);
CREATE TABLE NotificationTitles (NotificationTitleCode INTEGER PRIMARY KEY, Name TEXT, Arabic_Name TEXT);
CREATE TABLE SharePointSetting (MainPath TEXT, EmployeeFolder TEXT);

CREATE TABLE HREmployeeAdministrativeRequests (Id INTEGER PRIMARY KEY, CompanyId INTEGER NOT NULL,
    RequestTypeId INTEGER NOT NULL, BalancedTime REAL, BalancedMoney REAL, CreationTime DATETIME NOT NULL,
    AttachmentId INTEGER, EmployeeId INTEGER, EditionId INTEGER, ApplicationNo TEXT, UserInitiatorId INTEGER,
    CustomDate DATETIME, UserInitiatorName TEXT, UserInitiatorJobName TEXT, OvertimeDate DATETIME, OvertimeTypeId INTEGER,
    HourlyRate REAL, NumberOfHours REAL, OvertimeAmount REAL, OvertimeReason TEXT, CheckOutTime TEXT, CheckInTime TEXT);
CREATE TABLE Request (EntityId INTEGER, RequestTypeCode TEXT, NameAR TEXT, CodeMapping TEXT,
    StatusOwnerEntityTypeId INTEGER, StatusOwnerEntityId INTEGER);
CREATE TABLE LUSettings (LUSettingsId INTEGER PRIMARY KEY, CodeMapping TEXT, NameAR TEXT);
CREATE TABLE TimeCheckInOutPureData (SerialAuto INTEGER PRIMARY KEY, EmployeeCode INTEGER NOT NULL, MyDate DATETIME NOT NULL,
    MyTime TEXT, CHECKTIMEText TEXT, InOut INTEGER NOT NULL, AdministrativeRequestId INTEGER);

-- Each user with the (Arabic) name of its employee's department.
CREATE VIEW HREmployeesVM AS
    SELECT Users.UserId, MAX(Departments.ArabicName) AS NameAR
    FROM Users INNER JOIN Employees ON Employees.EmployeeCode = Users.EmployeeCode
        LEFT JOIN Departments ON Departments.DepartmentCode = Employees.DepartmentCode
    GROUP BY Users.UserId;
