/*
 * Runs a three-step tutorial carousel that binds to itself and closes by popping itself off the
 * modal stack. Changes to PageSelectedIndex are turned into IsFinalStep by the property-change
 * override, which also blanks and disables the skip toolbar item on the last step. The skip item,
 * the finish handler and the sign-in handler all end in OnFinishPress, which pops the page and
 * sets a null result. The help button opens a help-centre web page tagged with the app version.
 */
using com.cyrodor.Access.CyroDor.UI.Controls;
using PanCardView;
using System;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.Services;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class UserGuidePage : UserContentPageAsync
    {

        public bool ShowAfterFlashScreen
        {
            get => _showAfterFlashScreen;
            set
            {
                _showAfterFlashScreen = value;
                // CallerMemberName passes "ShowAfterFlashScreen" here, which the override uses to
                // set the carousel margin and the back button.
                OnPropertyChanged();
            }
        }

        public bool IsFinalStep
        {
            get => _isFinalStep;
            set
            {
                _isFinalStep = value;
                OnPropertyChanged();
            }
        }

        public int PageSelectedIndex
        {
            get => _pageSelectedIndex;
            set
            {
                _pageSelectedIndex = value;
                OnPropertyChanged();
            }
        }


        public UserGuidePage()
        {

            // Steps is filled before any property change so that Steps.Count is ready for the
            // final-step check.
            Steps = new List<GuideItem> {
                new GuideItem(TranslationData.TUTORIAL_STEP_1_TITLE, TranslationData.TUTORIAL_STEP_1,"guide_step1"),
                new GuideItem(TranslationData.TUTORIAL_STEP_2_TITLE, TranslationData.TUTORIAL_STEP_2,"guide_step2"),
                new GuideItem(TranslationData.TUTORIAL_STEP_3_TITLE, TranslationData.TUTORIAL_STEP_3, "guide_step3")
            };


            InitializeComponent();

            BindingContext = this;

            ToolbarItems.Add(new ToolbarItem()
            {
                Text = TranslationData.TUTORIAL_SKIP,
                Command = new Command(() =>
                {
                    OnFinishPress(null, null);
                })
            });


            //for the first time.. after the onboarding / flash screen
            ShowAfterFlashScreen = true;



            // To disable indicator auto-fade out feature. 
            PageIndicatorView.ToFadeDuration = int.MaxValue;
        }

        void OnFinishPress(object sender, EventArgs e)
        {
            // The button is disabled to stop repeat taps, but the skip item passes a null sender,
            // so nothing is disabled then.
            if (sender is DefaultButton button)
                button.IsEnabled = false;


           Navigation.PopModalAsync();
           // The result is set right after the pop starts, without waiting for it to finish.
           SetResult(null);
        }

            protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(PageSelectedIndex))
            {
                // With three steps, index 2 gives true and index 1 gives false; setting
                // IsFinalStep re-enters this method with a name neither branch matches.
                IsFinalStep = PageSelectedIndex == Steps.Count - 1;

                //if finished, change "skip" to nothing
                ToolbarItem toolbarItem = ToolbarItems.FirstOrDefault();

                if (toolbarItem == null) return;

                toolbarItem.IsEnabled = !IsFinalStep;
                toolbarItem.Text = IsFinalStep ? "" : TranslationData.TUTORIAL_SKIP;
            }
            else if (propertyName == nameof(ShowAfterFlashScreen))
            {
                // The carousel gets 110 units of bottom space while shown after the flash screen,
                // and none otherwise.
                CarouselView.Margin = new Thickness(0, 0, 0, ShowAfterFlashScreen ? 110 : 0);
                BackButton.IsVisible = !ShowAfterFlashScreen;
            }
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            customNavigationPage.IsDetailsRootPage = true;
            base.InitializeNavigationBar(page, customNavigationPage);
        }

        void OnSignClick (object sender, EventArgs e)
        {
           OnFinishPress(sender, null);
        }

        private void HelpButtonClick(object sender, EventArgs e)
        {
            ErrorHandling.ExceptionHandler.Run(() => Device.OpenUri(new Uri($"https://help.example/help-centre?version={ Cyteno.Core.Services.Device.Info.AppVersion }")));
        }
    }
}
