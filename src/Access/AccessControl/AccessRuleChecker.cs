/*
 * Decides whether a building-access request may go on to open a door by running ordered checks: an
 * auto-status shortcut, license status, geofencing, device lock, then passcode or biometric checks
 * chosen by the activation method. One shared instance remembers the in-flight check and the
 * building access and reader it was started for. A concurrent request for the same pair awaits
 * that same task, and a request for a different pair gets an empty result instead. Static helpers
 * poll the device-lock and auto-connect state every 100 ms, and ShowAccessRuleResult turns a
 * refused result into a toast.
 */
using System;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Messages;
using Cyteno.Core.Services;
using Log = Cyteno.Core.Services.Log;

namespace AccessControl
{
    public class AccessRuleChecker
    {
        /// <summary>
        /// Building access and reader of the most recently started check, compared by ID and Serial
        /// in CheckAccessRule to decide whether a new request duplicates the running one.
        /// </summary>
        BuildingAccess lastBuildingAccess;
        Reader lastReader;

        /// <summary>
        /// Keeps the last started check even after it finishes; callers only look at IsCompleted,
        /// so a finished task never blocks a new check.
        /// </summary>
        Task<AuthenticationResult> pendingCheck;

        public Task<AuthenticationResult> PendingCheck
        {
            get
            {
                return pendingCheck;
            }
            set
            {
                this.pendingCheck = value;
            }
        }

        private static AccessRuleChecker instance;

        /// <summary>
        /// Creates the instance on first call and returns it afterwards, so the pending task and
        /// last access/reader fields are shared by every caller that goes through here.
        /// </summary>
        public static AccessRuleChecker GetInstance()
        {
            if(instance == null)
            {
                instance = new AccessRuleChecker();
            }

            return instance;
        }

        /// <summary>
        /// This task checks the access rules to open the door.
        /// </summary>
        public async Task<AuthenticationResult> CheckAccessRule(BuildingAccess ba,
                                                                Reader rd,
                                                                OpenDoorType openDoorType, 
                                                                Func<Task> stopService = null)
        {
            // First we want to check that a previous task is already running
            var previousTask = PendingCheck;
            // Only an unfinished task counts as pending. For example, a second call for the same
            // access ID and reader Serial while the first is still awaiting biometrics receives
            // the first call's result rather than prompting again.
            if (previousTask != null && !previousTask.IsCompleted)
            {
                // if currently a process running for Authenticate
                // we want to send him the same response as the current task
                if (ba?.ID == this.lastBuildingAccess?.ID && string.Equals(rd?.Serial, lastReader?.Serial))
                {
                    return await previousTask;
                }
                else
                {
                    // A different access or reader during a running check gets a fresh result with
                    // an empty AccessRuleResult and no door result set here, and no second check
                    // is started.
                    return new AuthenticationResult() { AccessRuleResult = new AccessRuleResult { } };
                }
            }

            // Recorded before the task starts so that overlapping callers compare against this
            // request.
            this.lastBuildingAccess = ba;
            this.lastReader = rd;

            // The task is stored before it is awaited, so any call arriving during the await sees
            // it as pending.
            PendingCheck = checkAccessRule(ba, rd, openDoorType, stopService);

            return await PendingCheck;
        }

        private static async Task<bool> WaitUntilDeviceUnlocked()
        {
            int DEVICE_LOCK_SECONDS_TO_WAIT = 10;
            var count = 0;
            while (Security.IsDeviceLocked())
            {
                count++;

                await Task.Delay(100);

                // The check runs after each 100 ms delay, so a timeout needs 101 delays, about 10
                // seconds. The method returns true as soon as the lock clears, including
                // immediately if it was never locked.
                if (count > (DEVICE_LOCK_SECONDS_TO_WAIT * 10))
                {
                    return false;
                }
            }

            return true;
        }

        private static async Task<bool> WaitUntilBioReady()
        {
            int BIO_SECONDS_TO_WAIT = 10;
            int attempts = 0;
            // Same 100 ms polling and roughly 10-second budget as the lock wait, but it waits
            // while auto-connect is reported as on and returns false if it is still on at the end.
            while (SessionState.GetIsAutoConnect())
            {
                attempts++;

                await Task.Delay(100);

                if (attempts > (BIO_SECONDS_TO_WAIT * 10))
                {
                    return false;
                }
            }

            return true;
        }

        public async Task<bool> ShowAccessRuleResult(AccessRuleResult result)
        {
            // Granted results and Standard rule types show nothing, and false tells the caller
            // that no toast was shown.
            if(result.Granted || result.AccessRuleType == LedState.Standard)
            {
                return false;
            }

            // Only Cancelled, Timeout and NotAvailable produce a toast and return true. Cancelled
            // and NotAvailable are shown as errors with their numeric codes, Timeout as a warning,
            // and every other response returns false.
            switch (result.Response)
            {
                case AuthResult.Cancelled:
                    await SessionState.GetInstance().GetPrimaryCredentials().ToastError(221, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING), SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_CANCEL));
                    break;
                case AuthResult.Timeout:
                    await SessionState.GetInstance().GetPrimaryCredentials().ToastWarning(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING), SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_TIMEOUT));
                    break;
                case AuthResult.NotAvailable:
                    await SessionState.GetInstance().GetPrimaryCredentials().ToastError(223, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.ERROR), SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_NOT_SUPPORTED));
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the checks in order and returns at the first one that decides the outcome. Each
        /// exit fills only the parts of the AuthenticationResult that apply: door result, report
        /// info, access rule result, or a mix.
        /// </summary>
        private static async Task<AuthenticationResult> checkAccessRule(BuildingAccess buildingAccess, Reader reader, OpenDoorType openDoorType, Func<Task> stopService)
        {
            Cyteno.Core.Services.Log.Debug(LogMessages.Tag(), LogMessages.EntryLog());

            AuthenticationResult authenticateResult = new AuthenticationResult();

            var activationMethod = buildingAccess.GetActivationMethod();
            AccessRuleResult accessRuleResult = new AccessRuleResult();
            // Biometric access gets INVITATION before the shortcut below, so the early auto return
            // already carries that type.
            if (activationMethod == (ActivationMethod.BIOMETRIC))
            {
                accessRuleResult.AccessRuleType = LedState.INVITATION;
            }

            // Auto-opened, non-NFC_ONSITE accesses with auto status on return here, before
            // license, geofence or any prompt. The result holds only the AccessRuleResult.
            if (buildingAccess.Type != BuildingAccessType.NFC_ONSITE && buildingAccess.Custom.AutoStatus == AutoAuthenticateStatus.On && openDoorType == OpenDoorType.Auto)
            {
                authenticateResult.AccessRuleResult = accessRuleResult;
                return authenticateResult;
            }

            // Check license
            if ((buildingAccess?.LicenseAgreementStatus == LicenseStatus.APPROVE) || (buildingAccess?.LicenseAgreementStatus == LicenseStatus.NOT_UPDATED))
            {
                authenticateResult.OpenDoorResult = new OpenDoorResult(OpenResult.LicenseAgreement, buildingAccess?.CardSystem?.BuildingSystem?.Domain);
                return authenticateResult;
            }

            Cyteno.Core.Services.Log.Debug(LogMessages.Tag(), "checkAccessRule BlueTooth results..");
            // Any geofence result other than Success ends the check. It stamps the reader's
            // anti-passback time, marks GeoGranted false and adds a "geo_checked" report carrying
            // that result.
            var result = await BuildingAccessManager.CheckGeoFencing(buildingAccess, SessionState.GetIsAutoConnect());
            if (result != OpenResult.Success)
            {
                reader.LastAntipassbackTime = DateTime.UtcNow;

                accessRuleResult.GeoGranted = false;
                authenticateResult.OpenDoorResult = new OpenDoorResult(result, reader.GetName());
                authenticateResult.ReportInfo = new AccessReportInfo(false, result.ToString("G"), "geo_checked", 0, "", result);
                authenticateResult.AccessRuleResult = accessRuleResult;
                return authenticateResult;
            }

            OpenResult unlockResult = BuildingAccessManager.CheckDeviceUnLock(buildingAccess);
            // Prompting happens only when the manager requires an unlock and the device is locked
            // right now. The user is notified and the caller's service stopped, then the lock
            // state is read again after the wait rather than relying on the wait's return value.
            // If it is still locked, a DeviceLocking result is returned, otherwise the checks
            // continue.
            if (unlockResult == OpenResult.DeviceLocking && Cyteno.Core.Services.Security.IsDeviceLocked())
            {
                reader.LastAntipassbackTime = DateTime.UtcNow;

                var message = string.Format(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_UNLOCK_DEVICE_AUTHENTICATION_REQUIRE), reader.GetName());
                await SessionState.GetInstance().GetPrimaryCredentials().PushNotification(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING), message, delayTime: 0);

                if (stopService != null)
                {
                    await stopService();
                }

                await WaitUntilDeviceUnlocked();
                if (Cyteno.Core.Services.Security.IsDeviceLocked())
                {
                    accessRuleResult.DeviceLocking = true;
                    authenticateResult.OpenDoorResult = new OpenDoorResult(unlockResult, reader.GetName());
                    authenticateResult.AccessRuleResult = accessRuleResult;
                    return authenticateResult;
                }
            }

            // Maps activation method to rule type: PASSCODE_OR_BIOMETRIC to FULL, PASSCODE to
            // OPERATIONAL, BIOMETRIC to INVITATION, and anything else stays Standard.
            LedState accessRuleType = LedState.Standard;

            if (activationMethod == ActivationMethod.PASSCODE_OR_BIOMETRIC)
            {
                accessRuleType = LedState.FULL;
            }
            else if (activationMethod == ActivationMethod.PASSCODE)
            {
                accessRuleType = LedState.OPERATIONAL;
            }
            else if (activationMethod == ActivationMethod.BIOMETRIC)
            {
                accessRuleType = LedState.INVITATION;
            }

            // Passcode setup picks the branch below. FULL with a passcode goes to the passcode
            // check, while FULL without one falls to the invitation branch with NeedSetupPasscode
            // set.
            var passcodeInitialized = Configuration.Get().Passcode.Initialized;
            Cyteno.Core.Services.Log.Debug(LogMessages.Tag(), $"checkAccessRule passcodeInitialized: {passcodeInitialized}");

            // El caso normal es que se haga una comprobacion con Biometricos
            if (((accessRuleType == LedState.OPERATIONAL || accessRuleType == LedState.FULL) && passcodeInitialized))
            {
                accessRuleResult.AccessRuleType = accessRuleType;
                // With auto-connect on, the user is asked to authenticate and the service is
                // stopped, then the check waits for auto-connect to turn off. A timeout returns a
                // result that carries only the rule type.
                if (SessionState.GetIsAutoConnect())
                {
                    reader.LastAntipassbackTime = DateTime.UtcNow;

                    var biometricsMsg = string.Format(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_REQUIRE), reader.GetName());
                    await SessionState.GetInstance().GetPrimaryCredentials().PushNotification(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING),
                        biometricsMsg, delayTime: 0);

                    if (stopService != null)
                    {
                        await stopService();
                    }

                    if (!await WaitUntilBioReady())
                    {
                        if (SessionState.GetIsAutoConnect())
                        {
                            Cyteno.Core.Services.Log.Info(LogMessages.Tag(), LogMessages.BioTimeoutLog());

                            var timeoutMsg = string.Format(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_TIMEOUT), buildingAccess.CardSystem.DisplayName);
                            await SessionState.GetInstance().GetPrimaryCredentials().PushNotification(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING), timeoutMsg, delayTime: 0);
                        }

                        authenticateResult.AccessRuleResult = accessRuleResult;
                        return authenticateResult;
                    }

                    // The failure notice and second service stop happen only if auto-connect reads
                    // as on again after the wait succeeded.
                    if (SessionState.GetIsAutoConnect())
                    {
                        await SessionState.GetInstance().GetPrimaryCredentials().PushNotification(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING),
                            SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_FAILED), delayTime: 0);

                        if (stopService != null)
                        {
                            await stopService();
                        }
                    }
                }

                // BIOMETRIC never reaches this branch because it maps to INVITATION, so this flag
                // is true only for PASSCODE_OR_BIOMETRIC, that is, FULL.
                bool bioAuthTimeout = activationMethod == ActivationMethod.BIOMETRIC || activationMethod == ActivationMethod.PASSCODE_OR_BIOMETRIC;

                // The credentials' passcode check decides the outcome: Success sets Granted, and
                // any other response is kept in Response for ShowAccessRuleResult to map to a
                // toast.
                var accessRuleRes = await SessionState.GetInstance().GetPrimaryCredentials().CheckPasscode(buildingAccess, reader, bioAuthTimeout);
                accessRuleResult.Response = accessRuleRes;
                if (accessRuleRes == AuthResult.Success)
                {
                    accessRuleResult.Granted = true;
                    authenticateResult.AccessRuleResult = accessRuleResult;
                    return authenticateResult;
                }

                // A failure report is added only for FULL. A plain OPERATIONAL failure returns
                // without report info.
                if (bioAuthTimeout)
                {
                    authenticateResult.ReportInfo = new AccessReportInfo(false, accessRuleRes.ToString("G"), "posport_biometric_check", 0, "", OpenResult.Passcode);
                }
                authenticateResult.AccessRuleResult = accessRuleResult;
                return authenticateResult;
            }
            else if (accessRuleType == LedState.OPERATIONAL && !passcodeInitialized)
            {
                // El caso de que no este inicializado el passcode debe mandar el codigo de puerta errónea con resultado
                authenticateResult.OpenDoorResult = new OpenDoorResult(OpenResult.Passcode, reader.GetName());
                // The Failed response is not one of the responses ShowAccessRuleResult toasts, so
                // this case shows nothing there and relies on the Passcode door result.
                accessRuleResult.AccessRuleType = LedState.OPERATIONAL;
                accessRuleResult.Response = AuthResult.Failed;
                authenticateResult.AccessRuleResult = accessRuleResult;
                return authenticateResult;
            }
            else if (accessRuleType == LedState.INVITATION || (accessRuleType == LedState.FULL && !passcodeInitialized))
            {
                // Both pure biometric access and FULL without a passcode are treated as
                // INVITATION. NeedSetupPasscode is true only for the second case.
                accessRuleResult.AccessRuleType = LedState.INVITATION;
                accessRuleResult.NeedSetupPasscode = accessRuleType == LedState.FULL && !passcodeInitialized;
                if (SessionState.GetIsAutoConnect())
                {
                    var biometricMsg = string.Format(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_REQUIRE), reader.GetName());
                    await SessionState.GetInstance().GetPrimaryCredentials().PushNotification(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING), biometricMsg, delayTime: 0);
                }

                // Unlike the passcode branch, the service is stopped here whether or not
                // auto-connect is on.
                if (stopService != null)
                {
                    await stopService();
                }

                if (!await WaitUntilBioReady())
                {
                    if (SessionState.GetIsAutoConnect())
                    {
                        var message = string.Format(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_BIO_AUTHENTICATION_TIMEOUT), buildingAccess.CardSystem.DisplayName);
                        await SessionState.GetInstance().GetPrimaryCredentials().PushNotification(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING), message, delayTime: 0);
                    }

                    authenticateResult.AccessRuleResult = accessRuleResult;
                    return authenticateResult;
                }

                // if user didn't set up biometrics previously need to do the check on server with bio_auth
                if (!SessionState.GetInstance().GetIsScanning())
                {
                    // The server bio check runs only when no scan is in progress. While scanning,
                    // the result returns with no Response and Granted not set.
                    var accessRuleRes = await SessionState.GetInstance().GetSecondaryCredentials().CheckBioAuth(buildingAccess);
                    accessRuleResult.Response = accessRuleRes;

                    if (accessRuleRes == AuthResult.Success)
                    {
                        accessRuleResult.Granted = true;
                    }
                    else
                    {
                        authenticateResult.ReportInfo = new AccessReportInfo(false, result.ToString("G"), "posport_biometric_check", 0, "", OpenResult.Passcode);
                    }
                }

                authenticateResult.AccessRuleResult = accessRuleResult;
                return authenticateResult;
            }
            else
            {
                // Any other rule type, in practice Standard, ends without prompts, and
                // ShowAccessRuleResult ignores Standard results.
                accessRuleResult.AccessRuleType = accessRuleType;
                authenticateResult.AccessRuleResult = accessRuleResult;
                return authenticateResult;
            }
        }
    }
}
