namespace Platform
{
    /// <summary>
    /// The base of every notification payload: NotificationSerializer turns a payload to and from
    /// JSON under its type's full name, and the notification services hand it on.
    /// </summary>
    public abstract class BaseNotify
    {
    }
}
