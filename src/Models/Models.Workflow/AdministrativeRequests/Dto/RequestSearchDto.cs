/*
 * Search criteria for the request grid: company, request type and status code, an optional user
 * and date range, free-text Criteria and the page.
 */
using System;
using SST.ExtensionMethods.Paging;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class RequestSearchDto
    {
        public int CompanyId { get; set; }
        public int RequestTypeId { get; set; }
        public string RequestStatusCode { get; set; }
        public int? ForUserId { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Criteria { get; set; }
        /// <summary>
        /// May be null. NewPager in WFCommonRequestFunctions turns null into a new PageInfo.
        /// </summary>
        public PageInfo PageInfo { get; set; }
    }
}
