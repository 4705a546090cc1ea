using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Newtonsoft.Json;
using Platform;

namespace AccessControl
{
	/// <summary>
	/// The server calls of the reader SDK, handed on to ReaderManager (whose App/Auth clients make
	/// them); the profiles fetched become the local sets that SensorProfile.all and
	/// WifiProfileModel.findAll read.
	/// </summary>
	public class RestApi
	{
		/// <summary>
		/// Asks the server for the reader's OTP PIN (userId -1: as the active user); ReaderManager
		/// stores the PIN on the reader.
		/// </summary>
		public async Task<OtpPinResult> getOtpPin (long sensorId, long userId)
		{
			var reader = await ManagerRegistry.Readers.RequestOtpPin (sensorId, userId);
			return new OtpPinResult (reader);
		}

		public static Task<long> getCardSystemDeviceNumber (long cardSystemKey)
		{
			return ManagerRegistry.Readers.GenerateDeviceNumber (ManagerRegistry.Users.GetActiveUser (), cardSystemKey);
		}

		/// <summary>
		/// The transport key of the request's reader; the key's program time is the server time
		/// at which it was handed out.
		/// </summary>
		public static async Task<TransportKeyResponse> createTransportKeyV2 (LfRequestContext lfContext)
		{
			var reader = lfContext.sensor as Reader;
			var key = reader == null ? null : await ReaderManagerHelper.GetTransportKeyWithoutLength (reader);
			if (string.IsNullOrEmpty (key)) {
				return new TransportKeyResponse ();
			}
			var programTime = await ManagerRegistry.Readers.FetchServerTime ();
			return new TransportKeyResponse { transportKey = new TransportKey { key = key, readerDto = new ReaderDto { programTime = programTime } } };
		}

		public static async Task<SensorProfileResult> findSensorProfile (long sensorProfileKey)
		{
			var profile = await ManagerRegistry.Readers.GetSensorProfileByKey (ManagerRegistry.Users.GetActiveUser (), sensorProfileKey);
			if (profile != null) {
				SensorProfile.keep (profile);
			}
			return new SensorProfileResult (profile);
		}

		public static async Task getAllSensorProfile (string filterBuilder)
		{
			SensorProfile.keepAll (await ManagerRegistry.Readers.GetSensorProfilesPaging (ManagerRegistry.Users.GetActiveUser (), filterBuilder));
		}

		public static async Task getAllWifiProfile (string filterPaging)
		{
			WifiProfileModel.keepAll (await ManagerRegistry.Readers.GetWifiProfilesPaging (filterPaging));
		}
	}

	public class OtpPinResult
	{
		private readonly Reader reader;

		public OtpPinResult (Reader reader)
		{
			this.reader = reader;
		}

		public bool isSuccess () => !string.IsNullOrEmpty (reader?.otpPin);

		public OtpDisplayType displayMode => reader?.OtpDisplayType ?? OtpDisplayType.power_up_led;
	}

	public class ReaderDto
	{
		public long programTime { get; set; }
	}

	public class TransportKey
	{
		public string key { get; set; }
		public ReaderDto readerDto { get; set; }
	}

	public class TransportKeyResponse
	{
		public TransportKey transportKey { get; set; }
	}

	public class SensorProfileDto
	{
		public SensorProfile sensorProfile { get; set; }
	}

	/// <summary>
	/// A sensor profile as the server answered it, with its JSON under SensorProfile.KEY_CARD_SYSTEM.
	/// </summary>
	public class SensorProfileResult
	{
		public SensorProfileDto sensorProfile { get; }

		public SensorProfileResult (SensorProfile profile)
		{
			sensorProfile = new SensorProfileDto { sensorProfile = profile };
		}

		public JsonData getJsonData ()
		{
			var data = new Dictionary<string, string> ();
			data[SensorProfile.KEY_CARD_SYSTEM] = sensorProfile.sensorProfile == null ? null : JsonConvert.SerializeObject (sensorProfile.sensorProfile);
			return new JsonData (data);
		}
	}

	public class JsonData
	{
		private readonly IDictionary<string, string> values;

		public JsonData (IDictionary<string, string> values)
		{
			this.values = values;
		}

		public string getValue (string key) => values.TryGetValue (key, out var value) ? value : null;
	}
}
