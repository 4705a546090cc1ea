/*
 * Eco badge record with a serial number and a status read from server JSON. Create and update send
 * the same body, built by ToSubmitData.
 */
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class EcoBadge : BaseIdentity
    {
		private const string ECO_BADGE_SERIAL_NUMBER_API = "ECO_BADGE_SERIAL_NUMBER";
		private const string STATUS_API = "STATUS";
		public string SerialNumber { get; set; }

		public string Status { get; set; }
		public EcoBadge()
		{
		}

		public EcoBadge(JSONObject json)
		{
			Parse(json);
		}

		protected override IDictionary<string, string> fieldMap()
		{
			IDictionary<string, string> keyMap = base.fieldMap();
			keyMap[ECO_BADGE_SERIAL_NUMBER_API] = nameof(SerialNumber);
			keyMap[STATUS_API] = nameof(Status);
			return keyMap;
		}

		protected override JSONObject toPost()
		{
			return ToSubmitData();
		}
		
		protected override JSONObject toPut()
		{
			return ToSubmitData();
		}

		/// <summary>
		/// Only the serial number is sent; Status is never part of the body. A null or empty serial
		/// gives null instead of an empty object.
		/// </summary>
		private JSONObject ToSubmitData()
		{
			var jsonObject = new JSONObject();
			if (!SerialNumber.IsNullOrEmpty())
			{
				jsonObject.Put(ECO_BADGE_SERIAL_NUMBER_API, SerialNumber);
			}
			else
			{
				return null;
			}

			return jsonObject;
		}
	}
}
