/*
 * Builds the display model for one device session row from a DeviceInfo record. The constructor
 * sets every bindable property once, and each setter raises a change notification under the
 * property's own name. The private helpers derive the title, OS, type, icon and app package text,
 * mostly by branching on the raw Type string such as "CARD", "Web" or "Virtual Wallet". Whether
 * the row can be terminated is decided here by comparing its UDID with the one from Device.Info.
 */
using System;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels.ViewerPaging;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using DeviceInfo = com.cyrodor.Access.Models.DeviceInfo;

namespace com.cyrodor.Access.ViewModels
{
	public class SessionCellViewModel : BaseViewModel
	{
		#region Properties

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				NotifyPropertyChanged("Text");
			}

		}

		/// <summary>
		/// Null, empty or values shorter than 32 characters pass through unchanged; all others keep
		/// their first 32 characters followed by "...".
		/// </summary>
		private string TruncationUDID(string udid) => udid.IsNullOrEmpty() || udid.Length < 32 
			? udid
			: udid.Substring(0, 32) + "...";

		public long DeviceKey { get; }

		public string AppPackageName
		{
			get { return appPackageName; }
			set
			{
				appPackageName = value;
				NotifyPropertyChanged("AppPackageName");
			}
		}

		public bool CanTerminate
		{
			get { return canTerminate; }
			set
			{
				canTerminate = value;
				NotifyPropertyChanged("CanTerminate");
			}
		}

		public string UDID
		{
			get { return udid; }
			set
			{
				udid = value;
				NotifyPropertyChanged("UDID");
			}
		}

		public string UDIDCellText
		{
			get { return udidCellText; }
			set
			{
				udidCellText = value;
				NotifyPropertyChanged("UDIDCellText");
			}
		}

		public string OS
		{
			get { return operatingSystem; }
			set
			{
				operatingSystem = value;
				NotifyPropertyChanged("OS");
			}
		}

		public string DeviceIcon
		{
			get { return deviceIcon; }
			set
			{
				deviceIcon = value;
				NotifyPropertyChanged("DeviceIcon");
			}
		}

		public int TotalItem
		{
			get { return totalItem; }
			set
			{
				totalItem = value;
				NotifyPropertyChanged("TotalItem");
			}
		}

		public string DeviceType
		{
			get { return deviceType; }
			set
			{
				deviceType = value;
				NotifyPropertyChanged("DeviceType");
			}
		}

		public string LastUse
		{
			get { return lastUse; }
			set
			{
				lastUse = value;
				NotifyPropertyChanged("LastUse");
			}
		}

		public string License
		{
			get { return license; }
			set
			{
				license = value;
				NotifyPropertyChanged("License");
			}
		}

		public string Location
		{
			get { return location; }
			set
			{
				location = value;
				NotifyPropertyChanged("Location");
			}
		}

		public string TruncatedUDID
		{
			get { return _truncatedUdid; }
			set
			{
				_truncatedUdid = value;
				NotifyPropertyChanged("TruncatedUDID");
			}
		}

		public string TouchIDRequired
		{
			get { return touchIDRequired; }
			set
			{
				touchIDRequired = value;
				NotifyPropertyChanged("TouchIDRequired");
			}
		}

		#endregion Properties

		#region Variables

		private string text;
		private string appPackageName;
		private bool canTerminate;
		private string udid;
		private string udidCellText;
		private string operatingSystem;
		private string deviceIcon;
		private int totalItem;
		private string deviceType;
		private string lastUse;
		private string license;
		private string location;
		private string touchIDRequired;
		private int _maxUdidLineNumber;
		private string _truncatedUdid;

		#endregion Variables

		#region Constructors

		public SessionCellViewModel(DeviceInfo deviceInfo)
		{
			DeviceKey = deviceInfo.ID;
			// Both UDIDs are lower-cased and null becomes empty, so the later comparison ignores
			// case; when both are null they compare equal.
			var deviceUDID = Device.Info.UDID == null ? string.Empty : Device.Info.UDID.ToLower();
			var deviceInfoUdid = deviceInfo.Udid == null ? string.Empty : deviceInfo.Udid.ToLower();
			Text = getTitle(deviceInfo);
			TruncatedUDID = TruncationUDID(deviceInfo.Udid);
			UDID = deviceInfo.Udid;
			UDIDCellText = $"{TranslationData.SESSION_UDID_PREFIX}: {UDID}";
			OS = getOsInfo(deviceInfo);
			DeviceType = getDeviceType(deviceInfo);
			LastUse = formatDate(deviceInfo.LastUsedDateTime);
			License = deviceInfo.LicenseUUID;
			Location = deviceInfo.LastLoginLocation;
			// Only the exact uppercase string "T" selects the biometric-on text; null, "t" or any
			// other value shows the off text.
			TouchIDRequired = "T".Equals(deviceInfo.TouchIDRequired) ? TranslationData.DEVICE_INFO_BIOMETRIC_REQUIRED_ON : TranslationData.DEVICE_INFO_BIOMETRIC_REQUIRED_OFF;

			TotalItem = deviceInfo.TotalRowsCount;

			var isWeb = new string[] { "Web", "CARD", "Apple Access", "Virtual Wallet" }.Contains(deviceInfo.Type);
			var isSameDevice = deviceInfoUdid == deviceUDID;
			// A row can be terminated only when its Type is not one of the four above and its UDID
			// differs from this device's. For example, an "Android" row with UDID "ABC" on a
			// device reporting "abc" counts as the same device, so CanTerminate is false.
			CanTerminate = isWeb || isSameDevice ? false : true;

			AppPackageName = getAppPackageName(deviceInfo);

			DeviceIcon = getDeviceIcon(deviceInfo);
		}

		/// <summary>
		/// The icon is chosen from the lower-cased title from getTitle, not from the raw Type. A
		/// "CARD" record therefore becomes "Card", then "card", and gets device_type_card.png,
		/// while "Virtual Wallet" arrives here as "iot sensor usb". Any unlisted title returns an
		/// empty string.
		/// </summary>
		private string getDeviceIcon(DeviceInfo deviceInfo)
		{
			string icon = string.Empty;

			string text = getTitle(deviceInfo).ToLower();
			switch (text)
			{
				case "iphone":
				case "ipad":
				case "simulator":
				case "apple access":
					icon = "device_type_ios.png";
					break;
				case "android":
					icon = "device_type_android.png";
					break;
				case "card":
					icon = "device_type_card.png";
					break;
				case "virtual wallet":
				case "iot sensor usb":
					icon = "device_type_usb.png";
					break;
				case "web":
					icon = "device_type_web.png";
					break;
			}

			return icon;
		}
		/// <summary>
		/// Cards get no type text. Otherwise a non-empty hardware name takes priority over Type.
		/// Only "IPHONE" and "APPLE_WATCH" are rewritten; every other value passes through as it
		/// is.
		/// </summary>
		private string getDeviceType(DeviceInfo deviceInfo)
		{
			if (string.Equals(deviceInfo.Type, "CARD"))
				return string.Empty;

			var deviceType = deviceInfo.CoreDevice.Hardware.IsNullOrEmpty() ? deviceInfo.Type : deviceInfo.CoreDevice.Hardware;
			switch (deviceType)
			{
				case "IPHONE":
					deviceType = "iPhone";
					break;
				case "APPLE_WATCH":
					deviceType = "Apple Watch";
					break;
			}

			return deviceType;
		}

		private string getTitle(DeviceInfo deviceInfo)
		{
			var title = deviceInfo.Type;
			switch(deviceInfo.Type)
			{
				case "CARD":
					title = "Card";
					break;
				case "Virtual Wallet":
					title = "IoT Sensor USB";
					break;
			}

			return title;
		}

		private string getOsInfo(DeviceInfo deviceInfo)
		{
			var os = deviceInfo.CoreDevice.OperatingSystem;
			switch (deviceInfo.Type)
			{
				case "CARD":
					os = "DESFire";
					break;
				case "Apple Access":
					os = "iOS";
					break;
			}

			return os;
		}

		/// <summary>
		/// Web rows show the literal "Web", and card and Virtual Wallet rows show nothing.
		/// Otherwise the default is MobileAccess, replaced by the DeviceInfoImpl.AppPackages entry
		/// when the package name is a known key; an unknown name keeps the default. PelririoMobile
		/// is chosen only for Apple Access records that have no package name.
		/// </summary>
		private string getAppPackageName(DeviceInfo deviceInfo)
		{
			if (string.Equals(deviceInfo.Type, "Web")) return "Web";

			if (string.Equals(deviceInfo.Type, "CARD") || string.Equals(deviceInfo.Type, "Virtual Wallet")) return string.Empty;

			var appPackage = AppPackage.MobileAccess;
			if (!deviceInfo.CoreDevice.AppPackageName.IsNullOrEmpty())
			{
				if (DeviceInfoImpl.AppPackages.ContainsKey(deviceInfo.CoreDevice.AppPackageName))
				{
					appPackage = DeviceInfoImpl.AppPackages[deviceInfo.CoreDevice.AppPackageName];
				}
			} else if(string.Equals(deviceInfo.Type, "Apple Access"))
			{
				appPackage = AppPackage.PelririoMobile;
			}

			return appPackage.GetAppPackageName();
		}

		/// <summary>
		/// A value whose date part equals DateTime.MinValue, such as default(DateTime), shows the
		/// not-used text. Other values use the current culture's short date and short time.
		/// </summary>
		private static string formatDate(DateTime dateTime)
		{
			if (dateTime.Date == DateTime.MinValue)
			{
				return TranslationData.SESSION_DATE_NOT_USE;
			}
			return dateTime.ToShortDateString() + " " + dateTime.ToShortTimeString();
		}

		#endregion Constructors
	}
}
