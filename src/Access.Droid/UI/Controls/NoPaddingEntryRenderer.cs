/*
 * Strips the native entry's padding, margins and underline background so the text field sits
 * flush, and maps end alignment onto the Android view. ApplyStyles runs after the element is
 * attached and after each property change the base handler processes, so the styling is set again
 * every time.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using com.cyrodor.Access.Droid.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NoPaddingEntry), typeof(NoPaddingEntryRenderer))]
namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class NoPaddingEntryRenderer : EntryRenderer
    {
        public NoPaddingEntryRenderer(Context context)
            : base(context)
        {
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (Control == null)
            {
                return;
            }
            ApplyStyles();
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                return;
            }
            // Select-all-on-focus is read only on first attachment, when there is no previous
            // element; later changes to IsSelectAllOnFocus are not picked up.
            if (e.OldElement == null)
            {
                if (Element is NoPaddingEntry nopaddingEntry)
                    Control.SetSelectAllOnFocus(nopaddingEntry.IsSelectAllOnFocus);
            }
            ApplyStyles();
        }
        private void ApplyStyles()
        {
            // Only 4 px of left padding remains; top, right and bottom are zero.
            Control.SetPadding(4, 0, 0, 0);
            Control.Gravity = GravityFlags.CenterVertical;
            ViewGroup.MarginLayoutParams originalMarginParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
            originalMarginParams.SetMargins(0, 0, 0, 0);
            // The zero-margin parameters are given to both the renderer view and the native
            // control.
            LayoutParameters = originalMarginParams;
            Control.LayoutParameters = originalMarginParams;
            GradientDrawable gd = new GradientDrawable();
            // A transparent drawable replaces the default background, which removes the Material
            // underline.
            gd.SetColor(global::Android.Graphics.Color.Transparent.ToArgb());
            Control.SetBackgroundDrawable(gd);
            var view = Element;
            if (view != null && EditText != null)

                if (view.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.End)
                {
                    // Horizontal End replaces the CenterVertical gravity with End.
                    EditText.TextAlignment = global::Android.Views.TextAlignment.TextEnd;
                    EditText.Gravity = GravityFlags.End;
                }
            if (view != null && EditText != null)
            {
                if (view.VerticalTextAlignment == Xamarin.Forms.TextAlignment.End)
                {
                    // Gravity is overwritten, not combined: when both alignments are End, the
                    // gravity ends as Bottom alone, while TextAlignment stays TextEnd.
                    EditText.Gravity = GravityFlags.Bottom;
                }
            }
        }
    }
}
