using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// A new list of sensor profiles as SensorParamPage.OnUpdateSensorProfile hands it in: the picker
    /// is filled again (RefreshSensorProfile) and keeps the profile chosen before when the new list
    /// still holds it.
    /// </summary>
    public partial class SensorProfileSection
    {
        public void updateSensorProfiles(IList<SensorProfile> sensorProfiles)
        {
            var profiles = sensorProfiles ?? new List<SensorProfile>();
            var current = SensorProfileSelected == null
                ? null
                : profiles.FirstOrDefault(p => p.SensorProfileKey == SensorProfileSelected.Value);

            RefreshSensorProfile(profiles, current, null);
        }
    }
}
