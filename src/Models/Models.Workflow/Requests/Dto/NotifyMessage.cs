/*
 * A push addressed to an employee by EmployeeCode, with a title picked by eNotificationTitle code
 * and free text.
 */
using Models.Workflow.Enums;

namespace Models.Workflow.Requests.Dto
{
    public class NotifyMessage
    {
        public int EmployeeCode { get; set; }
        public eNotificationTitle NotificationTitle { get; set; }
        public string NotificationText { get; set; }
    }
}
