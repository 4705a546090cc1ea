/*
 * Supplies fixed UI settings through ICommonConstant: style keys, icon file names, an icon size, a
 * visibility flag, an identifier string, translated descriptions and theme colours. Each getter
 * builds its value on every access and keeps no state, so the translated text and colours come
 * from TranslationData, CyroDor.Color and Theme at the moment of the call.
 */
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Themes;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Commons
{
    public class CommonConstant : ICommonConstant
    {
        public CommonConstant()
        {
        }

        /// <summary>
        /// Style key returned as a literal, identical on every read.
        /// </summary>
        public string LoginLabelStyle
        {
            get
            {
                return "Label.Wallet.Login";
            }
        }

        /// <summary>
        /// Constant 180 for the screen icon size.
        /// </summary>
        public int ScreenIconSize
        {
            get
            {
                return 180;
            }
        }

        public string EarthIcon
        {
            get
            {
                return "earth.png";
            }
        }

        public string PasscodeBackIcon
        {
            get
            {
                return "back_gray.png";
            }
        }

        /// <summary>
        /// Read from TranslationData on each access, not stored in this object.
        /// </summary>
        public string PasscodeValidateDescription
        {
            get
            {
                return TranslationData.PASS_VALIDATE_DESCRIPTION;
            }
        }

        public string PasscodeBioValidateDescription
        {
            get
            {
                return TranslationData.PASS_BIO_VALIDATE_DESCRIPTION;
            }
        }

        /// <summary>
        /// Taken from the theme classes on each read, so a later theme change shows up on the next
        /// access.
        /// </summary>
        public Color PasscodeBackgroundColor
        {
            get
            {
                return CyroDor.Color.PageBackground;
            }
        }

        public Color ColorAppBackground
        {
            get
            {
                return Theme.ColorAppBackground;
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool AuthenticatePageBottomLineVisable
        {
            get
            {
                return true;
            }
        }

        public string PositiveButtonStyle
        {
            get
            {
                return "button.admin.positive";
            }
        }

        public string NegativeButtonStyle
        {
            get
            {
                return "button.admin.negative";
            }
        }

        public string LoginButtonStyle
        {
            get
            {
                return "button.admin.login";
            }
        }

        public string LoginGoogleButtonStyle
        {
            get
            {
                return "button.admin.login.google";
            }
        }

        /// <summary>
        /// Fixed identifier string; every call returns the same text.
        /// </summary>
        public string IdForAccountPage
        {
            get
            {
                return "account.device.changepass.addaccount";
            }
        }
    }
}
