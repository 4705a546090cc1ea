using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Console
{
    public static class ListViewExtension
    {
        /// <summary>
        /// Scrolls to the first item of the list; an empty list stays as it is.
        /// </summary>
        public static void ScrollToFirst(this ListView listView)
        {
            var first = listView.ItemsSource?.Cast<object>().FirstOrDefault();
            if (first != null)
            {
                listView.ScrollTo(first, ScrollToPosition.Start, false);
            }
        }
    }
}
