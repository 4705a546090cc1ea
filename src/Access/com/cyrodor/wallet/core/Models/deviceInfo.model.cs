/*
 * Describes one device with its identity, type, status and core-device fields. activateDate and
 * lastUsedDate are long values defaulting to 0, coreDeviceId also defaults to 0, and every string
 * field defaults to empty rather than null.
 */
namespace com.cyrodor.wallet.core.Models;

public class DeviceInfo
{
    public string deviceId { get; set; } = "";
    public string deviceType { get; set; } = "";
    public long activateDate { get; set; } = 0;
    public string coreDeviceName { get; set; } = "";
    public string coreDeviceOs { get; set; } = "";
    public string coreDevicePackageName { get; set; } = "";
    public string udid { get; set; } = "";
    public long lastUsedDate { get; set; } = 0;
    public long coreDeviceId { get; set; } = 0;
    public string status { get; set; } = "";
    public string coreDeviceStatus { get; set; } = "";
}
