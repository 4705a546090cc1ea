/*
 * Builds the display values for one Apple pass credential cell from an AppleAccess record. The
 * constructor computes every value once. It maps the raw device type to a readable name, derives
 * the OS text from that mapped name, prefixes the UDID with a translated label and formats the
 * last use time. Each setter raises a change notification through BaseViewModel. DeviceKey is
 * fixed at construction and is the key ApplePassCredentialsViewModel uses to find and remove the
 * cell.
 */
using System;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Newtonsoft.Json.Linq;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.ViewModels
{
    public class ApplePassCredentialCellViewModel : BaseViewModel
    {
        /// <summary>
        /// DateTime.MinValue as ToShortDateString prints it under en-US; formatDate compares the
        /// date against DateTime.MinValue directly, so the check holds under every culture.
        /// </summary>
        private const string MIN_DATE = "1/1/0001";
        
        private string text;
        private string appPackageName;
        private bool canTerminate;
        private string udid;
        private string udidCellText;
        private string operatingSystem;
        private string deviceIcon;
        private string deviceType;
        private string lastUse;
        
        public ApplePassCredentialCellViewModel(AppleAccess appleAccess)
        {
            // DeviceKey has no setter, so the constructor is the only place that can give it the
            // record's device id.
            DeviceKey = appleAccess.appleDeviceId;
            Text = getTitle();
            UDID = appleAccess.appleAccessUuid;
            // Reads the UDID property, so this line must stay after the UDID assignment; above it,
            // the cell text would have nothing after the colon.
            UDIDCellText = TranslationData.APPLE_PASS_UDID_PREFIX + ": " + UDID;
            // getOsInfo maps the device type itself, so the mapping runs twice for each cell.
            OS = getOsInfo(appleAccess);
            DeviceType = getDeviceType(appleAccess);
            LastUse = formatDate(appleAccess.LastUsedDateTime);
            // Every Apple pass cell is built as terminable; nothing in this class sets it to
            // false.
            CanTerminate = true;
            AppPackageName = getAppPackageName(appleAccess);
            DeviceIcon = getDeviceIcon();
        }

        private string getDeviceIcon()
        {
            return "device_type_ios.png";
        }

        /// <summary>
        /// Only the two known raw codes are renamed, for example "IPHONE" becomes "iPhone". Any
        /// other value, null included, falls through the switch and is returned unchanged, so an
        /// unknown code reaches the cell in its raw form.
        /// </summary>
        private string getDeviceType(AppleAccess appleAccess)
        {
            string deviceType = appleAccess.deviceType;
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

        private string getTitle()
        {
            return "Apple Access";
        }
        
        /// <summary>
        /// Switches on the mapped name from getDeviceType, not on the raw code, so these cases must
        /// change together with that mapping. An iPhone shows the OS string from the record, an
        /// Apple Watch always shows "iOS", and any other type gets an empty string.
        /// </summary>
        private string getOsInfo(AppleAccess appleAccess)
        {
            string deviceType = getDeviceType(appleAccess);
            
            string operatingSystemInformation = "";
            switch (deviceType)
            {
                case "iPhone":
                    operatingSystemInformation = appleAccess.operatingSystem;
                    break;
                case "Apple Watch":
                    operatingSystemInformation = "iOS";
                    break;
            }

            return operatingSystemInformation;
        }

        private string getAppPackageName(AppleAccess appleAccess)
        {
            return appleAccess.GetAppPackage().GetAppPackageName();
        }

        public string Text
        {
            get => text;
            set
            {
                text = value;
                NotifyPropertyChanged("Text");
            }
        }
        
        public string DeviceKey { get; }
        
        public string AppPackageName
        {
            get => appPackageName;
            set
            {
                appPackageName = value;
                NotifyPropertyChanged("AppPackageName");
            }
        }

        public bool CanTerminate
        {
            get => canTerminate;
            set
            {
                canTerminate = value;
                NotifyPropertyChanged("CanTerminate");
            }
        }

        public string UDID
        {
            get => udid;
            set
            {
                udid = value;
                NotifyPropertyChanged("UDID");
            }
        }

        public string UDIDCellText
        {
            get => udidCellText;
            set
            {
                udidCellText = value;
                NotifyPropertyChanged("UDIDCellText");
            }
        }

        public string OS
        {
            get => operatingSystem;
            set
            {
                operatingSystem = value;
                NotifyPropertyChanged("OS");
            }
        }

        public string DeviceIcon
        {
            get => deviceIcon;
            set
            {
                deviceIcon = value;
                NotifyPropertyChanged("DeviceIcon");
            }
        }

        public string DeviceType
        {
            get => deviceType;
            set
            {
                deviceType = value;
                NotifyPropertyChanged("DeviceType");
            }
        }

        public string LastUse
        {
            get => lastUse;
            set
            {
                lastUse = value;
                NotifyPropertyChanged("LastUse");
            }
        }

        /// <summary>
        /// Compares only the date part, so any time on the first day of year 1 gives the translated
        /// not-used text; this includes an unset default DateTime. Otherwise the result is the
        /// current culture's short date and short time, joined by one space.
        /// </summary>
        private static string formatDate(DateTime dateTime)
        {
            if (dateTime.Date == DateTime.MinValue.Date)
            {
                return TranslationData.APPLE_PASS_DATE_NOT_USE;
            }
            
            return dateTime.ToShortDateString() + " " + dateTime.ToShortTimeString();
        }
    }
}
