/*
 * Builds the native view for table entry cells. For the core EntryCell type, it then adjusts the
 * native EditText that the base renderer produced, adding password masking, a length cap, numeric
 * input and end alignment. Any other cell type gets null instead of a view.
 */
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Draritia.Core.UI.Cells;
using Cyteno.Core.Services;
using Xamarin.Forms;
using CoreEntryCell = Draritia.Core.UI.Cells.EntryCell;

namespace Draritia.Core.Android.UI.Controls
{
    public class EntryCellRenderer : Xamarin.Forms.Platform.Android.EntryCellRenderer
    {
        ///<inheritdoc/>
        protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, Context context)
        {
            if (item is CoreEntryCell entryCell)
            {
                bool isPassword = entryCell.IsPassword;
                bool inputAsNumber = entryCell.IsInputNumber;

                // The base call creates or reuses convertView, and the EditText changes below must
                // come after it because they act on the view it returns.
                var nativeCell = base.GetCellCore(item, convertView, parent, context);

                if (nativeCell != null)
                {
                    var nativeEditText = (nativeCell as Xamarin.Forms.Platform.Android.EntryCellView).EditText;

                    if (nativeEditText != null)
                    {
                        // Checking the current method first avoids resetting it when a reused view
                        // already masks its text.
                        if (isPassword && nativeEditText.TransformationMethod != PasswordTransformationMethod.Instance)
                        {
                            nativeEditText.TransformationMethod = PasswordTransformationMethod.Instance;
                        }

                        // A MaxLength of -1 means no limit. SetFilters replaces the whole filter
                        // list with one length filter, so a MaxLength of 10 stops input at 10
                        // characters.
                        if (entryCell.MaxLength != -1)
                        {
                            nativeEditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(entryCell.MaxLength) });
                        }

                        if (inputAsNumber)
                        {
                            // Assigning InputType replaces every earlier input type flag with the
                            // plain number class.
                            nativeEditText.InputType = InputTypes.ClassNumber;
                        }

                        // Only End is mapped; Start and Center keep whatever alignment the base
                        // renderer set.
                        if (entryCell.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.End)
                        {
                            nativeEditText.TextAlignment = global::Android.Views.TextAlignment.ViewEnd;
                            nativeEditText.Gravity = GravityFlags.Right;
                        }
                    }
                }
                return nativeCell;
            }
            return null;
        }
    }
}
