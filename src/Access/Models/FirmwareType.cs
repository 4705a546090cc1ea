/*
 * Firmware kinds by target, with None at 0 and explicit numbers 1 to 5.
 */
namespace com.cyrodor.Access.Models
{
    public enum FirmwareType
    {
        None = 0,
        Application = 1,
        STMApplication = 2,
        BLEApplication = 3,
        CypressApplication = 4,
        SOCApplication = 5
    }
}
