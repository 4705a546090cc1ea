/*
 * Extension methods over the reader model that turn raw response codes into enums, bytes and
 * configuration results, sort a reader into chip families, and test which features its firmware
 * reports. Most family checks read the chip type through GetChipType from Version.Revision. The
 * ...ByHardwareType variants cast the HardwareType number instead, and most of them return false
 * when it is not positive. Feature checks look up tag numbers in ConfigSupportTag or
 * WifiConfigSupportTag; for some WiFi settings the tag path is worked out by reflection over the
 * one-config data object. The class holds no mutable state; the only shared data are the
 * response-code map and a few constants.
 */
using com.cyrodor.Access.CoreUtils.Helpers;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using FirmwareDescriptor = Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    using Configuration = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;

    /// <summary>
    /// The family helpers build on each other: the HidR module is ECOBT plus the G3/G4 set
    /// (ECOBT_G3, ECOBT_G4, DoorStrikeV4), the IoT sensor is IOT_SENSOR plus IOT_SENSOR_G3 plus the
    /// G4 set (IOT_SENSOR_G4 and both USB G4 sensors), and inline is INLINE, INLINE_24V and both
    /// INLINE_G3 types, so a change to one private helper also changes every public check that
    /// calls it.
    /// </summary>
    public static class ReaderExtensions
    {
        #region Response CODE
        /// <summary>
        /// Read only by ToConfigResultCode; UNKNOW maps to Error, while any code missing from this
        /// map comes out as DataInvalid there instead.
        /// </summary>
        static IDictionary<ResponseCode, ConfigResultCode> RESPONSE_CODE_MAPPING = new Dictionary<ResponseCode, ConfigResultCode>()
        {
            { ResponseCode.SUCCESS, ConfigResultCode.Success },
            { ResponseCode.NO_SUPPORT, ConfigResultCode.NotSupport },
            { ResponseCode.DATA_INVALID, ConfigResultCode.DataInvalid },
            { ResponseCode.RESET_ERROR, ConfigResultCode.ResetError },
            { ResponseCode.SET_DATA_FAIL, ConfigResultCode.SetDataFail },
            { ResponseCode.TIMEOUT, ConfigResultCode.Timeout },
            { ResponseCode.WRONG_DATA_LENGTH, ConfigResultCode.WrongDataLength },
            { ResponseCode.UNKNOW, ConfigResultCode.Error },
            { ResponseCode.ST_SECURITY_ERROR, ConfigResultCode.WrongKeyError },
        };

        /// <summary>
        /// Turns a hex status string into a ResponseCode; e.g. "90 00" loses its space, becomes
        /// "9000" and parses to 0x9000. A null or empty string, or text that is not hex, yields
        /// UNKNOW.
        /// </summary>
        public static ResponseCode ToResponseCode(this string code)
        {
            var result = ResponseCode.UNKNOW;
            try
            {
                if (!string.IsNullOrEmpty(code))
                {
                    // Only the last five characters count, which is the width of "XX XX"; a longer
                    // string such as "01 90 00" is cut to "90 00" before parsing.
                    if (code.Length > 5) { code = code.Substring(code.Length - 5, 5); }
                    code = code.Replace(" ", "");
                    // The cast does not check that the number is a named member, so only a parse
                    // failure reaches the catch; an unlisted hex value comes back as an unnamed
                    // ResponseCode.
                    result = (ResponseCode)int.Parse(code, System.Globalization.NumberStyles.HexNumber);
                }
            }
            catch (Exception e)
            {
                // The failure is logged and swallowed, so callers always get a value and see
                // UNKNOW for bad input.
                Log.Exception(nameof(ReaderExtensions), "ToResponseCode code not existed: " + code, e);
            }
            return result;
        }

        public static string AsString(this ResponseCode code)
        {
            // Enum "X" formatting pads to the width of the underlying type, so for a 32-bit enum
            // 0x9000 gives "00009000" and Substring(4) keeps "9000", the last four hex digits.
            return code.ToString("X").Substring(4);
        }

        /// <summary>
        /// Splits the four-digit string from AsString into two bytes, high byte first; e.g. "9000"
        /// gives { 0x90, 0x00 }. It relies on AsString returning exactly four hex digits.
        /// </summary>
        public static byte[] AsBytes(this ResponseCode responseCode)
        {
            var data = new byte[2];
            var converted = responseCode.AsString();
            var byte1 = int.Parse(converted.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            var byte2 = int.Parse(converted.Substring(2), System.Globalization.NumberStyles.HexNumber);
            data[0] = Convert.ToByte(byte1);
            data[1] = Convert.ToByte(byte2);
            return data;
        }

        public static ConfigResultCode ToConfigResultCode(this ResponseCode code)
        {
            // DataInvalid is the fallback for any code not in RESPONSE_CODE_MAPPING, and that case
            // is only logged at debug level.
            var result = ConfigResultCode.DataInvalid;
            if (RESPONSE_CODE_MAPPING.ContainsKey(code))
            {
                result = RESPONSE_CODE_MAPPING[code];
            }
            else
            {
                Log.Debug(nameof(ToConfigResultCode), string.Format("Response Code not existed: {0}", code));
            }
            return result;
        }

        #endregion

        #region MODE Supported
        /// <summary>
        /// Custom mode is allowed for the two relay chip types, BLE_STD, every inline type and
        /// every HidR module type, DoorStrikeV4 included.
        /// </summary>
        public static bool IsSupportCustomMode(this Reader reader)
        {
            return
                reader.GetChipType() == ChipType.RELAY ||
                reader.GetChipType() == ChipType.RELAY_24V ||
                reader.IsRelayOrInline() ||
                reader.IsHidRModule();
        }

        /// <summary>
        /// "Relay" here means the BLE_STD chip type (see IsRelay), not the RELAY chip types checked
        /// in IsSupportCustomMode.
        /// </summary>
        public static bool IsRelayOrInline(this Reader reader)
        {
            return reader.IsRelay() || reader.IsInline();
        }

        /// <summary>
        /// Compared by exact, case-sensitive Equals against reader.Name in IsPelririoBl, so a null
        /// name gives false.
        /// </summary>
        public const string PELRIRIO_BL_NAME = "pelririo-bl";

        public static bool IsSupportRelayLockMode(this Reader reader)
        {
            var chipType = reader.GetChipType();
            // Relay lock mode covers BLE_STD, the inline types, PROXSMART, FOB and every IoT
            // sensor type, the USB G4 sensors included.
            return reader.IsRelayOrInline() || reader.IsBSIorProxess() || reader.IsIotSensor();
        }

        #endregion

        #region CHIP TYPE

        private static bool isHidRModuleG3OrG4(ChipType chipType)
        {
            // DoorStrikeV4 counts as a G3/G4 HidR module, so it passes IsHidRModule, IsSupportWifi
            // and IsSupportOSDP but not IsSupportHid.
            return chipType == ChipType.ECOBT_G3 || chipType == ChipType.ECOBT_G4 || chipType == ChipType.DoorStrikeV4;
        }

        /// <summary>
        /// True for ECOBT_G4, DoorStrikeV4, IOT_SENSOR_G4 and both USB G4 sensor types, since
        /// IsIotSensorG4 includes the USB ones.
        /// </summary>
        public static bool isV4(this Reader reader)
        {
            return reader.GetChipType() == ChipType.ECOBT_G4 || reader.isDoorStrikeV4() || reader.IsIotSensorG4();
        }

        private static bool isHidRModule(ChipType chipType)
        {
            return chipType == ChipType.ECOBT || isHidRModuleG3OrG4(chipType);
        }

        public static bool IsHidRModule(this Reader reader)
        {
            return isHidRModule(reader.GetChipType());
        }

        public static bool IsSupportHid(this Reader reader)
        {
            var chipType = reader.GetChipType();
            // Narrower than IsHidRModule: only the three ECOBT types pass here.
            return chipType == ChipType.ECOBT || chipType == ChipType.ECOBT_G3 || chipType == ChipType.ECOBT_G4;
        }

        public static bool IsIotSensorG3OrG4(this Reader reader)
        {
            return isIotSensorG3OrG4(reader.GetChipType());
        }

        public static bool IsIotSensorG4(this Reader reader)
        {
            return isIotSensorG4(reader.GetChipType());
        }

        public static bool IsHidRModuleG3OrG4(this Reader reader)
        {
            return isHidRModuleG3OrG4(reader.GetChipType());
        }

        /// <summary>
        /// HardwareType is cast straight to ChipType, so it must use the same numbering as
        /// Version.Revision; zero or a negative value is treated as unknown and gives false.
        /// </summary>
        public static bool IsIotSensorG3OrG4ByHardwareType(this Reader reader)
        {
            if (reader.HardwareType > 0)
            {
                return isIotSensorG3OrG4((ChipType)reader.HardwareType);
            }
            return false;
        }

        public static bool IsHidRModuleG3OrG4ByHardwareType(this Reader reader)
        {
            if (reader.HardwareType > 0)
            {
                return isHidRModuleG3OrG4((ChipType)reader.HardwareType);
            }
            return false;
        }

        /// <summary>
        /// Same HidR family test, with the chip type taken from a hardware info object instead of a
        /// reader.
        /// </summary>
        public static bool IsHidRModule(this a.HardwareInfo hardware)
        {
            return isHidRModule(hardware.getChipType());
        }

        public static bool IsHidRModuleByHardwareType(this Reader reader)
        {
            if (reader.HardwareType > 0)
            {
                return isHidRModule((ChipType)reader.HardwareType);
            }
            return false;
        }

        public static bool IsSupportWifi(this Reader reader)
        {
            var chipType = reader.GetChipType();
            // WiFi is reported for every IoT sensor type, every HidR module type, the WIFI chip
            // type and every inline type.
            return reader.IsIotSensor() || reader.IsHidRModule() || chipType == ChipType.WIFI || reader.IsInline();
        }

        public static bool IsLowerV3ByHardwareType(this Reader reader)
        {
            // Unlike the other ByHardwareType checks there is no positive guard, so zero or a
            // negative HardwareType counts as lower than G3 whenever ECOBT_G3's number is above
            // it.
            return reader.HardwareType < (int)ChipType.ECOBT_G3;
        }

        public static bool IsVirtualWalletSupport(this Reader reader)
        {
            var chipType = reader.GetChipType();
            // Both chip types listed here are excluded from WiFi profiles by IsSupportWifiProfile.
            return chipType == ChipType.WIFI || chipType == ChipType.Proximity_Configver_Option2;
        }

        public static bool IsSupportEcoBadge(this Reader reader)
        {
            return reader.GetChipType() == ChipType.Proximity_Configver_Option2;
        }

        public static bool IsSupportOSDP(this Reader reader)
        {
            var chipType = reader.GetChipType();
            // The same four groups as IsSupportWifi, so the two checks agree for every chip type.
            return reader.IsIotSensor() || chipType == ChipType.WIFI || reader.IsHidRModule() || reader.IsInline();
        }

        public static bool IsSupportAuthCommandV2(this Reader reader)
        {
            // Needs a version, WiFi support and a build number above 230; a build of exactly 230
            // fails.
            return reader.Version != null && reader.IsSupportWifi() == true && reader.Version?.Build > 230;
        }

        public static bool IsModuleSupportVas(this Reader reader)
        {
            // Finds the support tags for the submessage whose parent tag is the WiFi configuration
            // and asks whether field tag 4 is among them; a null at any step gives false.
            return reader?.ConfigSupportTag?.subMessageSupportTags?.FirstOrDefault(arg => arg.parentTag == (uint)TagCommand.TAG_WIFI_CONFIG)?.Tags?.Contains(4u) == true;
        }

        /// <summary>
        /// A null reader or missing support tags gives false rather than throwing.
        /// </summary>
        public static bool IsFilterOperatorSupported(this Reader reader) => reader?.ConfigSupportTag?.FilterOperatorSupport() == true;

        #endregion

        #region IsInline
        private static bool isInline(ChipType chipType)
        {
            return chipType == ChipType.INLINE || isInlineG3(chipType) || chipType == ChipType.INLINE_24V;
        }

        public static bool IsInline(this Reader reader)
        {
            return isInline(reader.GetChipType());
        }

        public static bool IsInlineByHardwareType(this Reader reader)
        {
            if (reader.HardwareType > 0)
            {
                return isInline((ChipType)reader.HardwareType);
            }
            return false;
        }

        private static bool isInlineG3(ChipType chipType)
        {
            return chipType == ChipType.INLINE_G3 || chipType == ChipType.INLINE_G3_24V;
        }

        public static bool IsInlineG3ByHardwareType(this Reader reader)
        {
            if (reader.HardwareType > 0)
            {
                return isInlineG3((ChipType)reader.HardwareType);
            }
            return false;
        }

        #endregion

        #region BLE STD or Cordova (IsRelay)

        public static bool IsRelay(this Reader reader)
        {
            return reader.GetChipType() == ChipType.BLE_STD;
        }

        public static bool IsNewReader(this Reader reader)
        {
            // A serial of sixteen '0' characters, or the universal-sensor flag, marks the reader
            // as new.
            return string.Equals(reader.Serial, "0000000000000000") || reader.IsUniversalSensor;
        }

        /// <summary>
        /// Every chip-family check that is not ByHardwareType goes through here, so those checks
        /// return false for a null reader or missing version instead of throwing.
        /// </summary>
        public static ChipType GetChipType(this Reader reader)
        {
            // UNDEFINED means the chip type is unknown: there is no reader, no version, or reading
            // the revision threw. No family check below returns true for it.
            var result = ChipType.UNDEFINED;
            try
            {
                if (reader?.Version != null)
                {
                    // Casting the revision does not check that it is a named ChipType, so an
                    // unlisted revision gives a value that no family helper matches.
                    result = (ChipType)reader.Version.Revision;
                }
            }
            catch
            {
                result = ChipType.UNDEFINED;
            }
            return result;
        }
        #endregion

        #region IOT SENSOR

        private static bool isIotSensor(ChipType chipType)
        {
            return chipType == ChipType.IOT_SENSOR || isIotSensorG3OrG4(chipType);
        }

        private static bool isIotSensorG3OrG4(ChipType chipType)
        {
            // G3/G4 here also takes in the two USB G4 sensor types through isIotSensorG4.
            return chipType == ChipType.IOT_SENSOR_G3 || isIotSensorG4(chipType);
        }

        public static bool IsIotUsbSensorG4(this Reader reader)
        {
            return isIotUsbSensorG4(reader.GetChipType());
        }

        public static bool IsIotUsbSensorG4Programmer(this Reader reader)
        {
            return isIotUsbSensorG4Programmer(reader.GetChipType());
        }

        public static bool IsIotUsbSensorG4ByHardwareType(this Reader reader)
        {
            return reader.HardwareType > 0 && isIotUsbSensorG4((ChipType)reader.HardwareType);
        }

        private static bool isIotUsbSensorG4(ChipType chipType)
        {
            // Both USB sensor types belong to the G4 IoT family; only the hinges variant also
            // counts as a programmer.
            return chipType == ChipType.USB_SENSOR_G4 || chipType == ChipType.USB_SENSOR_HINGES_G4;
        }

        private static bool isIotUsbSensorG4Programmer(ChipType chipType)
        {
            return chipType == ChipType.USB_SENSOR_HINGES_G4;
        }

        private static bool isIotSensorG4(ChipType chipType)
        {
            return chipType == ChipType.IOT_SENSOR_G4 || isIotUsbSensorG4(chipType);
        }

        // 23
        public static bool isSupportPir(this Reader reader)
        {
            return reader.GetChipType() == ChipType.IOT_SENSOR_G4;
        }

        public static bool isDoorStrikeV4(this Reader reader)
        {
            return reader.GetChipType() == ChipType.DoorStrikeV4;
        }

        public static bool isSupportAccessControl(this Reader reader)
        {
            // Access control is reported for IOT_SENSOR_G4 and DoorStrikeV4 by chip type.
            return reader.GetChipType() == ChipType.IOT_SENSOR_G4 || reader.isDoorStrikeV4();
        }

        public static bool isSupportAccessControlByHardwareType(this Reader reader)
        {
            // This variant compares HardwareType for equality with IOT_SENSOR_G4 only, so a
            // DoorStrikeV4 hardware type gives false here although isSupportAccessControl accepts
            // it.
            return reader.HardwareType == (int)ChipType.IOT_SENSOR_G4;
        }

        public static bool isSupportLidar(this Reader reader)
        {
            // Lidar counts as present when the sensor version holds a lidar version at all; the
            // value itself is not checked.
            return reader?.SensorVersion?.lidarVersion != null;
        }

        public static bool IsIotSensor(this Reader reader)
        {
            return isIotSensor(reader.GetChipType());
        }

        public static bool IsIotSensorByHardwareType(this Reader reader)
        {
            if (reader.HardwareType > 0)
            {
                return isIotSensor((ChipType)reader.HardwareType);
            }
            return false;
        }

        #endregion

        #region Other READER TYPES

        public static bool IsExtender(this Reader reader)
        {
            return reader.GetChipType() == ChipType.EXTENDER;
        }

        public static bool IsDecal(this Reader reader)
        {
            return reader.GetChipType() == ChipType.PROXIMITY;
        }

        public static bool IsUsb(this Reader reader)
        {
            return reader.GetChipType() == ChipType.MOBILE;
        }

        public static bool IsUsbKeyboard(this Reader reader)
        {
            // A USB keyboard is the MOBILE chip type with the STEVAL_IDB008VZ STM chip; both must
            // hold.
            return reader.IsUsb() && reader.StmChipType == StmChipType.STEVAL_IDB008VZ;
        }

        public static bool IsBSIorProxess(this Reader reader)
        {
            // GetChipType runs twice here; it has no side effects, so the result is the same as
            // testing it once.
            return reader.GetChipType() == ChipType.PROXSMART || reader.GetChipType() == ChipType.FOB;
        }

        #endregion

        #region READ KEY PAD 
        public static bool IsSupportKeypad(this Reader reader)
        {
            // Only IOT_SENSOR_G4 by chip type; the USB G4 sensors are not included.
            return reader.GetChipType() == ChipType.IOT_SENSOR_G4;
        }

        /// <summary>
        /// True when the reader answered the sensor-version command with its firmware version
        /// (the configuration data of the newer firmware, which holds the keypad configuration);
        /// false for a version not read.
        /// </summary>
        public static bool IsSupportNewConfigurationData(this SensorVersion sensorVersion)
        {
            return sensorVersion?.Master?.appVersion != null;
        }
        #endregion

        #region SUPPORT WIFI CONFIGURATION
        public static bool IsSupportOneCommand(this Reader reader)
        {
            // A reader counts as supporting the single configuration command once its support tag
            // list has been filled in, whatever tags it holds.
            return reader.ConfigSupportTag?.Tags != null;
        }

        public static bool IsSupportWifiOneCommand(this Reader reader)
        {
            return reader.WifiConfigSupportTag?.Tags != null;
        }

        public static bool IsSupportWifiProfile(this Reader reader)
        {
            // The WIFI and Proximity_Configver_Option2 chip types never get WiFi profiles, even
            // when their tags would allow them.
            if (reader.IsVirtualWalletSupport())
            {
                return false;
            }
            // The tag path of the wifiProfileConfig property is found by reflection over
            // WifiOneConfigData's type, so a null WifiOneConfigData gives false.
            return reader.WifiConfigSupportTag?.Tags != null && reader.WifiConfigSupportTag.checkConfigSupportTag(reader.WifiOneConfigData, "wifiProfileConfig");
        }

        public static bool IsSupportSecondMedia(this Reader reader)
        {
            // Same reflection-based tag check as for WiFi profiles, for the hostMediaOutputConfig
            // property, without the virtual wallet exclusion.
            return reader.WifiConfigSupportTag?.Tags != null && reader.WifiConfigSupportTag.checkConfigSupportTag(reader.WifiOneConfigData, "hostMediaOutputConfig");
        }

        public static bool IsSupportLeashingV3(this Reader reader)
        {
            return reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_LEASHING_V3) == true;
        }

        public static bool IsLeashingV3(this Reader reader)
        {
            // This reads whether leashing V3 is switched on in the stored configuration, not
            // whether the firmware supports it (see IsSupportLeashingV3).
            return reader.OneConfigData != null && reader.OneConfigData.enableLeashingV3;
        }

        public static bool IsSupportLeashingV3ContinuedAuthentication(this Reader reader)
        {
            // Needs leashing V3 enabled in the configuration and the continued-authentication tag;
            // support alone is not enough.
            return reader.IsLeashingV3() && (reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_LEASHING_V3_CONTINUED_AUTHENTICATION) == true);
        }

        public static bool IsEnableLeashingV3ContinuedAuthentication(this Reader reader)
        {
            return reader.OneConfigData != null && reader.OneConfigData.leashingV3ContinuedAuthentication;
        }

        public static bool IsSupportLeashingV3HelperRange(this Reader reader)
        {
            // As with continued authentication, the helper range only counts while leashing V3 is
            // enabled.
            return reader.IsLeashingV3() && (reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_HELPER_LEASHING_CONFIG11) == true);
        }


        public static bool IsSupportUniversal(this Reader reader)
        {
            return reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_UNIVERSAL_SENSOR) == true;
        }

        public static long getLeashingV3HelperRange(this Reader reader)
        {
            // 900 is used both when the helper range is not supported and when the configuration
            // has no helper leashing value.
            return !reader.IsSupportLeashingV3HelperRange() ? 900 : (reader.OneConfigData?.helperLeashingConfig?.maxActivationRange ?? 900);
        }
        #endregion

        #region PELRIRIO_BL
        public static bool IsPelririoBl(this Reader reader)
        {
            return PELRIRIO_BL_NAME.Equals(reader.Name);
        }
        #endregion

        # region BEACON FEATURE
        public static bool IsSupportBeaconWakeup(this Reader reader)
        {
            return reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_BEACON_WAKEUP_CONFIGURATION) == true;
        }
        #endregion

        #region GLOBAL TRANSPORT KEY
        public static bool IsSupportGlobalTransportKey(this Reader reader)
        {
            return reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_TRANSPORT_KEY) == true;
        }

        public static bool IsSupportConfigTamper(this Reader reader)
        {
            // The USB G4 sensors never report tamper configuration here, even when they list the
            // tamper tag.
            return
                !reader.IsIotUsbSensorG4() &&
                reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_CONFIG_TAMPER) == true;
        }

        public static bool HasSelfEnrollValue(this Reader reader)
        {
            return reader.ConfigSupportTag?.Tags?.Contains((uint)TagCommand.TAG_ACCESS_GRANT) == true;
        }
        #endregion

        #region MAPPING FROM SUPPORT TAG UTILITY
        /// <summary>
        /// Checks that each tag along a property's path is listed, descending one submessage level
        /// per tag; e.g. path "2:3" needs tag 2 in the top-level list, then tag 3 in the submessage
        /// whose parent tag is 2. A property's 1-based position in GetProperties is taken as its
        /// tag number.
        /// </summary>
        private static bool checkConfigSupportTag(this ConfigSupportTags supportTags, object? configuration, string name)
        {
            try
            {
                if (configuration != null)
                {
                    // If the property name is not found the path is empty, uint.Parse then throws,
                    // and the catch turns that into false.
                    var path = getTagPath(configuration.GetType().GetProperties(), name);
                    Log.Debug(nameof(checkConfigSupportTag), "PATH : " + path);
                    var tags = new string[] { path };
                    if (path.Contains(":"))
                    {
                        tags = path.Split(':');
                    }
                    var configSupportTag = supportTags;
                    foreach (var t in tags)
                    {
                        var tag = uint.Parse(t);
                        // A null here means the previous step found no submessage tags for its
                        // parent tag, so the deeper field cannot be supported.
                        if (configSupportTag == null || !configSupportTag.Tags.Contains(tag))
                        {
                            return false;
                        }
                        // After the last tag this may become null; that is fine because the loop
                        // ends and the path counts as supported.
                        configSupportTag = configSupportTag.subMessageSupportTags.FirstOrDefault(t => t.parentTag == tag);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Log.Exception(nameof(checkConfigSupportTag), "check Support Tag Exception", e);
            }
            return false;
        }

        /// <summary>
        /// Depth-first search for a property named target, returning 1-based positions joined by
        /// ':'; e.g. target as the 3rd property of the type of the 2nd property gives "2:3", and no
        /// match anywhere gives an empty string.
        /// </summary>
        private static string getTagPath(PropertyInfo[] props, string target)
        {
            var result = string.Empty;
            for (int i = 0; i < props.Length; i++)
            {
                var current = props[i];
                // A property's own name is tested before its type is searched, and the first match
                // ends the search, so a name that occurs more than once resolves to the earliest
                // one.
                if (current.Name == target)
                {
                    result = (i + 1).ToString();
                    break;
                }
                var path = getTagPath(current.PropertyType.GetProperties(), target);
                if (!string.IsNullOrEmpty(path))
                {
                    // result is still empty at this point, so this sets it to this level's
                    // position followed by the deeper path.
                    result += $"{i + 1}:{path}";
                    break;
                }
            }
            return result;
        }


        #endregion

        public static bool IsGen3OrGen4(this Reader reader)
        {
            var chipType = reader.GetChipType();
            // Gen 3/4 covers the G3/G4 HidR set including DoorStrikeV4, both INLINE_G3 types, and
            // the G3/G4 IoT sensors including the USB G4 ones.
            return reader.IsHidRModuleG3OrG4() || isInlineG3(chipType) || reader.IsIotSensorG3OrG4();
        }

        public static bool IsHelper(this Reader reader, string guid)
        {
            // The guid must equal this reader's helper identifier and must differ from both its
            // own identifier and its master identifier; an empty helper identifier gives false.
            return !reader.HelperIdentifier.IsNullOrEmpty() &&
                reader.HelperIdentifier.Equals(guid) &&
                (!string.Equals(guid, reader.Identifier) && !string.Equals(guid, reader.MasterIdentifier));
        }

        public static bool IsConfigWithWifiProfile(this Reader reader)
        {
            // A WiFi profile ID of 0 means no profile is set.
            return reader.WifiProfileID != 0;
        }

        public static string GetName(this Reader reader)
        {
            // The friendly name wins whenever it is non-empty; otherwise the plain Name is
            // returned, which may itself be null.
            if (!string.IsNullOrEmpty(reader.FriendlyName))
            {
                return reader.FriendlyName;
            }
            else
            {
                return reader.Name;
            }
        }

        public static string NormalizeReaderName(this string name)
        {
            // The space-to-slash range inside the class keeps space and the characters from '!' to
            // '/', along with letters and digits; e.g. "Door_1!" becomes "Door1!".
            var rgx = new Regex("[^a-zA-Z0-9 -/]");
            return rgx.Replace(name, "");
        }

        /// <summary>
        /// Returns the characters that encode to the '?' byte in code page 1252 without being '?'
        /// themselves, each followed by a space and the final space trimmed; an empty or null text,
        /// or one with no such characters, gives an empty string.
        /// </summary>
        public static string ContainsUnicodeCharacter(this string text)
        {
            var sb = new StringBuilder();
            string? convertedText = null;
            if (!string.IsNullOrEmpty(text))
            {
                var bytes = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
                // Byte i is paired with character i of the original text when deciding what to
                // report.
                for (var i = 0; i < bytes.Length; i++)
                {
                    if (bytes[i] <= 0xff)
                    {
                        if (bytes[i] == 0x3f)
                        {
                            // A real question mark in the text also encodes to 0x3F and is skipped
                            // so it is not reported.
                            if (text[i].Equals('?'))
                            {
                                continue;
                            }
                            else
                            {
                                sb.Append($"{text[i]} ");
                            }
                        }
                    }
                    else
                    {
                        sb.Append($"{text[i]} ");
                    }
                }
            }

            convertedText = sb.ToString();
            if (!string.IsNullOrEmpty(convertedText))
            {
                return convertedText.TrimEnd();
            }
            else
            {
                return string.Empty;
            }
        }

        public static bool IsOsdpCardOutput(this Configuration configuration)
        {
            // Either the explicit OSDP output or the auto-sense flag counts as OSDP card output.
            return configuration.sensorOutput == Configuration.CardOutput.Osdp || configuration.autoSenseOsdp;
        }

        public static bool IsUsbOsdp(this Configuration configuration)
        {
            return configuration.sensorOutput == Configuration.CardOutput.UsbOsdp;
        }

        public static bool AllowConfigOsdp(this Reader reader)
        {
            // The branches are tried in order; IsSupportOSDP also covers the IoT sensors, so any
            // of them with the HidR module output set to OSDP passes here first.
            if (reader.IsSupportOSDP() && reader.HidRModuleOutput == (int)Configuration.CardOutput.Osdp)
            {
                return true;
            }
            else
            if (reader.IsHidRModuleG3OrG4() && reader.OneConfigData?.autoSenseOsdp == true)
            {
                // G3/G4 HidR modules, DoorStrikeV4 included, may also qualify through auto-sense
                // in their stored configuration.
                return true;
            }
            else
            if (reader.IsIotSensorG3OrG4() && reader.OneConfigData?.autoSenseOsdp == true)
            {
                // The USB G4 sensors are part of the G3/G4 IoT family, so one with auto-sense on
                // returns true here before the USB branch below is reached.
                return true;
            }
            else
            if (reader.IsIotUsbSensorG4())
            {
                // Otherwise a USB G4 sensor qualifies only when its configured output is USB OSDP;
                // a null configuration gives false.
                return reader.OneConfigData?.IsUsbOsdp() == true;
            }
            return false;
        }

        public static bool IsAdvertiseByAntenna(this Reader reader)
        {
            // Zero, -1 and the wireless case broadcaster value all mean the reader does not
            // advertise through an antenna.
            return reader.PeripheralId != 0 && reader.PeripheralId != PeripheralBehavior.WirelessCaseBroadcaster && reader.PeripheralId != -1;
        }

        public static string getVersionDesciption(this SensorVersion.Version? sensorVersion)
        {
            // Formats as "Major.Minor.build", e.g. 1.4.230; a null version gives an empty string.
            return sensorVersion != null ? $"{sensorVersion.Major}.{sensorVersion.Minor}.{sensorVersion.buildNumber}" : string.Empty;
        }

        public static string getVersionDesciption(this FirmwareDescriptor.FirmwareVersion? firmwareVersion)
        {
            return firmwareVersion != null ? $"{firmwareVersion.Major}.{firmwareVersion.Minor}.{firmwareVersion.buildNumber}" : string.Empty;
        }

        public static string getMainBleVersionDescription(this Reader sensor)
        {
            return sensor.getMainBleVersion()?.getVersionDesciption() ?? string.Empty;
        }

        /// <summary>
        /// Prefers the application version from the sensor version reply and falls back to the
        /// firmware version in the hardware info; it returns null only when neither is available,
        /// and each result is a new FirmwareVersion object.
        /// </summary>
        public static FirmwareDescriptor.FirmwareVersion? getMainBleVersion(this Reader sensor)
        {
            var mainBle = sensor.SensorVersion?.Master?.appVersion;
            if (mainBle != null)
            {
                return new FirmwareDescriptor.FirmwareVersion() { Major = mainBle.Major, Minor = mainBle.Minor, buildNumber = mainBle.buildNumber };
            }
            var firmWare = sensor.HardwareInfo?.getFirmwareVersion();
            if (firmWare == null)
            {
                return null;
            }
            // The hardware info parts are cast to uint to fit the FirmwareVersion fields.
            return new FirmwareDescriptor.FirmwareVersion() { Major = (uint)firmWare.getMajor(), Minor = (uint)firmWare.getMinor(), buildNumber = (uint)firmWare.getBuild() };
        }

        public static FirmwareDescriptor.FirmwareVersion? getMainWifiVersion(this Reader sensor)
        {
            var mainWifi = sensor.SensorVersion?.Wifi?.appVersion;
            if (mainWifi != null)
            {
                return new FirmwareDescriptor.FirmwareVersion() { Major = mainWifi.Major, Minor = mainWifi.Minor, buildNumber = mainWifi.buildNumber };
            }
            // The WiFi version comes from the hardware info only when that part is of type b.WifiModule;
            // otherwise the result is null.
            var firmware = (sensor.HardwareInfo?.getModule() as b.WifiModule)?.getFirmwareVersion();
            if (firmware == null)
            {
                return null;
            }
            return new FirmwareDescriptor.FirmwareVersion() { Major = (uint)firmware.getMajor(), Minor = (uint)firmware.getMinor(), buildNumber = (uint)firmware.getBuild() };
        }

        public static string getMainWifiVersionDescription(this Reader sensor)
        {

            return sensor.getMainWifiVersion()?.getVersionDesciption() ?? string.Empty;
        }

        public static string getMainBleBootloaderVersion(this Reader sensor)
        {
            var mainBle = sensor.SensorVersion?.Master?.bootloaderVersion;
            // The stored BLE bootloader string is used as is when the sensor version reply has no
            // bootloader version.
            return mainBle != null ? mainBle.getVersionDesciption() : sensor.BLEBootLoaderVersion;
        }

        #region Vendor (FirmwarePage)
        private const string JUNERS_VENDOR = "Juners";
        private const string ALIBABA_VENDOR = "Alibaba";

        /// <summary>
        /// A reader that advertises private data (Data) the vendor can be decoded from.
        /// </summary>
        public static bool IsSketch(this Reader reader)
        {
            return !string.IsNullOrEmpty(reader.Data);
        }

        /// <summary>
        /// The vendor the reader's private data names for this app: the part after the app id
        /// when the data starts with it, else the vendor the reader holds now.
        /// </summary>
        public static string DecodePrivate(this Reader reader, string appId)
        {
            var data = reader.Data;
            if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(appId) || !data.StartsWith(appId, StringComparison.Ordinal))
            {
                return reader.CURRENT_PRIVATE;
            }
            // Separators are stripped from both ends of the rest; e.g. appId "x1" with Data "x1: V
            // " gives "V". The StartsWith test is ordinal, so the app id must match case for case.
            var vendor = data.Substring(appId.Length).Trim(':', ' ');
            // An app id with nothing after it falls back to the vendor the reader holds now.
            return vendor.Length == 0 ? reader.CURRENT_PRIVATE : vendor;
        }

        public static bool IsJuners(this Reader reader)
        {
            // Case-insensitive compare with the vendor constant above; a null reader or vendor
            // gives false.
            return string.Equals(reader?.Vendor, JUNERS_VENDOR, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsAlibaba(this Reader reader)
        {
            return string.Equals(reader?.Vendor, ALIBABA_VENDOR, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        /// <summary>
        /// The longest a key programming or factory reset of a reader may run, in milliseconds
        /// (ReaderInformationsPage cancels it after that).
        /// </summary>
        public const long ConfigProcessingTimeMax = 120000;

        /// <summary>
        /// The reader as messages and logs name it: its name and serial.
        /// </summary>
        public static string getDebugLabel(this Reader reader)
        {
            // A null reader gives an empty label, so callers can use it in log text without a null
            // check.
            return reader == null ? string.Empty : $"{reader.Name} ({reader.Serial})";
        }

        /// <summary>
        /// Whether the credential the configuration selects (universal or standard) is the one the
        /// reader already is.
        /// </summary>
        public static bool isSameUniversalCredentialStandard(this Reader reader)
        {
            // True when both flags are set or both are clear.
            return reader.IsSelectConfigUniversal == reader.IsUniversalSensor;
        }
    }
}
