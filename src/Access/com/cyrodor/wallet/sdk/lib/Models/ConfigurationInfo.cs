/*
 * Settings with built-in defaults: leashing and debug logging on, AccessFeedback 1, AntiPassBack
 * 2, LeashingPower 3, BleConnectionTimeout 20 and one leashing connection. AntiPassBackValues
 * starts null and the remaining flags start false.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class ConfigurationInfo
    {
        public bool Leashing { get; set; } = true;
        public int AccessFeedback { get; set; } = 1;
        public double AntiPassBack { get; set; } = 2;
        public bool Shake { get; set; }
        public long LeashingPower { get; set; } = 3;
        public double[] AntiPassBackValues { get; set; }
        public bool DebugLog { get; set; } = true;
        public int BleConnectionTimeout { get; set; } = 20;
        public int BleLeashingMaxConnections { get; set; } = 1;
        public bool ShowNotificationForHelper { get; set; }
        public bool ShowNotificationWhenWakeupFromBeacon { get; set; }
    }
}
