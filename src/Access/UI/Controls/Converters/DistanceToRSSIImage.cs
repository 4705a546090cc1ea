/*
 * Picks a signal-strength image name from a distance, with thresholds at 2, 4 and 6: shorter
 * distances give higher-numbered images. Zero, negative values, double.MaxValue, distances of 6 or
 * more, and any value that fails to unbox as a double all fall back to RSSI1.png.
 */
using System;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class DistanceToRSSIImage : IValueConverter
    {
        public const double RSSI_6M = 6;
        public const double RSSI_4M = 4;
        public const double RSSI_2M = 2;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var distance = (double)value;

                // Zero or less, and double.MaxValue, get the same image as a distance beyond 6.
                if (distance <= 0 || distance == double.MaxValue)
                {
                    return "RSSI1.png";
                }
                else if (distance < RSSI_2M)
                {
                    // Bands are half-open: 1.5 gives RSSI4, 2 and 3.9 give RSSI3, 5 gives RSSI2,
                    // and 6 falls through to RSSI1.
                    return "RSSI4.png";
                }
                else if (distance < RSSI_4M)
                {
                    return "RSSI3.png";
                }
                else if (distance < RSSI_6M)
                {
                    return "RSSI2.png";
                }
            }
            catch (Exception ex)
            {
                Log.Debug("LOG", "ex= " + ex?.ToString());
            }
            return "RSSI1.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
