/*
 * Records one device authentication event; its string fields default to empty rather than null,
 * and isMesh defaults to false.
 */
namespace com.cyrodor.wallet.core.Models;

public class DeviceAuthenticationEvent
{
    public bool isMesh { get; set; }

    public string deviceName { get; set; } = "";
    public string result { get; set; } = "";
    public string credentialId { get; set; } = "";
    public string credentialActivateDate { get; set; } = "";
}
