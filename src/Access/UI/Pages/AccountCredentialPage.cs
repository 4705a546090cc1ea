/*
 * Shows the user's credentials as a list grouped by building and lets the user choose one default
 * credential per group. The constructor builds the list and places a reload button in the
 * navigation title view. The first appearance loads credentials with local data allowed; the
 * reload button and the list's registered task reload with useLocal false. Loading runs behind a
 * cancellable loading indicator, and the result is bound on the UI thread. Selecting an item
 * rewrites IsDefault across its group and persists every item in that group.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.Utils;
using ImageButton = Xamarin.Forms.ImageButton;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class AccountCredentialPage : ContentPageAsync<BuildingAccess>
    {
        public AccountCredentialPage(User user) : base(null)
        {
            Title = CustomTitle = TranslationData.ACCOUNT_CREDENTIAL_TITLE;
            iUser = user;

           
            // Each group header is bound to the group's LongName, and its rows use
            // BuildingAccessCell.
            iListCredentials = new AccountCredentialList
            {
                StyleId = "account.credential.list",
                BackgroundColor = Color.White,
                ItemTemplate = new DataTemplate(typeof(BuildingAccessCell)),
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                IsGroupingEnabled = true,
                GroupDisplayBinding = new Binding("LongName"),
                GroupHeaderTemplate = new DataTemplate(typeof(HeaderBuildingAccessCell))
            };

            // refresh is registered with the list through addTask, and every selected item is
            // handed to updateDefault.
            iListCredentials
                .addTask(() => refresh())
            .onItemSelected(async (list, obj) => {
                await updateDefault(obj);
            });

            var sl = new StackLayout
            {
                BackgroundColor = Color.Red,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            sl.Children.Add(iListCredentials);

            Content = sl;
            
            var imgReload = new ImageButton
            {
                Source = "action_refresh.png",
                BackgroundColor = Color.Transparent,
                IsVisible = true
            };
            imgReload.Clicked += Refresh_Clicked;
            AbsoluteLayout.SetLayoutFlags(imgReload, AbsoluteLayoutFlags.PositionProportional);
            // With PositionProportional, x=1 and y=0.5 put the button at the right edge, centred
            // vertically, while 25 by 25 stays an absolute size.
            AbsoluteLayout.SetLayoutBounds(imgReload, new Rectangle(1, 0.5, 25, 25));

            NavigationPage.SetTitleView(this, new NavigationBarTitleView
            {
                BindingContext = this,
                ToolbarItems = new AbsoluteLayout
                {
                    Children =
                    {
                        imgReload
                    }
                }
            });
        }

        protected override async Task doOneTime()
        {
            await base.doOneTime();
            // Uses the default useLocal of true, so the first load may be served from local data.
            await reloadCredential();
        }

        void Refresh_Clicked(object sender, EventArgs e)
        {
            Events.Bound(refresh, title: TranslationData.LOADING_CREDENTIALS).Invoke();
        }

        async Task refresh() => await reloadCredential(false);
        async Task reloadCredential(bool useLocal = true)
        {
            // Each load gets its own token source; the callback given to RunWithLoadingText
            // cancels it, and the token reaches the repository mapping.
            var cts = new CancellationTokenSource();
            await AccessUtilities.LoadingExtensions.RunWithLoadingText(loadCredentials(useLocal, cts.Token), TranslationData.LOADING_CREDENTIALS, () => cts.Cancel());
        }

        async Task loadCredentials(bool useLocal = true, CancellationToken cancellationToken = default)
        {
            await iManager.credentialsRepository
                .orLocal(useLocal)
                .andMapItemsAsync(iUser, Usecases.AsUser, Domain.CYRODOR, cancellationToken)
                .continueOnUiThread(result =>
                {
                    // The previously bound collection is cleared through this interface when it
                    // supports it, before the new result is bound to the list or the list is unbound.
                    var iClear = iListCredentials.ItemsSource as IClearObservableCollection<BuildingAccess>;
                    if (iClear != null && !ReferenceEquals(iClear, result)) iClear.clear();

                    // An empty result unbinds the list rather than binding an empty collection.
                    if (result.Count == 0)
                    {
                        iListCredentials.ItemsSource = null;
                    }
                    else
                    {
                        iListCredentials.ItemsSource = result;
                    }
                })
                .onErrorShowAlert()
                ;
        }

        async Task updateDefault(BuildingAccess ba)
        {
            // If ItemsSource is not this grouped collection, for example after an empty load set
            // it to null, the cast yields null and the selection changes nothing.
            var obObservableCollection = iListCredentials.ItemsSource as ObservableCollection<Grouping<long, BuildingAccess>>;
            
            bool isSolo = false;
            Grouping<long, BuildingAccess> obGrouping = null;
            int index = 0;
            if (obObservableCollection != null)
            {
                int count = obObservableCollection.Count;
                for (int i = 0; i < count; i++)
                {
                    var item = obObservableCollection[i];
                    // A group is matched by the BuildingSystemID of its first item, so the loop
                    // reads item[0] of every group it visits.
                    if (item[0].CardSystem.BuildingSystemID == ba.CardSystem.BuildingSystemID)
                    {
                        if (item.Count <= 1) isSolo = true;

                        index = i;
                        obGrouping = item;
                        break;
                    }
                }
            }

            // A group with one item keeps its state. For a group with IDs 5, 7 and 9 where 7 is
            // selected, 7 gets IsDefault true and 5 and 9 get false; each has its cache entry
            // removed and is saved.
            if (!isSolo && obGrouping != null)
            {

                int count = obGrouping.Count;
                for (int i = 0; i < count; i++)
                {
                    var item = obGrouping[i];
                    item.IsDefault = item.ID == ba.ID;
                    CredentialCachingHelper.removeCredentialCachingById(item.ID);
                    // persist the change of Default attribute
                    iManager.credentialsRepository.setCredential(item);
                }

                // Assigning the same grouping back to its index makes ObservableCollection raise a
                // Replace notification, so the list redraws the changed flags.
                obObservableCollection[index] = obGrouping;
            }
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // The flag is set before the base initialization runs, so the base call sees this page
            // as a non-root details page.
            customNavigationPage.IsDetailsRootPage = false;
            base.InitializeNavigationBar(page, customNavigationPage);
        }
    }
}
