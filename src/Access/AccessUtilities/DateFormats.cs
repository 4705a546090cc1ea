/*
 * Shared string constants: .NET custom date-time format patterns, plus short codes and display
 * labels for device kinds such as doors, gates, printers and readers.
 */
namespace AccessUtilities
{
    public static class DateFormats
    {
        /// <summary>
        /// MMMM gives the full month name and MMM the abbreviated one, both from the formatting
        /// culture. HH is the 24-hour clock, from 00 to 23.
        /// </summary>
        public const string DateFormatLongDate = "MMMM dd yyyy";
        public const string DateFormatShortDate = "MMM dd yyyy";
        public const string DateFormatLongDateTime = "MMMM dd yyyy HH:mm:ss";
        public const string DateFormatTime = "HH:mm:ss";
        public const string DateFormatShortDateTime = "MMM dd yyyy HH:mm:ss";
        /// <summary>
        /// In .NET custom formats a slash is the culture's date separator, so output can differ by
        /// culture unless an invariant culture is passed.
        /// </summary>
        public const string DateFormatNumericDateTime = "MM/dd/yyyy HH:mm:ss";
        public const string SupportEmail = "support@company.example";
        /// <summary>
        /// The codes are two or three letters and pair with the Label or Name constant of the same
        /// device kind, for example DoorCode with DoorLabel.
        /// </summary>
        public const string DoorCode = "Dr";
        public const string DoorLabel = "Door";
        public const string ElevatorCode = "Ev";
        public const string ElevatorLabel = "Elevator";
        public const string GateCode = "Ga";
        public const string GateLabel = "Gate";
        public const string PrinterCode = "Pr";
        public const string PrinterLabel = "Printer";
        public const string WorkstationCode = "Ws";
        public const string WorkstationLabel = "Workstation";
        public const string PcCode = "Pc";
        public const string RfReaderLabel = "Rf";
        public const string RfidReaderLabel = "Rfid Reader";
        public const string ExtenderLabel = "Ex";
        public const string ExtenderName = "Extender";
        public const string VirtualWalletLabel = "VW";
        public const string VirtualWalletName = "Virtual Wallet";
        public const string MeetingSpaceLabel = "MS";
        public const string MeetingSpaceName = "Meeting Space";
        public const string UsbCode = "USB";
    }
}
