/*
 * Codes for employee sex, check-in or check-out direction, and notification titles.
 */
namespace Models.Workflow.Enums
{
    public enum Sexes
    {
        Male = 1,
        Female = 2
    }

    /// <summary>
    /// Unlike the other enums, these start at 0: check-in is 0 and check-out is 1.
    /// </summary>
    public enum enumInOut
    {
        CheckInTime = 0,
        CheckOutTime = 1
    }

    // The codes of the NotificationTitles table.
    public enum eNotificationTitle
    {
        NewRequest = 1,
        RequestApproved = 2,
        RequestRejected = 3
    }
}
