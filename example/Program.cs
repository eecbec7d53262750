// BLL.Workflow's example: sets the library up as the product's web layer does and runs each job once.
using System;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using BLL.Workflow.AppServices;
using BLL.Workflow.AppServices.AdministrativeRequests;
using BLL.Workflow.UserLogin;
using Microsoft.AspNetCore.Builder;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.Enums;
using Models.Workflow.Requests.Dto;
using Models.Workflow.WFCommon.Dto;
using SqlServerStandIn;
using SST.Dapper;
using SST.ExtensionMethods.Paging;

// Builds a new database file in the temp folder from Schema.sql plus sample-data.sql, replacing
// any earlier file. It then points the static connection string at that file. Every service call
// below reads that static string, so this step must come first.
ApplicationContext.ConnectionManager.ConnectionString = SqlServerConnection.CreateDatabase(
    Path.Combine(Path.GetTempPath(), "bll-workflow-example.db"), File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sample-data.sql")));
// Only the builder's Environment is kept. Its web root "wwwroot" is where WfCommonAppService looks
// for the default employee images, as the tests' expected paths show.
var hostingEnvironment = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, WebRootPath = "wwwroot" }).Environment;
// Employee 1 is the logged-in user. The financial flag on employee rows depends on whether an
// employee is in employee 1's department.
var securityManager = new SecurityManager { EmpData = new EmployeeLookupDto { EmployeeCode = 1 } };
var overTime = new OverTimeRequestAppService();
var wfCommon = new WfCommonAppService(hostingEnvironment, securityManager);

// PageIndex keeps its default of 1, so this asks for the first two rows.
var grid = await overTime.GetListForGridAsync(new RequestSearchDto { CompanyId = 1, RequestTypeId = 5, PageInfo = new PageInfo { PageSize = 2 } });
Print("Overtime grid, first page of 2", grid.Result.Select(x => new { x.Id, x.ApplicationNo, x.UserInitiatorName, x.userInitiatorDepartmentName, x.currentStatus, x.vRequestTypeName, x.overtimeTypeName, x.isCallOut }));
// The tests show that Criteria matches part of the reason, the application number or the initiator
// name.
grid = await overTime.GetListForGridAsync(new RequestSearchDto { CompanyId = 1, RequestTypeId = 5, Criteria = "Inventory" });
Print("Overtime grid, criteria 'Inventory'", grid.Result.Select(x => new { x.Id, x.ApplicationNo, x.OvertimeReason, x.isCallOut }));
// Only the date counts: the tests pass 12:00 on the same day and get the same periods.
Print("Call-out periods of employee 1 on 2026-01-05", overTime.GetCallOutOvertimeFromPureData(1, new DateTime(2026, 1, 5)).Select(x => new { x.CallOutId, x.CallOutName, x.TimeCheckInPureDataId, x.TimeCheckOutPureDataId }));
Print("The same, older form: punches paired two by two, so the repeated check-in breaks the call-out", overTime.GetCallOutOvertimeFromPureDatax(1, new DateTime(2026, 1, 5)).Select(x => new { x.CallOutId, x.CallOutName }));
Print("Employee of user 10", wfCommon.GetEmployeeCodeByUserId(10));
Print("Employees", wfCommon.GetEmployees(x => true).Select(x => new { x.Name, x.DepartmentName, x.PositionName, x.isFinancial }));
Print("Employees of department 1 by code", wfCommon.GetEmployeesIn(x => x.DepartmentCode == 1).ToDictionary(x => x.Key, x => x.Value.Select(e => e.Arabic_Name)));
// TotalCount is a count of pages, not rows. In the tests, four rows at two per page give 2.
var page = wfCommon.GetEmployeesWithPaging(x => true, 1, 2);
Print("Employees, page 1 of 2 rows", new { Pages = page.TotalCount, Records = page.Records.Select(x => new { x.Name, x.ImagePath }) });
var inPage = wfCommon.GetEmployeesInWithPaging(x => true);
Print("Employees-in, page 1", new { Pages = inPage.TotalCount, Records = inPage.Records.Select(x => new { x.EmployeeCode, x.Name }) });
// The out value is the profile image name, which is null when the employee has no image. The sex
// argument, not the stored sex, chooses the default image.
Print("Image path of employee 2 (female, no profile image)", wfCommon.GetImagePathUser("2", Sexes.Female, out _));
// The arguments are employee, department, section and position. The tests show that a 0 or null
// department, and a null section, are taken from the position instead.
wfCommon.UpdateEmployeeDepartmentSectionPosition(2, 0, 0, 1);
var moved = wfCommon.GetEmployeeData(x => x.EmployeeCode == 2);
Print("Employee 2 after the move to position 1", new { moved.PositionName, moved.SectionName, moved.DepartmentName });
Console.WriteLine("Push notification to employee 1's phones:");
wfCommon.SendNotificationToMobileDevice(new NotifyMessage { EmployeeCode = 1, NotificationTitle = eNotificationTitle.NewRequest, NotificationText = "OT-003 waits for your approval" });

static void Print(string title, object value) =>
    Console.WriteLine($"{title}:\n  {JsonSerializer.Serialize(value, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })}");
