using com.cyrodor.Access.Models.Events;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The end of an app event as the App's AccessApplication.cs reports it: its result and
    /// message, held in the event record that App.Auth.EventTracker.endAppTag takes.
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
