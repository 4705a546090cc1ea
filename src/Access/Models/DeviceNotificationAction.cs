/*
 * Device notice kinds: terminated remotely, or a login from a new device.
 */
namespace com.cyrodor.Access.Models {
    public enum DeviceNotificationAction
    {
        terminatedRemote,
        newDeviceLogin,
    }
}
