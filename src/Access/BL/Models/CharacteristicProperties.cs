/*
 * Bit flags for Bluetooth LE characteristic properties, combined with bitwise OR. For example,
 * Read | Write | Notify is 2 + 8 + 16 = 26, and HasFlag tests each bit separately.
 */
namespace com.cyrodor.Access.BL.Models
{
    using System;

    [Flags]
    public enum CharacteristicProperties
    {
        Broadcast = 1,
        Read = 2,
        Response = 4,
        Write = 8,
        Notify = 16, // 0x00000010
        Indicate = 32, // 0x00000020
        AuthenticatedSignedWrites = 64, // 0x00000040
        ExtendedProperties = 128, // 0x00000080
        NotifyEncryptionRequired = 256, // 0x00000100
        IndicateEncryptionRequired = 512, // 0x00000200
    }
}
