/*
 * Declares the beacon side of the IAuthV2 family: setup, starting and stopping monitoring, and a
 * ranging callback that receives a beacon array, which may be null, together with an
 * ErrorDetailV2.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.wallet.authV2.Services.Contracts;

public interface IAuthV2Beacon : IAuthV2
{
    Task<ErrorDetailV2> initialize();
    void onRangingAndDetermine(bool isLeashing, Action<BeaconV2[]?, ErrorDetailV2> completionRanging);
    Task<ErrorDetailV2> startMonitoring(bool isStartRanging, bool isAutoStartBaseOnLocation);
    Task<ErrorDetailV2> stopMonitoring();
    Task<bool> isEnableAccuracyAuthorization();
    Task<ErrorDetailV2> stopServiceAndMonitoring();
}
