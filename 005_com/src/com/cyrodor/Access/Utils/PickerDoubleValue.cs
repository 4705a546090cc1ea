namespace com.cyrodor.Access.Utils
{
    public class PickerDoubleValue : PickerValue
    {
        public double DoubleValue { get; set; }

        /// <summary>
        /// The inherited long Value is never set here and stays 0; the number is only in
        /// DoubleValue.
        /// </summary>
        public PickerDoubleValue(double value, string description, bool selected) {
            Description = description;
            DoubleValue = value;
            Selected = selected;
        }
    }
}
