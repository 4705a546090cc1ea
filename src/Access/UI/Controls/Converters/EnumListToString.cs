/*
 * Converts a list of enum values to comma-separated text and back, showing underscores in member
 * names as spaces. The output follows the declaration order from Enum.GetValues rather than the
 * order of the list, and a duplicate in the list appears once. ConvertBack splits on commas, trims
 * each part, restores the underscores and returns the members whose names match.
 */
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class EnumListToString<TEnum> : IValueConverter
    {
        private const string TAG = "[com.cyrodor.Access.UI.Controls.Converters.UserStatusToString]";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Null gives empty text; a value that is not a List<TEnum> throws on the cast, is
                // logged, and is returned unchanged.
                if (value != null)
                {
                    var status = (List<TEnum>)value;
                    var statusList = Enum.GetValues(typeof(TEnum)).Cast<TEnum>()
                        .Where(w => status.Contains(w))
                        .Select(s => s.ToString().Replace("_", " "))
                        .ToList();
                    return String.Join(", ", statusList);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "UserStatusToString Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example "A B, C" gives the names A_B and C; names that match no member are
            // dropped, and a null value throws here with no catch.
            var status = value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().Replace(" ", "_"));
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Where(w => status.Contains(w.ToString())).ToList();
        }
    }
}
