/*
 * Declares the overtime-request service: a paged grid of requests found by a RequestSearchDto, and
 * two ways to get an employee's call-out periods on one date as CallOutOvertimeDto rows.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.ExtensionMethods.Paging;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IOverTimeRequestAppService
    {
        Task<PagingResult<OverTimeRequestGridDto>> GetListForGridAsync(RequestSearchDto search);
        List<CallOutOvertimeDto> GetCallOutOvertimeFromPureDatax(int employeeCode, DateTime overtimeDate);
        List<CallOutOvertimeDto> GetCallOutOvertimeFromPureData(int employeeCode, DateTime overtimeDate);
    }
}
