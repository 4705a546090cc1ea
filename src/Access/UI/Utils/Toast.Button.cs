using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// An error notice with a button (used by DorroZo ServerUtils' same-username message). A
    /// notice that hides by itself has no room for the button and is shown as the plain error;
    /// one that stays is a dialog whose button runs the action. True when the button was pressed.
    /// </summary>
    public static partial class Toast
    {
        public static async Task<bool> Error(int errorCode, string title, string description, string buttonText, bool autoHide = true, Func<Task> buttonAction = null)
        {
            if (autoHide)
            {
                await Error(errorCode, title, description, false);
                return false;
            }

            trackAppException(errorCode, description, AppMessageTypeSeverity.Error);
            var pressed = await Loading.ConfirmAsync(description, title, buttonText, TranslatorUtils.Resources.TranslationData.CANCEL);
            if (pressed && buttonAction != null)
            {
                await buttonAction();
            }
            return pressed;
        }
    }
}
