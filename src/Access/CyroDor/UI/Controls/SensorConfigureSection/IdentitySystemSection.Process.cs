using System.Linq;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The section's part of a sensor configuration as SensorParamPage.ProcessData asks for it: the
    /// chosen identity system's domain and leashing settings, and whether the customer device number is
    /// sent, go onto the reader.
    /// </summary>
    public partial class IdentitySystemSection
    {
        public void ProcessData()
        {
            if (IReader == null) return;

            IReader.AllowSendDeviceNumber = IsVisibleCustomerDeviceNumber && IsEnableCustomerDeviceNumber;

            var bs = BuildingSystemSelected == null
                ? null
                : buildingSystems.FirstOrDefault(s => s.ID == BuildingSystemSelected.Value);
            if (bs == null) return;

            IReader.Domain = bs.Domain;
            IReader.LeashingConfigs = bs.GetAllLeashingConfigs();
        }
    }
}
