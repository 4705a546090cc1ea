namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The explicit numbers 0 to 5 stay fixed if members are reordered.
    /// </summary>
    public enum TransportChannel
    {
        CYRODOR_BLE = 0,
        PHYSICAL_DESFIRE = 1,
        ANDROID_HCE = 2,
        APPLE_ACCESS = 3,
        APPLE_VAS = 4,
        HID_ICLASS = 5,

        // The names CyroDor PopupListView gives the channels (aliases, values kept).
        BLE = CYRODOR_BLE,
        MifareDesfire = PHYSICAL_DESFIRE,
        NFC = ANDROID_HCE,
        ExpressAPC = APPLE_ACCESS,
        AppleVAS = APPLE_VAS
    }

}
