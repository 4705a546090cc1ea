/*
 * Models a device notification built from a JSON object. The constructor hands the JSON to the
 * inherited Parse, fieldMap links each server key to a property name, and parseCustom converts the
 * ACTION value into the enum itself instead of copying it.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models {

	public class DeviceNotification : Base {

		#region API Fields
		public const string ACTION_API = "ACTION";
		public const string ACCOUNT_KEY_API = "ACCOUNT_KEY";
		public const string USER_KEY_API = "USER_KEY";
		public const string COMPANY_KEY_API = "COMPANY_KEY";
		public const string DEVICE_TYPE_API = "DEVICE_TYPE";
		#endregion

		#region Properties
		public DeviceNotificationAction Action { get; set; }
		public long AccountKey { get; set; }
		public long UserKey { get; set; }
		public long CompanyKey { get; set; }
		public string Type { get; set; }
		#endregion

		public DeviceNotification (JSONObject json) {
			this.Parse (json);
		}

		protected override IDictionary<string, string> fieldMap() {
			var map = base.fieldMap ();
			map [ACTION_API] = nameof (Action);
			map [ACCOUNT_KEY_API] = nameof (AccountKey);
			map [USER_KEY_API] = nameof (UserKey);
			map [COMPANY_KEY_API] = nameof (CompanyKey);
			map [DEVICE_TYPE_API] = nameof (Type);
			return map;
		}

		/// <summary>
		/// Handles only the ACTION key and returns true to mark it consumed; every other key goes
		/// to the base. Enum.Parse matches the string against DeviceNotificationAction member names
		/// case-sensitively and throws if none matches.
		/// </summary>
		protected override bool parseCustom (string serverKey, JSONObject jObj) {
			if (string.Equals(serverKey, ACTION_API)){
				Action = (DeviceNotificationAction)System.Enum.Parse(typeof(DeviceNotificationAction), jObj.GetString(ACTION_API));
				return true;
			} 
			return base.parseCustom (serverKey, jObj);
		}
	}
}
