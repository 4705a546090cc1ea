/*
 * Copies a bound sequence of TabCellViewModel items into a new list, skipping null entries and
 * keeping the order. ProvideValue returns this instance for use in XAML, and ConvertBack passes
 * the value through.
 */
using com.cyrodor.Access.CyroDor.ViewModels.TabbedPage;
using System;
using System.Collections;
using System.Collections.Generic;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class TabCellConverter : IValueConverter, IMarkupExtension
    {
        private const string TAG = "[cyrodor.access.UI.Controls.Converters.TabCellConverter]";
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                List<TabCellViewModel> filter = new List<TabCellViewModel>();
                // The foreach casts each element, so an element of another type, or a null
                // sequence, throws; the error is logged and the original value is returned.
                foreach (TabCellViewModel item in (IEnumerable)value)
                {
                    if (item != null)
                    {
                        filter.Add(item);
                    }
                }
                // A new list is built on each conversion, so later changes to the source
                // collection are not seen through it.
                return filter;
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "TabCellConverter Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
