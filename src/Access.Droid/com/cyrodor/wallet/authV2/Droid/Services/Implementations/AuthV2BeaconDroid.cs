/*
 * Adapts the SDK's callback-based beacon service to the shared IAuthV2Beacon contract. Most
 * methods pass a resume delegate to TaskUtil and give the service a SwdkErrorCallback. That
 * callback resumes with null on success or with the mapped error, so each call becomes an
 * awaitable Task of ErrorDetailV2. Ranging works differently: results arrive through a registered
 * delegate and are converted to BeaconV2 arrays for the caller's completion action. All calls go
 * through the one BeaconService held by this instance.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.Droid.Utils;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Utils;
using Com.Cyrodor.Swdk.Authv2kit.Ble;
using BeaconWrapper = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BeaconWrapper;
using Extensions = com.cyrodor.wallet.authV2.Droid.Services.Utils.Extensions;

namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2BeaconDroid : IAuthV2Beacon
    {
        private const string TAG = "AuthV2BeaconDroid";
        private readonly BeaconService _beaconService = new BeaconService();

        public Task<ErrorDetailV2> initialize()
        {
            // Initialization needs the Android context, which is taken from ActivityUtils.
            return TaskUtil.asAsyncOnlyError(resume =>
                _beaconService.Initialize(ActivityUtils.GetContext(), new SwdkErrorCallback(
                    (swdkErrorDetailV2) => resume(swdkErrorDetailV2)))
            );
        }

        public void onRangingAndDetermine(bool isLeashing, Action<BeaconV2[], ErrorDetailV2> completionRanging)
        {
            // The completion action runs from the SwdkCallback whenever the service invokes it,
            // instead of being awaited as a Task.
            _beaconService.RegisterDelegate(isLeashing,
                new SwdkCallback<BeaconWrapper>((beaconWrapper, error) =>
                {
                    var sourceList = beaconWrapper?.GetBeacons();

                    // On failure SwdkCallback passes a null wrapper, so both an error and an empty
                    // beacon list end here with a null array and whatever error came in.
                    if (sourceList == null || sourceList.Length == 0)
                    {
                        completionRanging?.Invoke(null, error);
                        return;
                    }

                    BeaconV2[] destinationBeacons =
                        new BeaconV2[sourceList.Length];

                    // Maps one to one and keeps the order: three SDK beacons give a three-element
                    // BeaconV2 array.
                    for (int i = 0; i < sourceList.Length; i++)
                    {
                        destinationBeacons[i] = Extensions.map(sourceList[i]);
                    }

                    completionRanging?.Invoke(destinationBeacons, error);
                })
            );
        }

        public Task<ErrorDetailV2> startMonitoring(bool isStartRanging, bool isAutoStartBaseOnLocation)
        {
            return TaskUtil.asAsyncOnlyError(resume =>
                _beaconService.StartMonitoring(isStartRanging, isAutoStartBaseOnLocation, new
                    SwdkErrorCallback((swdkErrorDetailV2) => resume(swdkErrorDetailV2))));
        }

        public Task<ErrorDetailV2> stopMonitoring()
        {
            return TaskUtil.asAsyncOnlyError(resume =>
                _beaconService.StopMonitoring(new
                    SwdkErrorCallback((swdkErrorDetailV2) => resume(swdkErrorDetailV2))));
        }

        /// <summary>
        /// Validate the ability of the user to enable the accuracy
        /// </summary>
        /// <returns>
        /// If result is true, user can enable this options on the app`s settings to
        /// increase the accuracy of opening doors and tracking movable beacons
        /// </returns>
        public Task<bool> isEnableAccuracyAuthorization()
        {
            // SwdkCallbackBoolean reports false together with the error when the check fails.
            return TaskUtil.asAsync<bool>(
                resume => _beaconService.IsEnableAccuracyAuthorization(new
                    SwdkCallbackBoolean((result, errorV2) => resume(result, errorV2)))
            );
        }

        public Task<ErrorDetailV2> stopServiceAndMonitoring()
        {
            return TaskUtil.asAsyncOnlyError(resume =>
                _beaconService.StopAll(new SwdkErrorCallback((swdkErrorDetailV2) => resume(swdkErrorDetailV2))));
        }
    }
}
