/*
 * Lists companies as selectable rows and reports the chosen ones through the page's result
 * callback. Each tap goes through OnItemSelected, which routes the row by its state: disabled or
 * authentication-gated rows are ignored, pending invitations open an accept/decline sheet, rows at
 * their device limit open a session-removal popup, and all others toggle their Selected flag.
 * Those Selected flags on the shared collection are the page's state, and selectCompany keeps the
 * submit button enabled only while at least one is set. Submitting passes the selected companies
 * to onResult, and popping the page passes null.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.Models;
using Company = com.cyrodor.Access.Models.Company;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System.Linq;
using System.Collections.ObjectModel;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.UI.Controls;
using Draritia.Core.UI.Utils;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System.Threading;
using com.cyrodor.Access.CyroDor.UI.Pages;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Xamarin.Essentials;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CompanyPage : ContentPageAsync<IList<Company>>
    {
        public CompanyPage() : base(null)
        {
            // The list view is bound to this collection below, so adding or removing items here
            // adds or removes rows.
            iListCompanies = new ObservableCollection<CompanyWithAccount>();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            iListView = Draritia.Core.UI.Utils.UI.ListView<CustomWalletListView>();
            var descriptionLabel = new Label()
            {
                Text = TranslationData.LOGIN_COMPANY_DESCRIPTION,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 10, 0, 0),
            };

            var notAssignCommand = new Command(sender => {
                Events.Bound(async (s, ev) =>
                {
                    await SubmitClickHandler(sender, null);
                } ).Invoke(sender, EventArgs.Empty);
            });

            // The submit button runs SubmitClickHandler; its IsEnabled is later set by
            // selectCompany.
            submitButton = CyroDorUI.CurrentActions.CompanyPageAction.CreateButtonSubmit(SubmitClickHandler);
            iListView.BackgroundColor = Color.Transparent;
            iListView.ItemTemplate = new DataTemplate(typeof(CompanyCell));
            // FOOTER_HEIGHT sets the row height here and is also used as a millisecond delay in
            // OnItemSelected.
            iListView.RowHeight = FOOTER_HEIGHT;
            iListView.SeparatorVisibility = SeparatorVisibility.None;
            // Selections are forwarded to OnItemSelected with the page's account field; clearing
            // the selection later raises this event again with a null item, which OnItemSelected
            // ignores.
            iListView.ItemSelected += Events.BoundSync<SelectedItemChangedEventArgs>(async (unused, e) =>
            {
                await OnItemSelected(account, e);

            }, this);
            iListView.VerticalOptions = LayoutOptions.FillAndExpand;
            iListView.ItemsSource = iListCompanies;

            var rl = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            rl.Children.Add(descriptionLabel,
                xConstraint: Constraint.RelativeToParent(unused => 0),
                yConstraint: Constraint.RelativeToParent(unused => 0),
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(unused => 50));

            // The layout has three stacked bands: the label takes the top 50 units, the button the
            // bottom 100, and the list the rest. For a parent 700 high, the list starts at y 50
            // and is 550 high, and the button starts at y 600.
            rl.Children.Add(iListView,
                xConstraint: Constraint.RelativeToParent(unused => 0),
                yConstraint: Constraint.RelativeToParent(unused => 50),
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height - 50 - 100));

            rl.Children.Add(submitButton,
                xConstraint: Constraint.RelativeToParent(unused => 0),
                yConstraint: Constraint.RelativeToParent(parent => parent.Height - 100),
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(unused => 100));

            var layout = new CredentialLayout
            {
                IsHaveLeft = true,
                IsHaveRight = true,
                IsEnableRight = true,
                IsShowFooter = false,
                CredentialView = rl,
            };

            Content = layout;
        }

        public void onLogoDownloaded(long orgId, string? imagePath)
        {
            // The update is marshalled to the main thread, so callers may invoke this from any
            // thread; if no row matches orgId, nothing changes.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                CompanyWithAccount? company = iListCompanies?.FirstOrDefault(e => e.Company.ID == orgId);
                if (company?.Company != null)
                {
                    company.Company.LogoUrl = imagePath;
                }
            });
        }

        private async Task OnItemSelected(Account account, SelectedItemChangedEventArgs e)
        {

            // A null item arrives when the selection is cleared, so there is nothing to route.
            if (e.SelectedItem == null)
                return;

            CompanyWithAccount companyWithAccount = (CompanyWithAccount)e.SelectedItem;
            Company company = companyWithAccount!.Company;
            // A missing device status counts as not being at the limit.
            bool hasReachedLimitDevice = company.UserDeviceStatus?.HasReachedLimit ?? false;
            // The checks run in a fixed order: disabled first, then pending invitation, required
            // authentication and device limit. Only a row that passes all of them reaches
            // selectCompany.
            if (!companyWithAccount.IsEnabled)
            {
                // The highlight is removed after a delay of FOOTER_HEIGHT milliseconds, and the
                // row's Selected flag is left unchanged.
                await Task.Delay(FOOTER_HEIGHT);
                clearSelectedItem();
                return;
            }

            if (company.UserAcceptanceStatus == AcceptanceStatus.PENDING_ACCEPTANCE)
            {
                var acceptString = string.Format(TranslationData.LOGIN_COMPANY_ACCEPT_INVITATION, company.Name);
                var declineString = string.Format(TranslationData.LOGIN_COMPANY_DECLINE_INVITATION, company.Name);
                var cts = new CancellationTokenSource();

                // The result is compared by text with the two option strings, so cancelling or
                // dismissing the sheet falls through to the final else.
                clearSelectedItem();
                var result = await CyroDorUI.CurrentActions.App.ShowActionSheet(string.Empty,
                    TranslationData.CANCEL, null,
                    acceptString, declineString);

                if (acceptString.Equals(result))
                {
                    
                    try
                    {
                        // Passing true accepts the invitation. The loading overlay shows the
                        // chosen option's text, and its cancel callback only cancels cts.
                        var acceptedSuccess = await Loading.RunWithLoadingText(acceptInvitation(Convert.ToString(account.ID), Convert.ToString(company.ID), true), result, () =>
                        {
                            cts.Cancel();

                        });
                        await Loading.Hide();
                        if (acceptedSuccess)
                        {
                            // Selected is first reset to false, so that selectCompany's toggle
                            // leaves it true when the revalidated row turns out to be enabled.
                            company.Selected = false;
                            company.UserAcceptanceStatus = AcceptanceStatus.ACCEPTED;
                            companyWithAccount.IsPendingConfirmation = false;
                            companyWithAccount.IsEnabled = CyroDorUI.CurrentActions.CompanyCellAction.ValidateCompany(companyWithAccount);
                            companyWithAccount.checkToShowTwoFa();
                            if (companyWithAccount.IsEnabled)
                            {
                                selectCompany(company, submitButton);
                            } else
                            {
                                clearSelectedItem();
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionHandled(exception, false);
                    }
                }
                else if (declineString.Equals(result))
                {
                    try
                    {
                        // Passing false declines the invitation; on success the row is removed
                        // from the collection and so from the list.
                        var isDeclinedSuccess = await Loading.RunWithLoadingText(acceptInvitation(Convert.ToString(account.ID), Convert.ToString(company.ID), false), result, () =>
                        {
                            cts.Cancel();

                        });
                        if (isDeclinedSuccess)
                        {
                            iListCompanies.Remove(companyWithAccount);
                        }

                    } catch (Exception exception)
                    {
                        await ExceptionHandled(exception, false);
                    }
                }
                else
                {
                    clearSelectedItem();
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(company.AuthenticationRequired))
            {
                await Task.Delay(FOOTER_HEIGHT);
                clearSelectedItem();
                return;
            }
            else if (hasReachedLimitDevice)
            {
                // The popup may clear the limit, and ReachedLimitDevice mirrors the result; this
                // tap does not toggle the company's selection.
                company = await removeDevice(account, company);
                companyWithAccount.ReachedLimitDevice = company.UserDeviceStatus.HasReachedLimit;
                companyWithAccount.checkToShowTwoFa();
                return;
            }
            else
            {
                selectCompany(company, submitButton);
                return;
            }
        }

        private async Task SubmitClickHandler(object? sender, EventArgs? e)
        {
            // Without a connection, a warning is shown and nothing is reported.
            if (!await CrossConnectivity.Current.CheckInternet())
            {
                await Toast.Warning(TranslationData.WARNING, TranslationData.ERROR_CONNECTION_FAIL);
                return;
            }
            // Reads back the bound collection and keeps the companies whose Selected flag is set.
            // For example, three rows with two selected give a two-item list, and with none
            // selected the callback is not invoked.
            var selectedCompanies = ((IList<CompanyWithAccount>)iListView.ItemsSource).ToList().Where(company => company.Company.Selected).ToList().Select(company => company.Company).ToList();
            if (selectedCompanies.Count > 0)
            {
                this.onResult?.Invoke(selectedCompanies);
            }
        }

        private async Task<Company> removeDevice(Account? account, Company? company)
        {
            // Returns the same instance it was given, changed in place; a null company comes back
            // as null without showing a popup.
            Company companyResult = company;
            if (company == null)
                return companyResult;
            var page = new RemoveSessionPage(account, company);
            await PopupHelper.Show(this.Navigation, page);
            // page.Result completes when the popup finishes, and only true clears the device-limit
            // flag.
            if (await page.Result)
            {
                companyResult.UserDeviceStatus.HasReachedLimit = false;
            }
            return companyResult;
        }

        private void selectCompany(Company company, View submit)
        {
            // Selection toggles, so tapping a selected row deselects it. For example, with A and B
            // selected, tapping A leaves submit enabled because B is still set, and tapping B next
            // disables it.
            company.Selected = !company.Selected;
            clearSelectedItem();
            var shouldActiveSubmit = iListCompanies.Any(c => c.Company.Selected);
            submit.IsEnabled = shouldActiveSubmit;
        }

        private void clearSelectedItem()
        {
            // Clears both the bound value and the local value of SelectedItem, so the highlight
            // goes away and tapping the same row again raises ItemSelected.
            iListView.ClearValue(Xamarin.Forms.ListView.SelectedItemProperty);
            iListView.SelectedItem = null;
        }

        protected override Task doAppearing()
        {
            // No row is highlighted when the page reappears, while the companies' Selected flags
            // are kept.
            clearSelectedItem();
            return base.doAppearing();
        }

        protected override void OnDisappearing()
        {
            iListView.SelectedItem = null;
            base.OnDisappearing();
        }

        protected override void doOnPopped()
        {
            base.doOnPopped();
            // Reporting null after the page is popped tells the caller it closed without a
            // submission, unlike the non-empty list sent by SubmitClickHandler.
            this.onResult?.Invoke(null);
        }
    }
}
