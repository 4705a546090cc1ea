/*
 * Holds the settings for one popup: its texts, which buttons appear, its icon and its result
 * callbacks. Defaults are set on the properties themselves, so a caller only assigns what differs.
 * InformType supplies the image file names used as icons.
 */
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI
{
    public class PopupOptions
    {
        public string Message { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Starts from the translated OK text in TranslationData.
        /// </summary>
        public string AcceptButtonText { get; set; } = TranslationData.OK;
        public string OtherButtonText { get; set; }
        public string CancelButtonText { get; set; }
        public bool ShowClose { get; set; }
        public bool ShowCancel { get; set; } = true;
        public bool ShowOther { get; set; }
        public bool EnableOther { get; set; } = true;
        public bool ClosWhenTouchOutside { get; set; }
        public bool UseNewStyle { get; set; } = true;
        /// <summary>
        /// Expects an image file name, such as an InformType constant; it defaults to the
        /// question-mark image.
        /// </summary>
        public string IconImage { get; set; } = InformType.DEFAULT;
        /// <summary>
        /// Nullable, so it can be set to null; it starts gray.
        /// </summary>
        public Color? TextColorCancelButton { get; set; } = Color.Gray;
        /// <summary>
        /// Both callbacks receive a PopupResult; this one is asynchronous and yields a bool.
        /// </summary>
        public Func<PopupResult, Task<bool>> OnConfirmFunc { get; set; }
        public EventHandler<PopupResult> ResultHandler { get; set; }
     

    }


    /// <summary>
    /// String constants naming image files for PopupOptions.IconImage.
    /// </summary>
    public class InformType
    {
        public const string DEFAULT = "ic_question_mark.png";
        public const string INTERNET = "ic_internet.png";
        public const string LOCATION = "ic_location.png";
        public const string BLUETOOTH = "ic_ble.png";
        public const string NFC = "ic_nfc.png";
        public const string SIGN_OUT = "ic_sign_out.png";
        public const string APPLE_WATCH = "ic_apple_watch.png";
        public const string APPLE_VAS = "ic_apple_vas.png";
        public const string APPLE_ACCESS = "ic_apple_wallet.png";
        public const string INFO = "ic_info.png";
        public const string WARNING = "ic_warning.png";
        public const string SMS = "ic_sms.png";
    }
}
