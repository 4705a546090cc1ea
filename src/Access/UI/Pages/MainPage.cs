/*
 * Hosts the app's flyout shell, with a menu page as Master and a navigation page as Detail.
 * Virtual Initialize hooks let subclasses supply the menu, the first detail page, menu wiring and
 * the initial selection. The constructor builds the menu first, because the default detail page
 * comes from the menu's FirstMenu. If no first page exists, it shows an empty page that runs a
 * validation object with the signing-out text. NavigationTo switches Detail to a menu cell's page,
 * closes the flyout and decides whether the flyout gesture stays enabled. Opening or closing the
 * flyout re-runs the BLE hook and an NFC check on the current page.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using Draritia.Core.UI.Pages;
using System.Linq;
using Cyteno.Core.Services;
using System;
using com.cyrodor.Access.TranslatorUtils.Resources;
using AccessUtilities;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.UI.Pages
{
    public class MainPage : Draritia.Core.UI.Pages.MasterDetailPage
    {
        private string iTag = "[com.cyrodor.Access.UI.Pages.ContentPage]";
        protected Page iMenuPage;
        /// <summary>
        /// After the constructor and after each NavigationTo, this holds the same page as Detail.
        /// </summary>
        protected CustomNavigationPage iDetail;

        /// <summary>
        /// Invoked by PageChanged only when the detail stack holds one or two pages.
        /// </summary>
        public Action ItemSelected { get; set; }

        public MainPage() : base(null)
        {
            Title = TranslationData.APP_NAME;
            // Must be created before CreateDetailPage, because the default InitializeDetailPage
            // reads FirstMenu from it.
            iMenuPage = CreateMenuPage();
            // Add the MasterView as a Flyout to the MainPage

            SetMenuItemChanged();

            Master = iMenuPage;

            // Attach the first page  to the Detail View
            var detailPage = CreateDetailPage();

            if (detailPage != null)
            {
                // A page that is already a CustomNavigationPage is used as it is. Any other page
                // is wrapped in one.
                Detail = iDetail = (detailPage is CustomNavigationPage) ? detailPage as CustomNavigationPage : new CustomNavigationPage(detailPage);

            }
            else
            {
                // Fallback used when InitializeDetailPage returns null, for example when iMenuPage
                // is not the default MenuPage type.
                var emptyContent = new ContentPage(false);
                emptyContent.Appearing += EmptyPage_Appearing;
                Detail = iDetail = new CustomNavigationPage(emptyContent);
            }

            // Runs PageChanged each time the detail navigation reports a change.
            iDetail.PageChanged = () =>
            {
                PageChanged();
            };
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(iDetail, false);

            //Set icon flyout item main menu
            IconImageSource = "action_menu.png";
            // Runs last, once Master and Detail both exist, so an override can select against
            // both.
            SetSelectedMenuPage();
        }

        private void EmptyPage_Appearing(object sender, EventArgs e)
        {
            // Started on a separate task and not awaited, so the Appearing handler returns
            // immediately.
            Task.Factory.StartNew(async () =>
            {
                var obj = App.CyroDor().CreateEmptyValidateObj(long.MinValue);
                await obj.RunWithLoadingText(TranslationData.ACCOUNT_SIGNING_OUT, true);
            });
        }

        private void SetMenuItemChanged()
        {
            InitializeMenuItemChanged();
        }

        private void SetSelectedMenuPage()
        {
            InitializeSelectedMenuPage();
        }

        private Page CreateDetailPage()
        {
            return InitializeDetailPage();
        }

        private Page CreateMenuPage()
        {
            return InitializeMenuPage();
        }

        protected virtual void InitializeSelectedMenuPage()
        {

        }

        protected virtual Page InitializeDetailPage()
        {
            // Returns null when the menu is not the default MenuPage, which sends the constructor
            // to the empty-page fallback.
            if (!(iMenuPage is CyroDor.UI.Pages.MenuPage.MenuPage menuPage)) return null;

            var FirstMenu = menuPage.FirstMenu;
            return FirstMenu;
        }

        protected virtual void InitializeMenuItemChanged()
        {

        }

        protected virtual Page InitializeMenuPage()
        {
            return new CyroDor.UI.Pages.MenuPage.MenuPage()
            {
                MainPage = this
            };
        }

        private void PageChanged()
        {
            if (ItemSelected != null)
            {
                // Fires only for stack depths 1 or 2, such as a root page or one page pushed on
                // it. Deeper stacks and empty or missing stacks are ignored.
                if (iDetail?.Navigation?.NavigationStack != null && iDetail.Navigation.NavigationStack.Count < 3 && iDetail.Navigation.NavigationStack.Count > 0)
                {
                    ItemSelected();
                }
            }
        }
        /// <summary>
        /// Any object that is not a menu-cell view model is ignored. CreateNewPage is called before
        /// PageNav is read and assigned to Detail.
        /// </summary>
        public virtual async Task NavigationTo(object obj, bool forceUpdateBleState = false)
        {
            var menuChosen = obj as CyroDor.ViewModels.MenuPage.BaseMenuCellViewModel;
            if (menuChosen == null)
            {
                return;
            }

            menuChosen.CreateNewPage();
            iDetail = menuChosen.PageNav as CustomNavigationPage;
            Detail = iDetail;
            IsGestureEnabled = handleGesture(menuChosen);
            IsPresented = false;
            // On tablets the BLE hook runs only when forceUpdateBleState is true. On every other
            // idiom it always runs.
            if (Xamarin.Forms.Device.Idiom != TargetIdiom.Tablet || forceUpdateBleState)
            {
                await changeBleStateBelongPage(iDetail.CurrentPage);
            }
        }

        /// <summary>
        /// Returns false for non-cells, and when the top page is a GestureDetector with
        /// HandleGesture set. For example, the stack [Menu, Map] with Map handling gestures
        /// disables the flyout swipe. Missing navigation or an empty stack enables the gesture.
        /// </summary>
        protected virtual bool handleGesture(object obj)
        {
            var cell = obj as CyroDor.ViewModels.MenuPage.BaseMenuCellViewModel;
            if (cell == null)
                return false;
            var navigation = cell.PageNav.Navigation;

            var countStack = 0;
            // countStack is assigned inside the condition only when navigation is non-null. This
            // makes countStack-1 below a valid index of the top page.
            if (navigation == null ||
               (countStack = navigation.NavigationStack.Count) == 0)
                return true;
            var lastPage = navigation.NavigationStack[countStack - 1] as GestureDetector;
            if (lastPage != null && lastPage.HandleGesture)
                return false;
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed on appear and removed on disappear, so repeated appearances do not attach
            // the handler more than once.
            IsPresentedChanged += presentedChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPresentedChanged -= presentedChanged;
        }

        /// <summary>
        /// Runs on both opening and closing. Only a Draritia NavigationPage detail gets the BLE
        /// hook, and only a ContentPage on top gets the NFC check.
        /// </summary>
        protected virtual async void presentedChanged(object s, EventArgs e)
        {
            Log.Debug(iTag, "Showed = " + IsPresented);
            if (Detail is Draritia.Core.UI.Pages.NavigationPage navDetail)
            {
                await changeBleStateBelongPage(navDetail.CurrentPage);
                if (navDetail.CurrentPage is ContentPage contentPage)
                {
                    await contentPage.CheckNfc();
                }
            }

        }

        /// <summary>
        /// Empty by default. Subclasses supply the BLE behaviour for the page now shown.
        /// </summary>
        protected virtual async Task changeBleStateBelongPage(Page currentPage)
        {

        }

        protected override bool OnBackButtonPressed()
        {
            // Back calls CloseApp instead of popping the detail stack. Returning true marks the
            // press as handled.
            App.Instance.CloseApp();
            return true;
        }

        public virtual async Task RoleChanged()
        {
            var menu = iMenuPage as CyroDor.UI.Pages.MenuPage.MenuPage;
            // RefreshMenus is started through Task.Factory.StartNew and awaited, so RoleChanged
            // completes after it returns.
            await Task.Factory.StartNew(menu.ViewModel.RefreshMenus);
        }

        public virtual async Task OpenFirstPage()
        {
            // Selects the menu entry at index 0, passing true as the flag.
            await (iMenuPage as CyroDor.UI.Pages.MenuPage.MenuPage).SelectMenu(0, true);
        }
        public async Task CloseInstallerPage()
        {
            await (iMenuPage as CyroDor.UI.Pages.MenuPage.MenuPage).CloseInstallerPage();
        }
    }
}
