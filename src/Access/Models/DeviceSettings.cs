/*
 * Device settings received from the server: URLs, version strings, licence and beacon values, door
 * and leashing options, tap and proximity levels, and several feature switches. The JSON
 * constructor parses through the base class, which uses fieldMap to pair each upper-case server
 * key with a property. ServerUrl normalizes its value on assignment by adding an https scheme when
 * none is given. The remaining members are plain properties with no logic of their own.
 */
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
	public class DeviceSettings : BaseIdentity
	{
		private const string USER_ROLE_GENERAL = "GENERAL";
		private const string USER_ROLE_INSTALLER = "INSTALLER";
		private const string USER_ROLE_MONITORING = "MONITORING";
		private const string USER_ROLE_ADMIN = "ADMIN";
		private const string USER_ROLE_REPORTING = "REPORTING";
		private const string USER_ROLE_SUBADMIN = "SUBADMIN";
		private const string API_URL_API = "API_URL";
		private const string APP_VERSION_API = "APP_VERSION";
		private const string BACKGROUND_ACESS_FEEDBACK_API = "BACKGROUND_ACESS_FEEDBACK";
		private const string BEACON_UUID_API = "BEACON_UUID";
		private const string DEVICE_TOKEN_API = "DEVICE_TOKEN";
		private const string LEASHING_MODE_API = "LEASHING_MODE";
		private const string LEASHING_MODE_POWER_API = "LEASHING_MODE_POWER";
		private const string LICENSE_API = "LICENSE";
		private const string LOG_LEVEL_API = "LOG_LEVEL";
		private const string MULTI_REGION_API = "MULTI_REGION";
		private const string OPEN_AUTO_API = "OPEN_AUTO";
		private const string ORIENTATION_API = "ORIENTATION";
		private const string POWER_OPEN_API = "POWER_OPEN";
		private const string RECHECK_LICENSE_API = "RECHECK_LICENSE";
		private const string RECHECK_PRIVACY_POLICY_API = "RECHECK_PRIVACY_POLICY";
		private const string REOPEN_DOOR_API = "REOPEN_DOOR";
		private const string SERVER_URL_API = "SERVER_URL";
		private const string SHAKE_BACKGROUND_API = "SHAKE_BACKGROUND";
		private const string PROXIMITY_LEVEL_TO_AUTO_ACTIVATE_CREDENTIAL_API = "PROXIMITY_LEVEL_TO_AUTO_ACTIVATE_CREDENTIAL";
		private const string TAP_IN_API = "TAP_IN";
		private const string TAP_OUT_API = "TAP_OUT";
		private const string DEVELOPER_MODE_API = "DEVELOPER_MODE";
		private const string ENDPOINT_VERSION_API = "ENDPOINT_VERSION";
		private const string AUTO_START_WALLET_NEAR_SENSOR_API = "AUTO_START_WALLET_NEAR_SENSOR";
		private const string ADD_UNIVERSAL_CREDENTIAL_TO_WALLET_API = "ADD_UNIVERSAL_CREDENTIAL_TO_WALLET";
		private const string PASSCODE_ENABLED_API = "PASSCODE_ENABLE";

		public string ApiUrl { get; set; }

		public string AppVersion { get; set; }

		public int BackgroundAcessFeedback { get; set; }

		public string BeaconUUID { get; set; }

		public string DeviceToken { get; set; }

		public bool LeashingMode { get; set; }

		public long LeashingModePower { get; set; }

		public string License { get; set; }

		public int LogLevel { get; set; }

		public bool MultiRegion { get; set; }

		public bool OpenAuto { get; set; }

		public int Orientation { get; set; }

		public bool PowerOpen { get; set; }

		public long RecheckLicense { get; set; }

		public long RecheckPrivacyPolicy { get; set; }

		public double ReopenDoor { get; set; }

        private string serverUrl;

        public string ServerUrl
        {
            get{ return serverUrl; }
            set
            {
				serverUrl = value;
				if (!serverUrl.IsNullOrEmpty() && !serverUrl.StartsWith("https://"))
				{
					serverUrl = "https://" + serverUrl;
				}
			}
        }

		public bool ShakeBackground { get; set; }

		public int ProximityLevelToAutoActivateCredential { get; set; }

		public int TapIn { get; set; }

		public int TapOut { get; set; }

		/// <summary>
		/// Not listed in fieldMap, so no server key is paired with it here.
		/// </summary>
		public UserRole TutorialShowed { get; set; }

		public bool DeveloperMode { get; set; }

		public string EndpointVersion { get; set; }

		[JsonBoolean]
		public bool AutoStartBaseOnLocation { get; set; }

		[JsonBoolean]
		public bool EnableUniversalCredential { get; set; }
        
        /// <summary>
        /// A string, not a bool, so whatever text PASSCODE_ENABLE carries is kept as is.
        /// </summary>
        public string PasscodeEnable { get; set; }  

		/// <summary>
		/// Builds empty settings with no parsing, for code that fills the properties itself.
		/// </summary>
		public DeviceSettings()
		{
		}

		/// <summary>
		/// Fills the properties from the server JSON through the base Parse and this class's
		/// fieldMap.
		/// </summary>
		public DeviceSettings(JSONObject json)
		{
			Parse(json);
		}

		/// <summary>
		/// Three keys map to properties with different names: AUTO_START_WALLET_NEAR_SENSOR fills
		/// AutoStartBaseOnLocation, ADD_UNIVERSAL_CREDENTIAL_TO_WALLET fills
		/// EnableUniversalCredential, and PASSCODE_ENABLE fills PasscodeEnable. Keys whose spelling
		/// is kept here must equal the server's field names.
		/// </summary>
		protected override IDictionary<string, string> fieldMap()
		{
			IDictionary<string, string> keyMap = base.fieldMap();
			keyMap[API_URL_API] = nameof(ApiUrl);
			keyMap[APP_VERSION_API] = nameof(AppVersion);
			keyMap[BACKGROUND_ACESS_FEEDBACK_API] = nameof(BackgroundAcessFeedback);
			keyMap[BEACON_UUID_API] = nameof(BeaconUUID);
			keyMap[DEVICE_TOKEN_API] = nameof(DeviceToken);
			keyMap[LEASHING_MODE_API] = nameof(LeashingMode);
			keyMap[LEASHING_MODE_POWER_API] = nameof(LeashingModePower);
			keyMap[LICENSE_API] = nameof(License);
			keyMap[LOG_LEVEL_API] = nameof(LogLevel);
			keyMap[MULTI_REGION_API] = nameof(MultiRegion);
			keyMap[OPEN_AUTO_API] = nameof(OpenAuto);
			keyMap[ORIENTATION_API] = nameof(Orientation);
			keyMap[POWER_OPEN_API] = nameof(PowerOpen);
			keyMap[RECHECK_LICENSE_API] = nameof(RecheckLicense);
			keyMap[RECHECK_PRIVACY_POLICY_API] = nameof(RecheckPrivacyPolicy);
			keyMap[REOPEN_DOOR_API] = nameof(ReopenDoor);
			keyMap[SERVER_URL_API] = nameof(ServerUrl);
			keyMap[SHAKE_BACKGROUND_API] = nameof(ShakeBackground);
			keyMap[PROXIMITY_LEVEL_TO_AUTO_ACTIVATE_CREDENTIAL_API] = nameof(ProximityLevelToAutoActivateCredential);
			keyMap[TAP_IN_API] = nameof(TapIn);
			keyMap[TAP_OUT_API] = nameof(TapOut);
			keyMap[DEVELOPER_MODE_API] = nameof(DeveloperMode);
			keyMap[ENDPOINT_VERSION_API] = nameof(EndpointVersion);
			keyMap[AUTO_START_WALLET_NEAR_SENSOR_API] = nameof(AutoStartBaseOnLocation);
			keyMap[ADD_UNIVERSAL_CREDENTIAL_TO_WALLET_API] = nameof(EnableUniversalCredential);
			keyMap[PASSCODE_ENABLED_API] = nameof(PasscodeEnable);
			return keyMap;
		}
		
	}
}
