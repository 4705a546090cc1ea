/*
 * Action codes with fixed numbers, from NONE at 0 to SAVING at 3.
 */
namespace com.cyrodor.Access.Models
{
    public enum PelririoActionCode
    {
        NONE = 0,
        REBOOT = 1,
        SKIP = 2,
        SAVING = 3
    }

}
