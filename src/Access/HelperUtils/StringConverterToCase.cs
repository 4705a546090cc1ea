/*
 * Letter-case choices for a string conversion: default, upper, lower or upper first.
 */
namespace com.cyrodor.Access.HelperUtils
{
    public enum StringConverterToCase
    {
        Default, Upper, Lower, UpperFirst
    }
}
