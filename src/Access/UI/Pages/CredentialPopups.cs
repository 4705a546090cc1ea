using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Popup;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// A popup with a message and two answers: its result is true for OK, false for cancel or when
    /// it is closed.
    /// </summary>
    public abstract class AnswerPopup : ResultPopupPage<bool>
    {
        protected Xamarin.Forms.StackLayout Body { get; } = new Xamarin.Forms.StackLayout { Padding = new Thickness(20), Spacing = 10 };

        protected AnswerPopup(string okText, string cancelText) : base(false)
        {
            var buttons = new Xamarin.Forms.StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End };
            buttons.Children.Add(createAnswer(cancelText, false));
            buttons.Children.Add(createAnswer(okText, true));
            Content = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 10,
                Margin = new Thickness(20),
                VerticalOptions = LayoutOptions.Center,
                Content = new Xamarin.Forms.StackLayout { Children = { Body, buttons } }
            };
        }

        Xamarin.Forms.Button createAnswer(string text, bool answer)
        {
            var button = new Xamarin.Forms.Button { Text = text, BackgroundColor = Color.Transparent };
            button.Clicked += async (sender, e) => await Answer(answer);
            return button;
        }

        protected async Task Answer(bool answer)
        {
            await PopupNavigation.Instance.RemovePageAsync(this);
            SetResult(answer);
        }

        protected override bool OnBackButtonPressed()
        {
            Answer(DefaultValue).ConfigureAwait(false);
            return true;
        }

        protected void AddText(string text, bool bold = false)
        {
            Body.Children.Add(new Xamarin.Forms.Label { Text = text, FontAttributes = bold ? FontAttributes.Bold : FontAttributes.None });
        }
    }

    /// <summary>
    /// A notice the user confirms (true) or dismisses (false).
    /// </summary>
    public class AlertPopup : AnswerPopup
    {
        public enum AlertLevel
        {
            INFO,
            WARNING,
            ERROR
        }

        public AlertLevel Level { get; private set; }

        public AlertPopup(string message, AlertLevel level) : base(TranslationData.OK, TranslationData.CANCEL)
        {
            Level = level;
            AddText(level == AlertLevel.INFO ? TranslationData.NOTIFICATION : level == AlertLevel.WARNING ? TranslationData.WARNING : TranslationData.ERROR, true);
            AddText(message);
        }
    }

    /// <summary>
    /// Asks whether to accept the organisation's invitation again (true) or not (false).
    /// </summary>
    public class AcceptInvitationPopup : AnswerPopup
    {
        public ReApplyInvitationParam Param { get; private set; }

        public AcceptInvitationPopup(ReApplyInvitationParam param) : base(TranslationData.OK, TranslationData.CANCEL)
        {
            Param = param;
            AddText(param.orgName, true);
            AddText(param.accountName);
            AddText(param.accountEmail);
            AddText(param.accountNumber);
            if (!string.IsNullOrEmpty(param.termsAndCondition))
            {
                AddText(param.termsAndCondition);
            }
        }
    }

    /// <summary>
    /// A page with a message and the view under it, that takes the place of the page it is opened
    /// from; it can be closed when canClose says so.
    /// </summary>
    public abstract class NoticePage : Xamarin.Forms.ContentPage
    {
        protected Xamarin.Forms.StackLayout Body { get; } = new Xamarin.Forms.StackLayout { Padding = new Thickness(20), Spacing = 15, VerticalOptions = LayoutOptions.Center };

        protected NoticePage(bool canClose)
        {
            Content = new Xamarin.Forms.ScrollView { Content = Body };
            CanClose = canClose;
        }

        public bool CanClose { get; private set; }

        protected Xamarin.Forms.Label AddText(string text, bool bold = false, int maxLines = -1)
        {
            var label = new Xamarin.Forms.Label { Text = text, HorizontalTextAlignment = TextAlignment.Center, FontAttributes = bold ? FontAttributes.Bold : FontAttributes.None, MaxLines = maxLines };
            Body.Children.Add(label);
            return label;
        }

        protected void AddClose()
        {
            if (CanClose)
            {
                var close = new Xamarin.Forms.Button { Text = TranslationData.OK };
                close.Clicked += async (sender, e) => await Navigation.PopAsync();
                Body.Children.Add(close);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return !CanClose;
        }
    }

    /// <summary>
    /// The account is frozen: the message and the support hours.
    /// </summary>
    public class ContactSupportPopup : NoticePage
    {
        public ContactSupportPopup(string message, View details, bool canClose, bool boldMessage) : base(canClose)
        {
            AddText(message, boldMessage);
            if (details != null)
            {
                Body.Children.Add(details);
            }
            AddClose();
        }
    }

    /// <summary>
    /// The account is locked: the title, the message (at most maxLines lines) and the action view.
    /// </summary>
    public class SuperImagePopup : NoticePage
    {
        public SuperImagePopup(string title, string message, int maxLines, View action, bool canClose) : base(canClose)
        {
            AddText(title, true);
            AddText(message, false, maxLines);
            if (action != null)
            {
                Body.Children.Add(action);
            }
            AddClose();
        }
    }
}
