using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members the device information page reads (used by DeviceInfoPage.xaml.cs): this
    /// device's id and the signed-in user.
    /// </summary>
    public partial class DeviceInfoPage
    {
        // This device's id as the server knows it (Configuration.DeviceID reads the same value).
        private string GetUDID()
        {
            return Cyteno.Core.Services.Device.Info?.UDID;
        }

        private User ActiveUser => global::Platform.ManagerRegistry.Users.GetActiveUser(false);
    }
}
