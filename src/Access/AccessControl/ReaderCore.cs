using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Cyteno.Core.JSON;
using Newtonsoft.Json.Linq;
using Platform;
using Configuration = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;
using Log = Cyteno.Core.Services.Log;

namespace AccessControl
{
	/// <summary>
	/// The reader SDK's core: its crash log and the management session's state.
	/// </summary>
	public static class Core
	{
		private static readonly ManagementRx managementRx = new ManagementRx ();

		public static void logCrashPacs (string message)
		{
			Log.Error (nameof (Core), message);
		}

		public static ManagementRx getManagementRx () => managementRx;
	}

	/// <summary>
	/// What the management session last read from a reader.
	/// </summary>
	public class ManagementRx
	{
		public IList<WifiSSIDModel> sessionListWifi { get; set; } = new List<WifiSSIDModel> ();
	}

	public static class CoreConstants
	{
		public const string WRITE_CONFIG_SUCCESS = "WRITE_CONFIG_SUCCESS";
		public const string ENABLE_SUCCESS = "ENABLE_SUCCESS";
		public const string lightLedSuccess = "LIGHT_LED_SUCCESS";

		/// <summary>
		/// The generic logo written to a reader; the app ships none, so there is nothing to
		/// download (null).
		/// </summary>
		public static string getGenericLogo () => null;
	}

	public static class SensorUtils
	{
		public const string DFU_ENABLE = "DFU_ENABLE";
		public const int NeedUpgradeYes = 1;
	}

	public static class StringUtils
	{
		public static bool isNullOrEmpty (string value) => string.IsNullOrEmpty (value);

		/// <summary>
		/// The DFU status as "action:status", base64 encoded.
		/// </summary>
		public static string getBase64DfuStatus (string action, string status)
		{
			return Convert.ToBase64String (System.Text.Encoding.UTF8.GetBytes (action + ":" + status));
		}
	}

	/// <summary>
	/// The scanning side of the reader SDK: one scan (or a command that must not run beside a
	/// scan) at a time.
	/// </summary>
	public static class ReaderUtils
	{
		private static readonly SemaphoreSlim scanning = new SemaphoreSlim (1, 1);

		/// <summary>
		/// Waits until no scan runs and holds the scanning lock until the result is disposed.
		/// </summary>
		public static async Task<IDisposable> scanningBusy ()
		{
			await scanning.WaitAsync ();
			return new Releaser ();
		}

		/// <summary>
		/// Whether a scan runs now; with stopScan, a running scan (the BLE scanning of the app)
		/// is stopped first.
		/// </summary>
		public static async Task<bool> getCameraScanStatus (bool stopScan)
		{
			if (stopScan) {
				await AppManager.GetInstance ().TurnScanningAndBeaconOff ();
			}
			return scanning.CurrentCount == 0;
		}

		class Releaser : IDisposable
		{
			public void Dispose () => scanning.Release ();
		}
	}

	/// <summary>
	/// The readers found by the scan, looped over by RSSI.
	/// </summary>
	public static class Directory
	{
		private static readonly SensorLoop loop = new SensorLoop ();

		public static SensorLoop loopSensorForRssi () => loop;
	}

	public class SensorLoop
	{
		public bool saveConfigSuccess { get; private set; }

		public void setSaveConfigSuccessStatus (bool status) => saveConfigSuccess = status;
	}

	public enum StartConfigStatusGlobalType
	{
		start,
		success,
		cancel,
		fail
	}

	/// <summary>
	/// The status of saving a sensor profile's configuration to a reader, by sensor profile, for
	/// whoever follows it.
	/// </summary>
	public static class StartConfigStatusGlobal
	{
		public static event Action<long, StartConfigStatusGlobalType> statusChanged;

		private static readonly IDictionary<long, StartConfigStatusGlobalType> statuses = new Dictionary<long, StartConfigStatusGlobalType> ();

		public static void onFollowSaveConfigHasUpdate (long sensorProfileId, StartConfigStatusGlobalType type)
		{
			statuses[sensorProfileId] = type;
			statusChanged?.Invoke (sensorProfileId, type);
		}

		public static StartConfigStatusGlobalType? getStatus (long sensorProfileId)
		{
			return statuses.TryGetValue (sensorProfileId, out var type) ? type : (StartConfigStatusGlobalType?)null;
		}
	}

	/// <summary>
	/// A firmware update (DFU) session with one reader.
	/// </summary>
	public class DfuContext
	{
		private readonly Reader sensor;

		public DfuContext (Reader sensor)
		{
			this.sensor = sensor;
		}

		public Task<PelririoTransportContext<Nothing>> enableDFU ()
		{
			return ManagerRegistry.Readers.EnableDFU (sensor);
		}
	}

	/// <summary>
	/// The outcomes ReaderService gives for reader transport calls.
	/// </summary>
	public static class PelririoTransport
	{
		public class ConfigResult
		{
			public static PelririoTransportContext<ConfigResultCode> notImplement => new PelririoTransportContext<ConfigResultCode> (false, ConfigResultCode.RESULT_CODE_NOT_ACTION);

			private readonly string status;

			private ConfigResult (string status)
			{
				this.status = status;
			}

			public static ConfigResult success (string status) => new ConfigResult (status);

			/// <summary>
			/// The successful outcome for the reader, with the status as its response.
			/// </summary>
			public PelririoTransportContext<Nothing> fill (Reader sensor)
			{
				return new PelririoTransportContext<Nothing> (true) {
					transportConfigs = sensor,
					response = status == null ? null : Convert.FromBase64String (status)
				};
			}
		}

		public class ReadConfigResult
		{
			public PelririoTransportContext<Nothing> supportCommand { get; private set; }
			public PelririoTransportContext<Configuration> configuration { get; private set; }

			public static ReadConfigResult success (PelririoTransportContext<Nothing> supportCommand) => new ReadConfigResult { supportCommand = supportCommand };

			public static ReadConfigResult success (PelririoTransportContext<Configuration> configuration) => new ReadConfigResult { configuration = configuration };
		}
	}

	/// <summary>
	/// A Bluetooth exchange with a reader that got no answer in time.
	/// </summary>
	public class BleTimeoutException : Exception
	{
		public BleTimeoutException (string message) : base (message)
		{
		}
	}

	public class JSON
	{
		private static readonly JSON singleton = new JSON ();

		public static JSON instance () => singleton;

		/// <summary>
		/// The element under key in the JSON text (null when the text has none).
		/// </summary>
		public JToken readJsonElement (string key, string json)
		{
			return JObject.Parse (json)[key];
		}
	}

	public static class JArrayExtension
	{
		public static bool isValid (JArray array) => array != null && array.Count > 0;
	}

	/// <summary>
	/// A model parsed from its JSON text.
	/// </summary>
	public class Jsonable
	{
		private readonly string json;

		private Jsonable (string json)
		{
			this.json = json;
		}

		public static Jsonable parse (string json) => new Jsonable (json);

		public static implicit operator SensorProfile (Jsonable value) => value?.json == null ? null : new SensorProfile (new JSONObject (value.json));
	}

	/// <summary>
	/// Exchanges data with a reader under its AES key over the reader's framing exchanger.
	/// </summary>
	public class PelririoAesExchanger : IPelririoAesExchanger
	{
		public Reader sensor { get; }
		public string aesKey { get; }

		public PelririoAesExchanger (Reader sensor, string aesKey)
		{
			this.sensor = sensor;
			this.aesKey = aesKey;
		}

		public global::App.Bluetooth.FramingExchanger exchanger => sensor.getFramingExchanger ();
	}
}
