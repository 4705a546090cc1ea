/*
 * Renders EntryLine fields as centered text on the entryline drawable and reports backspace
 * presses back to the Forms element. Centering is applied on attach and again after every property
 * change, while the drawable is applied only on attach. Backspace is detected two ways: a Delete
 * key press while the text is empty or whitespace, and, when the renderer acts as an input filter,
 * an empty or whitespace replacement.
 */
using Android.Content;
using Android.Text;
using Android.Views;
using com.cyrodor.Access.Droid.UI.Controls;
using Xamarin.Forms.Platform.Android;

using AndroidKeycode = Android.Views.Keycode;


namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class EntryLineRenderer : EntryRenderer, IInputFilter
    {
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Reapplied after every property change so that updates handled by the base class keep
            // the text centered.
            EditText.TextAlignment = Android.Views.TextAlignment.Center;
            EditText.Gravity = GravityFlags.Center;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            if (Control == null || e.NewElement == null)
                return;

            EditText.TextAlignment = Android.Views.TextAlignment.Center;
            EditText.Gravity = GravityFlags.Center;
            EditText.SetBackgroundResource(com.cyrodor.Access.Droid.Resource.Drawable.entryline);
        }



        public override bool DispatchKeyEvent(KeyEvent e)
        {
            // Only key-down of Delete on empty or whitespace text is reported. The event still
            // goes on to the base handler afterwards.
            if (e.Action == KeyEventActions.Down && e.KeyCode == AndroidKeycode.Del && string.IsNullOrWhiteSpace(Control.Text))
            {
                ((com.cyrodor.Access.UI.Controls.EntryLine)Element).OnBackspacePressed();
            }

            return base.DispatchKeyEvent(e);
        }

        Java.Lang.ICharSequence IInputFilter.FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // Deleting characters passes an empty source, so a deletion is reported as backspace;
            // a typed space counts as well. Returning source unchanged leaves the edit itself
            // untouched.
            if (string.IsNullOrWhiteSpace(source.ToString()))
            {
                ((com.cyrodor.Access.UI.Controls.EntryLine)Element).OnBackspacePressed();
            }

            return source;
        }
    }
}
