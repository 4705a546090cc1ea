using System.Threading.Tasks;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// Firebase Cloud Messaging: subscribes this installation to a topic's messages.
    /// </summary>
    public interface IFCMService
    {
        Task SubscribeToTopicAsync(string topic);
    }
}
