using Cyteno.Core.Services;
using System;
using System.Globalization;
using Cyteno.Core.Settings;
using Xamarin.Forms;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public partial class FileNameToImageSource : IValueConverter
    {
        private String defaultImage = "defaultavatar.jpg";

        /// <summary>
        /// Takes the file name from a FileImageSource; any other source type throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((FileImageSource)value).File;
        }
    }
}
