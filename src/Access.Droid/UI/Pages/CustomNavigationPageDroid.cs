/*
 * Navigation renderer that, on every property change, copies the navigation page's back handler
 * onto the current BaseMainActivity, so hardware back presses follow the page being shown. It also
 * hides the action bar icon unless HasLogo is true. On the first layout where the bar has a
 * height, it records that height in dp in the static CustomNavigationPage.BarHeight.
 */
using Android.Views;
using Draritia.Core.Android.UI.Pages;
using com.cyrodor.Access.Droid;
using com.cyrodor.Access.UI.Pages;
using System;
using System.Globalization;
using Cyteno.Core.Android;
using Cyteno.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Pages
{
    public class CustomNavigationPageDroid : Draritia.Core.Android.UI.Pages.NavigationRenderer
    {
        public CustomNavigationPageDroid(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            var page = sender as CustomNavigationPage;
            BaseMainActivity lActivity = CytenoActivity.GetActivity() as BaseMainActivity;
            if(lActivity != null)
            {
                // Runs for every property change, not only for the back handler, so the activity
                // keeps the handler of the navigation page that raised the latest change.
                lActivity.HardwareBackBtnHandle = page.HardwareBackBtnHandle;
            }
            

            if (e.PropertyName.Equals(CustomNavigationPage.HasLogoProperty.PropertyName))
            {
                if (page?.HasLogo != true)
                {
                    ((Android.App.Activity)Context).ActionBar?.SetIcon(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                }
            }
        }

        public const double STATUS_BAR_HEIGHT = 20d;

        // Used to calculate the height of the action bar
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);

            if (changed)
            {
                var actionbar = ((Android.App.Activity)Context).ActionBar;
                if (actionbar != null)
                {
                    var pxActionBar = actionbar.Height;
                    var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
                    // Converts pixels to dp using the system display metrics. For example, 168 px
                    // at density 2.625 gives 64 dp.
                    float dpActionBarPartHeight = pxActionBar / metrics.Density;

                    if (!dpActionBarPartHeight.Equals(0f))
                    {
                        // BarHeight is written only while it is still 0, so the first non-zero
                        // measurement sticks for every later page.
                        if (CustomNavigationPage.BarHeight.Equals(0d))
                        {
                            CustomNavigationPage.BarHeight = Convert.ToDouble(dpActionBarPartHeight, CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }
    }
}
