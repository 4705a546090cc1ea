/*
 * Company-selection page behavior that supplies the header-colored submit button, turns auto-login
 * on and lists the account's organizations from the profile store. The submit button starts
 * disabled. A PropertyChanged handler keeps its ButtonStateType matching IsEnabled, so enabling
 * the button from elsewhere switches it to Actived. Its click command awaits the supplied task and
 * then calls EndClicked on the button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Themes;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.UI.Commons.CompanyPage
{
    public class CompanyPageAction: ICompanyPageAction
    {
        const int MAX_RETRY_COUNT = 3;
        public CompanyPageAction()
        {
        }

        public Xamarin.Forms.Color LoginCompanyButtonSubmitColor
        {
            get 
            {
                return Theme.ColorPageHeaderBackground;
            }
        }

        public bool ShouldAutoLogin => true;

        public View CreateButtonSubmit(Func<object, EventArgs, Task> submitClickTask)
        {
            // The button starts with IsEnabled false and the Disactived state, which matches what
            // the handler would set for a disabled button.
            var buttonStateSubmit = new ButtonState
            {
                UpperCaseText = true,
                IsVisible = true,
                CornerRadius = 30,
                Margin = new Thickness(20),
                HeightRequest = 60,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsEnabled = false,
                ButtonStateType = ButtonState.ButtonStateEnum.Disactived,
                Text = TranslationData.LOGIN_NEXT,
                ClickedCommand = new Command((sender) =>
                {
                    // EndClicked runs only after the awaited submit task completes. The sender is
                    // cast to ButtonState, so the command expects the button itself as its
                    // parameter.
                    Events.Bound(async (s, ev) =>
                    {
                        await submitClickTask?.Invoke(sender, new EventArgs());
                        ((ButtonState)sender).EndClicked();
                    })(sender, EventArgs.Empty); 
                })
            };
            // Subscribing before the button is returned lets every later IsEnabled change update
            // its visual state.
            buttonStateSubmit.PropertyChanged += ButtonStateSubmit_PropertyChanged;

            return buttonStateSubmit;
        }


        public async Task<IList<Company>> GetOrganizations(Account account, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Fetches the companies for the account's ID through the main client registry's
            // profile store, passing the cancellation token and false as the last argument.
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().ListByAccount(account.ID, cancellationToken, false);
        }

        void ButtonStateSubmit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var buttonState = (ButtonState)sender;
            // Only IsEnabled changes are handled, so the ButtonStateType change made here does not
            // trigger this handler again.
            if (e.PropertyName == VisualElement.IsEnabledProperty.PropertyName)
            {
                buttonState.ButtonStateType = buttonState.IsEnabled ? ButtonState.ButtonStateEnum.Actived : ButtonState.ButtonStateEnum.Disactived;
            }
        }
    }
}
