/*
 * Holds a card format record from the server and turns its type text into card-simulation
 * settings. Setting Type also stores a CardFormatType built from the same text, and TypeMapped
 * builds one from Type whenever none is stored. CardFormatType maps exact MIFARE Classic and PKI
 * names to a SimCardType and Technology, and sends anything else to Unknown on MIFARE Classic.
 * ToCredentialCommandFormat maps the same Type text to a CredentialFormat member by name.
 */
using System;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyrodor.ZalleRix.CardSimLib.Proto.WalletWiegand;

namespace com.cyrodor.Access.Models
{
	using Cyrodor.ZalleRix.CardSimLib.Card;
	using Cyteno.Core.Services;
	using SimCardType = Cyrodor.ZalleRix.CardSimLib.Card.CardType;

	public class CardFormat : BaseIdentity
	{
		public const string CARD_U_R_L_API = "CARD_U_R_L";

		public const string CARD_FORMAT_KEY_API = "CARD_FORMAT_KEY";

		public const string CARD_RANGE_API = "CARD_RANGE";

		public const string CARD_TYPE_KEY_API = "CARD_TYPE_KEY";

		public const string COMPANY_CODE_RANGE_API = "COMPANY_CODE_RANGE";

		public const string FACILITY_API = "FACILITY";

		public const string MODIFIER_API = "MODIFIER";

		public const string NAME_API = "NAME";

		public const string STATUS_API = "STATUS";

		public const string TYPE_API = "TYPE";

		public const string VERSION_API = "VERSION";

		public const string CARD_FORMAT_FARPOINTE_2 = "Farpointe 2";

		public const string CARD_FORMAT_WIEGAND_GENERIC = "Generic Wiegand Bitstream";

		private CardFormatType iTypeMapped;

		private string iType;

		public string CardRange { get; set; }

		[Newtonsoft.Json.JsonIgnore]
		public CardType CardType { get; set; }

		public long CardTypeID { get; set; }

		public string CardURL { get; set; }

		public string CompanyCodeRange { get; set; }

		public string FullName { get; set; }

		public string Facility { get; set; }

		public string Modifier { get; set; }

		public string Name { get; set; }

		public bool Status { get; set; }

		/// <summary>
		/// When nothing is stored, each read returns a new CardFormatType that is not kept. For
		/// example, after TypeMapped is set to null, two reads give two separate objects built from
		/// the same Type.
		/// </summary>
		public CardFormatType TypeMapped
		{
			get
			{
				if (iTypeMapped == null)
				{
					return new CardFormatType(iType);
				}
				return iTypeMapped;
			}
			set => iTypeMapped = value;
		}

		public string Type
		{
			get => iType;
			// The mapping is built before the text is stored. After any Type assignment,
			// TypeMapped holds a stored object until it is set to null.
			set
			{
				TypeMapped = new CardFormatType(value);
				iType = value;
			}
		}

		public long Version { get; set; }

		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
			System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
			// CARD_FORMAT_KEY fills the inherited ID.
			dictionary[CARD_FORMAT_KEY_API] = "ID";
			dictionary[CARD_TYPE_KEY_API] = "CardTypeID";
			dictionary[CARD_RANGE_API] = "CardRange";
			dictionary[CARD_U_R_L_API] = "CardURL";
			dictionary[COMPANY_CODE_RANGE_API] = "CompanyCodeRange";
			dictionary[FACILITY_API] = "Facility";
			dictionary[MODIFIER_API] = "Modifier";
			dictionary[NAME_API] = "Name";
			dictionary[STATUS_API] = "Status";
			dictionary[TYPE_API] = "Type";
			dictionary[VERSION_API] = "Version";
			return dictionary;
		}
	}

	public static class CardFormatExtension
	{
		/// <summary>
		/// Strips spaces and hyphens, then calls Enum.Parse, which is case-sensitive; for example,
		/// "Farpointe 2" becomes "Farpointe2". Any failure, including a null Type or text that
		/// names no member, is logged and gives default(CredentialFormat), the value 0. Enum.Parse
		/// also accepts numeric text, so "7" gives (CredentialFormat)7 whether or not that value is
		/// defined.
		/// </summary>
		public static CredentialFormat ToCredentialCommandFormat(this CardFormat cardFormat)
		{
			CredentialFormat result = default(CredentialFormat);
			try
			{
				result =
					(CredentialFormat)
					Enum.Parse(typeof(CredentialFormat), cardFormat.Type.Replace(" ", "").Replace("-", ""));
			}
			catch (Exception)
			{
				Log.Debug("CardFormatExtension",
					"ToCredentialCommandFormat() - the new card format '" + cardFormat.Type +
					"' from server. Need to map on App. Fallback to 'Unknow' format");
			}
			return result;
		}
	}

	public class CardFormatType
	{
		public SimCardType Type { get; set; }

		public Technology Tech { get; set; }

		public CardFormatType(string type)
		{
			// Matching is exact and case-sensitive. The EV1 names map to the same card type as
			// their plain counterparts, while "MIFARE Classic 1K" with a capital K, or a null
			// type, falls to the default case.
			switch (type)
			{
				case "MIFARE Classic 1k":
					Type = SimCardType.MIFARE_1k;
					Tech = Technology.MifareClassicType;
					break;
				case "MIFARE Classic 4k":
					Type = SimCardType.MIFARE_4k;
					Tech = Technology.MifareClassicType;
					break;
				case "MIFARE Classic EV1 1K":
					Type = SimCardType.MIFARE_1k;
					Tech = Technology.MifareClassicType;
					break;
				case "MIFARE Classic EV1 4K":
					Type = SimCardType.MIFARE_4k;
					Tech = Technology.MifareClassicType;
					break;
				case "MIFARE Classic 256 bytes":
					Type = SimCardType.MIFARE_256bytes;
					Tech = Technology.MifareClassicType;
					break;
				case "MIFARE Classic 16k":
					Type = SimCardType.MIFARE_16k;
					Tech = Technology.MifareClassicType;
					break;
				case "PKI":
					Type = SimCardType.PKI;
					Tech = Technology.TechNfcA;
					break;
				// Unknown types still get MifareClassicType as their technology.
				default:
					Type = SimCardType.Unknown;
					Tech = Technology.MifareClassicType;
					break;
			}
		}
	}
}
