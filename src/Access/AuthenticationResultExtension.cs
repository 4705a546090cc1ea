/*
 * Builds the user-facing message for each outcome of a door authentication attempt, from an
 * AuthenticationResult. Every method first asks GetSchedule for a message and returns it when it
 * is not null or empty, so that message takes precedence over the outcome-specific text. Otherwise
 * most methods fill a TranslationData template with the reader name from OpenDoorResult. The rest
 * hand off to OpenDoorMessageHelper or the BLE error-text lookup, or return fixed text. Apart from
 * reading the BuildingSystemManager singleton for the connected building, the methods keep no
 * state and need no call order.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Plugin.BLE.Abstractions.EventArgs;
using BuildingManager = com.cyrodor.Access.BL.Managers.BuildingSystemManager;

namespace com.cyrodor.Access
{
    public static partial class AuthenticationResultExtension
    {
        public static string GetMessageSuccess(this AuthenticationResult result)
        {
            // GetSchedule's text, when not null or empty, overrides every other message; the same
            // check opens each method below.
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var readerType = result.Reader;
            var readerName = result.OpenDoorResult.ReaderName;
            // IoT USB G4 sensors get the AUTHENTICATE_AT template; all other readers get
            // SENSOR_OPEN_DOOR.
            var hueCommandString = readerType.IsIotUsbSensorG4()? TranslationData.AUTHENTICATE_AT : TranslationData.SENSOR_OPEN_DOOR;
            // When IsHelper holds for the reader and the result's BLE GUID, the
            // ConnectedBuilding() text is put directly before the reader name with no separator,
            // so building "Tower" and reader "Gate 1" give "TowerGate 1".
            var readerTypeString = readerType.IsHelper(result.BleGuid) ? BuildingManager.Instance.ConnectedBuilding()+readerName : readerName;
            return string.Format(hueCommandString, readerTypeString);
        }

        public static string GetMessageFailureDate(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var openResult = result.OpenDoorResult;
            // The credential's activation date fills the NOT_EFFECT_MESSAGE template;
            // string.Format renders it with the current culture.
            return string.Format(TranslationData.NOT_EFFECT_MESSAGE, openResult.CredentialActivateDate);
        }
        public static string GetBuildingConnectedText(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var readerName = result.OpenDoorResult.ReaderName;
            return string.Format(TranslationData.BUILDING_ACCESS_CONNECTED, readerName);
        }

        public static string GetMessageFailure(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var openResult = result.OpenDoorResult ;
            // The raw accessEvent and deviceConnectionState values are cast to their enums, so
            // OpenDoorMessageHelper picks the text from the reader name and those two values.
            return OpenDoorMessageHelper.GetMessage(result.OpenDoorResult.ReaderName, (AccessEvent)openResult.accessEvent, (DeviceConnectionState)openResult.deviceConnectionState);
        }

        public static string GetInvalidPass(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }

            var readerName = result.OpenDoorResult.ReaderName;
            return string.Format(TranslationData.SENSOR_OPEN_DOOR_BUSY, readerName);
        }

        public static string GetPassInitRequire(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var readerName = result.OpenDoorResult.ReaderName;
            return string.Format(TranslationData.PASS_INIT_REQUIRE, readerName);
        }

        public static string GetLicenseRequire(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var readerName = result.OpenDoorResult.ReaderName;
            return string.Format(TranslationData.LICENSE_ACCEPT_REQUIRE, readerName);
        }

        public static string GetMessageConnectionFailure(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var openResult = result.OpenDoorResult;
            // GetBleErrorText first maps the BLE result to a translation key, which is then
            // translated through the Locator's translator.
            return Locator.GetInstance().GetTranslate().TranslateKeyString(OpenResultExtension.GetBleErrorText(openResult.Result));
        }

        public static string GetMessageOfflineWarning(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            // Apart from the schedule check, the result is not used; the warning text is fixed.
            return TranslationData.SENSOR_OPEN_DOOR_WITH_SETUP_PASS_WARNING;
        }

        public static string GetMessageModeOffline(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            // The offline text is looked up by key through the Locator's translator rather than
            // taken from TranslationData.
            return Locator.GetInstance().GetTranslate().Translate(TRANSLATOR_KEY.MODE_OFFLINE);
        }

        public static string GetMessageNFCSuccess(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var readerName = result.OpenDoorResult.ReaderName;
            return string.Format(TranslationData.NFC_OPEN_DOOR_SUCCESS, readerName);
        }

        public static string GetMessageNFCFail(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            var readerName = result.OpenDoorResult.ReaderName;
            return string.Format(TranslationData.NFC_OPEN_DOOR_ERROR, readerName);
        }

        public static string GetMessageShowWhenIotPush(this AuthenticationResult result)
        {
            var message = GetSchedule(result);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            // Apart from the schedule check, this returns fixed push-to-open text.
            return TranslationData.ACCESS_FAILURE_PUSH_TO_OPEN_OFF;
        }
    }
}
