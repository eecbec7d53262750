-- The example's sample rows: three employees with their lookups, users and devices, three overtime requests and
-- employee 1's punches of 5 January 2026.
INSERT INTO Departments VALUES (1, 'Finance', 'المالية'), (2, 'Sales', 'المبيعات');
INSERT INTO Sections VALUES (1, 'Accounts', 'الحسابات'), (2, 'Retail', 'التجزئة');
INSERT INTO Positions VALUES (1, 'Accountant', 'محاسب', 1, 1), (2, 'Seller', 'بائع', 2, 2);
INSERT INTO Contracts VALUES (1, 'Permanent', 'دائم');
INSERT INTO Levels VALUES (1, 'Senior', 'أول');
INSERT INTO Divisions VALUES (1, 'Operations', 'العمليات');
INSERT INTO CostCenters VALUES (1, 'Head office', 'المركز الرئيسي', 1);
INSERT INTO Nationalities VALUES (1, 'Saudi', 'سعودي');
INSERT INTO Foundations VALUES (1, 'Main company', 'الشركة الأم');
INSERT INTO Establishments VALUES (1, 1);
INSERT INTO EmployeeLaborOffices VALUES (1, 1), (2, 1), (3, 1);
INSERT INTO EmployeesExtend VALUES (1, '2345678901', 'ali.png');
INSERT INTO SharePointSetting VALUES ('https://sharepoint.example/', 'Employees');
INSERT INTO Employees (EmployeeCode, ContractCode, Name, ArabicName, HiringDate, LevelCode, CostCenter, PositionCode, SectionCode, DepartmentCode, DivisionCode, NationalityCode, Sex) VALUES
 (1, 1, 'Ali', 'علي', '2020-01-15', 1, 1, 1, 1, 1, 1, 1, 1), (2, 1, 'Sara', 'سارة', '2021-03-01', 1, 1, 2, 2, 2, 1, 1, 2),
 (3, 1, 'Omar', 'عمر', '2022-09-10', 1, 1, 1, 1, 1, 1, 1, 1);
INSERT INTO Users VALUES (10, 1), (11, 1), (20, 2);
INSERT INTO FirebaseUserDevices VALUES ('token-phone', 10), ('token-tablet', 10), ('token-work-phone', 11);
INSERT INTO NotificationTitles VALUES (1, 'New request', 'طلب جديد');
INSERT INTO LUSettings VALUES (100, 'NormalOvertime', 'عمل إضافي عادي'), (5, 'OverTimeRequest', 'طلب عمل إضافي');
INSERT INTO HREmployeeAdministrativeRequests (Id, CompanyId, RequestTypeId, CreationTime, ApplicationNo, UserInitiatorId, UserInitiatorName, OvertimeTypeId, OvertimeReason, OvertimeDate, NumberOfHours) VALUES
 (1, 1, 5, '2026-01-05 09:00:00', 'OT-001', 10, 'Ali', 100, 'Inventory', '2026-01-05', 3.5),
 (2, 1, 5, '2026-01-06 10:00:00', 'OT-002', 20, 'Sara', 100, 'Audit', '2026-01-06', 2),
 (3, 1, 5, '2026-01-07 11:00:00', 'OT-003', 10, 'Ali', 100, 'Month end', '2026-01-07', 4);
INSERT INTO Request VALUES (1, 'ERF_StatementAdministrative', 'معتمد', 'APPROVED', 1, 1), (2, 'ERF_StatementAdministrative', 'قيد الانتظار', 'PENDING', 1, 1),
 (3, 'ERF_StatementAdministrative', 'قيد الانتظار', 'PENDING', 1, 1);
INSERT INTO TimeCheckInOutPureData VALUES (1, 1, '2026-01-05 08:00:00', '08:00', '2026-01-05 08:00', 0, NULL),
 (2, 1, '2026-01-05 16:00:00', '16:00', '2026-01-05 16:00', 1, NULL), (3, 1, '2026-01-05 18:00:00', '18:00', '2026-01-05 18:00', 0, 1),
 (4, 1, '2026-01-05 18:10:00', '18:10', '2026-01-05 18:10', 0, 1), (5, 1, '2026-01-05 21:30:00', '21:30', '2026-01-05 21:30', 1, 1);
