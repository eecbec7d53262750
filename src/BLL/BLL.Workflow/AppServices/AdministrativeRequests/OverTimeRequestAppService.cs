/*
 * Lists a company's overtime requests for a paged grid and turns raw clock rows for one employee
 * on one day into check-in/check-out call-out pairs. GetListForGridAsync builds SQL with optional
 * filters and pages it. It then runs a second query against TimeCheckInOutPureData to flag the
 * page's requests that clock rows point to. Both call-out methods read the same clock rows, sort
 * them by CHECKTIMEText, pair each check-in with the check-out that follows it, and drop the first
 * pair. The second method also collapses repeated check-ins and check-outs before pairing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests;
using SST.Dapper;
using SST.ExtensionMethods.Paging;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.ExtensionMethods;
using SharedKernel.Global;
using System.Data;
using Models.Workflow.Enums;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
	public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
	{
		public async Task<PagingResult<OverTimeRequestGridDto>> GetListForGridAsync(RequestSearchDto search)
		{
			// isCallOut is selected as a constant 0 and is overwritten after paging. The ReqType
			// join has no condition on hea, so every row gets the same request type name.
			StringBuilder query = new StringBuilder(@"
SELECT	  hea.BalancedTime
		, hea.BalancedMoney
		, hea.Id
		, hea.CreationTime
		, hea.AttachmentId
		, hea.EmployeeId
		, hea.EditionId
		, hea.ApplicationNo
		, hea.UserInitiatorId
		, hea.CustomDate
		, hea.UserInitiatorName
		, st.NameAR AS userInitiatorDepartmentName
		, hea.UserInitiatorJobName
		, hea.OvertimeDate
		, hea.OvertimeDate hiddenOvertimeDate
		, hea.RequestTypeId
		, hea.OvertimeTypeId
		, hea.HourlyRate
		, HourlyRate hiddenHourlyRate
		, 0 isCallOut
		, hea.NumberOfHours
		, hea.NumberOfHours hiddenNumberOfHours
		, hea.OvertimeAmount
		, hea.OvertimeAmount hiddenOvertimeAmount
		, hea.OvertimeReason
		, hea.CheckOutTime
		, hea.CheckInTime
		, ReqStat.NameAR AS currentStatus
		, ReqStat.CodeMapping AS currentStatusCode
		, ReqStat.StatusOwnerEntityTypeId AS currentStatusEntityTypeId
		, ReqStat.StatusOwnerEntityId AS currentStatusEntityId
		, ReqType.NameAr AS vRequestTypeName
		, ovType.NameAR AS overtimeTypeName
	FROM HREmployeeAdministrativeRequests hea
		LEFT JOIN HREmployeesVM st ON hea.UserInitiatorId = st.UserId
		LEFT JOIN Request ReqStat ON hea.id = ReqStat.EntityId AND ReqStat.requestTypeCode = 'ERF_StatementAdministrative'
		LEFT JOIN LUSettings ReqType ON ReqType.CodeMapping = 'OverTimeRequest'
		LEFT JOIN LUSettings ovType ON ovType.LUSettingsId = hea.OvertimeTypeId
	WHERE hea.CompanyId = @companyId AND hea.RequestTypeId = @requestTypeId
");
			Dictionary<string, object> param = new Dictionary<string, object>
			{
				{ "@companyId",search.CompanyId },
				{ "@requestTypeId",search.RequestTypeId }
			};

			// Each non-null filter appends one AND clause and adds its parameter, so each name in
			// the SQL text must match a dictionary key.
			if (search.RequestStatusCode != null)
			{
				query.AppendLine(" AND ReqStat.CodeMapping = @requestStatusCode");
				param.Add("@requestStatusCode", search.RequestStatusCode);
			}
			if (search.ForUserId != null)
			{
				query.AppendLine(" AND hea.UserInitiatorId = @userId");
				param.Add("@userId", search.ForUserId);
			}

			if (search.DateFrom != null)
			{
				query.AppendLine(" AND hea.CreationTime>=@DateFrom");
				param.Add("@DateFrom", search.DateFrom);
			}
			if (search.DateTo != null)
			{
				query.AppendLine(" AND hea.CreationTime<=@DateTo");
				// DateTo for day D is sent as midnight of D+1, so requests created at any time on
				// D still pass the <= test.
				param.Add("@DateTo", search.DateTo.Value.AddDays(1));
			}
			if (search.Criteria != null)
			{
				query.AppendLine(" AND( ApplicationNo LIKE @Criteria OR UserInitiatorName LIKE @Criteria OR OvertimeReason LIKE @Criteria)");
				// The text is wrapped in percent signs so LIKE matches anywhere in the column; for
				// example, "12" becomes "%12%".
				param.Add("@Criteria", string.Format("%{0}%", search.Criteria));
			}

			var pager = this.NewPager(search.PageInfo);
			// The pager wraps the filtered query with paging and orders it by hea.id descending,
			// so the newest requests come first.
			PagingResult<OverTimeRequestGridDto> result = await DapperDataLayer.QueryAsync<OverTimeRequestGridDto>(
				ApplicationContext.ConnectionManager.GetConectionByConfig(),
				pager.GeneratePaginationQuery(query.ToString(), " hea.id desc"),
				param
			).GetPagingResultAsync();
			// The call-out lookup only runs when the page has rows, so the IN list is never built
			// from an empty id list.
			if (result.Count>0)
			{
				var overTimeRequestIds = result.Result.Select(overTimeRequest => overTimeRequest.Id).ToList();
				string callOutSqlCmd = "SELECT	ToPl.AdministrativeRequestId FROM TimeCheckInOutPureData ToPl WHERE ToPl.AdministrativeRequestId in @administrativeRequestIds";
				Dictionary<string, object> callOutSqlParam = new Dictionary<string, object>
				{
					{ "@administrativeRequestIds",overTimeRequestIds },
				};
				var isCallOutResult = DapperDataLayer.Query<int>(
				ApplicationContext.ConnectionManager.GetConectionByConfig(),
				callOutSqlCmd,
					callOutSqlParam
				);

				foreach (var item in result.Result)
				{
					// A request counts as a call-out when any clock row's AdministrativeRequestId
					// equals its Id.
					item.isCallOut = isCallOutResult.Contains(item.Id);
				}
			}
			
			
			return result;
		}


		/// <summary>
		/// Pairs rows at fixed positions 0-1, 2-3 and so on, without collapsing repeats first. For
		/// In, In, Out, the pair (In, In) is rejected and the last Out is never looked at.
		/// </summary>
		public List<CallOutOvertimeDto> GetCallOutOvertimeFromPureDatax(int employeeCode, DateTime overtimeDate)
		{
			StringBuilder query = new StringBuilder();
			query = query.AppendLine(" select *   ");
			query = query.AppendLine(" from [dbo].[TimeCheckInOutPureData] ");
			// Only the date part of MyDate is compared, and the parameter is overtimeDate.Date, so
			// the time of day in the argument plays no part.
			query = query.AppendLine(" where EmployeeCode=@EmployeeCode and Convert( date,MyDate)=@OvertimeDate ");

			var param = new Dictionary<string, object>()
			{
				{ "@EmployeeCode", employeeCode },
				{ "@OvertimeDate", overtimeDate.Date }
			};

			var items = DapperDataLayer.Query<CallOutOvertimeDto>(
				ApplicationContext.ConnectionManager.GetConectionByConfig(),
				query.ToString(),
				param)
				.ToList();

			if (items==null || items.Count==0)
			{
				return new List<CallOutOvertimeDto>();
			}
			var orderedItems = items.OrderBy(r => r.CHECKTIMEText).ToList();
			var result = new List<CallOutOvertimeDto>();

			// Iterate through the list in pairs
			for (int i = 0; i < orderedItems.Count - 1; i += 2)
			{
				var firstItem = orderedItems[i];
				var secondItem = orderedItems[i + 1];

				if (firstItem.InOut == (int)enumInOut.CheckInTime &&
					secondItem.InOut == (int)enumInOut.CheckOutTime)
				{
					result.Add(new CallOutOvertimeDto()
					{
						CallOutId =result.Count + 1,
						CallOutName = firstItem.MyTime + " - " + secondItem.MyTime,
						TimeCheckInPureDataId = firstItem.SerialAuto,
						TimeCheckOutPureDataId = secondItem.SerialAuto
					});
				}
			}

			// The first matched pair is dropped, so a day with a single pair returns an empty
			// list.
			return result.Skip(1).ToList();
		}

		public List<CallOutOvertimeDto> GetCallOutOvertimeFromPureData(int employeeCode, DateTime overtimeDate)
		{
			StringBuilder query = new StringBuilder();
			query = query.AppendLine(" select *   ");
			query = query.AppendLine(" from [dbo].[TimeCheckInOutPureData] ");
			query = query.AppendLine(" where EmployeeCode=@EmployeeCode and Convert( date,MyDate)=@OvertimeDate ");

			var param = new Dictionary<string, object>()
			{
				{ "@EmployeeCode", employeeCode },
				{ "@OvertimeDate", overtimeDate.Date }
			};

			var items = DapperDataLayer.Query<CallOutOvertimeDto>(
				ApplicationContext.ConnectionManager.GetConectionByConfig(),
				query.ToString(),
				param)
				.ToList();

			if (items == null || items.Count == 0)
			{
				return new List<CallOutOvertimeDto>();
			}
			var orderedItems = items.OrderBy(r => r.CHECKTIMEText).ToList();
			var result = new List<CallOutOvertimeDto>();

			// remove duplicated check in and check out times
			for (int i = 0; i < orderedItems.Count; i++)
			{
				var item = orderedItems[i];

				if (item.InOut == (int)enumInOut.CheckInTime) // Check-in
				{
					// If there are no check-ins or last added item is not a check-in, add it
					if (result.Count == 0 || result.Last().InOut == (int)enumInOut.CheckOutTime)
					{
						result.Add(item);
					}
				}
				else if (item.InOut == (int)enumInOut.CheckOutTime) // Check-out
				{
					// If last added item is a check-out, replace it with this check-out
					if (result.Count > 0 && result.Last().InOut == (int)enumInOut.CheckOutTime)
					{
						// The later check-out replaces the earlier one, so the pair ends at the
						// last consecutive check-out.
						result[result.Count - 1] = item;
					}
					else
					{
						result.Add(item);
					}
				}
			}



			// Iterate through the list in pairs
			var paired = new List<CallOutOvertimeDto>();
			// After collapsing, the entries alternate between in and out. A list that starts with
			// a check-out therefore pairs out of phase: Out, In, Out yields (Out, In), which is
			// rejected, and leaves the last Out unpaired.
			for (int i = 0; i < result.Count - 1; i += 2)
			{
				var firstItem = result[i];
				var secondItem = result[i + 1];

				if (firstItem.InOut == (int)enumInOut.CheckInTime &&
					secondItem.InOut == (int)enumInOut.CheckOutTime)
				{
					// Unlike the first method, this one also fills CheckInTime and CheckOutTime
					// from the paired rows' MyTime values.
					paired.Add(new CallOutOvertimeDto()
					{
						CallOutId = paired.Count + 1,
						CallOutName = firstItem.MyTime + " - " + secondItem.MyTime,

						CheckInTime= firstItem.MyTime,
						CheckOutTime = secondItem.MyTime,

						TimeCheckInPureDataId = firstItem.SerialAuto,
						TimeCheckOutPureDataId = secondItem.SerialAuto
					});
				}
			}

			// As in the first method, the first matched pair is dropped, and the remaining
			// CallOutId values start at 2.
			return paired.Skip(1).ToList();
		}
	}
}
