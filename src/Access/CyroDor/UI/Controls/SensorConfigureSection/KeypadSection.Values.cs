namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The keypad section's reading of its number fields (used by KeypadSection.xaml.cs): an
    /// empty or non-numeric field is unset (null).
    /// </summary>
    public partial class KeypadSection
    {
        private uint? convertFromString(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            uint number;
            if (uint.TryParse(value.Trim(), out number))
                return number;
            return null;
        }
    }
}
