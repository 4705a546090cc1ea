/*
 * Shows the APP_VERSION_FAILED title and description texts through ErrorBase, passing false.
 */
using com.cyrodor.Access.TranslatorUtils.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages
{
    public class VersionErrorPage: ErrorBase
    {
        #region Publics
        public VersionErrorPage() : base(TranslationData.APP_VERSION_FAILED, TranslationData.APP_VERSION_FAILED_DESC, false)
        {
        }


        #endregion
    }
}
