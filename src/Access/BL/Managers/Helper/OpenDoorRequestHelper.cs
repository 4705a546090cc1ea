/*
 * Turns a building-access credential and a target reader into the hex command string that asks the
 * reader to open the door. Build walks a table of predicate and builder pairs, runs the builder of
 * the first predicate that matches, and falls back to the FF205600 header plus the stored card
 * blob when no builder gives data. Builders produce either raw hex frames (Wiegand, USB keyboard,
 * relay lock, prox blob) or a protobuf CredentialCommand wrapped as an APDU. The protobuf paths
 * first ask CredentialCachingHelper for a command cached under the reader serial, and only build
 * and cache a new one on a miss. A timestamp other than long.MinValue is stamped on the command
 * and recorded on the reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AccessControl;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Card;
using Cyrodor.ZalleRix.CardSimLib.Card;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Xamarin.Essentials;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Cyrodor.ZalleRix.CardSimLib.Proto.WalletWiegand;

namespace com.cyrodor.Access.BL.Managers.Helper
{
    public static partial class OpenDoorRequestHelper
    {
        private const string TAG = nameof(OpenDoorRequestHelper);
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(TAG);
        /// <summary>
        /// Format names matched by isOtherCustom and isLfCustom. They are lower-cased before
        /// comparing, so only lower-case text from GetFormatType can match them.
        /// </summary>
        private const string CARD_FORMAT_TYPE_INDALA = "Indala";
        private const string CARD_FORMAT_TYPE_AWID = "AWID";
        private const string CARD_FORMAT_TYPE_LF_ADVANCED_CUSTOM = "LF Custom";
        private static readonly string[] LFCustomFormat = { CARD_FORMAT_TYPE_LF_ADVANCED_CUSTOM };
        /// <summary>
        /// Predicate-to-builder table walked by Build. The first predicate that returns true picks
        /// the builder, so an entry's position decides which builder wins when several match. Two
        /// predicates share buildRelayLockData and two share buildOtherCustomData. Every builder
        /// takes the timestamp, but only the protobuf builders use it.
        /// </summary>
        private static readonly IDictionary<Func<BuildingAccess, Reader, bool>, Func<BuildingAccess, Reader, long, string>> OpenRequestDataBuilderDict = new Dictionary<Func<BuildingAccess, Reader, bool>, Func<BuildingAccess, Reader, long, string>>()
        {
            {isRemainingSupportWiegand, buildRemainingSupportWiegandData},
            {isOtherCustom, buildOtherCustomData},
            {isV2WithRelayLock, buildV2WithRelayLockAndOutputData},
            {isRelayLock, buildRelayLockData},
            {isRelayWithKeypadAccess, buildRelayLockData},
            {isLfCustom, buildOtherCustomData},
            {isV2HidWithRfidOutput, buildV2HidWithRfidOutputData},
            {isRemainingSupportV2, buildRemainingSupportV2Data},
            {isSupportWiegand, buildWiegandData},
            {isUsbKeyboard, buildUsbKeyboardData}
        };

        public static string Build(BuildingAccess ba, Reader reader, long timestamp)
        {
            // An empty result means no builder produced data, and it selects the default frame
            // below.
            var openDoorData = string.Empty;
            // Find Builder by filterCondition
            foreach (var keyValuePair in OpenRequestDataBuilderDict)
            {
                // The predicates are not exclusive. For example, a relay-lock reader that also
                // supports auth command v2 matches isV2WithRelayLock before isRelayLock is
                // reached.
                if (keyValuePair.Key.Invoke(ba, reader))
                {
                    // The search stops at the first match even when its builder returns an empty
                    // string. For example, a reader with keypad access enabled but no relay-lock
                    // support matches isRelayWithKeypadAccess, buildRelayLockData returns empty,
                    // and the default frame is used instead of any later entry.
                    openDoorData = keyValuePair.Value.Invoke(ba, reader, timestamp);
                    break;
                }
            }

            // Default Builder
            if (string.IsNullOrEmpty(openDoorData))
            {
                // getBlobCard strips any known header first, so the header is not doubled:
                // CardInfo "FF 20 56 00 AB CD" becomes "ABCD", and the frame becomes
                // "FF205600ABCD".
                openDoorData = $"FF205600{getBlobCard(ba)}";
            }

            return openDoorData;
        }

        #region RemainingSupportWiegand

        private static bool isRemainingSupportWiegand(BuildingAccess ba, Reader reader)
        {
            // This entry is checked first. Any credential with Wiegand data, on a reader that is
            // neither decal nor BSI/Proxess, gets the Wiegand frame before the custom, relay and
            // v2 paths are considered.
            var result = !string.IsNullOrEmpty(ba.CardWiegand) && ba.CardWiegand.Length > 0
                         && !reader.IsDecal() && !reader.IsBSIorProxess();
            Log.Debug(TAG, $"isRemainingSupportWiegand: {result}");
            return result;
        }

        private static string buildRemainingSupportWiegandData(BuildingAccess ba, Reader reader, long timestamp)
        {
            // Drops the reader and timestamp, and emits the same Wiegand frame as the
            // isSupportWiegand path.
            return buildWiegandData(ba);
        }

        #endregion

        #region OtherCustom

        private static bool isOtherCustom(BuildingAccess ba, Reader reader)
        {
            var formatType = ba.GetFormatType();
            // string.Contains is case-sensitive and matches substrings, so any format type
            // containing "indala", "awid" or "lf custom" in lower case qualifies.
            var lfCustomFormatResult = LFCustomFormat.Any((format) => formatType.Contains(format.ToLower()));
            var indalaResult = formatType.Contains(CARD_FORMAT_TYPE_INDALA.ToLower());
            var awidResult = formatType.Contains(CARD_FORMAT_TYPE_AWID.ToLower());
            var result = lfCustomFormatResult || indalaResult || awidResult;
            Log.Debug(TAG, $"isOtherCustom: {result}");
            return result;
        }

        private static string buildOtherCustomData(BuildingAccess buildingAccess, Reader reader, long timestamp)
        {
            // The header is always added, so the result is FF205600 followed by the stored card
            // blob.
            return buildProxApduCommand(buildingAccess, reader, true);
        }

        #endregion

        #region RelayLockTrigger

        private static bool isRelayLock(BuildingAccess ba, Reader reader)
        {
            // A non-empty relay frame exists only when the reader supports relay-lock mode and the
            // trigger is HOLD_CONTACT, MOMENTARY or NO_OUTPUT. Any other case yields an empty
            // string, and this returns false.
            var result = !string.IsNullOrEmpty(checkAndGetRelayLockData(ba, reader));
            Log.Debug(TAG, $"isRelayLock: {result}");
            return result;
        }

        private static string buildRelayLockData(BuildingAccess ba, Reader reader, long timestamp)
        {
            // Recomputes the frame instead of reusing the predicate's result, so both calls must
            // see the same building and reader settings.
            return checkAndGetRelayLockData(ba, reader);
        }

        #endregion

        #region Relay With Keypad Enable

        private static bool isRelayWithKeypadAccess(BuildingAccess ba, Reader reader)
        {
            // Both the card system and the reader must allow emergency keypad access. This entry's
            // builder is the relay-lock one, which returns an empty string when relay-lock mode is
            // unavailable.
            var result = ba.CardSystem.AllowEmergencyKeypadAccess && reader.AllowEmergencyKeypadAccess;
            Log.Debug(TAG, $"isRelayWithKeypadAccess: {result}");
            return result;
        }

        #endregion

        #region LF Custom

        private static bool isLfCustom(BuildingAccess ba, Reader reader)
        {
            // Exact, case-sensitive equality with "lf custom", unlike the substring test in
            // isOtherCustom.
            var result = ba.GetFormatType().Equals(CARD_FORMAT_TYPE_LF_ADVANCED_CUSTOM.ToLower());
            Log.Debug(TAG, $"isLfCustom: {result}");
            return result;
        }

        #endregion

        #region HID RF Id

        private static bool isV2HidWithRfidOutput(BuildingAccess ba, Reader reader)
        {
            // All three must hold: auth command v2 support, an HID R-module, and HidRModuleOutput
            // equal to exactly 1.
            var result = reader.IsSupportAuthCommandV2() && reader.IsHidRModule()
                                                         && (reader.HidRModuleOutput == 1);
            Log.Debug(TAG, $"isV2HidWithRfidOutput: {result}");
            return result;
        }

        #endregion

        #region V2 With RelayLock

        private static bool doCheckV2WithRelayLock(BuildingAccess ba, Reader reader)
        {
            return reader.IsSupportAuthCommandV2() && isRelayLock(ba, reader);
        }

        private static bool isV2WithRelayLock(BuildingAccess ba, Reader reader)
        {
            // HID R-module (slave) readers are left to the paths after this one.
            var slaveReader = reader.IsHidRModule();
            // For example, a v2 HID R-module reader with a HOLD_CONTACT trigger fails here. Unless
            // an earlier entry matched, it is then caught by isRelayLock and gets the raw relay
            // frame instead of a protobuf command.
            bool result = doCheckV2WithRelayLock(ba, reader) && !slaveReader;

            Log.Debug(TAG, $"isV2WithRelayLock: {result}");
            return result;
        }

        #endregion

        #region RemainingSupportV2

        private static bool isRemainingSupportV2(BuildingAccess ba, Reader reader)
        {
            // Catch-all for v2 readers that no earlier entry took. It comes before the plain
            // Wiegand check, so v2 support outranks isSupportWiegand.
            var result = reader.IsSupportAuthCommandV2();
            Log.Debug(TAG, $"isRemainingSupportV2: {result}");
            return result;
        }

        private static string buildRemainingSupportV2Data(BuildingAccess ba, Reader reader, long timestamp)
        {
            return buildAuthCommandV2(ba, reader, timestamp);
        }

        #endregion

        #region SupportWiegand

        private static bool isSupportWiegand(BuildingAccess ba, Reader reader)
        {
            // && binds tighter than ||, so this reads as (not decal and Mifare-UID-only and not
            // BSI/Proxess) or IsFormatUseWiegand(reader). The second test alone is enough.
            var result = !reader.IsDecal()
                             && ba.CardSystem.IsMifareUidOnly() && !reader.IsBSIorProxess()
                                 || ba.CardSystem.IsFormatUseWiegand(reader);
            Log.Debug(TAG, $"isSupportWiegand: {result}");
            return result;
        }

        private static string buildWiegandData(BuildingAccess ba, Reader reader, long timestamp)
        {
            return buildWiegandData(ba);
        }

        #endregion

        #region UsbKeyboard

        private static bool isUsbKeyboard(BuildingAccess ba, Reader reader)
        {
            // Last entry in the table; a reader that fails it gets the default FF205600 frame from
            // Build.
            var result = reader.IsUsbKeyboard();
            Log.Debug(TAG, $"isUsbKeyboard: {result}");
            return result;
        }

        private static string buildUsbKeyboardData(BuildingAccess ba, Reader reader, long timestamp)
        {
            var cardNumber = ba.CardNumber.ToString();
            logger.Debug("Detect usb keyboard");
            // The length byte is the digit count plus one, which covers the trailing 0A. Card
            // number 1234 gives FF56000005, then TextToHex("1234"), then 0A.
            return $"FF560000{$"{cardNumber.Length + 1:X2}{HexConverter.TextToHex(cardNumber)}0A"}";
        }

        #endregion

        //Build data by function

        private static string buildWiegandData(BuildingAccess ba)
        {
            logger.Debug("Sending wiegand mode");
            // The length field is the character count of CardWiegand in two hex digits, so a
            // 6-character value gives FF48000006 followed by the value. At 256 characters or more,
            // X2 prints three digits.
            return $"FF480000{$"{ba.CardWiegand.Length:X2}"}{ba.CardWiegand}";
        }

        private static string buildProxApduCommand(BuildingAccess buildingAccess, Reader reader, bool withHeader)
        {
            // A prox (Indala, AWID, LF custom) credential is sent as its stored card data.
            var blob = getBlobCard(buildingAccess);
            // Without the header the caller gets only the blob. Both forms come from getBlobCard,
            // so any stored header is already stripped.
            return withHeader ? $"FF205600{blob}" : blob;
        }

        private static string getBlobCard(BuildingAccess buildingAccess)
        {
            // Spaces are removed before the prefix checks, so a spaced hex string still matches
            // the header.
            var openDoorData = buildingAccess.CardInfo.Replace(" ", "");
            if (openDoorData.StartsWith("FF205600", StringComparison.CurrentCulture))
            {
                openDoorData = openDoorData.Remove(0, "FF205600".Length);
            }
            else if (STICKER.BLEOpenDoorHeaderUnsupportCmd != null)
            {
                // Otherwise, only the first header in STICKER.BLEOpenDoorHeaderUnsupportCmd that
                // prefixes the data is removed. A null list or no match leaves the data as it is.
                foreach (var iosHeader in STICKER.BLEOpenDoorHeaderUnsupportCmd)
                {
                    if (openDoorData.StartsWith(iosHeader, StringComparison.CurrentCulture))
                    {
                        openDoorData = openDoorData.Remove(0, iosHeader.Length);
                        break;
                    }
                }
            }

            return openDoorData;
        }

        private static RelayLockType doGetMagicNumber(BuildingAccess ba, Reader reader)
        {
            // The configured trigger is returned unchanged; only a reader without relay-lock mode
            // overrides it with NOT_SUPPORTED.
            var magicNumber = ba.CardSystem.BuildingSystem.RelayLockTrigger;
            // Check Support Relay Lock
            if (!reader.IsSupportRelayLockMode())
            {
                return RelayLockType.NOT_SUPPORTED;
            }

            return magicNumber;
        }

        private static MediaCredentialOutput checkAndGetRelayLockOutputData(BuildingAccess buildingAccess, Reader gettingSensorInfo)
        {
            // Stays default(RelayControlCmd) for NOT_SUPPORTED or any trigger without a case, and
            // that value is still sent as the relay command.
            var typeRelayLock = default(RelayControlCmd);
            switch (doGetMagicNumber(buildingAccess, gettingSensorInfo))
            {
                case RelayLockType.HOLD_CONTACT:
                    typeRelayLock = RelayControlCmd.RELAY_CMD_HOLD_CONTACT_CLOSE_FOR_5_SEC;
                    break;
                case RelayLockType.MOMENTARY:
                    typeRelayLock = RelayControlCmd.RELAY_CMD_MOMENTARY_CLOSE_FOR_5_SEC;
                    break;
                case RelayLockType.NO_OUTPUT:
                    typeRelayLock = RelayControlCmd.RELAY_CMD_NONE;
                    break;
            }
            Log.Debug(TAG, $"checkAndGetRelayLockOutputData: {typeRelayLock}");
            return new MediaCredentialOutput()
            {
                relayOutput = new MediaCredentialOutput.RelayCredentialOutput()
                {
                    relayCmd = typeRelayLock
                }
            };
        }

        private static string checkAndGetRelayLockData(BuildingAccess buildingAccess, Reader gettingSensorInfo)
        {
            // Stays empty for NOT_SUPPORTED and for any unlisted trigger, which is what makes
            // isRelayLock false.
            var openDoorStr = string.Empty;
            switch (doGetMagicNumber(buildingAccess, gettingSensorInfo))
            {
                case RelayLockType.HOLD_CONTACT:
                    //Valid card: HOLD_CONTANT_READY = 55555555
                    openDoorStr = "FF20" + "5600" + "10" + "55555555" + "1D" + "55" + "59" + "A6AAAAAAAAAAAAAAA9";
                    break;
                case RelayLockType.MOMENTARY:
                    openDoorStr = "FF20" + "5600" + "10" + "55555555" + "1D" + "5559" + "9AAAAAAAAAAAAAAAA6";
                    break;
                case RelayLockType.NO_OUTPUT:
                    //NO_OUTPUT = 'Output Disabled.'
                    openDoorStr = "FF20" + "5600" + "10" + "55555555" + "1D" + "5559" + "AAAAAAAAAAAAAAAA99";
                    break;
                default:
                    break;
            }

            return openDoorStr;
        }

        private static CredentialFormat getCredentialFormat(CardSystem cardSystem)
        {
            CardFormat cardFormat = cardSystem.CardFormat;
            // The embedded Wiegand format replaces the card system's own format only when it is
            // supported, the key is positive, and the lookup finds it. A key of 0, or a key with
            // no known format, keeps the original.
            var supportEmbeddedWiegand = cardFormat.SupportEmbeddedWiegand();
            if (supportEmbeddedWiegand)
            {
                var embeddedWiegandFormatKey = cardSystem.MifareCustom.EmbeddedWiegandFormatKey;
                if (embeddedWiegandFormatKey > 0)
                {
                    var embeddedWiegandCardFormat = CardSystemManager.GetCardFormat(embeddedWiegandFormatKey);
                    if (embeddedWiegandCardFormat != null)
                    {
                        cardFormat = embeddedWiegandCardFormat;
                    }
                }
            }

            return cardFormat.ToCredentialCommandFormat();
        }

        private static bool checkAndGetDeviceUnlockRule(BuildingAccess buildingAccess)
        {
            // Returns the negation of OpenWhenDeviceUnlockOnly. A missing access rule or a null
            // flag is read as false, which gives true.
            return !(buildingAccess.CurrentAccessRule?.OpenWhenDeviceUnlockOnly ?? false);
        }

        /// Init v2Data with some properties initial
        private static CredentialCommand initV2Data(BuildingAccess buildingAccess)
        {
            // credentialId is the access ID converted to a 64-bit integer; the timestamp is
            // stamped later, in setTimestampAndBuildProto.
            var result = new CredentialCommand()
            {
                enabledForLeashingV3 = checkAndGetDeviceUnlockRule(buildingAccess),
                credentialId = Convert.ToInt64(buildingAccess.ID),
                credentialFormat = getCredentialFormat(buildingAccess.CardSystem),
            };
            Log.Debug(TAG, $"enabledForLeashingV3: {result.enabledForLeashingV3} - credentialId: {result.credentialId} - Timestamp: {result.Timestamp} - credentialFormat: {result.credentialFormat}");

            return result;
        }

        private static string setTimestampAndBuildProto(Reader reader, CredentialCommand credentialCommand, long timestamp)
        {
            // long.MinValue means leave the timestamp alone: a cached command keeps its earlier
            // Timestamp, and the reader's PhoneAuthenticationTimestamp is not touched.
            if (timestamp != long.MinValue)
            {
                credentialCommand.Timestamp = timestamp;
                reader.PhoneAuthenticationTimestamp = timestamp;
            }

            // The command is serialized to protobuf and wrapped by
            // ReaderManagerHelper.BuildProtoBufData as a CMD_SMART_CREDENTIAL_REQUEST APDU in hex.
            return ReaderManagerHelper.BuildProtoBufData(ApduCmd.CMD_SMART_CREDENTIAL_REQUEST, credentialCommand);
        }

        #region V2 HID RF-ID

        private static string buildV2HidWithRfidOutputData(BuildingAccess ba, Reader reader, long timestamp)
        {
            // A cached command for this reader serial and credential is reused and only
            // re-stamped. On a miss, the new command is cached inside doBuildV2RelayData.
            var credentialCommand = CredentialCachingHelper.checkAndGetCommandFromCaching(reader.Serial, ba, timestamp);
            if (credentialCommand == null)
            {
                credentialCommand = doBuildV2HidWithRfidOutputData(ba, reader);
            }

            return setTimestampAndBuildProto(reader, credentialCommand, timestamp);
        }

        private static CredentialCommand doBuildV2HidWithRfidOutputData(BuildingAccess ba, Reader reader)
        {
            return doBuildV2RelayData(ba, reader,
                getCredentialDataFunc: () => CredentialUtils.GenerateSABREV2ProtoData(ba, reader),
                getCredentialDataSignatureFunc: () => CredentialUtils.GenerateSABREV2ProtoDataSignature(ba, reader),
                getCredentialOutputFunc: () => checkAndGetRelayLockOutputData(ba, reader));
        }

        /// Generate Proto V2 data
        private static CredentialCommand doBuildV2RelayData(BuildingAccess ba, Reader reader,
            Func<byte[]> getCredentialDataFunc = null,
            Func<byte[]> getCredentialDataSignatureFunc = null,
            Func<MediaCredentialOutput> getCredentialOutputFunc = null)
        {
            // initV2Data already sets the leashing flag, credential ID and format; the steps below
            // add the type, data, signature and output.
            var result = initV2Data(ba);
            result.enabledForLeashingV3 = checkAndGetDeviceUnlockRule(ba);
            bool hasOutput = getCredentialOutputFunc != null;

            // Passing an output delegate makes the command RESPONSE_ONLY; without one it is
            // SINGLE_COMMAND. The delegates run in the order data, signature, output, and each
            // runs only when given.
            result.credentialType = hasOutput ? CredentialType.RESPONSE_ONLY : CredentialType.SINGLE_COMMAND;
            if (getCredentialDataFunc != null)
            {
                result.credentialData = getCredentialDataFunc.Invoke();
            }

            if (getCredentialDataSignatureFunc != null)
            {
                result.credentialDataSignature = getCredentialDataSignatureFunc.Invoke();
            }

            if (hasOutput)
            {
                result.mediaCredentialOutputs = getCredentialOutputFunc.Invoke();
            }
            Log.Debug(TAG, $"doBuildV2RelayData: enabledForLeashingV3: {result.enabledForLeashingV3} - credentialType: {result.credentialType}");
            Log.Debug(TAG, $"doBuildV2RelayData: credentialData length: {result.credentialData?.Count()} - credentialDataSignature length: {result.credentialDataSignature?.Count()}");

            // Every newly built command is cached under the reader serial before it is returned,
            // so later calls can take it from CredentialCachingHelper.
            CredentialCachingHelper.doCommandCaching(reader.Serial, ba, result);
            return result;
        }

        #endregion

        #region V2 With Relay lock

        private static string buildV2WithRelayLockAndOutputData(BuildingAccess ba, Reader reader, long timestamp)
        {
            // Same flow as the HID path: a cache hit skips building, and a miss builds a
            // RESPONSE_ONLY command with relay output.
            var credentialCommand = CredentialCachingHelper.checkAndGetCommandFromCaching(reader.Serial, ba, timestamp);
            if (credentialCommand == null)
            {
                credentialCommand = doBuildV2RelayData(ba, reader,
                    getCredentialDataFunc: () => CredentialUtils.GenerateSABREV2ProtoData(ba, reader),
                    getCredentialDataSignatureFunc: () => CredentialUtils.GenerateSABREV2ProtoDataSignature(ba, reader),
                    getCredentialOutputFunc: () => checkAndGetRelayLockOutputData(ba, reader));
            }

            return setTimestampAndBuildProto(reader, credentialCommand, timestamp);
        }

        /// Use caching for the case CredentialType is single command.
        private static string buildV2WithRelayLockData(BuildingAccess ba, Reader reader, long timestamp)
        {
            // There is no output delegate, so a freshly built command here is SINGLE_COMMAND.
            var credentialCommand = CredentialCachingHelper.checkAndGetCommandFromCaching(reader.Serial, ba, timestamp);
            if (credentialCommand == null)
            {
                credentialCommand = doBuildV2RelayData(ba, reader,
                    getCredentialDataFunc: () => CredentialUtils.GenerateSABREV2ProtoData(ba, reader),
                    getCredentialDataSignatureFunc: () => CredentialUtils.GenerateSABREV2ProtoDataSignature(ba, reader));
            }

            return setTimestampAndBuildProto(reader, credentialCommand, timestamp);
        }

        #endregion

        #region AuthCommandV2

        private static CredentialCommand doBuildAuthCommandV2(BuildingAccess ba, Reader reader)
        {
            // The plain v2 command: signed credential data and no output, so SINGLE_COMMAND.
            return doBuildV2RelayData(ba, reader,
                getCredentialDataFunc: () => CredentialUtils.GenerateSABREV2ProtoData(ba, reader),
                getCredentialDataSignatureFunc: () => CredentialUtils.GenerateSABREV2ProtoDataSignature(ba, reader));
        }

        private static string buildAuthCommandV2(BuildingAccess ba, Reader reader, long timestamp)
        {
            // Reached through isRemainingSupportV2; on a cache miss, the plain v2 command is built
            // and cached.
            var credentialCommand = CredentialCachingHelper.checkAndGetCommandFromCaching(reader.Serial, ba, timestamp);
            if (credentialCommand == null)
            {
                credentialCommand = doBuildAuthCommandV2(ba, reader);
            }

            return setTimestampAndBuildProto(reader, credentialCommand, timestamp);
        }

        #endregion
    }
}
