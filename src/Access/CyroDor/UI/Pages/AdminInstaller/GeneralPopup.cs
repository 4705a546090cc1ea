using System;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.UI;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// The ids of a general popup's buttons.
    /// </summary>
    public enum PopupButtonMessageId
    {
        NORMAL_FUNCTION_BUTTON = 0,
        EXCEPTION_CANCEL_BUTTON = 1,
        CLOSE_BUTTON = 2,
    }

    /// <summary>
    /// What a reader configuration question was answered with.
    /// </summary>
    public enum ReaderConfigurationFunction
    {
        NORMAL_BUTTON = 0,
        CANCEL_BUTTON = 1,
        CLOSE = 2,
    }

    public class ReaderConfigurationFlow
    {
        public ReaderConfigurationFunction Function { get; set; }
    }

    /// <summary>
    /// The title, message and icon of a general popup.
    /// </summary>
    public class PopupMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Image { get; set; }
    }

    /// <summary>
    /// One button of a general popup: its id, text and colour.
    /// </summary>
    public class PopupButtonMessage
    {
        public int messageId { get; set; }
        public string buttonMessage { get; set; }
        public Xamarin.Forms.Color clickedBackgroundColor { get; set; }
    }

    public static class ImageConst
    {
        public const string warning = InformType.WARNING;
    }

    public static class ColorConstants
    {
        public static readonly Xamarin.Forms.Color confirmedButtonColor = Xamarin.Forms.Color.FromHex("#2E7D32");
        public static readonly Xamarin.Forms.Color cancelButtonColor = Xamarin.Forms.Color.Gray;
    }

    /// <summary>
    /// A question with a first (confirm) and a third (cancel) button, shown through the popup
    /// handler it is given (Loading.PopupHandle: the confirm popup).
    /// </summary>
    public class GeneralPopup
    {
        private readonly Func<PopupOptions, Task<PopupResult>> iPopupHandle;
        private readonly PopupMessage iMessage;

        public PopupButtonMessage FirstButtonMessage { get; set; }
        public PopupButtonMessage ThirdButtonMessage { get; set; }

        public GeneralPopup(Func<PopupOptions, Task<PopupResult>> popupHandle, PopupMessage message)
        {
            iPopupHandle = popupHandle;
            iMessage = message;
        }

        /// <summary>
        /// Shows the popup and gives back the id of the button that closed it (closing it
        /// otherwise gives CLOSE_BUTTON).
        /// </summary>
        public async Task<int> ShowAsync()
        {
            var options = new PopupOptions()
            {
                Title = iMessage?.Title,
                Message = iMessage?.Message,
                IconImage = iMessage?.Image ?? InformType.DEFAULT,
                ShowCancel = ThirdButtonMessage != null,
                CancelButtonText = ThirdButtonMessage?.buttonMessage,
            };
            if (FirstButtonMessage?.buttonMessage != null)
            {
                options.AcceptButtonText = FirstButtonMessage.buttonMessage;
            }
            if (ThirdButtonMessage != null)
            {
                options.TextColorCancelButton = ThirdButtonMessage.clickedBackgroundColor;
            }
            var result = await iPopupHandle(options);
            switch (result)
            {
                case PopupResult.Accept:
                    return FirstButtonMessage?.messageId ?? (int)PopupButtonMessageId.NORMAL_FUNCTION_BUTTON;
                case PopupResult.Cancel:
                    return ThirdButtonMessage?.messageId ?? (int)PopupButtonMessageId.EXCEPTION_CANCEL_BUTTON;
                default:
                    return (int)PopupButtonMessageId.CLOSE_BUTTON;
            }
        }
    }

    public static class PopupNavigationExtension
    {
        /// <summary>
        /// Shows the popup and tells which function its answer chose.
        /// </summary>
        public static async Task<ReaderConfigurationFlow> PushModalAsyncWithPopupResult(GeneralPopup popup)
        {
            var messageId = await popup.ShowAsync();
            var function = messageId == (int)PopupButtonMessageId.NORMAL_FUNCTION_BUTTON ? ReaderConfigurationFunction.NORMAL_BUTTON
                         : messageId == (int)PopupButtonMessageId.EXCEPTION_CANCEL_BUTTON ? ReaderConfigurationFunction.CANCEL_BUTTON
                         : ReaderConfigurationFunction.CLOSE;
            return new ReaderConfigurationFlow() { Function = function };
        }
    }
}
