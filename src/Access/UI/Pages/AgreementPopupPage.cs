/*
 * Builds the popup version of the agreement screen, returning a bool as the popup result: a bold
 * title with Cancel, a thin gray rule, a web view sized from the screen, and a Decline/Agree grid
 * on a white background. Initialize runs from the constructor, so the control fields exist before
 * any other member is called. Cancel reports false directly. Decline and Agree await the virtual
 * HandleAccept with false or true, which is empty here for a subclass to fill in. Tapping outside
 * the popup does not close it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Draritia.Core.UI.Utils;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Color = Xamarin.Forms.Color;
using Font = Xamarin.Forms.Font;
using com.cyrodor.Access.UI.Pages.Popup;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.CyroDor;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class AgreementPopupPage : ResultPopupPage<bool>
    {
        /// <summary>
        /// Passes false to the base popup, then builds the content so every field used by later
        /// members is set.
        /// </summary>
        public AgreementPopupPage() : base(false) { Initialize(); }

        private void Initialize()
        {
            var screenWidth = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width;
            var screenHeight = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height;

            iTitle = Draritia.Core.UI.Utils.UI.Label("agreement.title", string.Empty, "Label.Center");
            iTitle.Font = Font.SystemFontOfSize(NamedSize.Medium).WithAttributes(FontAttributes.Bold);
            iTitle.HorizontalOptions = LayoutOptions.StartAndExpand;

            // A 1-unit gray line placed between the header and the web view to separate them.
            BoxView horizontalLine = new BoxView
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = Color.Gray,
                HeightRequest = 1
            };

            // Sized from the screen values read above; a 400 by 800 screen gives a request of 370
            // wide and 720 high.
            iWebView = new WebView
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                HeightRequest = screenHeight - 80,
                WidthRequest = screenWidth - 30,
            };

            AbsoluteLayout privacyLayout = new AbsoluteLayout
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    iWebView
                },
                Padding = 0,
                Margin = 0
            };
            // Proportional bounds of 0,0,1,1 with all flags set make the web view fill the
            // absolute layout.
            AbsoluteLayout.SetLayoutBounds(iWebView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(iWebView, AbsoluteLayoutFlags.All);
            privacyLayout.HeightRequest = screenHeight - 80;

            iCancelBtn = Draritia.Core.UI.Utils.UI.Button("agreement.cancel.button", string.Empty, CancelEvent, "Button.None.Background");
            iCancelBtn.Text = TranslationData.AGREEMENT_CANCEL_BUTTON;
            iCancelBtn.HorizontalOptions = LayoutOptions.End;
            iCancelBtn.FontSize = 16;

            // Left padding of 5 instead of 15 brings the title closer to the popup edge;
            // StartAndExpand on the title pushes Cancel to the right end.
            var headerLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(5, 0, 15, 0),
                Orientation = StackOrientation.Horizontal,
                Children = { iTitle, iCancelBtn }
            };

            // Zero spacing keeps the header, rule and web view flush against each other.
            var headerAndPrivacyLayout = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    headerLayout,
                    horizontalLine,
                    privacyLayout,
                }
            };


            // The decline text comes from AGREEMENT_DECLINE_BUTTON, whereas the full page uses
            // AGREEMENT_REJECT_BUTTON.
            iDeclineBtn = UtilsHelper.CreateButton("agreement.decline.button",
                                                          TranslationData.AGREEMENT_DECLINE_BUTTON,
                                                          Events.Bound(async (sender, e) => { await HandleAccept(false); }, this),
                                                          CyrodorServerConfig.Instance.CommonConstant.NegativeButtonStyle);

            iAgreeBtn = UtilsHelper.CreateButton("agreement.agree.button",
                                                        TranslationData.AGREEMENT_AGREE_BUTTON,
                                                        Events.Bound(async (sender, e) => { await HandleAccept(true); }, this),
                                                        CyrodorServerConfig.Instance.CommonConstant.PositiveButtonStyle);

            Grid iButtonGrid = Draritia.Core.UI.Utils.UI.Grid("agreement.grid.button", "Grid.Menu.2");
            iButtonGrid.BackgroundColor = Color.Transparent;
            iButtonGrid.Padding = 0;
            iButtonGrid.HeightRequest = 100;
            iButtonGrid.ColumnSpacing = 0;
            // Column 1 gets no child, so it sits empty between Decline and Agree.
            iButtonGrid.Children.Add(iDeclineBtn, 0, 0);
            iButtonGrid.Children.Add(iAgreeBtn, 2, 0);

            StackLayout iCredentialLayout = new StackLayout
            {
                BackgroundColor = Color.White,
                Padding = 0,
                Spacing = 0,
                Children =
                {
                    headerAndPrivacyLayout,
                     iButtonGrid
                }
            };
            // For an 800-high screen this requests 620, while the web view inside asks for 720.
            iCredentialLayout.HeightRequest = screenHeight - 80 - 100;

            CredentialLayout credentialLayout = new CredentialLayout
            {
                IsShowFooter = false,
                CredentialView = iCredentialLayout,
                NavigationLogo = "launcher_logo_blue.png"
            };
            Content = credentialLayout;
            BackgroundColor = Color.White;
            // With background taps turned off, the popup closes through its buttons rather than a
            // tap outside it.
            CloseWhenBackgroundIsClicked = false;
        }

        void CancelEvent(object sender, EventArgs e)
        {
            // Reports false without going through HandleAccept.
            SetResult(false);
        }


        public void UpdateAgreementButtonsState(bool visible)
        {
            // Hides or shows the two choice buttons together; Cancel is not affected.
            iDeclineBtn.IsVisible = visible;
            iAgreeBtn.IsVisible = visible;
        }

        /// <summary>
        /// Empty and async, so it completes at once unless a subclass overrides it.
        /// </summary>
        public virtual async Task HandleAccept(bool accept)
        {
        }
    }



}
