/*
 * Supplies do-nothing defaults for the access control and session services. Setters ignore their
 * input, every bool-returning member reports false, both auth-mode members yield Off, and the log
 * members complete at once with SUCCESS. getConfig is the one member that delegates, returning
 * Configuration.Get().
 */
using System;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.Access.Models;

namespace com.cyrodor.wallet.core.Services.Implementations.Defaults;

public class ConfigurationDefaultImpl : CancellableSessionBase, IAccessControlService, ISessionService
{
    public bool accessFeedback(int mode)
    {
        return false;
    }

    public void chagneBleConnectionTimeout(int seconds)
    {
    }

    public void changeAppOrientation(int orientation)
    {
    }

    public void changeBleFailedAttempts(int count)
    {
    }

    public bool changeLeashingPower(int power)
    {
        return false;
    }

    public void changeScanningSensitive(int value)
    {
    }

    public void changeTapInValue(int value)
    {
    }

    public void changeTapOutValue(int value)
    {
    }

    /// <summary>
    /// The returned task is already completed, so an awaiting caller resumes at once and no log is
    /// touched.
    /// </summary>
    public Task<SWDKErrorCode> clearLog()
    {
        return Task.FromResult(SWDKErrorCode.SUCCESS);
    }

    public void enableAdvertiseSapLocalName(bool enabled)
    {
    }

    public void enableAnalyticLog(bool enabled)
    {
    }

    public void enableAuthTime(bool value)
    {
    }

    public void enableAuthV2(bool enabled)
    {
    }

    public void enableAuthV2Notification(bool enabled)
    {
    }

    public void enableBeaconAutoStart(bool enabled)
    {
    }

    public bool enableDebugLog(Cyteno.Core.Services.LogLevel level)
    {
        return false;
    }

    public void enableLocalNotification(bool enabled)
    {
    }

    public void enableNotificationOnBeaconWakeup(bool enabled)
    {
    }

    public void enableNotificationOnMeshAuthentication(bool enabled)
    {
    }

    public bool enableShake(bool enable)
    {
        return false;
    }

    /// <summary>
    /// completeAction is never invoked, so a caller that waits on it for the outcome is never
    /// called back.
    /// </summary>
    public void enableUniversalCredential(bool enabled, bool activeUserChanged, Action<bool> completeAction, bool needResyncData = false)
    {
    }

    public AutoAuthMode getAuthMode()
    {
        return AutoAuthMode.Off;
    }

    public bool getBluetoothAdapterStatus()
    {
        return false;
    }

    public Configuration getConfig()
    {
        return Configuration.Get();
    }

    /// <summary>
    /// The callback is neither stored nor called, so no passcode event ever reaches it.
    /// </summary>
    public void registerPasscodeEvent(Action<string> callback = null)
    {
    }

    /// <summary>
    /// The requested mode is discarded and error is never invoked, so the result matches
    /// getAuthMode.
    /// </summary>
    public Task<AutoAuthMode> setBleAuthMode(AutoAuthMode mode, Action<ErrorCodes, string> error)
    {
        return Task.FromResult(AutoAuthMode.Off);
    }

    public void setLeashingV3Interval(int ms)
    {
    }

    public Task<bool> setMaxLeashingConnection(int count)
    {
        return Task.FromResult(false);
    }

    /// <summary>
    /// title and clearLogFiles are ignored here and in the two share methods below, so no files are
    /// shared or cleared.
    /// </summary>
    public Task<SWDKErrorCode> shareLog(string title = "", bool clearLogFiles = false)
    {
        return Task.FromResult(SWDKErrorCode.SUCCESS);
    }

    public Task<SWDKErrorCode> shareSupportLog(string title = "", bool clearLogFiles = false)
    {
        return Task.FromResult(SWDKErrorCode.SUCCESS);
    }

    public Task<SWDKErrorCode> shareAdvancedLog(string title = "", bool clearLogFiles = false)
    {
        return Task.FromResult(SWDKErrorCode.SUCCESS);
    }

    /// <summary>
    /// duration is never read, so any value, including a negative one or NaN, gives 0.
    /// </summary>
    public int updateAntiPassback(double duration)
    {
        return 0;
    }
}
