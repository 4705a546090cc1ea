/*
 * Picker choices that pair a display description and a selected flag with a value: a long in the
 * non-generic class, any type T in the generic one, both built on PickerItem.
 */
namespace com.cyrodor.Access.Utils
{
    public class PickerValue : PickerItem
    {
        public string Description { get; set; }
        public bool Selected { get; set; }
        public long Value { get; set; }

        public PickerValue() : base() { }

        public PickerValue(long value, string description, bool selected = false)
        {
            Value = value;
            Description = description;
            Selected = selected;
        }
    }

    /// <summary>
    /// Derives from PickerItem, not from PickerValue, so code typed to PickerValue won't accept
    /// PickerValue&lt;T&gt;.
    /// </summary>
    public class PickerValue<T> : PickerItem
    {
        public string Description { get; set; }
        public bool Selected { get; set; }
        public T Value { get; set; }

        public PickerValue() : base() { }

        public PickerValue(T value, string description, bool selected = false)
        {
            Value = value;
            Description = description;
            Selected = selected;
        }
    }
}
