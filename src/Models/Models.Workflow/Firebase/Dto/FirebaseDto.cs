/*
 * FCMSendNotificationMulticast sends NotificationTitle and NotificationMessage as one push to
 * every TokenID in ReceiverToken. Topic is not read there.
 */
using System.Collections.Generic;

namespace Models.Workflow.Firebase.Dto
{
    public class FirebaseUserDeviceDto
    {
        public string TokenID { get; set; }
    }

    public class FCMNotifyMessageDto
    {
        public string NotificationMessage { get; set; }
        public string NotificationTitle { get; set; }
        public string Topic { get; set; }
        public List<FirebaseUserDeviceDto> ReceiverToken { get; set; }
    }
}
