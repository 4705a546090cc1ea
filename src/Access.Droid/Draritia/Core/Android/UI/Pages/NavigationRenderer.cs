/*
 * Renders the app's own navigation page on Android by restyling the activity's action bar for the
 * current page. Element changes, property changes and page Appearing or Disappearing all go
 * through PerformUpdateActionBar, which waits 50 ms and then runs UpdateBar on the main thread.
 * UpdateBar sets the bar background, the title color and font, and the home icon. It then shows
 * either a custom title view, sized to the width the buttons leave free, or the plain title. The
 * title's first-seen color, typeface and size sit in static fields shared by every instance, so
 * later pages can restore them.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Draritia.Core.Android.UI.Extensions;
using Draritia.Core.UI.Pages;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NavigationPage = Draritia.Core.UI.Pages.NavigationPage;
using View = Android.Views.View;

namespace Draritia.Core.Android.UI.Pages
{
    public class NavigationRenderer : Xamarin.Forms.Platform.Android.NavigationRenderer
    {
        /// <summary>
        /// Source for the pending delayed bar update; each new request cancels the one before, so
        /// only the latest one runs.
        /// </summary>
        private CancellationTokenSource renderCts;
        private const string TITLE_HTML = "<font {COLOR}>{TITLE}</font>";
        /// <summary>
        /// First title color read from the native title view, captured once and reused whenever a
        /// page asks for the default color.
        /// </summary>
        private static Xamarin.Forms.Color iBarTitleColor = Xamarin.Forms.Color.Default;
        private static global::Android.Graphics.Typeface iBarTitleFont = null;
        /// <summary>
        /// Zero means not captured yet; once set it holds the title text size in pixels.
        /// </summary>
        private static float iBarTitleFontSize = 0;

        public NavigationRenderer(Context context) : base(context)
        {
            // Falls back to Element, and returns early while there is no current page to style.
            UpdateBar(null);
        }

        /// <summary>
        /// The cast assumes the renderer's context is an Activity and throws otherwise.
        /// </summary>
        protected Activity CurrentActivity => (Activity)Context;

        protected global::Android.App.ActionBar Bar => CurrentActivity.ActionBar;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.NavigationPage> e)
        {
            base.OnElementChanged(e);

            var navPage = Element as Draritia.Core.UI.Pages.NavigationPage;
           
            // Gives the shared page a command it can run to ask for a bar refresh; the command
            // parameter is not used.
            navPage.TriggerNavigationBar = new Command((nav) =>
            {
                if (navPage.CurrentPage != null)
                {
                    PerformUpdateActionBar();
                }
            });

            // Removing before adding keeps at most one subscription from this handler when the
            // element changes more than once.
            if(navPage.CurrentPage != null){
                navPage.CurrentPage.Disappearing -= PageVisibleChanging;
                navPage.CurrentPage.Disappearing += PageVisibleChanging;
            }

            Log.Debug("TRACKING", "ELEMENT CHANGED ----------------" + e.NewElement?.CurrentPage?.Title);

        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            PerformUpdateActionBar();
        }

        private void PerformUpdateActionBar() {

            // Cancelling the previous request makes a burst of calls within 50 ms end in a single
            // UpdateBar.
            this.renderCts?.Cancel();
            this.renderCts = new CancellationTokenSource();
            var token = this.renderCts.Token;

            Task.Factory.StartNew(async () =>
            {
                await Task.Delay(50, token);

                // Checked again in case cancellation arrived just as the delay finished.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // Action bar views are changed only on the UI thread.
                Device.BeginInvokeOnMainThread(() => UpdateBar());
            }, token);
        }

        /// <summary>
        /// Both Appearing and Disappearing land here and lead to the same debounced refresh.
        /// </summary>
        void PageVisibleChanging(object sender, EventArgs e) {
            PerformUpdateActionBar();
        }

        void UpdateBar(Draritia.Core.UI.Pages.NavigationPage navigationPage = null)
        {
            Draritia.Core.UI.Pages.NavigationPage navPage = navigationPage == null ? Element as Draritia.Core.UI.Pages.NavigationPage : navigationPage;
            var page = navPage?.CurrentPage ?? null;

            // Nothing changes when there is no current page or the page hides its navigation bar.
            if (page == null || !NavigationPage.GetHasNavigationBar(page))
            {
                return;
            }
           
            // Any exception is written to the console, and the bar stays as far as it got.
            try
            {
                // Subscribe / Unsubscribe loop issue on current page appearing.
                page.Appearing -= this.PageVisibleChanging;
                page.Appearing += this.PageVisibleChanging;

                this.UpdateBarBackgroundImage(page);
                UpdateTitleAttributes(page);

                // Runs before the title view sizing because whether an icon shows changes the
                // width left for the title.
                var showIcon = this.UpdateBarBackIcon();

                // A title view on the page takes precedence over one set on the navigation page.
                Xamarin.Forms.View titleView = NavigationPage.GetTitleView(page) ?? NavigationPage.GetTitleView(navPage);
                if (titleView != null)
                {
                    // Clears the text title so it does not show behind the custom view.
                    Bar.Subtitle = string.Empty;
                    Bar.Title = string.Empty;

                    titleView.BindingContext = navPage.CurrentPage;
                    var height = Bar.Height;
                    var itemCount = navPage.CurrentPage.ToolbarItems.Count;
                    // Each toolbar item counts as a square of bar height, plus the home icon slot
                    // or 32 scaled pixels when there is no icon. For example, a bar height of 56
                    // with two items and an icon gives 168, so a 1080 px wide screen leaves 912 px
                    // for the title view.
                    var onlyButtonWidth = height * itemCount + (showIcon ? height : Resources.DisplayMetrics.ScaledDensity * 32);
                    var titleViewWidth = (int)(Resources.DisplayMetrics.WidthPixels - onlyButtonWidth);
                    View nativeView = Core.Android.Utils.Convert.ConvertXFViewToNativeView(titleView, Context, new global::Android.Views.ViewGroup.LayoutParams(titleViewWidth, Bar.Height));
                    Bar.SetDisplayShowCustomEnabled(true);
                    Bar.SetDisplayShowTitleEnabled(false);
                    // -1 stands for match parent in both dimensions.
                    Bar.SetCustomView(nativeView, new ActionBar.LayoutParams(-1, -1));
                }
                else
                {
                    Bar.SetDisplayShowCustomEnabled(false);
                    Bar.SetDisplayShowTitleEnabled(true);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }
        }

        void UpdateBarBackgroundGradientColors(Xamarin.Forms.Color[] colors)
        {
            // Builds a left-to-right linear gradient that runs through the colors in array order.
            GradientDrawable gradient = new GradientDrawable();
            int colorCount = colors.Length;
            int[] arrayColors = new int[colorCount];

            for (int i = 0; i < colorCount; i++)
            {
                arrayColors[i] = colors[i].ToAndroid().ToArgb();
            }

            gradient.SetColors(arrayColors);
            gradient.SetGradientType(GradientType.LinearGradient);
            gradient.SetShape(ShapeType.Rectangle);
            gradient.SetOrientation(GradientDrawable.Orientation.LeftRight);

            Bar.SetBackgroundDrawable(gradient);
        }

        /// <summary>
        /// Order of resolution: page image, page gradient, navigation page image, navigation page
        /// gradient. An image whose drawable fails to load falls through to the next option.
        /// </summary>
        void UpdateBarBackgroundImage(Page page)
        {
            var colors = NavigationPage.GetBarBackgroundGradientColors(page);
            var image = NavigationPage.GetBarBackgroundImage(page);

            if (image != null)
            {
                string filePath = (string)image;

                Drawable drawable = Xamarin.Forms.Platform.Android.ResourceManager.GetDrawable(Context, filePath);

                if (drawable != null)
                {
                    Bar.SetBackgroundDrawable(drawable);

                    return;
                }
            }

            if (colors != null && colors.Length > 0) {
                this.UpdateBarBackgroundGradientColors(colors);
                return;
            }
            
            var navigationPage = this.Element as Draritia.Core.UI.Pages.NavigationPage;

            if (navigationPage != null)
            {
                image = NavigationPage.GetBarBackgroundImage(navigationPage);

                if (image != null)
                {
                    string filePath = (string)image;

                    Drawable drawable = Xamarin.Forms.Platform.Android.ResourceManager.GetDrawable(Context, filePath);

                    if (drawable != null)
                    {
                        Bar.SetBackgroundDrawable(drawable);

                        return;
                    }
                }

                colors = NavigationPage.GetBarBackgroundGradientColors(navigationPage);

                if (colors != null && colors.Length > 0)
                {
                    this.UpdateBarBackgroundGradientColors(colors);
                    return;
                }
            }

            // No option matched, so any background left from a previous page is cleared.
            Bar.SetBackgroundDrawable(null);
        }

        bool UpdateBarBackIcon()
        {
            FileImageSource icon;

            // At the root of the stack, or when the back button is hidden, the menu icon replaces
            // the back icon.
            if (!Xamarin.Forms.NavigationPage.GetHasBackButton(Element) || Element.Navigation.NavigationStack.Count == 1)
            {
                icon = NavigationPage.GetBarMenuIcon(Element);
            } else 
            {
                icon = NavigationPage.GetBarBackIcon(Element);
            }

            // With no icon, the home-as-up affordance is switched off entirely; the result feeds
            // the title view width.
            bool showIcon = icon != null;

            Bar.SetDisplayHomeAsUpEnabled(showIcon);
            Bar.SetHomeButtonEnabled(showIcon);

            if (showIcon)
                Bar.SetHomeAsUpIndicator(Xamarin.Forms.Platform.Android.ResourceManager.GetDrawable(base.Context, icon.File)); 

            return showIcon;
        }

        void UpdateTitleAttributes(Page page) {

            // The page's font and color fall back to the navigation page's values when the page
            // leaves them at default.
            var navigationPage = this.Element as Draritia.Core.UI.Pages.NavigationPage;

            var barTitleFont = NavigationPage.GetBarTitleFont(page);

            if (barTitleFont == Font.Default && navigationPage != null){
                barTitleFont = NavigationPage.GetBarTitleFont(navigationPage); 
            }

            var barTitleColor = NavigationPage.GetBarTitleColor(page);

            if (barTitleColor == Xamarin.Forms.Color.Default && navigationPage != null){
                barTitleColor = NavigationPage.GetBarTitleColor(navigationPage); 
            }

            // Looks up the platform's built-in action bar title view; zero means it was not found,
            // and then no title styling happens.
            int titleId = CurrentActivity.Resources.GetIdentifier("action_bar_title", "id", "android");

            if (titleId > 0)
            {

                var title = CurrentActivity.FindViewById<TextView>(titleId);

				if (title != null) {

                    if (iBarTitleColor.IsDefault())
                    {
                        // The title's ARGB int is turned into a hex string and then into a Forms
                        // color.
                        iBarTitleColor = Xamarin.Forms.Color.FromHex(title.TextColors.DefaultColor.ToString("X"));
                    }

					if (barTitleColor.IsDefault())
					{
                        title.SetTextColor(iBarTitleColor.ToAndroid());
					}
					else 
					{
						title.SetTextColor(barTitleColor.ToAndroid());
					}

                    if (iBarTitleFont == null) {
                        // Cloned once, so later custom fonts can be undone.
                        iBarTitleFont = title.Typeface.Clone();
                    }

                    if (iBarTitleFontSize == 0)
                    {
                        iBarTitleFontSize = title.TextSize;
                    }

                    if (barTitleFont.IsDefault())
                    {
                        title.Typeface = iBarTitleFont;
                        // The size captured from TextSize is in pixels, so it is set back in
                        // pixels and the original size comes back unchanged.
                        title.SetTextSize(ComplexUnitType.Px, iBarTitleFontSize);
                        return;
                    }
					else
					{
						title.Typeface = barTitleFont.ToTypeface();
						// Custom fonts are applied in scaled pixels, so they follow the user's
						// text size setting.
						title.SetTextSize(ComplexUnitType.Sp, barTitleFont.ToScaledPixel());
					}
				}
            }
        }
    }
}
