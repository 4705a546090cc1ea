/*
 * Firmware record that moves between the server's JSON and typed properties through the base
 * class's key-to-property map. fieldMap names the plain fields, while parseCustom and toJsonCustom
 * intercept STATUS and TARGET_S_O_C to turn their short letter codes into FirmwareStatus and
 * FirmwareType values and back. The four static converters do that mapping and are public, so
 * other code can use the same codes. IsValid only checks that a package URL is present.
 */
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
	public class Firmware : UserIdentity
	{
		/// <summary>
		/// The account this firmware is stored for on the device.
		/// </summary>
		public long AccountId { get; set; }

		/// <summary>
		/// Server JSON keys; fieldMap pairs most of them with a property name, and parseCustom and
		/// toJsonCustom match STATUS and TARGET_S_O_C directly.
		/// </summary>
		public const string APPROVED_KEY_API = "APPROVED_KEY";
		public const string A_E_S_KEY_API = "A_E_S_KEY";
		public const string B_L_O_B_API = "B_L_O_B";
		public const string DESCRIPTION_API = "DESCRIPTION";
		public const string DOWNLOADS_API = "DOWNLOADS";
		public const string FIRMWARE_KEY_API = "FIRMWARE_KEY";
		public const string FIRMWARE_S_O_C_API = "FIRMWARE_S_O_C";
		public const string HARDWARE_VERSIONS_API = "HARDWARE_VERSIONS";
		public const string NAME_API = "NAME";
		public const string STATUS_API = "STATUS";
		public const string SUBMIT_DATETIME_API = "SUBMIT_DATETIME";
		public const string TARGET_S_O_C_API = "TARGET_S_O_C";
		public const string U_R_L_API = "U_R_L";
		public const string VERSION_NUMBER_API = "VERSION_NUMBER";
		public const string ALLOW_DELIVERY_VIA_WIFI_API = "ALLOW_DELIVERY_VIA_WIFI";
		public const string READER_KEY_API = "READER_KEY";
		public string AESKey { get; set; }

		public string Blob { get; set; }

		public string Description { get; set; }

		public int Download { get; set; }

		public string FirmwareSOC { get; set; }

		public string HardwareVersion { get; set; }

		public string Name { get; set; }

		public FirmwareStatus Status { get; set; }

		public System.DateTime SubmitDatetime { get; set; }

		public FirmwareType TargetSOC { get; set; }
		
		public string URL { get; set; }

		public string VersionNumber { get; set; }

		public bool AllowUpdateViaWifi { get; set; }

		/// <summary>
		/// Marks a firmware the installer has not opened yet (FirmwarePage clears it on a tap).
		/// </summary>
		public bool IsNew { get; set; }

		/// <summary>
		/// A firmware that can be downloaded and sent: it has its package URL.
		/// </summary>
		public bool IsValid()
		{
			return !string.IsNullOrEmpty(URL);
		}

		/// <summary>
		/// Extends the inherited map: the server's FIRMWARE_KEY fills ID and APPROVED_KEY fills
		/// UserID, both inherited properties, and each other key names a property of this class.
		/// </summary>
		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
			var final = base.fieldMap();
			final[FIRMWARE_KEY_API] = "ID";
			final[APPROVED_KEY_API] = "UserID";
			final[NAME_API] = "Name";
			final[DESCRIPTION_API] = "Description";
			final[VERSION_NUMBER_API] = "VersionNumber";
			final[U_R_L_API] = "URL";
			final[TARGET_S_O_C_API] = "TargetSOC";
			final[FIRMWARE_S_O_C_API] = "FirmwareSOC";
			final[HARDWARE_VERSIONS_API] = "HardwareVersion";
			final[A_E_S_KEY_API] = "AESKey";
			final[B_L_O_B_API] = "Blob";
			final[STATUS_API] = "Status";
			final[SUBMIT_DATETIME_API] = "SubmitDatetime";
			final[DOWNLOADS_API] = "Download";
			final[ALLOW_DELIVERY_VIA_WIFI_API] = "AllowUpdateViaWifi";
			return final;
		}
		/// <summary>
		/// Returning true tells the caller the key is handled; any key other than the two coded
		/// ones goes on to the base class.
		/// </summary>
		protected override bool parseCustom(string serverKey, JSONObject jObj)
		{
			if (System.String.Equals(serverKey, STATUS_API))
			{
				Status = StatusFromString(jObj.GetString(STATUS_API));
				return true;
			}
			if (System.String.Equals(serverKey, TARGET_S_O_C_API))
			{
				TargetSOC = TypeFromString(jObj.GetString(TARGET_S_O_C_API));
				return true;
			}

			return base.parseCustom(serverKey, jObj);
		}

		/// <summary>
		/// Matching is exact and case sensitive, so "b", "Beta", an empty string or null all give
		/// FirmwareStatus.None.
		/// </summary>
		public static FirmwareStatus StatusFromString(string value)
		{
			if (System.String.Equals(value, "B"))
			{
				return FirmwareStatus.Beta;
			}
			if (System.String.Equals(value, "O"))
			{
				return FirmwareStatus.Old;
			}
			if (System.String.Equals(value, "R"))
			{
				return FirmwareStatus.Release;
			}
			if (System.String.Equals(value, "T"))
			{
				return FirmwareStatus.Test;
			}
			return FirmwareStatus.None;
		}

		/// <summary>
		/// Inverse of StatusFromString; None, or any value not listed, gives an empty string, which
		/// StatusFromString reads back as None.
		/// </summary>
		public static string StatusToString(FirmwareStatus value)
		{
			switch (value)
			{
				case FirmwareStatus.Beta:
					return "B";
				case FirmwareStatus.Old:
					return "O";
				case FirmwareStatus.Release:
					return "R";
				case FirmwareStatus.Test:
					return "T";
			}
			return System.String.Empty;
		}

		/// <summary>
		/// Writes the two coded fields as their letter codes, so FirmwareStatus.Release goes out as
		/// "R"; other keys go to the base class.
		/// </summary>
		protected override bool toJsonCustom(string key, JSONObject jObj)
		{
			if (System.String.Equals(key, STATUS_API))
			{
				jObj.Put(STATUS_API, StatusToString(Status));
				return true;
			}
			if (System.String.Equals(key, TARGET_S_O_C_API))
			{
				jObj.Put(TARGET_S_O_C_API, TypeToString(TargetSOC));
				return true;
			}
			return base.toJsonCustom(key, jObj);
		}

		/// <summary>
		/// Compares whole strings, so "SA" maps to SOCApplication and is never taken as "S";
		/// anything unmatched gives FirmwareType.None.
		/// </summary>
		public static FirmwareType TypeFromString(string value)
		{
			if (System.String.Equals(value, "A"))
			{
				return FirmwareType.Application;
			}
			if (System.String.Equals(value, "S"))
			{
				return FirmwareType.STMApplication;
			}
			if (System.String.Equals(value, "E"))
			{
				return FirmwareType.BLEApplication;
			}
			if (System.String.Equals(value, "C"))
			{
				return FirmwareType.CypressApplication;
			}
			if (System.String.Equals(value, "SA"))
			{
				return FirmwareType.SOCApplication;
			}
			return FirmwareType.None;
		}

		/// <summary>
		/// Inverse of TypeFromString, with an empty string for None or any value not listed.
		/// </summary>
		public static string TypeToString(FirmwareType value)
		{
			switch (value)
			{
				case FirmwareType.Application:
					return "A";
				case FirmwareType.STMApplication:
					return "S";
				case FirmwareType.BLEApplication:
					return "E";
				case FirmwareType.CypressApplication:
					return "C";
				case FirmwareType.SOCApplication:
					return "SA";
			}
			return System.String.Empty;
		}
	}
}
