/*
 * Reapplies a keyed style to one element only when the app-wide theme time is later than this
 * switcher's last apply, so repeated calls do nothing between theme changes.
 */
using System;
using Xamarin.Forms;

namespace Draritia.Core.UI.Themes
{
    public class StyleSwitcher
    {
        private DateTime? iApplyTime;
        private VisualElement iElement;
        private string iKey;

        private bool IsSwitched
        {
            get { return iApplyTime.HasValue ? Application.LastApplyTheme > iApplyTime : true; }
        }

        public StyleSwitcher(VisualElement element, string key)
        {
            this.iElement = element;
            this.iKey = key;
        }

        public bool Apply()
        {
            if (IsSwitched)
            {
                iElement.Style = Application.GetResource<Style>(iKey);
                // The time is stamped in UTC, so LastApplyTheme must use the same clock for the
                // comparison to hold.
                iApplyTime = DateTime.UtcNow;
                return true;
            }

            return false;
        }
    }
}
