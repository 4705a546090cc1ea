using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;

[assembly: Xamarin.Forms.Dependency(typeof(com.cyrodor.Access.CheckResourcesForConnectedUsersUseCase))]

namespace com.cyrodor.Access
{
    /// <summary>
    /// What a resource check is asked for: the user, and whether the refresh is forced.
    /// </summary>
    public class CheckResourcesRequestData
    {
        public User user { get; set; }

        public bool force { get; set; }
    }

    /// <summary>
    /// Refreshes the resources the installer pages read offline for a user (CyroDor
    /// SensorProfileViewerPaging resolves it through DependencyService).
    /// </summary>
    public interface ICheckResourcesForConnectedUsersUseCase
    {
        Task doUpdateIfNeeded(CheckResourcesRequestData request);
    }

    /// <summary>
    /// The held sensor profiles (SensorProfile.all) are fetched again for the user when the refresh
    /// is forced or none are held; a failure leaves the held ones and is logged.
    /// </summary>
    public class CheckResourcesForConnectedUsersUseCase : ICheckResourcesForConnectedUsersUseCase
    {
        private const string TAG = nameof(CheckResourcesForConnectedUsersUseCase);

        public async Task doUpdateIfNeeded(CheckResourcesRequestData request)
        {
            if (request?.user == null)
            {
                return;
            }
            try
            {
                if (request.force || (await SensorProfile.all()).Count == 0)
                {
                    SensorProfile.keepAll(await Platform.ManagerRegistry.Readers.GetSensorProfiles(request.user));
                }
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, "doUpdateIfNeeded", ex);
            }
        }
    }
}
