using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

[assembly: Xamarin.Forms.Dependency(typeof(com.cyrodor.Access.InstallerSensorManager))]

namespace com.cyrodor.Access
{
    /// <summary>
    /// The sensor data the installer pages resolve through DependencyService.
    /// </summary>
    public interface ISensorManager
    {
        /// <summary>
        /// The Wi-Fi profiles stored with the sensor of that serial number.
        /// </summary>
        Task<IList<WifiProfileModel>> getCyroDorWifiProfile(string serialNumber);

        /// <summary>
        /// A page of the user's sensor profiles: limit profiles from the start offset.
        /// </summary>
        Task<IList<SensorProfile>> getSensorProfilesWithlimit(User user, int start, int limit);

        /// <summary>
        /// A page of the user's car configuration profiles.
        /// </summary>
        Task<IList<SensorProfile>> getCarConfigurationProfilesWithlimit(User user, int start, int limit);

        Task<SensorProfile> getSensorProfileByKey(User user, long sensorProfileKey);
    }

    public class InstallerSensorManager : ISensorManager
    {
        public Task<IList<WifiProfileModel>> getCyroDorWifiProfile(string serialNumber)
        {
            IList<WifiProfileModel> profiles = Reader.findBySerialNumber(serialNumber)?.WifiProfiles ?? new List<WifiProfileModel>();
            return Task.FromResult(profiles);
        }

        // The sensor profile pages (CyroDor SensorProfileViewerPaging), from the server
        // through ReaderManager's paging query ("&start=..&limit=..", as the App/Auth clients'
        // list queries write it).
        public Task<IList<SensorProfile>> getSensorProfilesWithlimit(User user, int start, int limit)
        {
            return Platform.ManagerRegistry.Readers.GetSensorProfilesPaging(user, pagingFilter(start, limit));
        }

        /// <summary>
        /// The page is asked for the car configuration hardware type (the profiles' DEVICE_TYPE).
        /// </summary>
        public Task<IList<SensorProfile>> getCarConfigurationProfilesWithlimit(User user, int start, int limit)
        {
            return Platform.ManagerRegistry.Readers.GetSensorProfilesPaging(user, pagingFilter(start, limit)
                + global::App.Auth.CyrodorPaths.attributesArgumentsSeparator + "DEVICE_TYPE="
                + com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.PagingLoad.Constants.HardwareType.CAR_CONFIGURATION);
        }

        public Task<SensorProfile> getSensorProfileByKey(User user, long sensorProfileKey)
        {
            return Platform.ManagerRegistry.Readers.GetSensorProfileByKey(user, sensorProfileKey);
        }

        private static string pagingFilter(int start, int limit)
        {
            return global::App.Auth.CyrodorPaths.attributesArgumentsSeparator + global::App.Auth.CyrodorPaths.START_ARGUMENT + start
                + global::App.Auth.CyrodorPaths.attributesArgumentsSeparator + global::App.Auth.CyrodorPaths.LIMIT_ARGUMENT + limit;
        }
    }
}
