/*
 * Card system entity from the server that belongs to a building system; GetParentID returns
 * BuildingSystemID. Its card format and building system are loaded lazily through provider
 * delegates and cached. DisplayName combines the format name with either the facility or the ID.
 * parseList fills the readers and the reference transport channels from arrays, and toJsonCustom
 * writes nothing for the reader list. TransportChannels merges the reference channels with the
 * single TransportChannel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.cyrodor.Access.Models
{
	public class CardSystem : BaseIdentity, HasParent
	{
		private CardFormat _cardFormat;

		private BuildingSystem _buildingSystem;

		public const string ALLOW_ACCESS_API = "ALLOW_ACCESS";

		public const string ALLOW_REQUEST_ACCESS_API = "ALLOW_REQUEST_ACCESS";

		public const string B_L_E_SELF_ENROLLMENT = "B_L_E_SELF_ENROLLMENT";

		public const string BUILDING_SYSTEM_KEY_API = "BUILDING_SYSTEM_KEY";

		public const string CARD_FORMAT_KEY_API = "CARD_FORMAT_KEY";

		public const string CARD_NUMBER_ALLOCATION_API = "CARD_NUMBER_ALLOCATION";

		public const string CARD_NUMBER_RANGE_API = "CARD_NUMBER_RANGE";

		public const string CARD_SYSTEM_KEY_API = "CARD_SYSTEM_KEY";

		public const string A_E_S_KEY = "A_E_S_KEY";

		public const string CARD_URL = "CARD_U_R_L";

		public const string FACILITY_API = "FACILITY";

		public const string READER_LIST = "READERS";

		public const string MIFARE_CUSTOM_API = "MIFARE_CUSTOM";

		public const string STATUS_API = "STATUS";

		public const string ALLOW_EMERGENCY_ACCESS_WITH_KEYPAD_API = "ALLOW_EMERGENCY_ACCESS_WITH_KEYPAD";

		public const string BUILDING_SYSTEM_API = "BUILDING_SYSTEM";

		public const string REFERENCE_TRANSPORT_CHANNELS = "REFERENCE_TRANSPORT_CHANNELS";

		public const string TRANSPORT_CHANNEL = "TRANSPORT_CHANNEL";

		public const string MODIFIED = "MODIFIED";

		public const string DESFIRE_TYPE_API = "DESFIRE_TYPE";

		public const string AUTO_GENERATE_WEB_PROVISIONING_REQUEST_API = "AUTO_GENERATE_WEB_PROVISIONING_REQUEST";

		public bool AllowAccess { get; set; }

		public string AllowRequestAccess { get; set; } = "D";

		public bool BLESelfEnrollment { get; set; }

		public long BuildingSystemID { get; set; }

		/// <summary>
		/// The account this card system is stored for on the device.
		/// </summary>
		public long AccountID { get; set; }

		/// <summary>
		/// True when the readers a user may unlock follow only the user's AdvanceUnlockSetting
		/// exceptions.
		/// </summary>
		public bool SdkUseAdvanceUnlockSetting { get; set; }

		/// <summary>
		/// Returns the server ID as the local store id.
		/// </summary>
		[Obsolete]
		public override long LocalStoreId()
		{
			return ID;
		}

		[Newtonsoft.Json.JsonIgnore]
		public Func<CardFormat> CardFormatProvider { private get; set; }

		[Newtonsoft.Json.JsonIgnore]
		public CardFormat CardFormat {
			// Same caching as BuildingSystem.PrimaryContact: a null provider result is not stored,
			// so later reads call the provider again.
			get {
				var e = _cardFormat;
				if (e == null) {
					e = _cardFormat = CardFormatProvider?.Invoke();
				}
				return e;
			}
			set => _cardFormat = value;
		}
		public long CardFormatID { get; set; }

		public string CardNumberAllocation { get; set; }

		public string CardNumberRange { get; set; }

		public string CardURL { get; set; }

		public string AesKey { get; set; }

		public string Facility { get; set; }

		public CardSystemMifare MifareCustom { get; set; }

		public bool Status { get; set; }

		public bool AllowEmergencyKeypadAccess { get; set; }

		public CardDesfireType DesfireType { get; set; }

		public bool AutoGenerateWebProvisioning { get; set; }

		/// <summary>
		/// The anti-passback timeout of the card system, which its manufacture data carries
		/// (ReaderManager.generateManufacture).
		/// </summary>
		public int APBTimeOut { get; set; }

		[Newtonsoft.Json.JsonIgnore]
		public Func<BuildingSystem> BuildingSystemProvider { private get; set; }

		[Newtonsoft.Json.JsonIgnore]
		public BuildingSystem BuildingSystem {
			// Same lazy caching through BuildingSystemProvider.
			get {
				var e = _buildingSystem;
				if (e == null) {
					e = _buildingSystem = BuildingSystemProvider?.Invoke();
				}
				return e;
			}
			set => _buildingSystem = value;
		}

		[Newtonsoft.Json.JsonIgnore]
		public string DisplayName
		{
			// Reading this may invoke CardFormatProvider. With no format it returns Facility
			// alone. A PKI format with ID 42 gives "Name ID: 42". Otherwise the result is "Name -
			// Facility". A null CardType makes the PKI test false.
			get
			{
				if (CardFormat == null)
				{
					return Facility;
				}
				if (CardFormat.CardType?.Type == CardTypes.PKI)
				{
					return string.Format("{0} ID: {1}", CardFormat.Name, ID);
				}
				return CardFormat.Name + " - " + Facility;
			}
		}

		[Newtonsoft.Json.JsonIgnore]
		public System.Collections.Generic.IList<Reader> Readers { get; set; } = new System.Collections.Generic.List<Reader>();

		public TransportChannel TransportChannel { get; set; }

		public System.Collections.Generic.IList<TransportChannel> ReferenceTransportChannels { get; set; } = new System.Collections.Generic.List<TransportChannel>();

		public System.Collections.Generic.IList<TransportChannel> TransportChannels {
            // Each read returns a new list built from a HashSet of the reference channels plus
            // TransportChannel, so duplicates collapse: references [A, B] with B as the single
            // channel give 2 entries. TransportChannel is an enum, so it is always included, as
            // its default member if it was never set. The order follows the HashSet, not the
            // input.
            get => new List<TransportChannel>(new System.Collections.Generic.HashSet<TransportChannel>(ReferenceTransportChannels){TransportChannel});
		}

		public System.DateTime Modified { get; set; } = System.DateTime.MinValue;

		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
            System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
			// CARD_SYSTEM_KEY fills the inherited ID. READERS and REFERENCE_TRANSPORT_CHANNELS are
			// listed here but filled in parseList.
			dictionary[CARD_SYSTEM_KEY_API] = "ID";
			dictionary[ALLOW_ACCESS_API] = "AllowAccess";
			dictionary[ALLOW_REQUEST_ACCESS_API] = "AllowRequestAccess";
			dictionary[B_L_E_SELF_ENROLLMENT] = "BLESelfEnrollment";
			dictionary[BUILDING_SYSTEM_KEY_API] = "BuildingSystemID";
			dictionary[CARD_FORMAT_KEY_API] = "CardFormatID";
			dictionary[CARD_NUMBER_ALLOCATION_API] = "CardNumberAllocation";
			dictionary[CARD_NUMBER_RANGE_API] = "CardNumberRange";
			dictionary[CARD_URL] = "CardURL";
			dictionary[A_E_S_KEY] = "AesKey";
			dictionary[FACILITY_API] = "Facility";
			dictionary[READER_LIST] = "Readers";
			dictionary[MIFARE_CUSTOM_API] = "MifareCustom";
			dictionary[STATUS_API] = "Status";
			dictionary[ALLOW_EMERGENCY_ACCESS_WITH_KEYPAD_API] = "AllowEmergencyKeypadAccess";
			dictionary[BUILDING_SYSTEM_API] = "BuildingSystem";
			dictionary[TRANSPORT_CHANNEL] = "TransportChannel";
			dictionary[REFERENCE_TRANSPORT_CHANNELS] = "ReferenceTransportChannels";
		    dictionary[MODIFIED] = "Modified";
			dictionary[DESFIRE_TYPE_API] = "DesfireType";
			dictionary[AUTO_GENERATE_WEB_PROVISIONING_REQUEST_API] = "AutoGenerateWebProvisioning";
			return dictionary;
		}

		public long GetParentID()
		{
			return BuildingSystemID;
		}

		protected override void parseList(string serverKey, Cyteno.Core.JSON.JSONArray array)
		{
			// READERS replaces Readers and returns. List keys other than these two are ignored,
			// and base.parseList is not called.
			if (string.Equals(serverKey, READER_LIST))
			{
				Readers = genericParse<Reader>(array);
				return;
			}
			if (string.Equals(serverKey, REFERENCE_TRANSPORT_CHANNELS))
			{
				// Each element is converted with Convert.ToString, then parsed with Enum.Parse by
				// exact, case-sensitive name. An element that names no member throws
				// ArgumentException, and the list is then not replaced.
				ReferenceTransportChannels = genericParse<string>(array, new Func<object, string>(Convert.ToString)).Select(e => (TransportChannel)Enum.Parse(typeof(TransportChannel), e)).ToList();
			}
		}
		 
		protected override bool toJsonCustom(string key, Cyteno.Core.JSON.JSONObject jObj)
		{
			// Returns true without writing, so this method puts no reader list into the JSON.
			if (string.Equals(key, READER_LIST))
			{
				return true;
			}
			return base.toJsonCustom(key, jObj);
		}
	}
}
