/*
 * Models a building access credential and the small types around it: it maps server JSON keys to
 * properties through fieldMap, unpacks nested or wrapped payloads in parseCustom and parseList,
 * and serialises itself back through toJson for posts and puts. At runtime a caller fills
 * AccessibilityOnlineReaders, and the activation methods then filter those readers by open type
 * and by a distance threshold that falls back from the reader to the credential to its card
 * system's building system. The card type is derived lazily from the card format name and cached.
 * Expiry, start time and license status are checked against the current time and status values.
 * BuildingAccessCustom holds the auto-authenticate state that gates the Auto open type, and
 * BuildingMap maps a map's keys and formats a coordinate string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    #region Building Access

    /// <summary>
    /// Server-synced credential model; most properties are filled by name through fieldMap, while
    /// the reader lists, the card system and the cached type are set or derived at runtime and kept
    /// out of Newtonsoft JSON.
    /// </summary>
    public class BuildingAccess : UserIdentity
    {
        /// <summary>
        /// Backing store for CardInfo, which the setter cleans before storing.
        /// </summary>
        private string iCardInfo;
        /// <summary>
        /// Cache behind the Type getter; the getter recomputes only while this equals
        /// BuildingAccessType.None, and nothing else in the class assigns it.
        /// </summary>
        private BuildingAccessType iType;

        #region API

        /// <summary>
        /// Server-side JSON key names; fieldMap pairs most of them with a property name, and
        /// parseCustom, parseList and toJsonCustom compare incoming keys against them.
        /// </summary>
        public const string ACCESS_RULES = "ACCESS_RULES";
        public const string SYNC_ACCESS_RULES = "SYNC_ACCESS_RULES";
        public const string ACTIVATION_DISTANCE_API = "ACTIVATION_DISTANCE";
        public const string AUTO_AUTHENTICATE_API = "AUTO_AUTHENTICATE";
        public const string BUILDING_ACCESSES_API = "BUILDING_ACCESSES";
        public const string BUILDING_ACCESS_API = "BUILDING_ACCESS";
        public const string BUILDING_ACCESS_KEY_API = "BUILDING_ACCESS_KEY";
        public const string BUILDING_SYSTEM_KEY_API = "BUILDING_SYSTEM_KEY";
        public const string CARD_BACKSIDE_U_R_L = "CARD_BACKSIDE_U_R_L";
        public const string CARD_INFO_API = "CARD_INFO";
        public const string CARD_NUMBER_API = "CARD_NUMBER";
        public const string CARD_SYSTEM = "CARD_SYSTEM";
        public const string CARD_SYSTEM_KEY_API = "CARD_SYSTEM_KEY";
        public const string CARD_U_R_L_API = "CARD_U_R_L";
        public const string APPLE_ACCESS_CARD_URL_API = "APPLE_ACCESS_CARD_URL";
        public const string CARD_WIEGAND_API = "CARD_WIEGAND";
        public const string CERTIFICATES = "CERTIFICATES";
        public const string CERTIFICATES_KEY_API = "CERTIFICATES_KEY";
        public const string SYNC_CERTIFICATES = "SYNC_CERTIFICATES";
        public const string CUSTOM_API = "CUSTOM";
        public const string EXPIRY_API = "EXPIRY";
        public const string EFFECT_DATE_API = "START_TIME";

        /// <summary>
        /// Lowercase substrings that the Type getter searches for in the card format name.
        /// </summary>
        public const string FARPOINTE_TYPE = "farpointe";
        public const string INDALA_TYPE = "indala";
        public const string PKI_TYPE = "pki";

        public const string LAST_LOCATION_API = "LAST_LOCATION";
        public const string LAST_USED_API = "LAST_USED";
        private const string TAG = "BuldingAccess";
        public const string TIMESTAMP_API = "TIMESTAMP";
        public const string TRANSMIT_TIMES = "TRANSMIT_TIMES";
        public const string BUILDING_SYSTEM_VISUAL_TEMPLATE_KEY = "BUILDING_SYSTEM_VISUAL_TEMPLATE_KEY";
        public const string VISIBLE_API = "VISIBLE";
        public const string WINDOWS_HELLO_CERTIFICATE_API = "WINDOWS_HELLO_CERTIFICATE";
        public const string WINDOWS_HELLO_COMPATIBLE_API = "WINDOWS_HELLO_COMPATIBLE";
        public const string PRIVACY_SEND_LOCATION = "PRIVACY_SEND_LOCATION";
        public const string LICENSE_AGREEMENT_STATUS_API = "LICENSE_AGREEMENT_STATUS";
        public const string U_I_D_HEX = "U_I_D_HEX";
        public const string USER_PIN_API = "USER_PIN";
        public const string RAW_LF_DATA_API = "RAW_LF_DATA";
        public const string RAW_WIEGAND_ALIGN_API = "RAW_WIEGAND_ALIGN";
        public const string RAW_LF_DATA_WITH_MANCHESTER_DECODED_API = "RAW_LF_DATA_WITH_MANCHESTER_DECODED";
        public const string RAW_WIEGAND_DATA_API = "RAW_WIEGAND_DATA";
        public const string IS_SUPPORT_PASS_DESIGN_API = "IS_SUPPORT_PASS_DESIGN";
        public const string CARD_WIEGAND_SIGNATURE_API = "CARD_WIEGAND_SIGNATURE";
        public const string CARD_INFO_SIGNATURE_API = "CARD_INFO_SIGNATURE";
        public const string RELAY_LOCK_WIEGAND_SIGNATURE_API = "RELAY_LOCK_WIEGAND_SIGNATURE";
        public const string CUSTOM_CARD_WIEGAND_API = "CUSTOM_CARD_WIEGAND";

        public const string ECO_BADGES_API = "ECO_BADGES";

        public const string WALLET_CREDENTIAL_SETTING_API = "WALLET_CREDENTIAL_SETTING";

        public const string ENABLE_ADD_TO_APPLE_ACCESS_WALLET_API = "ENABLE_ADD_TO_APPLE_ACCESS_WALLET";

        public const string MODIFIED = "MODIFIED";

        public const string CHECK_ADD_TO_APPLE_WALLET_RESULT_API = "CHECK_ADD_TO_APPLE_WALLET_RESULT";

        #endregion API

        #region DEPRECIATED

        [Obsolete]
        public override long LocalStoreId()
        {
            // Returns the model's ID as its local store id.
            return ID;
        }

        #endregion DEPRECIATED

        #region Validator

        /// <summary>
        /// Second step in ActivationDistanceRequired's fallback: used only when the reader's own
        /// distance is not positive, and only if this value is itself positive.
        /// </summary>
        public long ActivationDistance { get; set; }

        /// <summary>
        /// Runtime list of online readers near the device, set from outside and never serialised;
        /// the nearest-reader and activation helpers below all read from it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public IList<Reader> AccessibilityOnlineReaders { get; set; }

        [Newtonsoft.Json.JsonIgnoreAttribute]
        public Reader AccessibilityReaderNearest
        {
            get
            {
                IList<Reader> onlineReaders = AccessibilityOnlineReaders;
                if (onlineReaders != null && onlineReaders.Count > 0)
                {
                    // Smallest Distance wins; OrderBy is stable, so readers at the same distance
                    // resolve to the earliest in the list.
                    return onlineReaders.OrderBy(p => p.Distance).First();
                }
                return null;
            }
        }

        [Newtonsoft.Json.JsonIgnoreAttribute]
        public double AccessibilityReaderNearestDistance
        {
            get
            {
                Reader nearestReader = AccessibilityReaderNearest;
                if (nearestReader != null)
                {
                    return nearestReader.Distance;
                }
                // With no reader this returns Double.MaxValue, so any comparison against a
                // threshold treats the missing reader as out of range.
                return Double.MaxValue;
            }
        }

        public IList<AccessRule> AccessRules { get; set; }

        [Newtonsoft.Json.JsonIgnoreAttribute]
        public AccessRule CurrentAccessRule
        {
            get
            {
                if (AccessRules != null && AccessRules.Count > 0)
                {
                    // Picks the rule with the lowest ID; if several share it, the first in list
                    // order is returned.
                    return AccessRules.Where(r => r.ID == AccessRules.Min(x => x.ID)).FirstOrDefault();
                }
                return null;
            }
        }

        public WalletCredentialSetting WalletCredentialSetting { get; set; }

        /// <summary>
        /// The building system the wallet groups this credential under; not stored.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute]
        [IgnoreComparision]
        public BuildingSystem BuildingServer { get; set; }

        public string CardBackSideUrl { get; set; }

        public string CardInfo
        {
            get
            {
                return iCardInfo;
            }
            set
            {
                // Every occurrence of the fixed substring is removed before storing; null or empty
                // values are stored unchanged.
                if (!value.IsNullOrEmpty()) value = value.Replace("FF205600", string.Empty);
                iCardInfo = value;
            }
        }

        public long CardNumber { get; set; }

        [Newtonsoft.Json.JsonIgnoreAttribute]
        public CardSystem CardSystem { get; set; }

        public long CardSystemID { get; set; }

        public string CardURL { get; set; }

        public string CardURLDisplay
        {
            get
            {
                // Falls back from the credential's own URL to its card system, then the card
                // format, then the card type, returning the first non-empty one, or an empty
                // string when all are empty or the chain is null.
                if (!CardURL.IsNullOrEmpty()) return CardURL;
                if (CardSystem != null && !CardSystem.CardURL.IsNullOrEmpty()) return CardSystem.CardURL;
                if (CardSystem?.CardFormat != null && !CardSystem.CardFormat.CardURL.IsNullOrEmpty()) return CardSystem.CardFormat.CardURL;
                if (CardSystem?.CardFormat?.CardType != null && !CardSystem.CardFormat.CardType.CardURL.IsNullOrEmpty()) return CardSystem.CardFormat.CardType.CardURL;
                return string.Empty;
            }
        }

        public string CardWiegand { get; set; }

        public Certificate Certificates { get; set; }

        /// <summary>
        /// Carries the data member name CERTIFICATES but is skipped by Newtonsoft; fieldMap fills
        /// Certificates from SYNC_CERTIFICATES instead.
        /// </summary>
        [DataMember(Name = "CERTIFICATES")]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public Certificate CertificateFiles { get; set; }

        [DataMember(Name = "CERTIFICATES_KEY")]
        public long CertificatesKey { get; set; }

        public BuildingAccessCustom Custom { get; set; }

        // Read by WalletCardItemDetailViewModel: the credential's type as the detail's
        // title, and whether auto authentication is on (the switch WalletCardData mirrors
        // into Custom).
        [JsonIgnore]
        public string JobType => Type.ToString();

        /// <summary>
        /// False when Custom is null; unlike CanAccessWithType, an Unknown status counts as off
        /// here.
        /// </summary>
        [JsonIgnore]
        public bool EnableAutoAuthentication => Custom != null && Custom.AutoStatus == AutoAuthenticateStatus.On;

        public IList<EcoBadge> EcoBadges { get; set; }

        public bool IsDefault { get; set; }

        [IgnoreComparision]
        public string LastLocation { get; set; }

        [IgnoreComparision]
        public DateTime LastUsed { get; set; }

        [IgnoreComparision]
        public DateTime Timestamp { get; set; }

        public int TransmitTime { get; set; }

        [DataMember(Name = "SCANNING_STATUS")]
        public bool ScanningStatus { get; set; }

        [DataMember(Name = "LEASHING_V3_STATUS")]
        public bool LeashingV3Status { get; set; }

        public AppleWalletInformation AppleWalletInformation { get; set; }

        [Newtonsoft.Json.JsonIgnoreAttribute]
        public BuildingAccessType Type
        {
            get
            {
                // Derivation runs only while no type is cached; if CardSystem or its format is not
                // set yet, the value stays None and the next read tries again.
                if (iType == BuildingAccessType.None)
                {
                    string cardFormatName = null;

                    if (CardSystem != null && CardSystem.CardFormat != null)
                    {
                        cardFormatName = CardSystem.CardFormat.Name;
                    }

                    if (cardFormatName != null && !cardFormatName.IsNullOrEmpty())
                    {
                        // Lowercasing makes the match case-insensitive, since the search strings
                        // are lowercase.
                        cardFormatName = cardFormatName.ToLower();
                        // Checks run in this order, so a name containing both "farpointe" and
                        // "pki" becomes Farpointe; a name matching none leaves the type None.
                        if (cardFormatName.Contains(FARPOINTE_TYPE))
                        {
                            Cyteno.Core.Services.Log.Debug(TAG, "Is farpointe card");
                            iType = BuildingAccessType.Farpointe;
                        }
                        else if (cardFormatName.Contains(PKI_TYPE))
                        {
                            Cyteno.Core.Services.Log.Debug(TAG, "Is PKI card");
                            iType = BuildingAccessType.PKI;
                        }
                        else if (cardFormatName.Contains(INDALA_TYPE))
                        {
                            Cyteno.Core.Services.Log.Debug(TAG, "Is Indata card");
                            iType = BuildingAccessType.Indala;
                        }
                    }
                }

                return iType;
            }
        }

        public bool WindowHelloCompatible { get; set; }

        public string WindowHelloCert { get; set; }

        public int RawWiegandAlign { get; set; }

        public bool IsSupportVasVisualTemplate { get; set; }

        public string CardWiegandSignature { get; set; }

        public string CardInfoSignature { get; set; }

        public string RelayLockWiegandSignature { get; set; }

        public string CustomCardWiegand { get; set; }

        public bool EnableAppleAccess { get; set; }

        public bool DisableAppleAccessAfterExporting { get; set; }

        /// <summary>
        /// Stays -1 until set, for example by parseCustom when the payload is wrapped with a
        /// building system key.
        /// </summary>
        public long BuildingSystemID { get; set; } = -1L;

        /// <summary>
        /// The account this building access is stored for on the device.
        /// </summary>
        public long AccountID { get; set; }

        public string AppleAccessCardURL { get; set; } = string.Empty;

        /// <summary>
        /// DateTime.MinValue marks a credential that never expires; IsNeverExpiry tests for exactly
        /// this value.
        /// </summary>
        public DateTime Expiry { get; set; } = DateTime.MinValue;

        /// <summary>
        /// With the MinValue default, IsInEffective reports true.
        /// </summary>
        public DateTime EffectDate { get; set; } = DateTime.MinValue;

        public string Name { get; set; } = string.Empty;

        public bool Visible { get; set; } = true;

        [IgnoreComparision]
        public bool SendLocation { get; set; } = true;

        /// <summary>
        /// The UNKNOW default counts as accepted in isLicenseAccepted.
        /// </summary>
        public LicenseStatus LicenseAgreementStatus { get; set; } = LicenseStatus.UNKNOW;

        public string UidHex { get; set; } = string.Empty;

        public string UserPin { get; set; } = string.Empty;

        public string RawLFData { get; set; } = string.Empty;

        public string RawWiegandData { get; set; } = string.Empty;

        public string RawLFDataWithManchester { get; set; } = string.Empty;

        public long CardVisualTemplateId { get; set; } = -1L;

        [IgnoreComparision]
        public DateTime EnableAppleAccessStatusCacheTime { get; set; } = DateTime.MinValue;

        public DateTime Modified { get; set; } = DateTime.MinValue;

        public BuildingAccess() : base()
        {
        }

        public long ActivationDistanceRequired(Reader reader, OpenDoorType type)
        {
            // Factor is 1 for Manual, Auto and Shake and 9 for any other type, times the first
            // positive distance among reader, credential, then the building system's value (0 if
            // the chain is null). Example: reader 0, credential 150, type Auto gives 1 × 150 =
            // 150; the same with another type gives 9 × 150 = 1350.
            return (type.Equals(OpenDoorType.Manual) ? 1 : type.Equals(OpenDoorType.Auto) || type.Equals(OpenDoorType.Shake) ? 1 : 9)
                * (reader.ActivationDistance > 0 ? reader.ActivationDistance : (ActivationDistance > 0 ? ActivationDistance : CardSystem?.BuildingSystem?.ActivationDistance ?? 0));
        }

        public IList<Reader> ActivationOnlineReaders(OpenDoorType type)
        {
            IList<Reader> onlineReaders = AccessibilityOnlineReaders;
            if (onlineReaders != null && onlineReaders.Count > 0)
            {
                // Returns a new list holding only the readers that pass CheckOpenTypeAndDistance;
                // it is null when there are no online readers, but empty when there are readers
                // and none pass.
                return new List<Reader>(onlineReaders.Where(p => CheckOpenTypeAndDistance(p, type)));
            }

            return null;
        }

        public Reader ActivationReaderNearestForLED(OpenDoorType type)
        {
            IList<Reader> activationOnlineReaders = ActivationOnlineReaders(type);

            // For Auto the candidates are further limited to readers that report hardware info or
            // have a positive LastConfigTime; in both branches the reader with the highest RSSI
            // wins, and null is returned when none is left.
            if (type == OpenDoorType.Auto)
            {
                activationOnlineReaders = activationOnlineReaders?.Where(r => r.HasHardwareInfo() || r.LastConfigTime > 0).ToList();
            }
            else
            {
                if (activationOnlineReaders != null && activationOnlineReaders.Count > 0)
                {
                    return activationOnlineReaders.OrderByDescending(p => p.RSSI).First();
                }

                return null;
            }

            if (activationOnlineReaders != null && activationOnlineReaders.Count > 0)
            {
                return activationOnlineReaders.OrderByDescending(p => p.RSSI).First();
            }
            return null;
        }

        public bool CanAccessWithType(OpenDoorType type)
        {
            // Manual and Shake are always allowed; Auto is allowed when the auto status is On or
            // Unknown and refused when it is anything else. Custom is read without a null check.
            return (type == OpenDoorType.Manual
                || type == OpenDoorType.Shake
                || (type == OpenDoorType.Auto
                    && (Custom.AutoStatus == AutoAuthenticateStatus.On || Custom.AutoStatus == AutoAuthenticateStatus.Unknown)));
        }

        public bool CheckOpenTypeAndDistance(Reader reader, OpenDoorType type)
        {
            // Manual and Shake skip the distance test and pass for every reader.
            if (type.Equals(OpenDoorType.Manual) == true || type.Equals(OpenDoorType.Shake) == true) return true;

            // Distance is scaled by 100 before comparing. Example: Distance 1.2 gives 120, which
            // passes a required 150; if every fallback distance is 0, the required value is 0 and
            // only readers at distance 0 or less pass.
            return reader.Distance * 100d <= ActivationDistanceRequired(reader, type);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            // Starts from the base map and adds server-key to property-name pairs; a later
            // assignment to the same key overwrites an earlier one.
            IDictionary<string, string> map = base.fieldMap();
            map[SYNC_ACCESS_RULES] = "AccessRules";
            map[ACTIVATION_DISTANCE_API] = "ActivationDistance";
            map[CUSTOM_API] = "Custom";
            map[BUILDING_ACCESS_KEY_API] = "ID";
            map[BUILDING_SYSTEM_KEY_API] = "BuildingSystemID";
            map[BUILDING_ACCESS_API] = "Name";
            map[EFFECT_DATE_API] = "EffectDate";
            map[EXPIRY_API] = "Expiry";
            map[CARD_BACKSIDE_U_R_L] = "CardBackSideUrl";
            map[CARD_INFO_API] = "CardInfo";
            map[CARD_NUMBER_API] = "CardNumber";
            map[CARD_SYSTEM] = "CardSystem";
            map[CARD_SYSTEM_KEY_API] = "CardSystemID";
            map[CARD_U_R_L_API] = "CardURL";
            map[APPLE_ACCESS_CARD_URL_API] = "AppleAccessCardURL";
            map[CARD_WIEGAND_API] = "CardWiegand";
            map[SYNC_CERTIFICATES] = "Certificates";
            map[LAST_USED_API] = "LastUsed";
            map[LAST_LOCATION_API] = "LastLocation";
            map[TIMESTAMP_API] = "Timestamp";
            map[TRANSMIT_TIMES] = "TransmitTime";
            // This key is mapped to the base class's custom marker instead of a property;
            // parseCustom below has a branch for it.
            map[BUILDING_ACCESSES_API] = CUSTOM_FIELD_API;
            map[VISIBLE_API] = "Visible";
            map[WINDOWS_HELLO_CERTIFICATE_API] = "WindowHelloCert";
            map[WINDOWS_HELLO_COMPATIBLE_API] = "WindowHelloCompatible";
            map[PRIVACY_SEND_LOCATION] = "SendLocation";
            map[LICENSE_AGREEMENT_STATUS_API] = "LicenseAgreementStatus";
            map[U_I_D_HEX] = "UidHex";
            map[USER_PIN_API] = "UserPin";
            map[RAW_LF_DATA_API] = "RawLFData";
            map[RAW_WIEGAND_ALIGN_API] = "RawWiegandAlign";
            map[RAW_LF_DATA_WITH_MANCHESTER_DECODED_API] = "RawLFDataWithManchester";
            map[RAW_WIEGAND_DATA_API] = "RawWiegandData";
            map[BUILDING_SYSTEM_VISUAL_TEMPLATE_KEY] = "CardVisualTemplateId";
            map[IS_SUPPORT_PASS_DESIGN_API] = "IsSupportVasVisualTemplate";
            map[CARD_WIEGAND_SIGNATURE_API] = "CardWiegandSignature";
            map[CARD_INFO_SIGNATURE_API] = "CardInfoSignature";
            map[RELAY_LOCK_WIEGAND_SIGNATURE_API] = "RelayLockWiegandSignature";
            map[CUSTOM_CARD_WIEGAND_API] = "CustomCardWiegand";
            map[ECO_BADGES_API] = "EcoBadges";
            map[WALLET_CREDENTIAL_SETTING_API] = "WalletCredentialSetting";
            map[ENABLE_ADD_TO_APPLE_ACCESS_WALLET_API] = "EnableAppleAccess";
            map[MODIFIED] = "Modified";
            map[CHECK_ADD_TO_APPLE_WALLET_RESULT_API] = "AppleWalletInformation";

            return map;
        }

        public ActivationMethod GetActivationMethod()
        {
            // NONE when there are no rules or the lowest-ID rule has no activation method.
            return CurrentAccessRule?.ActivationMethod ?? ActivationMethod.NONE;
        }

        public bool IsExpired()
        {
            // A never-expiring credential returns false before any time comparison.
            if (IsNeverExpiry())
            {
                return false;
            }
            // Expired only when the expiry is strictly earlier than the current time; an expiry
            // equal to now is not expired.
            if (Expiry.CompareTo(DateTUtils.CurrentTimeStampDate()) < 0) return true;
            return false;
        }

        public bool IsNeverExpiry()
        {
            return Expiry.Equals(DateTime.MinValue);
        }

        public bool IsInEffective()
        {
            // True once the start time is strictly earlier than now; an unset start time
            // (MinValue) always counts as in effect.
            return EffectDate.CompareTo(DateTUtils.CurrentTimeStampDate()) < 0;
        }

        public bool isLicenseAccepted()
        {
            // Every status other than UNKNOW or APPROVE counts as not accepted.
            return LicenseAgreementStatus == LicenseStatus.UNKNOW
                || LicenseAgreementStatus == LicenseStatus.APPROVE;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            // Only the first element of the array is read; any further elements are ignored.
            if (string.Equals(serverKey, BUILDING_ACCESSES_API))
            {
                JSONArray buildingSystemHolder = jObj.GetJSONArray(BUILDING_ACCESSES_API, null);
                if (buildingSystemHolder != null && buildingSystemHolder.Length() > 0)
                {
                    JSONObject jsonData = buildingSystemHolder.GetJSONObject(0);
                    // An element holding both keys is a wrapper: the building system id is taken
                    // from it, and the first nested building access is parsed into this object.
                    // Any other element is parsed into this object directly.
                    if (jsonData != null && jsonData.Has(BUILDING_ACCESSES_API) && jsonData.Has(BUILDING_SYSTEM_KEY_API))
                    {
                        // The value is converted through its string form, so a numeric or a
                        // numeric-string value both give the same long.
                        BuildingSystemID = Convert.ToInt64(jsonData.Get(BUILDING_SYSTEM_KEY_API, null).ToString());
                        JSONArray buildingAccessHolder = jsonData.GetJSONArray(BUILDING_ACCESSES_API, null);
                        if (buildingAccessHolder != null && buildingAccessHolder.Length() > 0)
                        {
                            JSONObject jsonData2 = buildingAccessHolder.GetJSONObject(0);
                            Parse(jsonData2);
                        }
                    }
                    else
                    {
                        Parse(jsonData);
                    }
                }
                // Returns true whether or not anything was parsed, including for a missing or
                // empty array.
                return true;
            }
            else if (string.Equals(serverKey, WALLET_CREDENTIAL_SETTING_API))
            {
                // The nested object is round-tripped to a JSON string and handed to
                // WalletCredentialSetting.FromJson; when it is absent, the current setting is left
                // as it is.
                string json = jObj.GetJSONObject(WALLET_CREDENTIAL_SETTING_API, null)?.ToString();
                if (json != null)
                {
                    this.WalletCredentialSetting = WalletCredentialSetting.FromJson(json);
                }
                return true;
            }

            // Keys not handled here go to the base implementation.
            return base.parseCustom(serverKey, jObj);
        }

        protected override void parseList(string serverKey, JSONArray array)
        {
            // The base runs first, then the access-rule and eco-badge lists are parsed from the
            // same array when their keys match.
            base.parseList(serverKey, array);

            if (string.Equals(serverKey, SYNC_ACCESS_RULES))
            {
                AccessRules = genericParse<AccessRule>(array);
            }
            if (string.Equals(serverKey, ECO_BADGES_API))
            {
                this.EcoBadges = genericParse<EcoBadge>(array);
            }
        }

        protected override JSONObject toPost()
        {
            // Post and put send the same body, the full toJson output.
            return ToSubmitData();
        }

        protected override JSONObject toPut()
        {
            return ToSubmitData();
        }

        private JSONObject ToSubmitData()
        {
            return toJson();
        }

        protected override bool toJsonCustom(string key, JSONObject jObj)
        {
            // Returning true for the card system key writes nothing for it, so CardSystem is left
            // out of submitted JSON; all other keys go to the base.
            if (string.Equals(key, CARD_SYSTEM))
            {
                return true;
            }
            return base.toJsonCustom(key, jObj);
        }

        #endregion Validator

        // The credential a redirect replaced, and the model of the PELRIRIO Pro reader it stands
        // for (UIService.ShowOpenDoorResult words its result toast by them).
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public BuildingAccess buildingAccessBeforeRedirect { get; set; }

        [Newtonsoft.Json.JsonIgnoreAttribute]
        public PELRIRIO_Pro_Reader_Model PELRIRIO_Pro_Reader_Model { get; set; }
    }

    #endregion Building Access

    #region Building Access Custom

    /// <summary>
    /// Per-credential auto-authenticate settings, held in BuildingAccess.Custom and read by
    /// CanAccessWithType and EnableAutoAuthentication.
    /// </summary>
    public class BuildingAccessCustom : Base
    {
        protected string AUTO_AUTHENTICATE = "AUTO_AUTHENTICATE";
        private string iServerStatus = string.Empty;

        /// <summary>
        /// Defaults to On, so a fresh object allows the Auto open type.
        /// </summary>
        public AutoAuthenticateStatus AutoStatus { get; set; } = AutoAuthenticateStatus.On;

        public bool EnabledChangeStatus { get; set; } = true;

        public string ServerStatus
        {
            get
            {
                return iServerStatus;
            }
        }

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> map = base.fieldMap();
            // The server's auto-authenticate key is mapped to ServerStatus, not to AutoStatus; the
            // other properties are not in this map.
            map[AUTO_AUTHENTICATE] = "ServerStatus";

            return map;
        }
    }

    #endregion Building Access Custom

    #region Building Map

    /// <summary>
    /// A building map entry, filled from server keys through fieldMap and carrying a static helper
    /// that formats coordinates.
    /// </summary>
    public class BuildingMap : CompanyIdentity
    {
        public const string BUILDING_MAP_KEY_API = "BUILDING_MAP_KEY";
        public const string DISPLAY_NAME_API = "DISPLAY_NAME";
        public const string LEVEL_API = "LEVEL";
        public const string LOCATION_API = "LOCATION";
        public const string NAME_API = "NAME";
        public const string RADIUS_API = "RADIUS";
        public const string STATUS_API = "STATUS";
        public const string U_R_L_API = "U_R_L";

        public string DisplayName { get; set; }

        public string Level { get; set; }

        public string Location { get; set; }

        public string Name { get; set; }

        public bool Status { get; set; }

        public string URL { get; set; }

        public BuildingMap() : base()
        {
        }

        /// <summary>
        /// Adds the map's keys to the base map; the map key fills ID, and RADIUS_API has no entry
        /// here.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> map = base.fieldMap();
            map[BUILDING_MAP_KEY_API] = "ID";
            map[NAME_API] = "Name";
            map[U_R_L_API] = "URL";
            map[LOCATION_API] = "Location";
            map[LEVEL_API] = "Level";
            map[DISPLAY_NAME_API] = "DisplayName";
            map[STATUS_API] = "Status";
            return map;
        }

        public static string ToFullLocation(double latitude, double longitude)
        {
            // The result has the form "@lat,lon,0z". For example, 1.5 and 2.25 give "@1.5,2.25,0z"
            // in every culture, since numbers always use '.' for decimals.
            return "@" + latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture) + ",0z";
        }
    }

    #endregion Building Map
}
