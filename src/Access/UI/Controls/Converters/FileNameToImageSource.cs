using Cyteno.Core.Services;
using System;
using System.Globalization;
using Xamarin.Forms;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public partial class FileNameToImageSource : IValueConverter
    {
        private String defaultImage = "defaultavatar.jpg";

        /// <summary>
        /// A file name becomes a FileImageSource; an empty or missing name falls back to the
        /// default avatar.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string fileName = value as string;
            return ImageSource.FromFile(fileName.IsNullOrEmpty() ? defaultImage : fileName);
        }

        /// <summary>
        /// Takes the file name from a FileImageSource; any other source type throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((FileImageSource)value).File;
        }
    }
}
