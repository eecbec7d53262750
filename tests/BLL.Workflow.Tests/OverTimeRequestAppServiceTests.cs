/*
 * xUnit tests of OverTimeRequestAppService, each run against a new database. Every test first
 * calls TestDatabase.New with one of two seed scripts, which resets the static connection string
 * before the service queries. Requests seeds five requests, of which only ids 1 to 3 belong to
 * company 1 and type 5, together with their statuses and lookup names. Punches seeds employee 1's
 * time punches on two days. The grid tests check ordering, joined names, the call-out flag,
 * filters and paging. The last two tests compare the folding and two-by-two ways of pairing
 * punches into call-out periods.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BLL.Workflow.AppServices.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.ExtensionMethods.Paging;
using Xunit;

namespace BLL.Workflow.Tests
{
    public class OverTimeRequestAppServiceTests
    {
        /// <summary>
        /// Requests 4 and 5 differ from the others only in company or type, so the grid must leave
        /// them out. Request 1 is approved and requests 2 and 3 are pending. Both punch rows carry
        /// 1 in their last column, and request 1 is the only one the grid flags as a call-out.
        /// </summary>
        const string Requests = @"
INSERT INTO Departments VALUES (1, 'Finance', 'المالية');
INSERT INTO Employees (EmployeeCode, ContractCode, DepartmentCode) VALUES (1, 1, 1);
INSERT INTO Users VALUES (10, 1);
INSERT INTO LUSettings VALUES (100, 'NormalOvertime', 'عادي'), (5, 'OverTimeRequest', 'عمل إضافي');
INSERT INTO HREmployeeAdministrativeRequests (Id, CompanyId, RequestTypeId, CreationTime, ApplicationNo, UserInitiatorId, UserInitiatorName, OvertimeTypeId, OvertimeReason, NumberOfHours) VALUES
 (1, 1, 5, '2026-01-05 09:00:00', 'OT-001', 10, 'Ali', 100, 'Inventory', 2.5),
 (2, 1, 5, '2026-01-06 23:30:00', 'OT-002', 11, 'Sara', 100, 'Audit', 1),
 (3, 1, 5, '2026-01-07 08:00:00', 'OT-003', 10, 'Ali', 100, 'Month end', 3),
 (4, 2, 5, '2026-01-07 08:00:00', 'OT-004', 10, 'Ali', 100, 'Other company', 3),
 (5, 1, 6, '2026-01-07 08:00:00', 'OT-005', 10, 'Ali', 100, 'Other type', 3);
INSERT INTO Request VALUES (1, 'ERF_StatementAdministrative', 'معتمد', 'APPROVED', 1, 1),
 (2, 'ERF_StatementAdministrative', 'قيد الانتظار', 'PENDING', 1, 1), (3, 'ERF_StatementAdministrative', 'قيد الانتظار', 'PENDING', 1, 1);
INSERT INTO TimeCheckInOutPureData VALUES (1, 1, '2026-01-04 17:00:00', '17:00', '2026-01-04 17:00', 0, 1),
 (2, 1, '2026-01-04 19:00:00', '19:00', '2026-01-04 19:00', 1, 1);";

        // Employee 1's punches: the 5th with repeated check-ins and check-outs, the 6th plain.
        const string Punches = @"
INSERT INTO TimeCheckInOutPureData (SerialAuto, EmployeeCode, MyDate, MyTime, CHECKTIMEText, InOut) VALUES
 (11, 1, '2026-01-05 08:05:00', '08:05', '2026-01-05 08:05', 0), (10, 1, '2026-01-05 08:00:00', '08:00', '2026-01-05 08:00', 0),
 (12, 1, '2026-01-05 16:00:00', '16:00', '2026-01-05 16:00', 1), (13, 1, '2026-01-05 18:00:00', '18:00', '2026-01-05 18:00', 0),
 (14, 1, '2026-01-05 19:00:00', '19:00', '2026-01-05 19:00', 1), (15, 1, '2026-01-05 19:30:00', '19:30', '2026-01-05 19:30', 1),
 (16, 1, '2026-01-05 21:00:00', '21:00', '2026-01-05 21:00', 0), (17, 1, '2026-01-05 22:00:00', '22:00', '2026-01-05 22:00', 1),
 (18, 2, '2026-01-05 23:00:00', '23:00', '2026-01-05 23:00', 0),
 (20, 1, '2026-01-06 08:00:00', '08:00', '2026-01-06 08:00', 0), (21, 1, '2026-01-06 16:00:00', '16:00', '2026-01-06 16:00', 1),
 (22, 1, '2026-01-06 18:00:00', '18:00', '2026-01-06 18:00', 0), (23, 1, '2026-01-06 19:00:00', '19:00', '2026-01-06 19:00', 1);";

        readonly OverTimeRequestAppService service = new OverTimeRequestAppService();

        /// <summary>
        /// Fixes company 1 and type 5 so that each case sets only the filter under test. The ids
        /// come back in grid order.
        /// </summary>
        async Task<int[]> GridIds(RequestSearchDto search)
        {
            search.CompanyId = 1;
            search.RequestTypeId = 5;
            return (await service.GetListForGridAsync(search)).Result.Select(x => x.Id).ToArray();
        }

        [Fact]
        public async Task Grid_lists_the_company_requests_of_the_type_newest_first_with_their_names()
        {
            TestDatabase.New(Requests);

            PagingResult<OverTimeRequestGridDto> grid = await service.GetListForGridAsync(new RequestSearchDto { CompanyId = 1, RequestTypeId = 5 });

            // Newest first by CreationTime: request 3 (7 Jan), then 2 (6 Jan), then 1 (5 Jan).
            Assert.Equal(new[] { 3, 2, 1 }, grid.Result.Select(x => x.Id));
            OverTimeRequestGridDto oldest = grid.Result[2];
            // Request 1's initiator, user 10, is employee 1, whose department is Finance. Its
            // status comes from Request row 1, its type name from setting 5, its overtime type
            // from setting 100, and its hours from NumberOfHours.
            Assert.Equal(("المالية", "معتمد", "APPROVED", "عمل إضافي", "عادي", 2.5m), (oldest.userInitiatorDepartmentName, oldest.currentStatus, oldest.currentStatusCode, oldest.vRequestTypeName, oldest.overtimeTypeName, oldest.hiddenNumberOfHours));
            Assert.Equal(new DateTime(2026, 1, 5, 9, 0, 0), oldest.CreationTime);
        }

        [Fact]
        public async Task Grid_flags_as_call_out_exactly_the_requests_that_have_punches()
        {
            TestDatabase.New(Requests);

            PagingResult<OverTimeRequestGridDto> grid = await service.GetListForGridAsync(new RequestSearchDto { CompanyId = 1, RequestTypeId = 5 });

            // The order is 3, 2, 1, so only request 1, the one with punches, is true.
            Assert.Equal(new[] { false, false, true }, grid.Result.Select(x => x.isCallOut));
        }

        [Fact]
        public async Task Grid_filters_and_pages_narrow_the_list()
        {
            TestDatabase.New(Requests);

            // Only Request rows 2 and 3 are PENDING.
            Assert.Equal(new[] { 3, 2 }, await GridIds(new RequestSearchDto { RequestStatusCode = "PENDING" }));
            // User 10 started requests 1, 3, 4 and 5, but 4 and 5 fail the company and type
            // filter.
            Assert.Equal(new[] { 3, 1 }, await GridIds(new RequestSearchDto { ForUserId = 10 }));
            // Midnight on 6 Jan keeps request 2 (23:30 that day) and request 3.
            Assert.Equal(new[] { 3, 2 }, await GridIds(new RequestSearchDto { DateFrom = new DateTime(2026, 1, 6) }));
            // Request 2, created at 23:30 on 6 Jan, still passes, so DateTo covers the whole day
            // rather than stopping at midnight.
            Assert.Equal(new[] { 2, 1 }, await GridIds(new RequestSearchDto { DateTo = new DateTime(2026, 1, 6) }));
            // Matches part of a word: "udi" is found only in request 2's reason, "Audit".
            Assert.Equal(new[] { 2 }, await GridIds(new RequestSearchDto { Criteria = "udi" }));
            Assert.Equal(new[] { 3 }, await GridIds(new RequestSearchDto { Criteria = "OT-003" }));
            Assert.Equal(new[] { 3, 1 }, await GridIds(new RequestSearchDto { Criteria = "Ali" }));
            // Newest first, requests 3 and 2 fill page 1, leaving request 1 alone on page 2.
            Assert.Equal(new[] { 1 }, await GridIds(new RequestSearchDto { PageInfo = new PageInfo { PageIndex = 2, PageSize = 2 } }));
        }

        [Fact]
        public void Call_outs_fold_repeated_punches_and_leave_out_the_shift()
        {
            // On 5 Jan employee 1 checks in at 08:00 and 08:05, out at 16:00, in at 18:00, out at
            // 19:00 and 19:30, in at 21:00 and out at 22:00. The rows are inserted out of serial
            // order, and employee 2's punch must be ignored.
            TestDatabase.New(Punches);

            var callOuts = service.GetCallOutOvertimeFromPureData(1, new DateTime(2026, 1, 5, 12, 0, 0));

            // The 08:00–16:00 shift is left out. The two check-outs after 18:00 fold into one
            // period that ends at the last one, 19:30, using punch ids 13 and 15. The expected ids
            // are 2 and 3.
            Assert.Equal(new[] { (2, "18:00 - 19:30", "18:00", "19:30", 13, 15), (3, "21:00 - 22:00", "21:00", "22:00", 16, 17) },
                callOuts.Select(x => (x.CallOutId, x.CallOutName, x.CheckInTime, x.CheckOutTime, x.TimeCheckInPureDataId, x.TimeCheckOutPureDataId)));
            // There are no punches on 7 Jan.
            Assert.Empty(service.GetCallOutOvertimeFromPureData(1, new DateTime(2026, 1, 7)));
        }

        [Fact]
        public void Older_call_outs_pair_punches_two_by_two_without_folding()
        {
            TestDatabase.New(Punches);

            // 6 Jan has plain pairs, 08:00–16:00 and 18:00–19:00. Only the second is expected,
            // with id 2.
            var callOuts = service.GetCallOutOvertimeFromPureDatax(1, new DateTime(2026, 1, 6));

            Assert.Equal(new[] { (2, "18:00 - 19:00", 22, 23) }, callOuts.Select(x => (x.CallOutId, x.CallOutName, x.TimeCheckInPureDataId, x.TimeCheckOutPureDataId)));
            // On 5 Jan the repeated punches break the two-by-two pairing, so nothing is expected.
            Assert.Empty(service.GetCallOutOvertimeFromPureDatax(1, new DateTime(2026, 1, 5)));
            Assert.Empty(service.GetCallOutOvertimeFromPureDatax(1, new DateTime(2026, 1, 7)));
        }
    }
}
