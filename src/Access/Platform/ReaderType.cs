/*
 * Reader kinds Ble, Nfc, Rfid and Usb, numbered 0 to 3.
 */
namespace Platform
{
    public enum ReaderType
    {
        Ble,
        Nfc,
        Rfid,
        Usb
    }
}
