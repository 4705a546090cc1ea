/*
 * Gives the native switch of each newly attached Switch element a right padding of -15 pixels,
 * with left, top and bottom padding at zero.
 */
using Android.Views;
using com.cyrodor.Access.Droid.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class CustomSwitchRenderer : SwitchRenderer
    {
        #region Method

        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            base.OnElementChanged(e);

            // Skipped when the renderer is being detached, since NewElement is then null.
            if (Control != null && e.NewElement != null)
            {
                Control.SetPadding(0, 0, -15, 0);
            }
        }

        #endregion
    }
}
