using AccessUtilities;
using com.cyrodor.Access.BL.Models;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The reader-configuration progress of a loading popup: each state of the configuration run
    /// updates the popup's title and percent.
    /// </summary>
    public static class LoadingPopupPageConfig
    {
        /// <summary>
        /// Hands the state on to the app's UI (IAppUi.OnConfigStateHandle), which updates this
        /// popup. Nothing is done while no popup is shown.
        /// </summary>
        public static void UpdateConfigState(this LoadingPopupPage page, PelririoConfigContext context)
        {
            if (page == null)
            {
                return;
            }
            SessionState.GetInstance().GetPrimaryCredentials().OnConfigStateHandle(page, context);
        }

        /// <summary>
        /// The same under the name the sensor configuration sections call (TxPowerSection).
        /// </summary>
        public static void handlePelririoConfigation(this LoadingPopupPage page, PelririoConfigContext context)
        {
            UpdateConfigState(page, context);
        }
    }
}
