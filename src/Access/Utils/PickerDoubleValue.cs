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

        /// <summary>
        /// An enum member as a choice: its number is the value (WalletCardDetailPage's
        /// anti-passback picker), not selected.
        /// </summary>
        public PickerDoubleValue(string description, System.Enum value) : this(System.Convert.ToDouble(value), description, false) {
        }
    }
}
