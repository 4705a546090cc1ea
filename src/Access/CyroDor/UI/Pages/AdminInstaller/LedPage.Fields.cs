using System.Collections.Generic;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Utils;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class LedPage
    {
        // The "keep current" choice both selections fall back to.
        private PickerValue noneValue;
        private bool isEnableLED;
        private IList<PickerValue> powerStateValues;
        private IList<PickerValue> connectedStateValues;
        private PickerValue powerStateSelected;
        private PickerValue connectedStateSelected;

        /// <summary>
        /// The LED mode the page was closed with (Update), read once Result completes.
        /// </summary>
        public ConfigLed LedResult { get; private set; }

        /// <summary>
        /// Closes the page with the chosen LED mode; the page's result is its reader.
        /// </summary>
        public void SetResult(ConfigLed ledMode)
        {
            LedResult = ledMode;
            SetResult(iReader);
        }
    }
}
