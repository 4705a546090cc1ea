/*
 * Page renderer that swaps the action bar icon for a transparent drawable when the attached app
 * ContentPage has HasBackIcon set to false. Other pages, and pages with a back icon, keep the icon
 * they already have.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using com.cyrodor.Access.UI.Pages;


namespace com.cyrodor.Access.Droid.UI.Pages
{
    public class ContentPageDroid : PageRenderer
    {
        public ContentPageDroid(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is com.cyrodor.Access.UI.Pages.ContentPage page)
            {
                if (!page.HasBackIcon)
                {
                    var Bar = ((Android.App.Activity)Context).ActionBar;
                    Bar?.SetIcon(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                }
            }
        }
    }
}
