/*
 * Implements the reader-side queries and the profile and template fetches of ReaderManager. Reader
 * queries send an ApduCmd through doGetInfo over an LfRequestContext, and doGetInfoContext adds a
 * success flag to the protobuf-decoded reply. Wi-Fi and sensor profiles, templates and device
 * numbers come from the preferences service of the main auth client; most of these methods first
 * require a user and a company and throw ArgumentNullException without them. Reader lists for
 * installation are built from the assigned readers of the Pelririo engine's devices. The rest
 * covers silent mode, device ids, transport keys, gen-auth reports and the reset sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Card;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using com.cyrodor.wallet.authV2.Models;
using AccessUtilities;
using static com.cyrodor.Access.BL.Managers.Helper.OpenDoorRequestHelper;
using Cyteno.Core.JSON;
using static com.cyrodor.Access.BL.Managers.Helper.ReaderManagerHelper;
using Cyteno.Core.Extensions;
using SensorConfiguration = com.cyrodor.Access.BL.Managers.SensorConfiguration;
using AccessControl;
using Platform;
using com.cyrodor.Access.BL.Services;
using Cyteno.Core.Services;
using com.cyrodor.Access.BL.Models;
using Configuration = com.cyrodor.Access.Models.Configuration;
using CardType = Cyrodor.ZalleRix.CardSimLib.Card.CardType;
using ProtoBuf;

namespace com.cyrodor.Access.BL.Managers
{
	// Represent a ReaderManager class in charge of interpreting and executing the user command. (For example, add, remove, reset a sensor status or GW status)
	public partial class ReaderManager : BaseParentGenericManager<Reader, ChildStore<Reader>>
	{
		/// <summary>
		/// Gets the sam detail.
		/// </summary>
		/// <returns>The sam detail.</returns>
		/// <param name="lfContext">Context.</param>
		public async Task<SamDetail> GetSamDetail(Reader reader, LfRequestContext lfContext)
		{
			var result = new SamDetail();
			try
			{
				// Pelririo BL readers are not queried. Both they and failed queries end up with an
				// empty SamDetail, which is always stored on the reader.
				if (reader.IsPelririoBl() == false)
				{
					result = await doGetInfo<SamDetail>(lfContext, ApduCmd.GetSamDetail, null);
				}
			}
			catch (Exception e)
			{
				Log.Exception(TAG, "GetSamDetail", e);
			}
			// The SamDetail is replaced on every call, so a failed or skipped query overwrites an
			// earlier detail with an empty one.
			reader.SamDetail = result;
			return result;
		}

		/// <summary>
		/// Firmware rule: the main Wi-Fi build number must be at least 6. With no Wi-Fi version the
		/// number is null, and the lifted comparison null &gt;= 6 is false. Build 5 gives false and
		/// build 6 gives true.
		/// </summary>
		private bool isSupportSsidFactoryConfig(Reader reader)
		{
			int? firmwareNumber = (int?)reader.getMainWifiVersion()?.buildNumber;
			int supportedMin = 6;
			return firmwareNumber >= supportedMin;
		}

		/// <summary>
		/// Judges from a reply already read rather than from the firmware build; a null config
		/// counts as unsupported.
		/// </summary>
		private bool isSupportSsidFactoryConfig(FactoryConfig factoryConfig)
		{
			// A factory config that holds the device id or the Wi-Fi MAC carries the factory
			// SSID data.
			return factoryConfig != null && (factoryConfig.ShouldSerializedeviceId() || factoryConfig.ShouldSerializewifiMacAddress());
		}

		/// <summary>
		/// Like doGetInfo, but keeps whether the reader answered: isSuccess with the parsed
		/// answer, or false with an empty T.
		/// </summary>
		async Task<PelririoTransportContext<T>> doGetInfoContext<T>(LfRequestContext lfContext, ApduCmd cmd) where T : ProtoBuf.IExtensible, new()
		{
			// The raw overload returns isSuccess plus the reply bytes. Only on success are the
			// bytes decoded as protobuf T; on failure a fresh T stands in.
			var context = await doGetInfo(cmd, lfContext);
			var data = context.isSuccess ? Serializer.Deserialize<T>(new System.IO.MemoryStream(context.data)) : new T();
			return new PelririoTransportContext<T>(context.isSuccess, data: data);
		}

		public async Task<ConfigSupportTags> GetWifiConfigSupportTags(Reader reader, LfRequestContext lfContext)
		{
			try
			{
				LogInfo("GetWifiConfigSupportTags() begin");
				var result = await doGetInfo<ConfigSupportTags>(lfContext, ApduCmd.GetConfigSupport, null);
				// The V2 flag comes only from whether the one-command Wi-Fi config read succeeds.
				// The reply itself is discarded and replaces whatever the tags reply said.
				result.supportWifiAppConfigV2 = (await doGetInfo(ApduCmd.GetOneCmdWifiSensorConfig, lfContext)).isSuccess;
				var possibleSsidFactoryConfig = isSupportSsidFactoryConfig(reader);

				var factoryConfig = await doGetInfoContext<FactoryConfig>(lfContext, ApduCmd.GetFactoryConfig);
				// The SSID flag is only changed when the factory read succeeded or the firmware
				// allows it; otherwise it keeps the value from the tags reply. For example, build
				// 7 gives true, and build 4 with a successful read holding a Wi-Fi MAC also gives
				// true. Build 4 with a failed read leaves the flag untouched.
				if (factoryConfig.isSuccess || possibleSsidFactoryConfig)
				{
					result.supportSsidFactoryConfig = possibleSsidFactoryConfig || isSupportSsidFactoryConfig(factoryConfig.data);
				}
				LogInfo("GetWifiConfigSupportTags() end");
				return result;
			}
			catch (Exception e)
			{
				// An exception at any step discards the partial result and reports both flags as
				// false.
				Log.Exception(TAG, "GetWifi Config Support Tags", e);
				return new ConfigSupportTags()
				{
					supportSsidFactoryConfig = false,
					supportWifiAppConfigV2 = false
				};
			}
		}

		public async Task<WifiAppConfig> GetWifiOneCommandInfo(LfRequestContext lfContext)
		{
			return await doGetInfo<WifiAppConfig>(lfContext, ApduCmd.GetOneCmdWifiSensorConfig, null);
		}

		public async Task<IList<WifiProfileModel>> GetWifiProfiles(CancellationToken cancellationToken = default(CancellationToken))
		{
			User user = ManagerRegistry.Users.GetActiveUser();

			Company company = user == null ? null : ManagerRegistry.Companies.Get(user.CompanyID);

			// Both the active user and the active company are required before the profiles are
			// fetched.
			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			// An empty list is treated as an error here, unlike in the paging variant, which
			// accepts it.
			IList<WifiProfileModel> profiles = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.FetchWifiProfiles(user, cancellationToken);

			if (profiles == null || profiles.Count == 0)
			{
				throw new ArgumentNullException("No wifi profiles");
			}

			return profiles;
		}

		public async Task<IList<WifiProfileModel>> GetWifiProfilesPaging(string filterPaging, CancellationToken cancellationToken = default(CancellationToken))
		{
			User user = ManagerRegistry.Users.GetActiveUser();

			Company company = user == null ? null : ManagerRegistry.Companies.Get(user.CompanyID);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			IList<WifiProfileModel> profiles = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.FetchWifiProfilesPaging(user, filterPaging, cancellationToken);

			// Only null is rejected, so an empty page is returned to the caller as is.
			if (profiles == null)
			{
				throw new ArgumentNullException("No wifi profiles");
			}

			return profiles;
		}

		public async Task<WifiProfileModel> GetWifiProfileByKey(long wifiProfileKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			User user = ManagerRegistry.Users.GetActiveUser();

			Company company = user == null ? null : ManagerRegistry.Companies.Get(user.CompanyID);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			// No null check follows, so a missing profile comes back as whatever the fetch
			// returns.
			WifiProfileModel wpModel = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.FetchWifiProfileByKey(user, wifiProfileKey, cancellationToken);

			return wpModel;
		}

		public async Task<IList<SensorProfile>> GetSensorProfiles(User user, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Unlike the Wi-Fi methods, the user is passed in rather than taken from the active
			// session.
			Company company = user == null ? null : ManagerRegistry.Companies.Get(user.CompanyID);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			IList<SensorProfile> profiles = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.FetchSensorProfiles(user, cancellationToken);

			if (profiles == null || profiles.Count == 0)
			{
				throw new ArgumentNullException("No sensor profiles");
			}

			return profiles;
		}

		public async Task<SensorProfile> GetSensorProfileByKey(User user, long sensorProfileKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			Company company = user == null ? null : ManagerRegistry.Companies.Get(user.CompanyID);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			SensorProfile wpModel = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.GetSensorProfileByKey(user, sensorProfileKey, cancellationToken);

			return wpModel;
		}

		public async Task<IList<SensorProfile>> GetSensorProfilesPaging(User user, string filterPaging, CancellationToken cancellationToken = default(CancellationToken))
		{
			Company company = user == null ? null : ManagerRegistry.Companies.Get(user.CompanyID);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			IList<SensorProfile> profiles = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.FetchSensorProfilesPaging(user, filterPaging, cancellationToken);

			if (profiles == null)
			{
				throw new ArgumentNullException("No sensor profiles");
			}

			return profiles;
		}

		public async Task<SensorProfile> GetAppliedProfileForSensor(User user, string sensorSerial, CancellationToken cancellationToken = default(CancellationToken))
		{
			// No user or company check is made here; the user goes to the service as given.
			return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.FetchAppliedProfileForSensor(user, sensorSerial, cancellationToken);
		}

		public async Task<IList<SensorTemplate>> GetSensorTemplates(User user = null, int startIndex = 0, int limit = 500, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The company is resolved through the profile store by account, user and company id. A
			// null user or an unknown company yields an empty list instead of an exception.
			Company company = user == null ? null : await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().Get(user.AccountID, user.ID, user.CompanyID, cancellationToken);

			if (company == null)
			{
				return new List<SensorTemplate>();
			}

			// The template list is built anew on every call, so pages are never appended to
			// results from an earlier call.
			List<SensorTemplate> sensorTemplates = new List<SensorTemplate>();

			// A limit of 1000 or more is fetched in pages of 100; smaller limits are fetched in
			// one page of that size. For example, limit 500 makes one request and stops once 500
			// rows are requested. Limit 1000 makes up to ten requests, with startIndex moving 0,
			// 100, 200 and so on.
			int newLimit = limit >= 1000 ? 100 : limit;

			int retrieveCount = 0;

			do
			{
				// retrieveCount counts rows requested, not rows received. The loop ends on an
				// empty page, on a page shorter than asked (the server has no more rows), or once
				// requested rows reach limit.
				retrieveCount = newLimit + retrieveCount;
				IList<SensorTemplate> templateList = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
					.FetchSensorTemplates(user, startIndex, newLimit, cancellationToken: cancellationToken);

				if (templateList != null && templateList.Count > 0)
				{
					sensorTemplates.AddRange(templateList);

					if (templateList.Count < newLimit)
					{
						break;
					}
				}
				else
				{
					break;
				}
				// The offset only advances after a full page, because a short or empty page has
				// already ended the loop.
				startIndex += newLimit;
			} while (retrieveCount < limit);

			return sensorTemplates;
		}

		public async Task<long> GenerateDeviceNumber(User user, long cardSystemKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
				.GenerateDeviceNumber(user, cardSystemKey, cancellationToken);
		}

		/// <summary>
		/// Gets Firmware version of reader
		/// </summary>
		/// <returns>result</returns>
		/// <param name="lfContext">Context.</param>
		public async Task<HidReaderVersion> GetHidReaderVersion(LfRequestContext lfContext)
		{
			return await doGetInfo<HidReaderVersion>(lfContext, ApduCmd.GetHidReaderVersion, null);
		}

		public async Task<FactoryConfig> GetFactoryConfig(Reader reader, LfRequestContext lfContext)
		{
			var possibleSsidFactoryConfig = isSupportSsidFactoryConfig(reader);
			var factoryConfig = await doGetInfoContext<FactoryConfig>(lfContext, ApduCmd.GetFactoryConfig);
			// The exception is thrown only when the read failed and the firmware build is below 6.
			// A supporting firmware with a failed read returns the empty FactoryConfig that
			// doGetInfoContext made.
			if (!(factoryConfig.isSuccess || possibleSsidFactoryConfig))
			{
				throw new NotSupportSsidFactoryConfigException();
			}
			return factoryConfig.data;
		}

		public async Task<string> GetMaccAddr(LfRequestContext lfContext, int failedAttempts = -1)
		{

			LogInfo(string.Format("{0} GetMAccAddr. FailedAttempts: [{1}]", TAG, failedAttempts));
			// The caller gets an empty string when the reader sends no bytes; failedAttempts is
			// only logged.
			string macAddress = "";
			var macResponse = await doGetInfo(ApduCmd.GetMACAddress, lfContext);

			if (macResponse.data == null || macResponse.data.Length == 0)
			{
				this.LogInfo("not data returned for mac address");
				return macAddress;
			}
			LogInfo(string.Format("{0} GetMAccAddr. result [{1}]", TAG, HexConverter.BytesAsHEX(macResponse.data)));
			Mac maccResult = Serializer.Deserialize<Mac>(new System.IO.MemoryStream(macResponse.data));

			// The dash separators of the hex text become colons to form the MAC string.
			macAddress = HexConverter.BytesAsHEX(maccResult?.MacAddr).Replace("-", ":");

			LogInfo(string.Format("{0} GetMAccAddr. response = {1}", TAG, macAddress));

			return macAddress;
		}

		/// <summary>
		/// Gets the hex name for BLE store friendlyName
		/// </summary>
		/// <returns>The hex name.</returns>
		/// <param name="name">Name.</param>
		public string GetHexName(string name)
		{
			// Names are cut to 20 characters. The hex result is the 16-bit length followed by the
			// name's hex, so "Front Door" is prefixed with a length of 10.
			if (name.Length > 20)
			{
				name = name.Substring(0, 20);
			}
			return HexConverter.int16AsHEX((UInt16)name.Length) + HexConverter.BytesAsHEX(name);
		}


		/// <summary>
		/// Gets the list of Installation Reader
		/// </summary>
		/// <returns>The installing readers.</returns>
		public async Task<IList<Reader>> GetInstallingReaders()
		{
			var readersToConfigure = new List<Reader>();
			// Select is deferred, so each Where below enumerates the device list again and maps it
			// anew.
			IEnumerable<Reader> sabres = SessionState.GetInstance().GetPelririoEngine().GetDevices()
													.Select((x) => { return x.AssignedReader; });

			// Readers whose serial is empty or all zeros count as blank and are always offered for
			// installation.
			readersToConfigure.AddRange(sabres.Where(r => r.Serial.IsNullOrEmpty() || r.Serial.Equals("0000000000000000")));

			User user = ManagerRegistry.Users.GetActiveUser();
			// With no active user the method returns null, dropping the blank readers already
			// collected.
			if (user == null)
			{
				return null;
			}

			List<CardSystem> credentialList = new List<CardSystem>();
			credentialList.AddRange(await ManagerRegistry.CardSystems.ListByCompanyAsync(user.CompanyID));
			IEnumerable<CardSystem> universals = ManagerRegistry.CardSystems.getUniversals();
			credentialList.AddRange(universals);

			// Adds readers whose CardSystemID matches one of the company's card systems or a
			// universal one.
			readersToConfigure.AddRange(sabres.Where(s => credentialList.Any(p => p.ID == s.CardSystemID)));

			//map isUniversalSensor
			var universalIds = universals.Select(arg => arg.ID);
			// Universality is read from CardSystemIdFromSerial, not CardSystemID, so it follows
			// the serial the reader carries.
			readersToConfigure.ForEach(arg => arg.IsUniversalSensor = universalIds.Contains(arg.CardSystemIdFromSerial));
			LogInfo($"GetInstallingReaders() - {readersToConfigure.Count}");
			return readersToConfigure;
		}

		public IList<Reader> GetBlankReaders()
		{
			var readersToConfigure = new List<Reader>();
			IEnumerable<Reader> sabres = SessionState.GetInstance().GetPelririoEngine().GetDevices()
													.Select((x) => { return x.AssignedReader; });

			readersToConfigure.AddRange(sabres.Where(r => r.Serial.IsNullOrEmpty() || r.Serial.Equals("0000000000000000")));

			return readersToConfigure;
		}

		public IList<Reader> GetBlankOrUniversalReaders(Int64 universalCardSystemID)
		{
			var readersToConfigure = new List<Reader>();
			IEnumerable<Reader> sabres = SessionState.GetInstance().GetPelririoEngine().GetDevices()
													.Select((x) => { return x.AssignedReader; });

			// Besides blank readers, this adds readers on the given universal card system that
			// have no normal config. A universalCardSystemID of zero or below turns that part off.
			readersToConfigure.AddRange(sabres.Where(r => r.Serial.IsNullOrEmpty() || r.Serial.Equals("0000000000000000") || (universalCardSystemID > 0 && r.CardSystemIdFromSerial == universalCardSystemID && r.HasNormalConfig == false)));

			return readersToConfigure;
		}

		public async Task<IList<Reader>> GetExtenderReaders(Reader reader)
		{
			// A null result from GetInstallingReaders, when there is no active user, is passed
			// straight through.
			IList<Reader> readersToConfigure = await GetInstallingReaders();

			if (readersToConfigure != null && readersToConfigure.Count() > 0)
			{
				// The given reader is removed first, then all-zero serials are dropped. Readers
				// with a null or empty serial remain.
				readersToConfigure.Remove(reader);

				readersToConfigure = readersToConfigure.Where(r => string.Equals(r.Serial, "0000000000000000") == false).ToList();
			}

			return readersToConfigure;
		}

		public string getOpenRequest(BuildingAccess ba, Reader reader = null, long timestamp = 0)
		{
			// The timestamp only controls the debug logging; the request is built for any value.
			if (timestamp >= 0)
			{
				logger.Debug("getOpenRequest: formatType: " + ba.GetFormatType());
				logger.Debug(string.Format("getOpenRequest: reader chip type: {0}", reader.GetChipType()));
			}
			return Helper.OpenDoorRequestHelper.Build(ba, reader, timestamp);
		}

		public Task<IList<int>> GetSampleRSSI(Reader reader, TimeSpan delayTime)
		{
			return SessionState.GetInstance().GetPelririoEngine().GetSampleRSSI(reader, delayTime);
		}

		public async Task UpdateSilentMode(ResponseUIType response, uint major, uint minor, string identifier = "")
		{
			// For the help sensor serial, compared case-insensitively, the server update is
			// skipped and only the local response mode changes.
			if (!string.Equals(identifier, SensorConfiguration.SensorConfiguration.HELP_SENSOR_SERIAL, StringComparison.OrdinalIgnoreCase))
			{
				// If there is no card system for major, the card system with id 0 is used. If
				// neither exists, nothing is updated.
				var passingCardSystem = (await ManagerRegistry.CardSystems.GetAsync(major)) ?? (await ManagerRegistry.CardSystems.GetAsync(0));
				if (passingCardSystem == null)
				{
					throw new Exception("Cannot found any card system to update configuration time");
				}

				var keyPairList = new List<KeyValuePair<int, string>>();
				// The server receives a single CONFIG_MODE entry holding the text form of the
				// response.
				keyPairList.Add(new KeyValuePair<int, string>(Reader.CONFIG_MODE, Helper.ReaderManagerHelper.getResponse(response)));
				await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences()
					.SetReaderConfiguration(ManagerRegistry.Users.GetActiveUser(), major.ToString(), minor.ToString(), passingCardSystem.ID,
						keyPairList, identifier);
			}
			// The local update runs only after the server call succeeded, because an exception
			// from that call ends the method first.
			UpdateResponseMode(response, major, minor, identifier);
		}

		public async Task UpdateDeviceID(string deviceID, UInt16 major, UInt16 minor)
		{
			// A zero major or minor cannot form a reader id, so the call does nothing.
			if (major == 0 || minor == 0) { return; }
			long readerId = Reader.generateReaderID(major, minor);
			var reader = ManagerRegistry.Readers.Get(readerId);
			// An existing device id is never overwritten; only a reader with no id yet takes the
			// new one.
			if (reader != null && string.IsNullOrEmpty(reader.DeviceId))
			{
				reader.DeviceId = deviceID;
				await ManagerRegistry.Readers.Set(reader);
			}
		}

		public string GetTransportKey(uint major, uint minor)
		{
			// Stays empty when both major and minor are zero or when no card system exists for
			// major.
			string res = ""; // transportKey

			/* Process for get transport key */
			if (major != 0 || minor != 0)
			{
				logger.Debug("-----------------");
				var cardSystem = ManagerRegistry.CardSystems.Get(major);
				logger.Debug($"Got card system: {major}");
				if (cardSystem != null)
				{
					SerialParser sensorSerialParser = new SerialParser((Int32)major, (Int32)minor);
					// The key is derived from the card system's AES key and the manufacture data
					// id parsed from the major/minor pair.
					res = ReaderManagerHelper.getTransportKey(cardSystem.AesKey, sensorSerialParser.ManufactureDataID);
				}
			}
			Log.Privacy(TAG, $"Got card system: key return = {res}");
			return res;
		}

		public void PerformReadersChanged(SensorChangeInfo info)
		{
			// Does nothing when no handler is subscribed.
			ReadersChanged?.Invoke(info);
		}

		void onGenAuthEvent(byte keyType, byte type, BuildingAccess ba, Reader reader, Action<AccessReportInfo> onSendAccessReport = null)
		{
			LogInfo($"onGenAuthEvent ()");
			var result = new JSONObject();
			// The JSON holds the mapped auth type and key type and is used both as the report
			// payload and for the log handler.
			result.Put(GEN_AUTH_TYPE, getType(type));
			result.Put(GEN_AUTH_KEY_TYPE, getKeyType(keyType));
			var _obj = result.ToString();
			if (onSendAccessReport != null)
			{
				// Only the report is optional; onLogHandle runs either way.
				onSendAccessReport(new AccessReportInfo(true, _obj, ACTION_COMPUTER_LOGIN, keyType, _obj));
			}
			LogInfo($"onGenAuthEvent () {_obj}");
			onLogHandle(_obj, ba);
		}

		void onGenAuthEventWin(byte keyType, byte type, BuildingAccess ba, Reader reader, Action<AccessReportInfo> onSendAccessReport = null)
		{
			LogInfo($"onGenAuthEventWin ()");
			var result = new JSONObject();
			result.Put(GEN_AUTH_TYPE_WIN, getTypeWin(type));
			result.Put(GEN_AUTH_KEY_TYPE_WIN, getKeyTypeWin(keyType));
			var _obj = result.ToString();
			if (onSendAccessReport != null)
			{
				// Here the fourth argument is the auth type, where onGenAuthEvent passes the key
				// type.
				onSendAccessReport(new AccessReportInfo(true, _obj, ACTION_WINDOW_HELLO, type, _obj));
			}
			LogInfo($"onGenAuthEventWin () {_obj}");
			onLogHandle(_obj, ba);
		}

		private async Task<byte[]> readData(byte[] readCommand, byte[] encrypt)
		{
			// The sensor light bytes of the synced result are what callers receive.
			// The same read as CreateDEK: the reader's answer bytes for the read command.
			byte[] readResult = await CreateDEK(readCommand, encrypt);

			logger.Debug("readData() - End");
			return readResult;
		}

		/// <summary>
		/// Common reset. It will send reset command first, if command not support,
		/// And then send new-reader command.
		/// </summary>
		/// <param name="handleState">Handle state.</param>
		public async Task<PelririoTransportContext<ConfigResult>> Reset(Reader reader, Action<PelririoConfigContext> handleState, CancellationToken cancellationToken)
		{
			LogInfo($"Reset()");

			PelririoTransportContext<ConfigResult> context = PelririoTransportContext<ConfigResult>.dummy();

			// The reset flag is set and the support tags are cleared before any command is sent,
			// so they stay this way even if both attempts fail.
			reader.IsReset = true;

			//Reset set the ConfigSupportTag to null
			reader.ConfigSupportTag = null;

			//Will Try reset,
			context = await ConfigSecure(reader, handleState, SensorConfiguration.ReaderConfigType.ResetStock, SensorConfiguration.ReaderConfigType.Unknow, cancellationToken);

			// NewReader is sent only when the reader says it does not support ResetStock; any
			// other outcome of the first attempt is returned as is.
			if (context.getData().IsNotSupportResetStock())
			{
				//and do new-reader
				context = await ConfigSecure(reader, handleState, SensorConfiguration.ReaderConfigType.NewReader, SensorConfiguration.ReaderConfigType.Unknow, cancellationToken);
			}
			return context;
		}

		bool isSupportProtoDeserialize(Reader reader, LfRequestContext lfContext)
		{
			// Proto replies are expected from SafeProx cards or from readers that support auth
			// command V2.
			return lfContext.cardType == EnumMapper.map(CardType.SafeProx) || reader.IsSupportAuthCommandV2();
		}

		async Task<AuthenticationResult> sendLF(Reader reader, BuildingAccess buildingAccess, byte[] request, LfRequestContext lfContext)
		{
			// The request goes to the reader as one LF command, and the status word it answers
			// decides the open result.
			var context = await ReaderSessionHelper.SendLFCommand(lfContext, HexConverter.ToHex(request));
			// Success requires both the success flag and no error. The response size is the reply
			// length, or 0 when there is no data.
			var openResult = context.isSuccess && context.Error == null ? OpenResult.Success : OpenResult.Fail;
			return new AuthenticationResult(new OpenDoorResult(openResult, reader.GetName()), reader)
			{
				BuildingAccess = buildingAccess,
				ReponseBytesSize = context.data?.Length ?? 0
			};
		}
	}
}
