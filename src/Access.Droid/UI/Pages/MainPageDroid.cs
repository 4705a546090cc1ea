/*
 * Renderer for the app's master-detail MainPage that keeps the activity's action bar in line with
 * the page shown in the detail. It refreshes on every draw, on every change of the menu's
 * presented state, and through the ItemSelected hook it sets on the page. Wallet and event-log
 * pages get no action bar; any other page shows its own title, or MainPage's title when it has
 * none.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using com.cyrodor.Access.Droid;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.UI.Pages;
using System;
using Cyteno.Core.Android;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Pages
{
    public partial class MainPageDroid : MasterDetailRenderer
    {
        /// <summary>
        /// Last title written to the action bar, so repeated calls from OnDraw change it only when
        /// the title really differs.
        /// </summary>
        string iTitle;

        public MainPageDroid(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(VisualElement oldElement, VisualElement newElement)
        {
            base.OnElementChanged(oldElement, newElement);

            if (newElement is MainPage page)
            {
                // Each time this renderer gets a new MainPage, it subscribes to that page's menu
                // changes and sets the page's selection hook.
                page.IsPresentedChanged += onIsPresentedChanged;

                // Prepare the injenction function
                page.ItemSelected = doUpdateTitleView;
            }
        }

        private void onIsPresentedChanged(object sender, EventArgs e)
        {
            doUpdateTitleView();
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
        }

        public override void OnDraw(Canvas c)
        {
            base.OnDraw(c);
            // Runs on every draw, so the bar also catches page changes that come through neither
            // event.
            doUpdateTitleView();
        }

        bool ShouldHideActionbar(MainPage page)
        {
            if (page == null)
            {
                return false;
            }

            CustomNavigationPage navPage = page.Detail as CustomNavigationPage;

            // Matches a wallet or event-log page whether it is the detail itself or the current
            // page of a CustomNavigationPage detail.
            if (page.Detail is WalletPage || (navPage != null && navPage.CurrentPage is WalletPage))
            {
                return true;
            }

            if (page.Detail is EventLogPage || (navPage != null && navPage.CurrentPage is EventLogPage))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the activity's action bar in step with the page the detail shows: its title, or no
        /// bar for the pages that draw their own.
        /// </summary>
        void doUpdateTitleView()
        {
            var page = Element as MainPage;
            var actionBar = (Context as Android.App.Activity)?.ActionBar;
            if (page == null || actionBar == null)
            {
                return;
            }

            if (ShouldHideActionbar(page))
            {
                if (actionBar.IsShowing)
                {
                    actionBar.Hide();
                }
                return;
            }

            if (!actionBar.IsShowing)
            {
                actionBar.Show();
            }

            // Any NavigationPage detail is unwrapped to its current page. The title falls back to
            // MainPage's title when the current page is null or has no title.
            Xamarin.Forms.Page current = page.Detail is Xamarin.Forms.NavigationPage navPage ? navPage.CurrentPage : page.Detail;
            string title = current?.Title ?? page.Title;
            if (title != iTitle)
            {
                iTitle = title;
                actionBar.Title = title;
            }
        }
    }


}
