/*
 * Shows a full-screen error page with a translated red title and a white message, stacked and
 * centred on the app background colour. The page can optionally include an OK button that asks
 * AppStateManager to reset the app.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;
using com.cyrodor.Access.UI.Themes;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.UI.Pages
{
    public class ErrorBase : ContentPage
    {
        private bool showReset;

        /// <summary>
        /// The two translation keys set the label text, and showReset decides whether the reset
        /// button is added to the layout.
        /// </summary>
        public ErrorBase(string titleTranslateKey, string messageTranslateKey, bool showReset = false) : base(false)
        {
            this.showReset = showReset;
            BackgroundColor = Theme.BlueColorAppBackground;

            Xamarin.Forms.Label labelTitle = getLabel("version.error.title", titleTranslateKey, Color.FromRgb(207, 8, 20));
            Xamarin.Forms.Label labelMessage = getLabel("version.error.message", messageTranslateKey, Color.White);
            labelMessage.Margin = new Thickness(10, 20);

            // The button is always built, but it is added to the stack further down only when
            // showReset is true.
            Xamarin.Forms.Button confirmPopupOkButton = Draritia.Core.UI.Utils.UI.Button("confirm.popup.ok", TranslationData.OK, async (sender, e) =>
            {
                // Every tap starts a reset through the shared AppStateManager instance.
                await AppStateManager.GetInstance().ResetAppAsync(true, true, false);
            });
            confirmPopupOkButton.BackgroundColor = Theme.ColorPageHeaderBackground;
            confirmPopupOkButton.TextColor = Color.White;
            confirmPopupOkButton.HorizontalOptions = LayoutOptions.Center;
            confirmPopupOkButton.Margin = new Thickness(10, 50);
            confirmPopupOkButton.Padding = new Thickness(30, 10);

            StackLayout stack = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            stack.Children.Add(labelTitle);
            stack.Children.Add(labelMessage);

            // With showReset false the page shows only the title and message, so it offers no
            // action.
            if (showReset)
            {
                stack.Children.Add(confirmPopupOkButton);
            }

            Content = stack;
        }

        /// <summary>
        /// Builds a centred, translated label and returns it as a Xamarin.Forms.Label; id names the
        /// control and translateKey gives its text.
        /// </summary>
        private Xamarin.Forms.Label getLabel(string id, string translateKey, Color textColor)
        {
            Draritia.Core.UI.Controls.Label label = Draritia.Core.UI.Utils.UI.Label(id, translateKey);
            label.HorizontalOptions = LayoutOptions.Center;
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.TextColor = textColor;
            label.VerticalOptions = LayoutOptions.Center;
            return label;
        }
    }
}
