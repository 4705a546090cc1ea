/*
 * Static pass-throughs to the DeviceChannel and SessionChannel singletons. StopAllSessions stops
 * the device channel first and the session channel second.
 */
namespace App.Security
{
    public static class DeviceBridge
    {
        public static void ForwardToDevice(object message)
        {
            DeviceChannel.Instance().Send(message);
        }

        public static bool IsDeviceReady()
        {
            return DeviceChannel.Instance().IsReady();
        }

        public static void ForwardToSession(long sessionId, object message)
        {
            SessionChannel.Instance().Send(sessionId, message);
        }

        public static void StopAllSessions()
        {
            DeviceChannel.Instance().StopAll();
            SessionChannel.Instance().StopAll();
        }
    }
}
