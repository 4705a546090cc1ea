namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Device values kept across users: the push-notification token of Device.Info.
    /// </summary>
    public class UniversalStorage
    {
        public string Notification_Token
        {
            get { return Cyteno.Core.Services.Device.Info?.NotificationToken; }
        }
    }
}
