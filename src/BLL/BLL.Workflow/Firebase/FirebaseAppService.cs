using System.Linq;
using Models.Workflow.Firebase.Dto;
using SST.Firebase;

namespace BLL.Workflow.Firebase
{
    public class FirebaseAppService
    {
        // One push to every device token of the message.
        public void FCMSendNotificationMulticast(FCMNotifyMessageDto message)
        {
            FirebaseMessaging.SendMulticast(message.ReceiverToken.Select(x => x.TokenID).ToList(), message.NotificationTitle, message.NotificationMessage);
        }
    }
}
