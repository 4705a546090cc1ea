
/*
 * Pushes notifications with optional data and delay, sound and vibration on by default, and
 * manages remote-notification registration.
 */
namespace Platform
{
    public interface IRemoteNotificationService
    {
        void Push(string title, string message, BaseNotify data = null, int delayTime = 0, bool sound = true, bool vibrates = true);
        void RegisterRemoteNotification();
        void UnRegisterRemoteNotification();
        void RefreshRemoteNotification();
    }
}
