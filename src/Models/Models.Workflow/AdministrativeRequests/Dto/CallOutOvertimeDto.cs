namespace Models.Workflow.AdministrativeRequests.Dto
{
    // A punch of TimeCheckInOutPureData, or a call-out period paired from two of them.
    public class CallOutOvertimeDto
    {
        public int SerialAuto { get; set; }
        public int InOut { get; set; }
        public string MyTime { get; set; }
        public string CHECKTIMEText { get; set; }
        public int CallOutId { get; set; }
        public string CallOutName { get; set; }
        public string CheckInTime { get; set; }
        public string CheckOutTime { get; set; }
        public int TimeCheckInPureDataId { get; set; }
        public int TimeCheckOutPureDataId { get; set; }
    }
}
