/*
 * One row of the overtime-request grid that GetListForGridAsync pages. It carries the request's
 * id, application number and creation time, and the initiator's name, department and job. It also
 * holds the overtime date, type, hourly rate, hours and amount, the call-out check-in and
 * check-out times, and the current workflow status.
 */
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class OverTimeRequestGridDto
    {
        /// <summary>
        /// Nullable like the other figures, so a request may lack them.
        /// </summary>
        public decimal? BalancedTime { get; set; }
        public decimal? BalancedMoney { get; set; }
        public int Id { get; set; }
        public DateTime CreationTime { get; set; }
        public int? AttachmentId { get; set; }
        public int? EmployeeId { get; set; }
        public int? EditionId { get; set; }
        public string ApplicationNo { get; set; }
        public int? UserInitiatorId { get; set; }
        public DateTime? CustomDate { get; set; }
        public string UserInitiatorName { get; set; }
        public string userInitiatorDepartmentName { get; set; }
        public string UserInitiatorJobName { get; set; }
        public DateTime? OvertimeDate { get; set; }
        /// <summary>
        /// Each hidden* field has the same name and type as a shown field: OvertimeDate,
        /// HourlyRate, NumberOfHours and OvertimeAmount.
        /// </summary>
        public DateTime? hiddenOvertimeDate { get; set; }
        public int RequestTypeId { get; set; }
        public int? OvertimeTypeId { get; set; }
        public decimal? HourlyRate { get; set; }
        public decimal? hiddenHourlyRate { get; set; }
        /// <summary>
        /// Call-out rows use CheckInTime and CheckOutTime, which are strings as in
        /// CallOutOvertimeDto.
        /// </summary>
        public bool isCallOut { get; set; }
        public decimal? NumberOfHours { get; set; }
        public decimal? hiddenNumberOfHours { get; set; }
        public decimal? OvertimeAmount { get; set; }
        public decimal? hiddenOvertimeAmount { get; set; }
        public string OvertimeReason { get; set; }
        public string CheckOutTime { get; set; }
        public string CheckInTime { get; set; }
        /// <summary>
        /// The status comes as display text, a code, and the type and id of the entity it belongs
        /// to.
        /// </summary>
        public string currentStatus { get; set; }
        public string currentStatusCode { get; set; }
        public int? currentStatusEntityTypeId { get; set; }
        public int? currentStatusEntityId { get; set; }
        public string vRequestTypeName { get; set; }
        public string overtimeTypeName { get; set; }
    }
}
