/*
 * Makes every entry cell built by this renderer mask its text by giving the cell's EditText
 * Android's password transformation method.
 */
using Android.Content;
using Android.Text.Method;
using Android.Views;
using com.cyrodor.Access.Droid.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class ExtendedEntryCellRenderer : EntryCellRenderer
    {
        protected override View GetCellCore(Cell item, View convertView, ViewGroup parent, Context context)
        {
            var nativeCell = base.GetCellCore(item, convertView, parent, context);
            var cell = (nativeCell as EntryCellView)?.EditText;

            // Cells whose native view is not an EntryCellView, or that are already masked, are
            // left as they are; the check avoids reassigning the same method.
            if (cell != null && cell.TransformationMethod != PasswordTransformationMethod.Instance)
                cell.TransformationMethod = PasswordTransformationMethod.Instance;

            return nativeCell;
        }
    }
}
