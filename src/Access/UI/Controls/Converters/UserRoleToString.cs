/*
 * Turns a bound User into role text. It checks the administrator case first and otherwise asks for
 * the ordinary role string through the ToRoleString extension. Null gives an empty string; a value
 * that is not a User throws on the cast, is logged, and is returned as is. It converts one way
 * only.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using System;
using System.Globalization;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    /// <summary>
    /// Shows a user's role text, with a fixed label for a Cyrodor administrator in the system
    /// organisation.
    /// </summary>
    public class UserRoleToString : IValueConverter
    {
        private const string TAG = "[com.cyrodor.Access.UI.Controls.Converters.UserRoleToString]";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    var user = ((User)value);
                    if (user != null)
                    {
                        // Checked first, so this fixed label replaces whatever ToRoleString would
                        // give for such a user.
                        if (user.IsCyrodorAdminInSystemOrg())
                        {
                            return "Cyrodor System Administrator";
                        }
                        return user.ToRoleString();
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "UserRoleToString Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
