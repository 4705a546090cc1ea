/*
 * Self-enrollment status: its result, current step, contact user and connected sensor name.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class SelfEnrollInfo
    {
        public SelfEnrollResult result { get; set; }
        public string ContactUser { get; set; }
        public string ConnectedSensorName { get; set; }
        public SelfEnrollStep Step { get; set; }
    }
}
