using com.cyrodor.Access.Models.Events;

namespace AccessApp
{
    /// <summary>
    /// The end of an app event as AccessApplication reports it (missing from the first commit,
    /// written from that caller): its result and message, held in the event record that
    /// App.Auth.EventTracker.endAppTag takes.
    /// </summary>
    public class EventModel : AccountClient.WalletEventRecord
    {
        public EventResult result
        {
            get { return GetLastEventResult(); }
            set { SetLastEventResult(value); }
        }

        public string message
        {
            get { return GetMessage(); }
            set { SetMessage(value); }
        }
    }
}
