using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.UI;
using Xamarin.Forms;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The dialogs of the sensor parameter pages (used by BaseParamsPage).
    /// </summary>
    public static class DialogHelper
    {
        /// <summary>
        /// The measurer's confirmation: a popup over the given page (the app's popups go over the
        /// page on top) with the image, the title and button keys translated and the message as
        /// it is; true when the positive button was chosen.
        /// </summary>
        public static Task<bool> DisplayConfirmationMeasurer(Page page, string title, string message,
            string positiveButtonText, string negativeButtonText, string imageResource)
        {
            return Loading.ConfirmAsync(message, Translator.Translate(title), Translator.Translate(positiveButtonText),
                Translator.Translate(negativeButtonText), null, imageResource);
        }
    }
}
