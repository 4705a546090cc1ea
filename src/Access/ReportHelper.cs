using System.Globalization;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Controls.Converters;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The image of the reader an access report was made at, as the reader lists show it
    /// (SensorTypeToImage).
    /// </summary>
    public static class ReportHelper
    {
        public static string FindReportSensorPath(AccessReport report)
        {
            if (report == null) return string.Empty;
            var reader = report.Reader ?? new Reader { SensorType = report.SensorType };
            return (string)new SensorTypeToImage().Convert(reader, typeof(string), null, CultureInfo.CurrentCulture);
        }
    }
}
