/*
 * Holds enums for stored PIN lifetime, either no expiry or kept for days, and for the sensor
 * configure page kind.
 */
namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public enum PinStoreOptions
    {
        NO_EXPIRED = 0,
        DAYS_TO_STORE = 1,
    }

    public enum SensorConfigurePageType
    {
        VirtualWalletPage = 0,
        ParamsPage = 1,
        FACILITY = 2,
    }
}
