/*
 * Tests of WfCommonAppService against a new database seeded in the constructor, which xUnit runs
 * again for every test, with employee 1 as the logged-in user. AppConfiguration.CurrentLanguage is
 * static and some tests switch it to English, so Dispose sets it back to Arabic. TestDatabase
 * turns off parallel runs, so tests never share the static connection string or language at the
 * same time. The cases cover lookup names in both languages, the financial flag, grouping by code,
 * paging, image paths, moving an employee and push notifications.
 */
using System;
using System.Linq;
using BLL.Workflow.AppServices;
using BLL.Workflow.UserLogin;
using DAL.Workflow;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Models.Workflow.BasicData.Enums;
using Models.Workflow.Enums;
using Models.Workflow.Requests.Dto;
using Models.Workflow.WFCommon.Dto;
using SST.Firebase;
using Xunit;

namespace BLL.Workflow.Tests
{
    public class WfCommonAppServiceTests : IDisposable
    {
        // Employees 1 (two contracts) and 3 (a man with no division) work in Finance, 2 (a woman) in Sales; the logged-in user is employee 1.
        const string Employees = @"
INSERT INTO Departments VALUES (1, 'Finance', 'المالية'), (2, 'Sales', 'المبيعات');
INSERT INTO Sections VALUES (1, 'Accounts', 'الحسابات'), (2, 'Retail', 'التجزئة');
INSERT INTO Positions VALUES (1, 'Accountant', 'محاسب', 1, 1), (2, 'Seller', 'بائع', 2, 2);
INSERT INTO Contracts VALUES (1, 'Permanent', 'دائم'), (2, 'Temporary', 'مؤقت');
INSERT INTO Levels VALUES (1, 'Senior', 'أول');
INSERT INTO Divisions VALUES (1, 'Operations', 'العمليات');
INSERT INTO CostCenters VALUES (1, 'Head office', 'المركز الرئيسي', 1), (2, 'Closed branch', 'فرع مغلق', 2);
INSERT INTO Nationalities VALUES (1, 'Saudi', 'سعودي');
INSERT INTO Foundations VALUES (1, 'Main company', 'الشركة الأم');
INSERT INTO Establishments VALUES (7, 1);
INSERT INTO EmployeeLaborOffices VALUES (1, 7);
INSERT INTO EmployeesExtend VALUES (1, '2345678901', 'ali.png');
INSERT INTO SharePointSetting VALUES ('https://sharepoint/', 'Employees');
INSERT INTO Employees (EmployeeCode, ContractCode, Name, ArabicName, HiringDate, LevelCode, CostCenter, PositionCode, SectionCode, DepartmentCode, DivisionCode, NationalityCode, Sex) VALUES
 (1, 1, 'Ali', 'علي', '2020-01-15 00:00:00', 1, 2, 1, 1, 1, 1, 1, 1), (1, 2, 'Ali', 'علي', '2020-01-15 00:00:00', 1, 2, 1, 1, 1, 1, 1, 1),
 (2, 1, 'Sara', 'سارة', NULL, 1, 1, 2, 2, 2, 1, 1, 2), (3, 1, 'Omar', 'عمر', NULL, 1, 1, 1, 1, 1, NULL, 1, 1);
INSERT INTO Users VALUES (10, 1), (11, 1), (20, 2);
INSERT INTO FirebaseUserDevices VALUES ('token-a', 10), ('token-b', 10), ('token-c', 11);
INSERT INTO NotificationTitles VALUES (1, 'New request', 'طلب جديد');";

        /// <summary>
        /// Built once for the whole class; the expected default image paths start with its
        /// WebRootPath.
        /// </summary>
        static readonly IWebHostEnvironment Environment = WebApplication.CreateBuilder().Environment;

        readonly WfCommonAppService service;

        public WfCommonAppServiceTests()
        {
            TestDatabase.New(Employees);
            // Employee 1 is in Finance, so Finance employees 1 and 3 get isFinancial true.
            service = new WfCommonAppService(Environment, new SecurityManager { EmpData = new EmployeeLookupDto { EmployeeCode = 1 } });
        }

        /// <summary>
        /// Sets the static language back so that a test's switch to English can't reach the next
        /// test.
        /// </summary>
        public void Dispose() => AppConfiguration.CurrentLanguage = eLanguage.Arabic;

        [Fact]
        public void Employee_by_user_id_has_its_names_dates_and_financial_flag()
        {
            EmployeeLookupDto employee = service.GetEmployeeCodeByUserId(10);

            // Names carry a "code - " prefix. 15 Jan 2020 is shown as dd/MM/yyyy and as its Umm
            // al-Qura date. The residence number comes from EmployeesExtend.
            Assert.Equal(("1 - Ali", "1 - علي", "15/01/2020", "20/05/1441", "2345678901", true), (employee.Name, employee.Arabic_Name, employee.HiringDateString, employee.HiringDateHijri, employee.ResidenceNumber, employee.isFinancial));
            // Names are Arabic by default. Cost center 2 is named here even though its status is
            // 2. The foundation comes through labor office row 1, then establishment 7, then
            // foundation 1.
            Assert.Equal(new[] { "دائم", "محاسب", "الحسابات", "المالية", "أول", "العمليات", "فرع مغلق", "سعودي", "الشركة الأم" },
                new[] { employee.ContractName, employee.PositionName, employee.SectionName, employee.DepartmentName, employee.LevelName, employee.DivisionName, employee.CostCenterName, employee.NationalityName, employee.FoundationName });
            // An unknown user id gives null instead of throwing.
            Assert.Null(service.GetEmployeeCodeByUserId(99));
            // Employee 3 has no division and is still returned, with a null DivisionName.
            Assert.Null(service.GetEmployeeData(x => x.EmployeeCode == 3).DivisionName);
        }

        [Fact]
        public void Employee_names_are_English_when_the_language_is_English_and_financial_only_in_the_user_department()
        {
            AppConfiguration.CurrentLanguage = eLanguage.English;

            // The language is read at query time, so setting it above is enough.
            EmployeeLookupDto employee = service.GetEmployeeData(x => x.EmployeeCode == 2);

            // Employee 2 has no labor office row, so FoundationName is null.
            Assert.Equal(new[] { "Permanent", "Seller", "Retail", "Sales", "Senior", "Operations", "Head office", "Saudi", null },
                new[] { employee.ContractName, employee.PositionName, employee.SectionName, employee.DepartmentName, employee.LevelName, employee.DivisionName, employee.CostCenterName, employee.NationalityName, employee.FoundationName });
            // Employee 2 is in Sales, not employee 1's Finance.
            Assert.False(employee.isFinancial);
            // A NULL hiring date gives a null Hijri date.
            Assert.Null(employee.HiringDateHijri);
        }

        [Fact]
        public void Employees_list_every_matching_row_with_its_financial_flag()
        {
            var employees = service.GetEmployees(x => x.EmployeeCode > 1);

            Assert.Equal(new[] { (2, "المبيعات", false), (3, "المالية", true) }, employees.Select(x => (x.EmployeeCode, x.DepartmentName, x.isFinancial)));
        }

        [Fact]
        public void Employees_in_are_grouped_by_employee_code()
        {
            // Department 1 holds employee 1 twice (two contracts) and employee 3, giving counts of
            // 2 and 1.
            var employees = service.GetEmployeesIn(x => x.DepartmentCode == 1);

            Assert.Equal(new[] { (1, 2), (3, 1) }, employees.Select(x => (x.Key, x.Value.Count)));
            Assert.Equal("3 - عمر", employees[3][0].Arabic_Name);
        }

        [Fact]
        public void Employees_page_counts_pages_and_carries_image_paths_and_active_cost_centers_only()
        {
            var firstPage = service.GetEmployeesWithPaging(x => true, 1, 2);
            var secondPage = service.GetEmployeesWithPaging(x => true, 2, 2);

            // Four rows at two per page give 2, so TotalCount counts pages.
            Assert.Equal(2, firstPage.TotalCount);
            // Employee 1's two contract rows fill page 1. Cost center 2 has status 2, so its name
            // is null in this list.
            Assert.Equal(new[] { (1, "https://sharepoint/Employees/ali.png", (string)null), (1, "https://sharepoint/Employees/ali.png", null) },
                firstPage.Records.Select(x => (x.EmployeeCode, x.ImagePath, x.CostCenterName)));
            // Employees 2 and 3 have no profile image, so each gets the default image of their
            // stored sex: 2 for the female image, 1 for the male.
            Assert.Equal(new[] { (2, Environment.WebRootPath + "/Images/NoEmployeeImageFeMale.png", "المركز الرئيسي"), (3, Environment.WebRootPath + "/Images/NoEmployeeImageMale.png", "المركز الرئيسي") },
                secondPage.Records.Select(x => (x.EmployeeCode, x.ImagePath, x.CostCenterName)));
        }

        [Fact]
        public void Employees_in_page_holds_every_employee_of_the_page_with_the_code_once_before_the_name()
        {
            var page = service.GetEmployeesInWithPaging(x => x.DepartmentCode == 1, 1, 10);

            // Three rows at ten per page make one page.
            Assert.Equal(1, page.TotalCount);
            // Both of employee 1's contract rows stay, each named "code - name" with the code
            // written once.
            Assert.Equal(new[] { (1, "1 - Ali"), (1, "1 - Ali"), (3, "3 - Omar") }, page.Records.Select(x => (x.EmployeeCode, x.Name)));
            Assert.Empty(service.GetEmployeesInWithPaging(x => x.DepartmentCode == 9).Records);
        }

        [Fact]
        public void Image_path_is_the_profile_image_else_the_default_image_of_the_sex()
        {
            Assert.Equal("https://sharepoint/Employees/ali.png", service.GetImagePathUser("1", Sexes.Male, out string profileImageName));
            Assert.Equal("ali.png", profileImageName);
            // The sex argument chooses the default image even though employee 2 is stored as
            // female, and the out value is null.
            Assert.Equal(Environment.WebRootPath + "/Images/NoEmployeeImageMale.png", service.GetImagePathUser("2", Sexes.Male, out profileImageName));
            Assert.Null(profileImageName);
            Assert.Equal(Environment.WebRootPath + "/Images/NoEmployeeImageFeMale.png", service.GetImagePathUser("2", Sexes.Female, out _));
        }

        [Fact]
        public void Move_sets_the_position_and_the_section_and_department_given_or_else_those_of_the_position()
        {
            AppConfiguration.CurrentLanguage = eLanguage.English;
            // The list is read once before the moves; the read after them must still show the new
            // values.
            service.GetEmployees(x => true);

            // Department 0 and a null section both come from position 1: Accounts and Finance.
            service.UpdateEmployeeDepartmentSectionPosition(2, 0, null, 1);
            // The given section 1 is kept, and the null department comes from position 2: Sales.
            service.UpdateEmployeeDepartmentSectionPosition(3, null, 1, 2);

            Assert.Equal(new[] { (2, "Accountant", "Accounts", "Finance"), (3, "Seller", "Accounts", "Sales") },
                service.GetEmployees(x => x.EmployeeCode > 1).Select(x => (x.EmployeeCode, x.PositionName, x.SectionName, x.DepartmentName)));
        }

        [Fact]
        public void Notification_goes_in_one_multicast_to_every_device_of_the_employee_users()
        {
            // Sent is static, so multicasts from earlier tests would otherwise be counted.
            FirebaseMessaging.Sent.Clear();

            // Employee 1's users 10 and 11 own token-a, token-b and token-c, and all three go into
            // one multicast.
            service.SendNotificationToMobileDevice(new NotifyMessage { EmployeeCode = 1, NotificationTitle = eNotificationTitle.NewRequest, NotificationText = "Your request is waiting" });
            // Employee 3 has no user, so Assert.Single below proves nothing is sent for them.
            service.SendNotificationToMobileDevice(new NotifyMessage { EmployeeCode = 3, NotificationTitle = eNotificationTitle.NewRequest, NotificationText = "Nobody gets this" });

            Multicast multicast = Assert.Single(FirebaseMessaging.Sent);
            // The tokens are sorted because their order is not part of the rule.
            Assert.Equal(new[] { "token-a", "token-b", "token-c" }, multicast.Tokens.OrderBy(x => x));
            // The title is the Arabic name of the matching NotificationTitles row, since the
            // language is Arabic.
            Assert.Equal(("طلب جديد", "Your request is waiting"), (multicast.Title, multicast.Text));
        }
    }
}
