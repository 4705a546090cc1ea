/*
 * Lets a picker entry carry a selected flag that callers read and set.
 */
namespace com.cyrodor.Access.Utils
{
    public interface PickerItem
    {
        bool Selected { get; set; }
    }
}
