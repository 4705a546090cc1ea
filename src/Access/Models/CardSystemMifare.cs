/*
 * Holds custom MIFARE card data. parseCustom reads the INFO key into a list of MifareSector
 * objects, each with a sector index and a hex value. GetSectorData and GetSectorIndex turn those
 * into bytes.
 */
using System;
namespace com.cyrodor.Access.Models
{
	using System.IO;
	using Cyteno.Core.Extensions;
	using Cyteno.Core.JSON;

	public class CardSystemMifare : Base
	{
		/// <summary>
		/// Stays -1 until the WEIGAND key is parsed into it.
		/// </summary>
		public long EmbeddedWiegandFormatKey { get; set; } = -1;

		public const string INFO_API = "INFO";

		public const string IS_U_I_D_ONLY_API = "IS_U_I_D_ONLY";

		public const string WIEGAND_API = "WEIGAND";

		public System.Collections.Generic.IList<MifareSector> Sectors { get; set; }

		public bool IsUidOnly { get; set; }

		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
			System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
			dictionary[INFO_API] = CUSTOM_FIELD_API;
			dictionary[IS_U_I_D_ONLY_API] = "IsUidOnly";
			dictionary[WIEGAND_API] = "EmbeddedWiegandFormatKey";
			return dictionary;
		}

		protected override bool parseCustom(string serverKey, JSONObject jObj)
		{
			if (string.Equals(serverKey, INFO_API))
			{
				// Sectors is replaced with a fresh empty list first, so parsing INFO discards
				// earlier sectors and leaves an empty list, not null, when INFO is empty.
				Sectors = new System.Collections.Generic.List<MifareSector>();
				object obj = jObj.Get(serverKey);
				JSONArray jSONArray = obj as JSONArray;
				// INFO may arrive either as an array or as text holding an array; the text form is
				// parsed with new JSONArray.
				if (jSONArray == null)
				{
					string text = obj as string;
					if (text.IsNullOrEmpty())
					{
						return true;
					}
					jSONArray = new JSONArray(text);
				}
				if (jSONArray != null && jSONArray.Length() > 0)
				{
					int index = 0;
					int count = jSONArray.Length();
					while (index < count)
					{
						JSONObject jsonobject = jSONArray.GetJSONObject(index);
						MifareSector mifareSector = new MifareSector();
						mifareSector.Parse(jsonobject);
						Sectors.Add(mifareSector);
						index++;
					}
				}
				return true;
			}
			return base.parseCustom(serverKey, jObj);
		}
	}

	public class MifareSector : Base
	{
		private const string INDEX = "SECTOR";

		private const string VALUE = "VALUE";

		public int Index { get; set; }

		public string Value { get; set; }

		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{
			System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
			dictionary["SECTOR"] = "Index";
			dictionary["VALUE"] = "Value";
			return dictionary;
		}

		public byte[] GetSectorData()
		{
			// Copying through the stream returns a new array, separate from the one HexDecode
			// produced.
			MemoryStream memoryStream = new MemoryStream();
			byte[] array = Value.HexDecode();
			memoryStream.Write(array, 0, array.Length);
			return memoryStream.ToArray();
		}

		public byte GetSectorIndex()
		{
			// Index goes through its decimal text and byte.TryParse. Values from 0 to 255 are kept
			// and anything else gives 0; for example, 300 or -1 both give 0.
			byte result = 0;
			byte.TryParse(Index.ToString(), out result);
			return result;
		}
	}
}
