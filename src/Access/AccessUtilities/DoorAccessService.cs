/*
 * Routes door-opening requests from a chosen reader through credential selection, BLE
 * authentication and access reporting, and also handles results that arrive from leashing events
 * and from HCE (NFC) transactions. Manual flows filter readers by distance, let the user pick a
 * door, choose a building access for it (falling back to a universal one) and then call
 * AuthenticateWithCredential. Whichever path produces an AuthenticationResult, it ends in
 * OnSendAccessReport, which reports only when the reader's response mode asks for it. The static
 * constructor hooks the leashing result event before any member of the class is first used.
 */
using Platform;
using AccessControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Models;
using static Messages.LogMessages;

namespace AccessUtilities
{
    public static partial class DoorAccessService
    {
        private const string TAG = "com.cyrodor.Access.Helper.Utils.AppUIHelper";

        private const long TIME_AUTO_UNLOCK = 3;

        /// <summary>
        /// Maps chip types to translated display names for GetDeviceTypeName. Both UNIDENTIFIED and
        /// UNDEFINED map to the same unidentified label.
        /// </summary>
        private static readonly Dictionary<ChipType, string> DefineDeviceType = new Dictionary<ChipType, string>
        {
            {ChipType.UNIDENTIFIED, TranslationData.SENSOR_TYPE_NAME_UNIDENTIFIED},
            {ChipType.NRF52_LFHF, TranslationData.SENSOR_CHIP_TYPE_NRF52_LFHF},
            {ChipType.NRF52_USB, TranslationData.SENSOR_CHIP_TYPE_NRF52_USB},
            {ChipType.CYPRESS_WL, TranslationData.SENSOR_CHIP_TYPE_CYPRESS_WL},
            {ChipType.NRF52_RELAY, TranslationData.SENSOR_CHIP_TYPE_NRF52_RELAY},
            {ChipType.BLUEGIGA113_RFIDEAS, TranslationData.SENSOR_CHIP_TYPE_BLUEGIGA113_RFIDEAS},
            {ChipType.PROXESS, TranslationData.SENSOR_CHIP_TYPE_PROXESS},
            {ChipType.BGM113_RFIDEAS,TranslationData.SENSOR_CHIP_TYPE_BGM113_RFIDEAS},
            {ChipType.NRF52_EXTENDER, TranslationData.SENSOR_CHIP_TYPE_NRF52_EXTENDER},
            {ChipType.NRF52_BSI, TranslationData.SENSOR_CHIP_TYPE_NRF52_BSI},
            {ChipType.NRF52_HID_R_MODULE, TranslationData.SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE},
            {ChipType.NRF52_HID_R_MODULE_G3, TranslationData.SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE_G3},
            {ChipType.NRF52_HID_R_MODULE_G4, TranslationData.SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE_G4},
            {ChipType.NRF52_IOT_SENSOR, TranslationData.SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR},
            {ChipType.NRF52_IOT_SENSOR_G3, TranslationData.SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_G3},
            {ChipType.NRF52_IOT_SENSOR_G4, TranslationData.SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_G4},
            {ChipType.NRF52_IOT_SENSOR_USB_G4, TranslationData.SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB_G4},
            {ChipType.NRF52_IOT_SENSOR_USB_G4_PROGRAMMER, TranslationData.SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB_G4_PROGRAMMER},
            {ChipType.NRF52_INLINE, TranslationData.SENSOR_CHIP_TYPE_NRF52_NRF52_INLINE},
            {ChipType.NRF52_INLINE_USB, TranslationData.SENSOR_CHIP_TYPE_NRF52_INLINE_USB},
            {ChipType.NRF52_INLINE_G3, TranslationData.SENSOR_CHIP_TYPE_NRF52_INLINE_G3},
            {ChipType.NRF52_INLINE_G3_SECURED, TranslationData.SENSOR_CHIP_TYPE_NRF52_INLINE_G3_SECURED},
            {ChipType.BGM111_ELACTEC, TranslationData.SENSOR_CHIP_TYPE_BGM111_ELACTEC},
            {ChipType.NRF52_IOT_SENSOR_USB, TranslationData.SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB},
            {ChipType.NRF52_EXCITOR, TranslationData.SENSOR_CHIP_TYPE_NRF52_EXCITOR},
            {ChipType.NRF52_BAGE_HOLDER, TranslationData.SENSOR_CHIP_TYPE_NRF52_BAGE_HOLDER},
            {ChipType.NRF52_MODULE_DOOR_STRIKE_V4, TranslationData.SENSOR_CHIP_TYPE_NRF52_MODULE_DOOR_STRIKE_V4},
            {ChipType.UNDEFINED, TranslationData.SENSOR_TYPE_NAME_UNIDENTIFIED}
        };

        /// <summary>
        /// A static constructor runs once, before the first use of any member of the class. This
        /// means leashing results are routed to the report handler as soon as the service is
        /// touched.
        /// </summary>
        static DoorAccessService()
        {
            RegisterLeashingResultEvent();
        }

        /// <summary>
        /// Handles results pushed by the leashing manager. BleMode is cleared on the report info
        /// before it is passed on, so those reports are not marked as BLE-mode reports. A null
        /// Result is ignored.
        /// </summary>
        async static void openDoorResultEventNotification(object sender, AuthenticationEventArgs leashingResult)
        {
            if (leashingResult.Result != null)
            {
                if (leashingResult.Result.ReportInfo != null)
                {
                    leashingResult.Result.ReportInfo.BleMode = false;
                }
                await onSendAccessReportAndShowResult(leashingResult.Result);
            }
        }

        public static void RegisterLeashingResultEvent()
        {
            // The handler is removed before it is added, so calling this again, as well as from
            // the static constructor, goes through the same remove-then-add step each time.
            LeashingManager.RemoveChanged(new EventHandler<AuthenticationEventArgs>(openDoorResultEventNotification));
            LeashingManager.AddChanged(new EventHandler<AuthenticationEventArgs>(openDoorResultEventNotification));
        }

        public static void RegisterOpenEvent()
        {
            // Unsubscribing first keeps at most one OnOpenDoor subscription on the event when this
            // is called repeatedly, because delegates built from the same static method compare
            // equal.
            ManagerRegistry.Readers.OnStartVibrate -= OnOpenDoor;
            ManagerRegistry.Readers.OnStartVibrate += OnOpenDoor;
        }

        private static void OnOpenDoor(
            Reader reader,
            string resultBleGuid,
            BuildingAccess ba)
        {
            // When the runtime platform equals BU() and auto-connect is on, the handler returns
            // without vibrating.
            if (Device.RuntimePlatform == BU() && SessionState.GetIsAutoConnect())
            {
                return;
            }

            var responseUIType = reader.GetResponseUiType(resultBleGuid);
            // Vibration happens only when the reader's response UI type for this BLE guid includes
            // VIBRATE. A null building access vibrates with ID -1.
            if (UtilsHelper.CheckResponseMode(responseUIType, ResponseUIType.VIBRATE))
            {
                UtilsHelper.vibrate(ba?.ID ?? -1);
            }
        }


        /// <summary>
        /// A building access passed in by the caller is used as given. Otherwise one is looked up
        /// for the reader. The universal fallback is tried only when no access was found, the
        /// reader allows universal authentication and is not itself universal; isUniversal is then
        /// forced true. Example: a non-universal reader with EnableAuthenWithUniversal true and no
        /// matching access is authenticated universally. With no access at all, the result is
        /// ACCESS_DENIED named after the reader.
        /// </summary>
        public static async Task<AuthenticationResult> FilterCredentialsAndAuthenticate(Reader reader, OpenDoorType type, BuildingAccess ba = null)
        {
            if (ba == null)
            {
                ba = await ManagerRegistry.BuildingAccesses.GetBAToOpenDoor(reader, type, false, false);
            }

            var isUniversal = reader.IsUniversalSensor;
            if (ba == null && reader.EnableAuthenWithUniversal == true && !reader.IsUniversalSensor)
            {
                ba = await ManagerRegistry.BuildingAccesses.getUniversalBAToOpenDoor(reader, type);
                isUniversal = true;
            }

            if (ba != null)
            {
                return await AuthenticateWithCredential(reader, ba, type, isUniversal: isUniversal);
            }
            return new AuthenticationResult(new OpenDoorResult(OpenResult.ACCESS_DENIED, reader.GetName()), reader);
        }

        public static async Task FilterNearestSensorAndAuthenticate(IList<Reader> readers, OpenDoorType type, IExceptionListener listener = null, BuildingAccess ba = null)
        {
            // Keeps readers within three times the configured RSSI distance filter. With a filter
            // of 2, readers at 6 or less pass and one at 6.5 is dropped.
            readers = readers.Where(a => a.Distance <= _AccessSettings.Settings.RSSI_DISTANCE_METER_FILTER * 3).ToList();
            if (readers == null || readers.Count == 0)
            {
                await SessionState.GetInstance().GetPrimaryCredentials().ToastWarning(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_NO_SENSOR), string.Empty);
                return;
            }

            var response = new TaskCompletionSource<bool>();
            string initialNameReader = string.Empty;
            // The selection and authentication run on a background task that is not awaited. The
            // returned task therefore completes before the user has chosen a door.
            _ = Task.Run(async delegate ()
            {
                try
                {
                    string[] nameReaders = readers.Select((Reader x) => x.GetName()).ToArray();
                    string nameReader = await SessionState.GetInstance().GetPrimaryCredentials().ShowActionSheet(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.MP_CHOOSE_DOOR), initialNameReader, null, nameReaders);
                    // The action sheet starts from initialNameReader. A returned value equal to it
                    // is treated as no selection, and nothing is authenticated.
                    if (!string.Equals(initialNameReader, nameReader))
                    {
                        // The reader is matched by display name, so when two readers share a name
                        // the first in the filtered list wins.
                        var selectedReader = readers.First(r => string.Equals(nameReader, r.GetName()));
                        if (selectedReader != null)
                        {
                            // With an access supplied by the caller (push-to-authenticate), the
                            // chosen reader is authenticated with it directly. Otherwise the
                            // credential search in FilterCredentialsAndAuthenticate runs for that
                            // reader.
                            if (ba != null)
                            {
                                await AuthenticateWithCredential(selectedReader, ba, type, isUniversal: selectedReader.IsUniversalSensor);
                            }
                            else
                            {
                                await FilterCredentialsAndAuthenticate(selectedReader, type);
                            }
                        }
                        _ = response.TrySetResult(result: true);
                    }
                    else
                    {
                        _ = response.TrySetResult(result: false);
                    }
                }
                catch (Exception e)
                {
                    _ = response.TrySetResult(result: false);
                    // Failures in the selection or authentication are logged here and do not reach
                    // the caller.
                    Cyteno.Core.Services.Log.Exception(Cn(), es(), e);
                }
            });
        }

        public async static Task PushToAuthenticate(BuildingAccess ba, IExceptionListener listener = null)
        {
            Cyteno.Core.Services.Log.Debug(Cn(), eA());

            try
            {
                // The building access is fetched again by ID to read its current online readers.
                // All of them are offered through the distance filter as a Manual request.
                var readers = ManagerRegistry.BuildingAccesses.Get(ba.ID)?.AccessibilityOnlineReaders;
                if (readers == null || readers.Count == 0)
                {
                    await SessionState.GetInstance().GetPrimaryCredentials().ToastWarning(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_NO_SENSOR), string.Empty);
                }
                else
                {
                    await FilterNearestSensorAndAuthenticate(readers, OpenDoorType.Manual, listener, ba);
                }
            }
            catch (Exception e)
            {
                Cyteno.Core.Services.Log.Exception(Cn(), ea(), e);
            }

            Cyteno.Core.Services.Log.Debug(Cn(), eB());
        }

        public async static Task<AuthenticationResult> AuthenticateWithCredential(Reader reader, BuildingAccess ba, OpenDoorType type, IExceptionListener listener = null, bool isUniversal = false)
        {
            // Starts from ACCESS_DENIED with an empty name. Paths that do not authenticate, such
            // as a failed config update or a LOAD request on a reader without BLE push-to-open,
            // return this default.
            var payload = new OpenDoorResult(OpenResult.ACCESS_DENIED, string.Empty);
            AuthenticationResult authenticationResult = new AuthenticationResult(payload, reader) { BuildingAccess = ba };
            bool pelririoParsingResult = true;
            var bluetoothGuid = reader.uuid;
            // The request delay comes from the auth scanning engine and is applied to every packet
            // sent through this context.
            var delay = await AuthEngineRegistry.get<IAuthV2Scanning>().getDelay();
            LfRequestContext lfRequestContext = new LfRequestContext(reader)
            {
                sendInitPackage = true,
                sendDisconnect = true,
                waitForResponse = true,
                requestDelay = delay,
                connectedDevice = bluetoothGuid,
                guidDevice = AuthEngineRegistry.get<IAuthV2Util>().parseUuid(bluetoothGuid),
                isLeashingService = false,
                cardType = EnumMapper.map(ba.CardSystem.CardFormat.TypeMapped.Type),
                technology = EnumMapper.map(ba.CardSystem.CardFormat.TypeMapped.Tech),
                isUniversal = isUniversal,
                enableDESFire = ManagerRegistry.BleDesFire.canAuthV2(ba)
            };
            // A reader without hardware info first gets a config update on the same context with 5
            // timeouts. Timeouts go back to 3, and the init and disconnect flags are set true
            // again, so the authentication that follows starts with them whatever the update left
            // in the shared context.
            if (!reader.HasHardwareInfo())
            {
                lfRequestContext.timeouts = 5;
                Cyteno.Core.Services.Log.Debug(Cn(), eb() + lfRequestContext.connectedDevice);
                pelririoParsingResult = await ManagerRegistry.Readers.UpdateConfigToReaderHelper(reader, lfRequestContext, false);
                lfRequestContext.sendInitPackage = true;
                lfRequestContext.timeouts = 3;
                lfRequestContext.sendDisconnect = true;
            }
            // If the config update returned false, authentication is skipped and the default
            // denied result flows on to the result handler.
            if (pelririoParsingResult)
            {
                // A reader without BLE push-to-open cannot serve a Manual request, so the user is
                // told to load the leash first.
                if (!reader.BLEPushToOpen && type == OpenDoorType.Manual)
                {
                    authenticationResult.OpenDoorResult = new OpenDoorResult(OpenResult.PushToOpenOff, reader.GetName());
                }
                else if (!reader.BLEPushToOpen && (type == OpenDoorType.Manual || type == OpenDoorType.LOAD))
                {
                }
                else
                {
                    Cyteno.Core.Services.Log.Debug(Cn(), eC() + reader?.uuid);
                    // The report callback passes an empty BLE guid, so the response mode is
                    // checked for that empty guid.
                    authenticationResult = await ManagerRegistry.BuildingAccesses.AuthenticateByLfOrHf(ba, reader, type, lfRequestContext,
                        onSendAccessReport: (info) => OnSendAccessReport(ba, reader, "", info));
                }
            }
            // Every path, including denied and skipped ones, hands the result to the secondary
            // credentials handler before returning it.
            SessionState.GetInstance().GetSecondaryCredentials().HandleAuthenResult(authenticationResult);
            return authenticationResult;
        }

        /// <summary>
        /// Returns null when the access may proceed. A non-null LicenseAgreement result, carrying
        /// the building system domain, means the license is pending or declined.
        /// </summary>
        public static OpenDoorResult CheckLicenseArgeement(BuildingAccess ba)
        {
            OpenDoorResult openDoorResult = null;
            if (ba != null && (ba.LicenseAgreementStatus == LicenseStatus.PENDING || ba.LicenseAgreementStatus == LicenseStatus.DECLINE))
            {
                openDoorResult = new OpenDoorResult(OpenResult.LicenseAgreement, ba?.CardSystem?.BuildingSystem?.Domain);
            }
            return openDoorResult;
        }

        /// <summary>
        /// Returns a Success result only for a non-PKI access whose ID has a PKI connection on some
        /// reader. In every other case it returns null.
        /// </summary>
        public static OpenDoorResult CheckPKIConnectionExisted(BuildingAccess ba)
        {
            OpenDoorResult openDoorResult = null;
            if (ba != null && ba.CardSystem.CardFormat.TypeMapped.Type != Cyrodor.ZalleRix.CardSimLib.Card.CardType.PKI && ManagerRegistry.Readers.HasPKIConnected(ba.ID))
            {
                openDoorResult = new OpenDoorResult(OpenResult.Success, string.Empty);
            }
            return openDoorResult;
        }

        /// <summary>
        /// The report is always attempted, because OnSendAccessReport does its own null checks. The
        /// result is shown only when it is not Success, which includes a missing result.
        /// </summary>
        public async static Task onSendAccessReportAndShowResult(AuthenticationResult authenticationResult)
        {
            OnSendAccessReport(authenticationResult?.BuildingAccess, authenticationResult?.Reader, authenticationResult?.BleGuid, authenticationResult?.ReportInfo);
            if (authenticationResult?.OpenDoorResult?.Result != OpenResult.Success)
            {
                await SessionState.GetInstance().GetSecondaryCredentials().ShowOpenDoorResult(authenticationResult);
            }
        }

        public static void OnSendAccessReport(
            BuildingAccess ba,
            Reader reader,
            string bleGui,
            AccessReportInfo accessReportInfo)
        {
            try
            {
                // Reporting requires both objects and the REPORT_ACCESS bit in the reader's
                // response UI type for this guid. After a report the card order is updated for
                // that access.
                if (ba != null && reader != null && UtilsHelper.CheckResponseMode(reader.GetResponseUiType(bleGui), ResponseUIType.REPORT_ACCESS))
                {
                    ManagerRegistry.Readers.SendAccessReport(ba, reader, accessReportInfo);
                    SessionState.GetInstance().GetPrimaryCredentials().ReOrderCard(ba);
                }
            }
            catch (Exception e)
            {
                // Report failures are logged and swallowed, so callers never see them.
                Cyteno.Core.Services.Log.Exception(Cn(), CO(), e);
            }
        }

        public static async Task onHceSendAccessReportAndShowResult(HceTransactionInfo transaction)
        {
            // An unparsable serial ends the handler silently, after a debug log, with nothing
            // shown or reported.
            SerialParser serialParser = null;
            try
            {
                serialParser = new SerialParser(transaction.serial);
            }
            catch
            {
                Cyteno.Core.Services.Log.Debug(ed(), eE());
                serialParser = null;
            }
            if (serialParser == null)
            {
                return;
            }

            // Beacon major and minor are read as hexadecimal. For example, "00FF" gives 255 and
            // "1A" gives 26. The reader is built with an empty GUID because HCE has no BLE device.
            Reader reader = await ManagerRegistry.Readers.Generate(Convert.ToInt32(serialParser.BeaconMajor, 16), Convert.ToInt32(serialParser.BeaconMinor, 16), Guid.Empty);
            reader.Name = transaction.sensorName;
            reader.PhoneAuthenticationTimestamp = DateTimes.ToJavaTicks(DateTime.Now);
            // ResponseMode is set to ALL on the generated reader before OnSendAccessReport checks
            // it.
            reader.ResponseMode = ResponseUIType.ALL;

            BuildingAccess ba = null;
            OpenResult result;
            // A credentialId of -1 means no matching credential. The result is NoSensorFound with
            // no building access, so the report step below is skipped.
            if (transaction.credentialId == -1)
            {
                result = OpenResult.NoSensorFound;
            }
            else
            {
                ba = await ManagerRegistry.BuildingAccesses.GetAsync(transaction.credentialId);
                // Any positive success count wins over an error value. The two known error codes
                // map to cancellation and timeout, and anything else becomes NfcFailed.
                if (transaction.successCount > 0)
                {
                    result = OpenResult.NfcSuccess;
                    UtilsHelper.vibrate(ba?.ID ?? -1);
                }
                else if (transaction.error == ee())
                {
                    result = OpenResult.HCE_CANCELLED;
                }
                else if (transaction.error == eF())
                {
                    result = OpenResult.Timeout;
                }
                else
                {
                    result = OpenResult.NfcFailed;
                }
            }

            bool status = result == OpenResult.NfcSuccess;
            AuthenticationResult authenticationResult = new AuthenticationResult(new OpenDoorResult(result, transaction.sensorName), reader)
            {
                ReportInfo = new AccessReportInfo()
                {
                    Status = status,
                    OpenDoorRequest = ef(),
                    TransactionId = transaction.id,
                    Action = eG(),
                    OpenResult = result == OpenResult.NfcSuccess ? OpenResult.Success : result
                },
                BuildingAccess = ba
            };
            if (authenticationResult.OpenDoorResult != null)
            {
                // Showing the result is not awaited, so the report below is sent without waiting
                // for the display.
                _ = SessionState.GetInstance().GetPrimaryCredentials().ShowOpenDoorResult(authenticationResult, false);
            }
            if (ba != null)
            {
                OnSendAccessReport(ba, authenticationResult.Reader, authenticationResult.BleGuid, authenticationResult.ReportInfo);
            }
        }

        public static string GetDeviceTypeName(int hardwareType)
        {
            try
            {
                // Any int can be cast to ChipType. Values missing from the table fall through to
                // the unidentified label, as does the logged exception path.
                var chipType = (ChipType)hardwareType;
                if (DefineDeviceType.TryGetValue(chipType, out var hardwareName))
                {
                    return hardwareName;
                }
            }
            catch (Exception e)
            {
                Cyteno.Core.Services.Log.Exception(Co(), CP(), e);
            }
            return TranslationData.SENSOR_TYPE_NAME_UNIDENTIFIED;
        }
    }
}
