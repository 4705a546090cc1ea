/*
 * Models a building system, a captcha, a card credential and a user name as server entities. Each
 * fieldMap adds its own server JSON keys, paired with the property each key fills, to the base
 * map. Overrides of parseCustom, parseList and toJsonCustom take the keys that need conversion.
 * BuildingSystem turns type strings into IdentitySystemType values in both directions, reads its
 * relay trigger and wallet setting from nested data, and gets its contacts lazily through provider
 * delegates whose results it caches. The toPost and toPut of Captcha, CardCredential and UserName
 * throw NotSupportedException, so these three can be parsed but not turned into a post or put
 * body.
 */
using System;
namespace com.cyrodor.Access.Models
{
	public class BuildingSystem : CompanyIdentity
	{
		private Contact _primaryContact;

		private Contact _secondaryContact;

		/// <summary>
		/// The account this building system is stored for on the device.
		/// </summary>
		public long AccountID { get; set; }

        /// <summary>
        /// The *_API constants are the server's JSON keys. fieldMap pairs each one with a property
        /// name, and parseCustom and toJsonCustom compare keys against them with ordinal
        /// string.Equals, so a key must match exactly, case included.
        /// </summary>
        public const string ACTIVATION_DISTANCE_API = "ACTIVATION_DISTANCE";

		public const string BUILDING_SYSTEM_KEY_API = "BUILDING_SYSTEM_KEY";

		public const string DESCRIPTION_API = "DESCRIPTION";

		public const string DISPLAY_NAME_API = "DISPLAY_NAME";

		public const string DOMAIN_API = "DOMAIN";

		public const string GUEST_ACCESS_TTL_API = "GUEST_ACCESS_T_T_L";

		public const string PARENT_KEY_API = "PARENT_KEY";

		public const string PRIMARY_CONTACT_KEY_API = "PRIMARY_CONTACT_KEY";

		public const string PRIMARY_CONTACT_API = "PRIMARY_CONTACT";

		public const string PROVIDE_ACCESS_KEY_API = "PROVIDE_ACCESS_KEY";

		public const string SECONDARY_CONTACT_KEY_API = "SECONDARY_CONTACT_KEY";

		public const string SECONDARY_CONTACT_API = "SECONDARY_CONTACT";

		public const string STATUS_API = "STATUS";

		public const string TYPE_API = "TYPE";

		public const string LICENSE_AGREEMENT_API = "LICENSE_AGREEMENT";

		public const string LICENSE_AGREEMENT_KEY_API = "LICENSE_AGREEMENT_KEY";

		public const string RELAY_LOCK_TRIGGER_API = "RELAY_LOCK_TRIGGER";
		public const string SDK_CONFIG_API = "SDK_CONFIG";
		public const string POLLING_INTERVAL_API = "POLLING_INTERVAL";

		public const string IDENTITY_SYSTEM_TYPE_API = "IDENTITY_SYSTEM_TYPE";

		public const string HAS_VISUAL_TEMPLATE = "HAS_VISUAL_TEMPLATE";

		public const string ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION_API = "ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION";

		public const string HAS_DESFIRE_HCE = "HAS_DESFIRE_HCE";

		public const string WALLET_CREDENTIAL_SETTING_API = "WALLET_CREDENTIAL_SETTING";
        public const string UPDATED_API = "UPDATED";

        public long ActivationDistance { get; set; }
		public string Description { get; set; }
		public string DisplayName { get; set; }
		public string Domain { get; set; }
		/// <summary>
		/// Defaults to the product of the two BaseConstants values; GUEST_ACCESS_T_T_L is mapped to
		/// this property in fieldMap.
		/// </summary>
		public long GuestAccessTTL { get; set; } = BaseConstants.SERVER_DEFAULT_GUEST_ACCESS_TTL * BaseConstants.SERVER_ONE_SECOND;
		public long ParentKey { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		public Func<Contact> PrimaryContactProvider { private get; set; }
		[Newtonsoft.Json.JsonIgnore]
		public Contact PrimaryContact {
			// Returns the cached contact and calls the provider only while the cache is null. A
			// provider result of null is not kept, so the next read calls the provider again. With
			// no provider set, the result is null. Assigning null through the setter clears the
			// cache, and the provider is used again on the next read.
			get {
				var e = _primaryContact;
				if (e == null) {
					e = _primaryContact = PrimaryContactProvider?.Invoke();
				}
				return e;
			}
			set => _primaryContact = value;
		}
		public long PrimaryContactID { get; set; }
		public long ProvideAccessKey { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		public Func<Contact> SecondaryContactProvider { private get; set; }
		[Newtonsoft.Json.JsonIgnore]
		public Contact SecondaryContact {
			// Same caching as PrimaryContact, using SecondaryContactProvider.
			get {
				var e = _secondaryContact;
				if (e == null) {
					e = _secondaryContact = SecondaryContactProvider?.Invoke();
				}
				return e;
			}
			set => _secondaryContact = value;
		}
		public long SecondaryContactID { get; set; }
		public bool Status { get; set; }

		public LicenseAgreement LicenseAgreement { get; set; }

		public long LicenseAgreementKey { get; set; }

		/// <summary>
		/// Starts as None, and parseCustom also sets None for any RELAY_LOCK_TRIGGER string that
		/// names no RelayLockType member.
		/// </summary>
		public RelayLockType RelayLockTrigger { get; set; } = RelayLockType.None;

        public System.Collections.Generic.IList<SDKConfig> SDKConfigurations { get; set; } 

		/// <summary>
		/// How often (in seconds) the readers of this system poll the server; a reader without its
		/// own interval uses this one.
		/// </summary>
		public int PollingInterval { get; set; }

		/// <summary>
		/// The card format of this system's credentials, as the wallet fetched it; not stored.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public CardFormat CardFormat { get; set; }

		/// <summary>
		/// The leashing configurations of every SDK configuration of this system, in order.
		/// </summary>
		public System.Collections.Generic.IList<LeashingConfig> GetAllLeashingConfigs()
		{
			var result = new System.Collections.Generic.List<LeashingConfig>();
			// A null SDKConfigurations gives an empty list, never null.
			if (SDKConfigurations == null) return result;
			foreach (var sdkConfig in SDKConfigurations)
			{
				// Null entries and entries without leashing configs are skipped. For example,
				// three configs holding 2, null and 1 leashing configs give a list of 3.
				if (sdkConfig?.LeashingConfigs != null) result.AddRange(sdkConfig.LeashingConfigs);
			}
			return result;
		}

		public IdentitySystemType SystemType { get; set; }

		public IdentitySystemType IdentitySystemType { get; set; }

		public bool HasVisualTemplate { get; set; }

		/// <summary>
		/// Starts as true, so it stays true unless parsing sets it.
		/// </summary>
		public bool AllowCustomerDeviceNumberAllocation { get; set; } = true;

		public bool HasDesfireHce { get; set; }

		public WalletCredentialSetting WalletCredentialSetting { get; set; }

		// Read by WalletCardItemDetailViewModel: the phone of the primary contact, and the
		// anti-passback times a card of this system may pick.
		[Newtonsoft.Json.JsonIgnore]
		public string Phone => PrimaryContact?.Phone;

		/// <summary>
		/// Each read builds a new array of every AntiPassbackMode member, in the order
		/// Enum.GetValues returns them (sorted by underlying value).
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public System.Collections.Generic.IList<AntiPassbackMode> SupportedAntiPassbackModes => (AntiPassbackMode[])Enum.GetValues(typeof(AntiPassbackMode));
        /// <summary>
        /// Starts at DateTime.MaxValue until UPDATED is parsed into it.
        /// </summary>
        public DateTime UpdatedTime { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// Starts from the CompanyIdentity map. BUILDING_SYSTEM_KEY fills the inherited ID.
        /// HAS_VISUAL_TEMPLATE and HAS_DESFIRE_HCE map to CUSTOM_FIELD_API instead of a property,
        /// and parseCustom sets both of them.
        /// </summary>
        protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
			System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
			dictionary[ACTIVATION_DISTANCE_API] = "ActivationDistance";
			dictionary[BUILDING_SYSTEM_KEY_API] = "ID";
			dictionary[DESCRIPTION_API] = "Description";
			dictionary[DISPLAY_NAME_API] = "DisplayName";
			dictionary[DOMAIN_API] = "Domain";
			dictionary[GUEST_ACCESS_TTL_API] = "GuestAccessTTL";
			dictionary[PARENT_KEY_API] = "ParentKey";
			dictionary[PRIMARY_CONTACT_API] = "PrimaryContact";
			dictionary[PRIMARY_CONTACT_KEY_API] = "PrimaryContactID";
			dictionary[PROVIDE_ACCESS_KEY_API] = "ProvideAccessKey";
			dictionary[SECONDARY_CONTACT_API] = "SecondaryContact";
			dictionary[SECONDARY_CONTACT_KEY_API] = "SecondaryContactID";
			dictionary[STATUS_API] = "Status";
			// TYPE and IDENTITY_SYSTEM_TYPE are also handled in parseCustom and toJsonCustom,
			// which convert between the server string and IdentitySystemType.
			dictionary[TYPE_API] = "SystemType";
			dictionary[LICENSE_AGREEMENT_API] = "LicenseAgreement";
			dictionary[LICENSE_AGREEMENT_KEY_API] = "LicenseAgreementKey";
			dictionary[RELAY_LOCK_TRIGGER_API] = "RelayLockTrigger";
			dictionary[SDK_CONFIG_API] = "SDKConfigurations";
			dictionary[POLLING_INTERVAL_API] = "PollingInterval";
			dictionary[IDENTITY_SYSTEM_TYPE_API] = "IdentitySystemType";
			dictionary[HAS_VISUAL_TEMPLATE] = CUSTOM_FIELD_API;
			dictionary[ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION_API] = "AllowCustomerDeviceNumberAllocation";
			dictionary[HAS_DESFIRE_HCE] = CUSTOM_FIELD_API;
			dictionary[WALLET_CREDENTIAL_SETTING_API] = "WalletCredentialSetting";
            dictionary[UPDATED_API] = "UpdatedTime";

            return dictionary;
		}

		/// <summary>
		/// Each key it recognises is handled here and returns true; any other key goes to the base
		/// implementation.
		/// </summary>
		protected override bool parseCustom(string serverKey, Cyteno.Core.JSON.JSONObject jObj)
		{
			if (string.Equals(serverKey, HAS_VISUAL_TEMPLATE))
			{
				// False is the fallback passed to GetBoolean.
				HasVisualTemplate = jObj.GetBoolean(HAS_VISUAL_TEMPLATE, false);
				return true;
			}
			if (string.Equals(serverKey, TYPE_API))
			{
				string text = jObj.GetString(TYPE_API);
				// A null or empty TYPE string leaves SystemType as it was; otherwise
				// IdentitySystemTypeConverter.From converts the string.
				if (!string.IsNullOrEmpty(text))
				{
					SystemType = IdentitySystemTypeConverter.From(text);
				}
				return true;
			}
			if (string.Equals(serverKey, IDENTITY_SYSTEM_TYPE_API))
			{
				string identityType = jObj.GetString(IDENTITY_SYSTEM_TYPE_API);
				// Same rule as TYPE: an empty value keeps the current IdentitySystemType.
				if (!string.IsNullOrEmpty(identityType))
				{
					IdentitySystemType = IdentitySystemTypeConverter.From(identityType);
				}
				return true;
			}
			if (string.Equals(serverKey, RELAY_LOCK_TRIGGER_API))
			{
				// The server string is matched to a RelayLockType member ignoring case. Anything
				// else, including a null or empty string, gives None.
				RelayLockTrigger = Enum.TryParse(jObj.GetString(RELAY_LOCK_TRIGGER_API), true, out RelayLockType trigger) ? trigger : RelayLockType.None;
				return true;
			}
			if (string.Equals(serverKey, HAS_DESFIRE_HCE))
			{
				HasDesfireHce = jObj.GetBoolean(HAS_DESFIRE_HCE, false);
				return true;
			}
			if (string.Equals(serverKey, WALLET_CREDENTIAL_SETTING_API))
			{
				// The nested object is turned back into JSON text and handed to
				// WalletCredentialSetting.FromJson. When the key holds no object, the current
				// setting is kept.
				string settingJson = jObj.GetJSONObject(WALLET_CREDENTIAL_SETTING_API, null)?.ToString();
				if (settingJson != null)
				{
					WalletCredentialSetting = WalletCredentialSetting.FromJson(settingJson);
				}
				return true;
			}
			return base.parseCustom(serverKey, jObj);
		}

		/// <summary>
		/// For the four key fields this writes nothing and returns true only when the value is 0; a
		/// nonzero value returns false. For the two type keys it writes the converter's string form
		/// and returns true. Every other key goes to the base.
		/// </summary>
		protected override bool toJsonCustom(string key, Cyteno.Core.JSON.JSONObject jObj)
		{
			if (string.Equals(key, PARENT_KEY_API))
			{
				return ParentKey == 0L;
			}
			if (string.Equals(key, PRIMARY_CONTACT_KEY_API))
			{
				return PrimaryContactID == 0L;
			}
			if (string.Equals(key, SECONDARY_CONTACT_KEY_API))
			{
				return SecondaryContactID == 0L;
			}
			if (string.Equals(key, PROVIDE_ACCESS_KEY_API))
			{
				return ProvideAccessKey == 0L;
			}
			if (string.Equals(key, TYPE_API))
			{
				// IdentitySystemTypeConverter.To is the counterpart of the From call in
				// parseCustom, so the type is sent in string form.
				jObj.Put(TYPE_API, IdentitySystemTypeConverter.To(SystemType));
				return true;
			}
			if (string.Equals(key, IDENTITY_SYSTEM_TYPE_API))
			{
				jObj.Put(IDENTITY_SYSTEM_TYPE_API, IdentitySystemTypeConverter.To(IdentitySystemType));
				return true;
			}
			return base.toJsonCustom(key, jObj);
		}

		protected override void parseList(string serverKey, Cyteno.Core.JSON.JSONArray array)
		{
			// base.parseList runs first for every key. After that, SDK_CONFIG replaces
			// SDKConfigurations with the SDKConfig list that genericParse builds.
			base.parseList(serverKey, array);
			if (string.Equals(serverKey, SDK_CONFIG_API))
			{
				SDKConfigurations = genericParse<SDKConfig>(array);
			}
		}
	}
    public partial class Captcha : BaseIdentity
    {

        /// <summary>
        /// CODE_API is the only camel-case key here; because matching is exact, it must arrive in
        /// that case.
        /// </summary>
        private const string CAPTCHA_API = "CAPTCHA";

        private const string CODE_API = "captChaCode";

        private const string KEY_API = "CAPTCHA_KEY";

        private const string VOICE_API = "CAPTCHA_AUDIO";

        public string base64Image { get; set; }

        public string code { get; set; }

        public long key { get; set; }

        public string base64Voice { get; set; }

        /// <summary>
        /// The image data: the same value as base64Image.
        /// </summary>
        public string imageData
        {
            get { return base64Image; }
            set { base64Image = value; }
        }

        /// <summary>
        /// ImageData is a read-only alias of base64Image. imageData reads and also writes the same
        /// field.
        /// </summary>
        public string ImageData
        {
            get { return base64Image; }
        }

        /// <summary>
        /// The captcha's key: the same value as key.
        /// </summary>
        public long Key
        {
            get { return key; }
        }

        public Captcha()
        {
        }

        /// <summary>
        /// Parse fills the properties from json through fieldMap.
        /// </summary>
        public Captcha(Cyteno.Core.JSON.JSONObject json)
        {
            this.Parse(json);
        }

        protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
        {
            System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
            dictionary[CAPTCHA_API] = "base64Image";
            dictionary[CODE_API] = "code";
            dictionary[KEY_API] = "key";
            dictionary[VOICE_API] = "base64Voice";
            return dictionary;
        }

        /// <summary>
        /// A Captcha built from json still fails with NotSupportedException on any path that calls
        /// toPost or toPut.
        /// </summary>
        protected override Cyteno.Core.JSON.JSONObject toPost()
        {
            throw new System.NotSupportedException("Captcha is a special entity. Don't support ToPost in model.");
        }

        protected override Cyteno.Core.JSON.JSONObject toPut()
        {
            throw new System.NotSupportedException("Captcha is a special entity. Don't support ToPut in model.");
        }
    }
	/// <summary>
	/// USER_NAME fills AccountName, which is a UserName object, while USERNAME fills LoginName; the
	/// two keys differ only by the underscore.
	/// </summary>
	public class CardCredential : BaseIdentity
	{
		private const string ACCOUNT_NAME_API = "USER_NAME";

		private const string IDENTITY_SYSTEM_NAME_API = "IDENTITY_SYSTEM_NAME";

		private const string CREDENTIAL_NUMBER_API = "CARD_NUMBER";

		private const string ACCOUNT_LOGIN_API = "USERNAME";

		public UserName AccountName { get; set; }

		public string IdentitySystemName { get; set; }

		public long CredentialNumber { get; set; }

		public string LoginName { get; set; }

		/// <summary>
		/// The account this credential is stored for on the device.
		/// </summary>
		public long AccountID { get; set; }

		public CardCredential()
		{
		}

		public CardCredential(Cyteno.Core.JSON.JSONObject json)
		{
			Parse(json);
		}

		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
			System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
			dictionary[ACCOUNT_NAME_API] = "AccountName";
			dictionary[IDENTITY_SYSTEM_NAME_API] = "IdentitySystemName";
			dictionary[CREDENTIAL_NUMBER_API] = "CredentialNumber";
			dictionary[ACCOUNT_LOGIN_API] = "LoginName";
			return dictionary;
		}

		/// <summary>
		/// As in Captcha, only parsing is supported.
		/// </summary>
		protected override Cyteno.Core.JSON.JSONObject toPost()
		{
			throw new System.NotSupportedException("CardCredential is a special entity. Don't support ToPost in model.");
		}

		protected override Cyteno.Core.JSON.JSONObject toPut()
		{
			throw new System.NotSupportedException("CardCredential is a special entity. Don't support ToPut in model.");
		}
	}
	public class UserName : BaseIdentity
	{
		private const string FIRST_NAME_API = "FIRST_NAME";

		private const string LAST_NAME_API = "LAST_NAME";

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public UserName()
		{
		}

		public UserName(Cyteno.Core.JSON.JSONObject json)
		{
			Parse(json);
		}

		/// <summary>
		/// Joins the two parts with one space. Concatenation turns a null part into empty text, so
		/// a null LastName leaves a trailing space, and two null parts give a single space.
		/// </summary>
		public string DisplayString()
		{
			return FirstName + " " + LastName;
		}

		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
			System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
			dictionary[FIRST_NAME_API] = "FirstName";
			dictionary[LAST_NAME_API] = "LastName";
			return dictionary;
		}

		/// <summary>
		/// As in Captcha, only parsing is supported.
		/// </summary>
		protected override Cyteno.Core.JSON.JSONObject toPost()
		{
			throw new System.NotSupportedException("UserName is a special entity. Don't support ToPost in model.");
		}

		protected override Cyteno.Core.JSON.JSONObject toPut()
		{
			throw new System.NotSupportedException("UserName is a special entity. Don't support ToPut in model.");
		}
	}
}
