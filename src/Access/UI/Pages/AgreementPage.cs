/*
 * Builds a full-screen agreement page whose result is a bool: a banner, a title with a Cancel
 * button, a web view sized from the screen, and a Decline/Agree button row, all wrapped in a
 * CredentialLayout. The constructor builds the whole tree once in Initialize, so the control
 * fields are set before any other member runs. Cancel reports false directly. Decline and Agree go
 * through the virtual HandleAccept with false or true, which does nothing here and is left for a
 * subclass to act on. UpdateAgreementButtonsState shows or hides Decline and Agree as a pair.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using Draritia.Core.UI.Utils;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Color = Xamarin.Forms.Color;
using Font = Xamarin.Forms.Font;
using com.cyrodor.Access.Utils;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class AgreementPage : ContentPageAsync<bool>
    {
        /// <summary>
        /// Passes false to the base page before building the layout; Initialize must run here
        /// because UpdateAgreementButtonsState and the button handlers read the fields it assigns.
        /// </summary>
        public AgreementPage() : base(false) { Initialize(); }

        private void Initialize()
        {
            // On iOS, insets the content so it stays clear of the notch and home indicator; other
            // platforms ignore this setting.
            On<iOS>().SetUseSafeArea(true);
            // Screen size is read once here, so later sizes stay fixed if the screen rotates; on a
            // 400-wide, 800-high screen the web view requests 370 by 720.
            var screenWidth = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width;
            var screenHeight = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height;
            iTitle = Draritia.Core.UI.Utils.UI.Label("agreement.title", string.Empty, "Label.Center");
            iTitle.Font = Font.SystemFontOfSize(NamedSize.Header).WithAttributes(FontAttributes.None);
            iTitle.HorizontalOptions = LayoutOptions.FillAndExpand;
            iTitle.HorizontalTextAlignment = TextAlignment.Center;

            // A highlighted banner with white text on a colored background and 15 units of padding
            // on every side; it sits above the header in the final stack.
            iHighlightNote = Draritia.Core.UI.Utils.UI.Label("agreement.highlight", string.Empty, "Label.Center");
            iHighlightNote.HorizontalOptions = LayoutOptions.FillAndExpand;
            iHighlightNote.HorizontalTextAlignment = TextAlignment.Center;
            iHighlightNote.BackgroundColor = CyroDor.Color.BlueToggle;
            iHighlightNote.TextColor = Color.White;
            iHighlightNote.Padding = new Thickness(15);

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
            // Proportional bounds of 0,0,1,1 with every flag proportional make the web view fill
            // the whole absolute layout, whatever size it ends up with.
            AbsoluteLayout.SetLayoutBounds(iWebView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(iWebView, AbsoluteLayoutFlags.All);
            // For the same 800-high screen this requests 720, matching the web view's own height
            // request.
            privacyLayout.HeightRequest = screenHeight - 80;

            // Cancel is wired to CancelEvent, which does not call HandleAccept, so an override of
            // HandleAccept is not told about a cancel.
            iCancelBtn = Draritia.Core.UI.Utils.UI.Button("agreement.cancel.button", string.Empty, CancelEvent, "Button.None.Background");
            iCancelBtn.Text = TranslationData.AGREEMENT_CANCEL_BUTTON;
            iCancelBtn.HorizontalOptions = LayoutOptions.End;
            iCancelBtn.FontSize = 16;

            var headerLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(15, 0, 15, 0),
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                Children = { iTitle, iCancelBtn }
            };

            Grid iButtonGrid = Draritia.Core.UI.Utils.UI.Grid("agreement.grid.button", "Grid.Menu.2");
            iButtonGrid.BackgroundColor = Color.Transparent;
            iButtonGrid.ColumnSpacing = 0;
            // Both choice buttons call HandleAccept through an async lambda; decline passes false
            // and agree passes true.
            iDeclineBtn = UtilsHelper.CreateButton("agreement.decline.button",
                                                          TranslationData.AGREEMENT_REJECT_BUTTON,
                                                          Events.Bound(async (sender, e) => { await HandleAccept(false); }, this),
                                                          CyrodorServerConfig.Instance.CommonConstant.NegativeButtonStyle);

            iAgreeBtn = UtilsHelper.CreateButton("agreement.agree.button",
                                                        TranslationData.AGREEMENT_AGREE_BUTTON,
                                                        Events.Bound(async (sender, e) => { await HandleAccept(true); }, this),
                                                        CyrodorServerConfig.Instance.CommonConstant.PositiveButtonStyle);
            iButtonGrid.HeightRequest = 100;
            // Decline goes in column 0 and Agree in column 2, leaving column 1 without a child
            // between them.
            iButtonGrid.Children.Add(iDeclineBtn, 0, 0);
            iButtonGrid.Children.Add(iAgreeBtn, 2, 0);

            // EndAndExpand pushes the button row to the bottom of the parent stack.
            StackLayout buttonGroupLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Children =
                {
                     iButtonGrid
                }
            };

            StackLayout iCredentialLayout = new StackLayout
            {
                Spacing = 10,
                Children =
                {
                    iHighlightNote,
                    headerLayout,
                    privacyLayout,
                    buttonGroupLayout
                },
                Padding = new Thickness(0, 0, 0, 18)
            };
            // Subtracts 80 and then 100 from the screen height, so an 800-high screen requests 620
            // for the whole stack.
            iCredentialLayout.HeightRequest = screenHeight - 80 - 100;

            CredentialLayout credentialLayout = new CredentialLayout
            {
                IsShowFooter = false,
                IsHaveLeft = true,
                CredentialView = iCredentialLayout,
                NavigationLogo = "launcher_logo_blue.png"
            };

            Content = credentialLayout;
        }

        void CancelEvent(object sender, EventArgs e)
        {
            // Reports false as the page's result, the same value passed to the base constructor.
            SetResult(false);
        }


        public void UpdateAgreementButtonsState(bool visible)
        {
            // Only Decline and Agree change; Cancel stays visible, so the user can still leave the
            // page while the choice buttons are hidden.
            iDeclineBtn.IsVisible = visible;
            iAgreeBtn.IsVisible = visible;
        }

        /// <summary>
        /// Declared async with an empty body, so awaiting it finishes at once; a subclass overrides
        /// it to act on the choice.
        /// </summary>
        public virtual async Task HandleAccept(bool accept)
        {
        }
    }
}
