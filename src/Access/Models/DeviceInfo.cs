/*
 * Device record model read from server fields, plus an exception type for time mismatches.
 * fieldMap gives the base class pairs of server keys and property names, such as DEVICE_KEY to ID.
 * Beyond plain data, the class checks the dash-separated layout of the license identifier and
 * turns the status letter into a DeviceStatus. It also stores server time together with the device
 * uptime taken at that moment, and compares the stored notification token with the device's
 * current one.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Newtonsoft.Json;
using static System.DateTime;

namespace com.cyrodor.Access.Models
{
	public class DeviceTimeMismatchException : Exception
	{
		public DeviceTimeMismatchException(string message) : base(message)
		{
		}
	}

	public class DeviceInfo : BaseIdentity
	{
		/// <summary>
		/// The account this device record is stored for.
		/// </summary>
		public long AccountId { get; set; }

		public const string ACTIVATED_DATE_API = "ACTIVATED_DATETIME";
		public const string ACTIVATED_DATE_PROPERTIES = "ActivateDate";
		public const string DEVICE_KEY_API = "DEVICE_KEY";
		public const string LAST_LOGIN_DATETIME_API = "LAST_LOGIN_DATETIME";
		public const string LICENSE_KEY_API = "LICENSE_KEY";
		public const string LICENSE_UUID_API = "LICENSE_U_U_I_D";
		public const string LICENSE_UUID_PROPERTIES = "LicenseUUID";
		public const string USER_KEY_API = "USER_KEY";
		public const string ACTION = "ACTION";
		public const string TOKEN = "TOKEN";
		public const string ACTIVE_USERS = "ACTIVE_USERS";
		public const string USER_KEY_PROPERTIES = "UserKey";
		public const string CORE_DEVICE_API = "CORE_DEVICE";
		public const string CORE_DEVICE_KEY_API = "CORE_DEVICE_KEY";
		public const string TYPE_API = "TYPE";
		public const string UDID_API = "U_D_I_D";
		public const string INFO_API = "INFO";
		public const string LAST_USED_DATETIME_API = "LAST_USED_DATETIME";
		public const string STATUS_API = "STATUS";
		public const string DEVICE_API = "DEVICE";
		public const string WEB_TYPE = "Web";
		public const string IPHONE_TYPE = "IPHONE";
		public const string WATCH_TYPE = "APPLE_WATCH";
		public const string WATCH = "Apple Watch";
		public const string IPHONE = "iPhone";
		public const string IOS_OS = "iOS";
		public const string CARD_TYPE = "CARD";
		public const string APPLE_ACCESS_TYPE = "Apple Access";
		public const string DESFIRE_CARD = "DESFire";
		public const string VIRTUAL_WALLET_TYPE = "Virtual Wallet";
		public const string TOUCH_ID_REQUIRED = "TOUCH_ID_REQUIRED";
		public const string LAST_LOGIN_LOCATION = "LAST_LOGIN_LOCATION";
		public const string COMPANY_KEY_API = "COMPANY_KEY";
		public const string ROWS_COUNT_API = "ROWS_COUNT";

        /// <summary>
        /// Expected character count of each dash-separated LicenseUUID part, in order; an
        /// identifier shaped like 8-2-2-2-18 characters passes CheckFormat.
        /// </summary>
        private readonly int[] FORMAT_LENGTH_PART = { 8, 2, 2, 2, 18 };

        /// <summary>
        /// MinValue until SetTime receives a real server time.
        /// </summary>
        public DateTime ServerTime { get; set; } = MinValue;

		private DateTime iActivateDate;

		/// <summary>
		/// Raises its change notification under "ActivateDate", the same name fieldMap uses for
		/// ACTIVATED_DATETIME.
		/// </summary>
		public DateTime ActivateDate
		{
			get => iActivateDate;
			set
			{
				iActivateDate = value;
				OnPropertyChanged(ACTIVATED_DATE_PROPERTIES);
			}
		}

		public DateTime LastLoginDateTime { get; set; }

		public DateTime LastUsedDateTime { get; set; }

		public long LicenseKey { get; set; }

		public string LicenseUUID { get; set; }

		public DateTime Now { get; set; }

		public TimeSpan Uptime { get; set; }

		public long UserKey { get; set; }

		/// <summary>
		/// Left out of Newtonsoft output, but still mapped under CORE_DEVICE in fieldMap.
		/// </summary>
		[JsonIgnore] 
		public CoreDevice CoreDevice { get; set; }

		public long CoreDeviceKey { get; set; }

		public string Udid { get; set; }

		public string Type { get; set; }

		public string Status { get; set; }

		public DeviceAdditionInfo Info { get; set; }

		public string TouchIDRequired { get; set; }

		public string LastLoginLocation { get; set; }

		public int TotalRowsCount { get; set; }

		/// <summary>
		/// Returns false for a null or empty LicenseUUID, for any part count other than five, and
		/// at the first part whose length differs from FORMAT_LENGTH_PART. For example, a
		/// 4-2-2-2-18 layout fails on part 0.
		/// </summary>
		public bool CheckFormat()
		{
			if (!LicenseUUID.IsNullOrEmpty())
			{
				Log.Debug("Check License UUID: ", LicenseUUID);
				var partString = LicenseUUID.Split('-');
				if (partString != null && partString.Length == FORMAT_LENGTH_PART.Length)
				{
					var part = string.Empty;
					for (int i = 0, length = partString.Length; i < length; i++)
					{
						part = partString[i];
						Log.Debug("Part String: ", part + " Length part" + i + ": " + part.Length);
						if (part.Length != FORMAT_LENGTH_PART[i])
						{
							return false;
						}
					}

					return true;
				}
			}

			return false;
		}

		public DeviceStatus GetDeviceStatus()
		{
			// Only the exact value "I" counts as logged in; anything else, including null or "i",
			// gives LOGGED_OUT.
			return Status == "I" ? DeviceStatus.LOGGED_IN : DeviceStatus.LOGGED_OUT;
		}

		public AppPackage GetAppPackage()
		{
			// Needs CoreDevice to be set; when it is null, reading AppPackageName throws.
			return DeviceInfoImpl.GetAppPackage(CoreDevice.AppPackageName);
		}

		/// <summary>
		/// Most keys map to a property of the same meaning. DEVICE_KEY fills the inherited ID, and
		/// ROWS_COUNT fills TotalRowsCount.
		/// </summary>
		protected override IDictionary<string, string> fieldMap()
		{
			IDictionary<string, string> keyMap = base.fieldMap();
			keyMap[ACTIVATED_DATE_API] = ACTIVATED_DATE_PROPERTIES;
			keyMap[DEVICE_KEY_API] = nameof(ID);
			keyMap[LICENSE_KEY_API] = nameof(LicenseKey);
			keyMap[LICENSE_UUID_API] = LICENSE_UUID_PROPERTIES;
			keyMap[USER_KEY_API] = USER_KEY_PROPERTIES;
			keyMap[LAST_LOGIN_DATETIME_API] = nameof(LastLoginDateTime);
			keyMap[CORE_DEVICE_API] = nameof(CoreDevice);
			keyMap[CORE_DEVICE_KEY_API] = nameof(CoreDeviceKey);
			keyMap[UDID_API] = nameof(Udid);
			keyMap[TYPE_API] = nameof(Type);
			keyMap[INFO_API] = nameof(Info);
			keyMap[LAST_USED_DATETIME_API] = nameof(LastUsedDateTime);
			keyMap[STATUS_API] = nameof(Status);
			keyMap[TOUCH_ID_REQUIRED] = nameof(TouchIDRequired);
			keyMap[LAST_LOGIN_LOCATION] = nameof(LastLoginLocation);
			keyMap[ROWS_COUNT_API] = nameof(TotalRowsCount);
            return keyMap;
		}

		public void SetTime(DateTime serverTime)
		{
			// MinValue is ignored, so an earlier ServerTime, Uptime and Now stay in place.
			if (serverTime != MinValue)
            {
                Log.Debug(nameof(DeviceInfo), string.Format("SetTime(): ServerTime: {0}", serverTime));
				ServerTime = serverTime;
				// Uptime is taken at the same moment ServerTime is stored, and Now starts out
				// equal to ServerTime.
				Uptime = Device.GetUptime();
				Now = ServerTime;
			}
		}

		/// <summary>
		/// True when the notification token stored with the device's core device differs from the
		/// one the device has now; oldToken is the stored one. False without a core device.
		/// </summary>
		public bool NotificationTokenChanged(out string oldToken)
		{
			oldToken = CoreDevice?.Token;
			// Uses ordinal comparison, so two null tokens count as unchanged, while a null stored
			// token and a non-null current token count as changed.
			return CoreDevice != null && !string.Equals(oldToken, Device.Info.NotificationToken);
		}
    }
}
