using System;
using com.cyrodor.Access.BL.Managers;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App opened from a link: the head's openFromURL stores the link's kind and data in the
    /// AuthenticateManager, then hands the link to the App (Xamarin.Forms' base handling of the new
    /// intent), which processes the stored link once (ProcessDeepLinkData, AccessApplication.cs).
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// The link the app was opened from, as ProcessDeepLinkData reads it.
        /// </summary>
        private AuthenticateManager LinkManager
        {
            get { return global::Platform.ManagerRegistry.Authentication; }
        }

        /// <summary>
        /// A stored link whose data is not the last one processed is processed; a link without
        /// data, or one already processed, is left alone.
        /// </summary>
        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);
            if (LinkManager.ExistedLinkData() && !LinkManager.IsDeepLinkProcessing())
            {
                IsProcessingDataFromDeepLink = true;
                _ = ProcessDeepLinkData(LinkManager.OpenFromUrlData);
            }
        }
    }
}
