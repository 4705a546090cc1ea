
/*
 * Keypad formats with fixed numbers, from NONE at 0 to STANDARD at 3.
 */
namespace com.cyrodor.Access.Models
{
    public enum KeypadFormat
    {
        NONE = 0,
        WAVELYNX = 1,
        DORADO = 2,
        STANDARD = 3
    }

}
