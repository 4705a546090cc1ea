using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The lidar section's switches hand their new value to the section's commands.
    /// </summary>
    public partial class LidarSection
    {
        private void onLidarSwitchToggled(object sender, ToggledEventArgs e)
        {
            OnLidarToggledCommand.Execute(e.Value);
        }

        private void onShowMotionWithLedSwitchToggled(object sender, ToggledEventArgs e)
        {
            OnShowMotionWithLedCommand.Execute(e.Value);
        }

        private void onBackgroundCalibrateSwitchToggled(object sender, ToggledEventArgs e)
        {
            BackgroundCalibrateCommand.Execute(e.Value);
        }
    }
}
