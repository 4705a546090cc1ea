using System.Threading.Tasks;
using Android.Gms.Extensions;
using Firebase.Messaging;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// Subscribes this installation to a Firebase Cloud Messaging topic.
    /// </summary>
    public class FCMServiceDroid : IFCMService
    {
        public async Task SubscribeToTopicAsync(string topic)
        {
            await FirebaseMessaging.Instance.SubscribeToTopic(topic);
        }
    }
}
