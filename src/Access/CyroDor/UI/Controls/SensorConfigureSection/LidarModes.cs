using System;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Rg.Plugins.Popup.Services;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// Opens the lidar mode popup (PopupLidarModePage) for a reader and hands the grid the user
    /// chose back to the section (LidarSection.lidarMode_Clicked).
    /// </summary>
    public static class LidarModes
    {
        public static class LidarModeSelector
        {
            public static async Task ShowAsync(Reader reader, Action<int[]> onModeSelected)
            {
                var popup = new PopupLidarModePage(TranslationData.LIDAR_MODE, TranslationData.CANCEL, reader);
                await PopupNavigation.Instance.PushAsync(popup);
                var result = await popup.Result;
                // A cancelled popup gives no reader back: the mode stays as it was.
                if (result == null)
                    return;
                onModeSelected?.Invoke(result.OneConfigData?.presentSensorConfig?.gridConfig?.Grids);
            }
        }
    }
}
