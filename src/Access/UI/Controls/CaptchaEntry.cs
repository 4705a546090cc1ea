/*
 * Builds a captcha panel that stacks a hidden title, a row with a refresh button beside the
 * captcha image, a hidden note, an answer row with a label and a text entry, and a row of Cancel
 * and Next buttons. The panel holds no captcha logic of its own. Each button only invokes the
 * matching callback that the owner sets. The owner supplies the image through SetCaptchaImage and
 * reads the typed answer back with GetInputCode. The whole child tree is built once, in the
 * constructor.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Utils;
using Draritia.Core.UI.Controls;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class CaptchaEntry : StackLayout
    {
        /// <summary>
        /// The children are kept in fields so that the constructor can add them, and so that
        /// SetCaptchaImage and GetInputCode can reach the image and the entry afterwards.
        /// </summary>
        Draritia.Core.UI.Controls.Label CaptchaLablel;
        Draritia.Core.UI.Controls.Image CaptchaImageView;
        StackLayout CaptchaContainerStackLayout;
        Draritia.Core.UI.Controls.Label NoteLablel;
        ImageEntry AnswerInput;
        StackLayout AnswerContainerStackLayout;

        StackLayout ActionContainerStackLayout;


        public Func<Task<PhoneExt>> RequestCountry { get; set; }

        /// <summary>
        /// These are the owner's hooks. Each one is invoked with ?.Invoke, so a hook that is never
        /// set leaves its button doing nothing.
        /// </summary>
        public Action OnCancelAction { get; set; }
        public Action OnOkAction { get; set; }
        public Action OnRefreshAction { get; set; }
        public Action OnVoiceAction { get; set; }

        /// <summary>
        /// Creates every child control and stores it in the fields. This must run before the
        /// constructor adds those fields to Children, because until then they are still null.
        /// </summary>
        void initChildrenView()
        {
            var screenWidth = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width;

            var labelFontSize = 14;
            var Hsize = 40;
            var Wsize = 40;
            // iOS gets a base unit that is 5 larger, so every size derived from Hsize and Wsize
            // below grows with it.
            if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                Hsize += 5;
                Wsize += 5;
            }

            CaptchaLablel = new Draritia.Core.UI.Controls.Label
            {
                Text = TranslationData.CAPTCHA_TITLE_NOTE,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = labelFontSize,
                IsVisible = false,
            };
            CaptchaImageView = Draritia.Core.UI.Utils.UI.Image("captcha.image.view", string.Empty, Aspect.Fill, false, "Default.Image.Style");
            CaptchaImageView.HorizontalOptions = LayoutOptions.CenterAndExpand;
            // The image is 2 by 5 base units: 80 by 200 on other platforms, and 90 by 225 on iOS.
            CaptchaImageView.HeightRequest = 2 * Hsize;
            CaptchaImageView.WidthRequest = 5 * Wsize;
            // The handler only forwards to OnRefreshAction. Fetching a new image is up to the
            // owner, which shows it through SetCaptchaImage.
            var refreshButton = Draritia.Core.UI.Utils.UI.Button("captcha.refresh.button", String.Empty, async (sender, e) =>
            {
                OnRefreshAction?.Invoke();
            });
            refreshButton.Image = (FileImageSource)ImageSource.FromFile("captcha_refresh.png");
            refreshButton.VerticalOptions = LayoutOptions.Center;
            refreshButton.HorizontalOptions = LayoutOptions.Center;
            refreshButton.WidthRequest = Wsize;
            refreshButton.BackgroundColor = Color.Transparent;
            var voiceButton = Draritia.Core.UI.Utils.UI.Button("captcha.voice.button", String.Empty, async (sender, e) =>
            {
                OnVoiceAction?.Invoke();
            });
            voiceButton.Image = (FileImageSource)ImageSource.FromFile("voice.png");
            voiceButton.VerticalOptions = LayoutOptions.Center;
            voiceButton.HorizontalOptions = LayoutOptions.Center;
            voiceButton.WidthRequest = Wsize;
            voiceButton.BackgroundColor = Color.Transparent;

            var refreshContainerStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { refreshButton },
            };
            // The row is aligned to the end of the panel, with the refresh button placed first and
            // the image after it.
            CaptchaContainerStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 10,
                Children = { refreshContainerStackLayout, CaptchaImageView }
            };
            // Both this note and the title start hidden, so the visible panel begins with the
            // image row.
            NoteLablel = new Draritia.Core.UI.Controls.Label
            {
                Text = TranslationData.CAPTCHA_IMAGE_NOTE,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = labelFontSize * 1,
                IsVisible = false,
            };

            var answerLablel = new Draritia.Core.UI.Controls.Label
            {
                Text = TranslationData.CAPTCHA_ANSWER_NOTE,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };
            // The answer box is one base unit high and 3 units wide: 40 by 120, or 45 by 135 on
            // iOS.
            AnswerInput = new ImageEntry("captcha.input.view", String.Empty)
            {
                HeightRequest = Hsize,
                WidthRequest = 3 * Wsize,
            };
            // Typing stops at 10 characters, which bounds what GetInputCode can return from user
            // input.
            AnswerInput.TextEntry.MaxLength = 10;
            AnswerContainerStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { answerLablel, AnswerInput }
            };
            // Cancel and Next share a width of 2 base units: 80, or 90 on iOS.
            var btnWidth = 2 * Wsize;
            var cancelBtn = UtilsHelper.CreatePopupButton("captcha.cancel.button", TranslationData.CAPTCHA_CANCEL_BUTTON, async (sender, e) =>
           {
               OnCancelAction?.Invoke();
           }, true) as View;
            cancelBtn.WidthRequest = btnWidth;
            var cancelContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Children = { cancelBtn },
            };
            var okBtn = UtilsHelper.CreatePopupButton("captcha.next.button", TranslationData.CAPTCHA_NEXT_BUTTON, async (obj, e) =>
            {
                OnOkAction?.Invoke();
            }, false) as View;
            okBtn.WidthRequest = btnWidth;
            var okContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Children = { okBtn },
            };
            // Each button sits in its own CenterAndExpand container, so the row's width is shared
            // between the two and each button is centered in its part.
            ActionContainerStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Children = { cancelContainer, okContainer }
            };

        }

        public CaptchaEntry()
        {
            initChildrenView();

            Orientation = StackOrientation.Vertical;
            HorizontalOptions = LayoutOptions.StartAndExpand;
            VerticalOptions = LayoutOptions.Center;
            Spacing = 10;
            BackgroundColor = Color.Blue;

            // Children stack top to bottom in the order they are added here, which gives the
            // on-screen order of the panel.
            Children.Add(CaptchaLablel);
            Children.Add(CaptchaContainerStackLayout);
            Children.Add(NoteLablel);
            Children.Add(AnswerContainerStackLayout);
            Children.Add(ActionContainerStackLayout);
        }

        /// <summary>
        /// The control never loads an image on its own, so the image view stays empty until this is
        /// called.
        /// </summary>
        public void SetCaptchaImage(ImageSource imageSource)
        {
            CaptchaImageView.Source = imageSource;
        }

        /// <summary>
        /// Returns the entry text exactly as typed, with no trimming or checking.
        /// </summary>
        public string GetInputCode()
        {
            return AnswerInput.TextEntry.Text;
        }

        /// <summary>
        /// These handlers repeat the button lambdas, each forwarding to its callback when one is
        /// set.
        /// </summary>
        async Task OnRefreshTapped(object sender, EventArgs e)
        {
            OnRefreshAction?.Invoke();
        }

        async Task OnVoiceTapped(object sender, EventArgs e)
        {
            OnVoiceAction?.Invoke();
        }

        async Task OnCancelTapped(object sender, EventArgs e)
        {
            OnCancelAction?.Invoke();
        }

        async Task OnOKTapped(object sender, EventArgs e)
        {
            OnOkAction?.Invoke();
        }
    }
}
