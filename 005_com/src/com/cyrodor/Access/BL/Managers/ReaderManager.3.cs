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
			reader.SamDetail = result;
			return result;
		}

		private bool isSupportSsidFactoryConfig(Reader reader)
		{
			int? firmwareNumber = reader.WifiFirmware?.GetFirmwareNumber();
			int supportedMin = 6;
			// A reader with no Wi-Fi firmware gives null, and a lifted comparison with null is
			// false. Firmware 5 gives false and 6 gives true.
			return firmwareNumber >= supportedMin;
		}

		public async Task<ConfigSupportTags> GetWifiConfigSupportTags(Reader reader, LfRequestContext lfContext)
		{
			try
			{
				LogInfo("GetWifiConfigSupportTags() begin");
				var result = await doGetInfo<ConfigSupportTags>(lfContext, ApduCmd.GetConfigSupport, null);
				// V2 one-command support is inferred purely from whether the query succeeds.
				result.supportWifiAppConfigV2 = doGetInfo<WifiAppConfig>(lfContext, ApduCmd.GetOneCmdWifiSensorConfig, null).Result.Success;
				var possibleSsidFactoryConfig = isSupportSsidFactoryConfig(reader);

				var factoryConfig = await doGetInfo<FactoryConfig>(lfContext, ApduCmd.GetFactoryConfig, null);
				// With firmware 6 or later the flag is set to true whatever the factory query
				// returned. Below 6, it is set only when the factory query succeeded. Otherwise
				// the value from the support-tag query is kept.
				if (factoryConfig.Success || possibleSsidFactoryConfig)
				{
					result.supportSsidFactoryConfig = possibleSsidFactoryConfig || isSupportSsidFactoryConfig(factoryConfig);
				}
				LogInfo("GetWifiConfigSupportTags() end");
				return result;
			}
			catch (Exception e)
			{
				Log.Exception(TAG, "GetWifi Config Support Tags", e);
				// Any failure while probing reports both capabilities as unsupported rather than
				// throwing.
				return new ConfigSupportTags()
				{
					supportSsidFactoryConfig = false,
					supportWifiAppConfigV2 = false
				};
			}
		}

		public async Task<WifiAppConfig> GetWifiOneCommandInfo(LfRequestContext lfContext)
		{
			return await doGetInfo<WifiAppConfig>(lfContext, ApduCmd.GetOneCmdWifiSensorConfig, null, hasSetPrefix: true);
		}

		public async Task<IList<WifiProfileModel>> GetWifiProfiles(CancellationToken cancellationToken = default(CancellationToken))
		{
			User user = ManagerRegistry.Users.GetActiveUser();

			Company company = AppManager.GetManagerInstance().Get<CompanyManager>().GetActiveCompanyForUser(user);

			// Both the active user and the active company are required before the role is looked
			// up.
			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			UserRole userRole = await GetDefaultUserRoleAsync(user, cancellationToken);

			WifiProfilesResponse wpResponse = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
				.GetWifiProfiles(new WifiProfileAPIReqest()
				{
					fromUserKey = user.ID,
					fromUserRoleKey = userRole.ID,
					companyKey = company.ID
				}, cancellationToken);

			// An empty list is treated as an error here, while the paging variant below returns
			// it.
			if (wpResponse == null || wpResponse.Profiles == null || wpResponse.Profiles.Count == 0)
			{
				throw new ArgumentNullException("No wifi profiles");
			}

			return wpResponse.Profiles;
		}

		public async Task<IList<WifiProfileModel>> GetWifiProfilesPaging(string filterPaging, CancellationToken cancellationToken = default(CancellationToken))
		{
			User user = ManagerRegistry.Users.GetActiveUser();

			Company company = AppManager.GetManagerInstance().Get<CompanyManager>().GetActiveCompanyForUser(user);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			UserRole userRole = await GetDefaultUserRoleAsync(user, cancellationToken);

			WifiProfilesResponse wpResponse = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
				.GetWifiProfilesPaging(new WifiProfileAPIPageReqest()
				{
					fromUserKey = user.ID,
					fromUserRoleKey = userRole.ID,
					companyKey = company.ID,
					filter = filterPaging
				}, cancellationToken);

			// Unlike the unpaged call, an empty page is returned, not thrown.
			if (wpResponse == null || wpResponse.Profiles == null)
			{
				throw new ArgumentNullException("No wifi profiles");
			}

			return wpResponse.Profiles;
		}

		public async Task<WifiProfileModel> GetWifiProfileByKey(long wifiProfileKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			User user = ManagerRegistry.Users.GetActiveUser();

			Company company = AppManager.GetManagerInstance().Get<CompanyManager>().GetActiveCompanyForUser(user);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			UserRole userRole = await GetDefaultUserRoleAsync(user, cancellationToken);

			WifiProfileModel wpModel = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
				.GetWifiProfileByKey(wifiProfileKey, new WifiProfileAPIReqest()
				{
					fromUserKey = user.ID,
					fromUserRoleKey = userRole.ID,
					companyKey = company.ID
				}, cancellationToken);

			return wpModel;
		}

		public async Task<IList<SensorProfile>> GetSensorProfiles(User user, CancellationToken cancellationToken = default(CancellationToken))
		{
			Company company = AppManager.GetManagerInstance().Get<CompanyManager>().GetActiveCompanyForUser(user);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			UserRole userRole = await GetDefaultUserRoleAsync(user, cancellationToken);

			SensorProfilesResponse wpResponse = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
				.GetSensorProfiles(new SensorProfileAPIRequest()
				{
					fromUserKey = user.ID,
					fromUserRoleKey = userRole.ID,
					companyKey = company.ID
				}, cancellationToken);

			// An empty list is treated as an error, as with Wi-Fi profiles.
			if (wpResponse == null || wpResponse.Profiles == null || wpResponse.Profiles.Count == 0)
			{
				throw new ArgumentNullException("No sensor profiles");
			}

			return wpResponse.Profiles;
		}

		public async Task<SensorProfile> GetSensorProfileByKey(User user, long sensorProfileKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			Company company = AppManager.GetManagerInstance().Get<CompanyManager>().GetActiveCompanyForUser(user);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			UserRole userRole = await GetDefaultUserRoleAsync(user, cancellationToken);

			SensorProfile wpModel = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
				.GetSensorProfileByKey(sensorProfileKey, new SensorProfileAPIRequest()
				{
					fromUserKey = user.ID,
					fromUserRoleKey = userRole.ID,
					companyKey = company.ID
				}, cancellationToken);

			return wpModel;
		}

		public async Task<IList<SensorProfile>> GetSensorProfilesPaging(User user, string filterPaging, CancellationToken cancellationToken = default(CancellationToken))
		{
			Company company = AppManager.GetManagerInstance().Get<CompanyManager>().GetActiveCompanyForUser(user);

			if (user == null || company == null)
			{
				throw new ArgumentNullException("user or company is null");
			}

			UserRole userRole = await GetDefaultUserRoleAsync(user, cancellationToken);

			SensorProfilesResponse wpResponse = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
				.GetSensorProfilesPaging(new SensorProfileAPIPaging()
				{
					fromUserKey = user.ID,
					fromUserRoleKey = userRole.ID,
					companyKey = company.ID,
					filter = filterPaging
				}, cancellationToken);

			// An empty page is returned, not thrown.
			if (wpResponse == null || wpResponse.Profiles == null)
			{
				throw new ArgumentNullException("No sensor profiles");
			}

			return wpResponse.Profiles;
		}

		public async Task<SensorProfile> GetAppliedProfileForSensor(User user, string sensorSerial, CancellationToken cancellationToken = default(CancellationToken))
		{
			var response = await AppManager.GetAPIClient(new ExceptionHandle())
				.GetAppliedProfileForSensor(user.ID, sensorSerial, cancellationToken);
			return response.Profile;
		}

		public async Task<IList<SensorTemplate>> GetSensorTemplates(User user = null, int startIndex = 0, int limit = 500, CancellationToken cancellationToken = default(CancellationToken))
		{
			CompanyManager companyManager = AppManager.GetManagerInstance().Get<CompanyManager>();

			Company company = await companyManager.GetActiveCompanyForUserOnlineAsync(user);

			if (company == null)
			{
				return new List<SensorTemplate>();
			}

			// The company's cached template list is replaced on every call, so pages are never
			// appended to results from an earlier call.
			company.Configuration.SensorTemplateList = new List<SensorTemplate>();

			// Large requests are fetched in pages of 100 and smaller ones in a single page of
			// their own size. For example, limit 500 gives one page of 500, and limit 1000 gives
			// up to ten pages of 100.
			int newLimit = limit >= 1000 ? 100 : limit;

			int retrieveCount = 0;

			do
			{
				// retrieveCount counts rows requested, not rows received. The loop ends on an
				// empty page, once requested rows reach the server's TotalCount, or once they
				// reach limit.
				retrieveCount = newLimit + retrieveCount;
				// user.ID and user.RoleID are read for every page, so a non-null user is needed
				// once a company has been found.
				SensorTemplatesResponse wpResponse = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
					.GetSensorTemplates(new SensorTemplateAPIRequest()
					{
						fromUserKey = user.ID,
						fromUserRoleKey = user.RoleID,
						companyKey = company.ID,
						start = startIndex,
						limit = newLimit,
					}, cancellationToken);

				if (wpResponse != null && wpResponse.TemplateList != null && wpResponse.TemplateList.Count > 0)
				{
					company.Configuration.AddRangeToSensorTemplateList(wpResponse.TemplateList, user);

					if (retrieveCount >= wpResponse.TotalCount)
					{
						break;
					}
				}
				else
				{
					break;
				}
				startIndex += newLimit;
			} while (retrieveCount < limit);

			return company.Configuration.SensorTemplateList;
		}

		public async Task<long> GenerateDeviceNumber(User user, long cardSystemKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			var response = await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
				.GenerateSensorDeviceNumber(
				new GenerateSensorDeviceRequest()
				{
					userID = user.ID,
					cardSystemKey = cardSystemKey
				}, cancellationToken);
			return response.DeviceNumber;
		}

		/// <summary>
		/// Gets Firmware version of reader
		/// </summary>
		/// <returns>result</returns>
		/// <param name="lfContext">Context.</param>
		public async Task<HidReaderVersion> GetHidReaderVersion(LfRequestContext lfContext)
		{
			var result = await doGetInfo<HidReaderVersion>(lfContext, ApduCmd.GetHidReaderVersion, null);
			return result;
		}

		public async Task<FactoryConfig> GetFactoryConfig(Reader reader, LfRequestContext lfContext)
		{
			var possibleSsidFactoryConfig = isSupportSsidFactoryConfig(reader);
			var factoryConfig = await doGetInfo<FactoryConfig>(lfContext, ApduCmd.GetFactoryConfig, null);
			// Throws only when both the factory query failed and the firmware is below 6.
			if (!(factoryConfig.Success || possibleSsidFactoryConfig))
			{
				throw new NotSupportSsidFactoryConfigException();
			}
			return factoryConfig;
		}

		public async Task<string> GetMaccAddr(LfRequestContext lfContext, int failedAttempts = -1)
		{

			LogInfo(string.Format("{0} GetMAccAddr. FailedAttempts: [{1}]", TAG, failedAttempts));
			string macAddress = "";
			var macResponse = await doGetInfo<AuthenticationResult>(lfContext, ApduCmd.GetMACAddress, null);

			// No MAC data gives the empty string rather than throwing.
			if (macResponse.result == null || macResponse.result.Length == 0)
			{
				this.LogInfo("not data returned for mac address");
				return macAddress;
			}
			LogInfo(string.Format("{0} GetMAccAddr. result [{1}]", TAG, Serialize(macResponse.result)));
			Mac maccResult = macResponse.result;

			// Dashes between hex bytes become colons, e.g. "AA-BB-CC" becomes "AA:BB:CC".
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
			// The name is cut to 20 characters, and its length goes first as a 16-bit hex value.
			// "Door" gives length 4 followed by the hex of its characters.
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
			IEnumerable<Reader> sabres = SessionState.GetInstance().GetPelririoEngine().GetDevices()
													.Select((x) => { return x.AssignedReader; });

			// A reader counts as blank when its serial is empty or the all-zero 16-digit serial.
			readersToConfigure.AddRange(sabres.Where(r => r.Serial.IsNullOrEmpty() || r.Serial.Equals("0000000000000000")));

			User user = ManagerRegistry.Users.GetActiveUser();
			// Blank readers have already been collected, but no active user yields null rather
			// than a partial list.
			if (user == null)
			{
				return null;
			}

			List<CardSystem> credentialList = new List<CardSystem>();
			credentialList.AddRange(await ManagerRegistry.CardSystems.ListByCompanyAsync(user.CompanyID));
			IEnumerable<CardSystem> universals = ManagerRegistry.CardSystems.getUniversals();
			credentialList.AddRange(universals);

			// Adds readers bound to one of the company's card systems or to a universal one.
			readersToConfigure.AddRange(sabres.Where(s => credentialList.Any(p => p.ID == s.CardSystemID)));

			//map isUniversalSensor
			var universalIds = universals.Select(arg => arg.ID);
			// The universal flag is derived from the card system ID encoded in the serial, not
			// from CardSystemID.
			readersToConfigure.ForEach(arg => arg.IsUniversalSensor = universalIds.Contains((Int64)arg.CardSystemIdFromSerial));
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

			// Universal readers qualify only with a positive ID, a matching serial-derived card
			// system, and no normal configuration yet.
			readersToConfigure.AddRange(sabres.Where(r => r.Serial.IsNullOrEmpty() || r.Serial.Equals("0000000000000000") || (universalCardSystemID > 0 && r.CardSystemIdFromSerial == universalCardSystemID && r.HasNormalConfig == false)));

			return readersToConfigure;
		}

		public async Task<IList<Reader>> GetExtenderReaders(Reader reader)
		{
			IList<Reader> readersToConfigure = await GetInstallingReaders();

			// A null result from GetInstallingReaders is passed straight through.
			if (readersToConfigure != null && readersToConfigure.Count() > 0)
			{
				// The reader being configured is removed first, then readers with the all-zero
				// serial are dropped.
				readersToConfigure.Remove(reader);

				readersToConfigure = readersToConfigure.Where(r => r.Serial.Equals("0000000000000000") == false).ToList();
			}

			return readersToConfigure;
		}

		public string getOpenRequest(BuildingAccess ba, Reader reader = null, long timestamp = 0)
		{
			// Only a negative timestamp skips the debug logging.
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

		public void UpdateResponseMode(Reader reader, string identifier)
		{
			// The first cached entry with this identifier wins. No entry means nothing is changed.
			var item = ResponseModeCacheList.Where(x => x.Identifier.Equals(identifier)).FirstOrDefault();
			if (item == null)
			{
				LogInfo($"UpdateResponseMode cannot find the existed response UI");
				return;
			}

			// The cached entry is applied only when its major/minor pair produces this reader's
			// ID.
			long generateReaderID = Reader.generateReaderID(Convert.ToInt32(item.Major), Convert.ToInt32(item.Minor));
			if (generateReaderID != reader.ID)
			{
				return;
			}

			doUpdateSilentMode(reader, item.Type, identifier);
		}

		void doUpdateSilentMode(Reader reader, ResponseUIType response, string identifier)
		{
			// An identifier matching the helper's goes to the helper mode and anything else to the
			// main mode. The main mode takes the value without the enum check applied here.
			if (string.Equals(reader.HelperIdentifier, identifier))
			{
				var mConfig = Configuration.Get();
				// With helper notifications on, the incoming response is ignored and the mode is
				// forced.
				if (mConfig.ShowNotificationForHelper)
				{
					// hardcoded to 'ResponseUIType.SEE_EVERY_BEEP_LIGHT'.
					reader.HelperResponseMode = ResponseUIType.SEE_EVERY_BEEP_LIGHT;
					logger.Debug(string.Format("hardcoded HelperResponseMode: {0}", reader.HelperResponseMode));
				}
				else if (Enum.IsDefined(typeof(ResponseUIType), response))
				{
					reader.HelperResponseMode = response;
					logger.Debug(string.Format("Update HelperResponseMode: {0}", reader.HelperResponseMode));
				}
				else
				{
					logger.Debug(string.Format("Don't update HelperResponseMode because this value: {0} is not in ResponseUIType enum list", response));
				}
			}
			else
			{
				reader.ResponseMode = response;
				logger.Debug(string.Format("Update Main ResponseMode: {0}", response));
			}
		}

		public async Task UpdateSilentMode(ResponseUIType response, uint major, uint minor, string identifier = "")
		{
			// The help sensor is compared case-insensitively and only gets the local update. No
			// server call is made for it.
			if (!string.Equals(identifier, SensorConfiguration.SensorConfiguration.HELP_SENSOR_SERIAL, StringComparison.OrdinalIgnoreCase))
			{
				var passingCardSystem = (await ManagerRegistry.CardSystems.GetPassingCardSystemAsync(major)) ?? (await ManagerRegistry.CardSystems.GetPassingCardSystemAsync((uint)0));
				if (passingCardSystem == null)
				{
					throw new Exception("Cannot found any card system to update configuration time");
				}

				var keyPairList = new List<KeyValuePair<int, string>>();
				// The response mode is sent as the helper's string form of the enum.
				keyPairList.Add(new KeyValuePair<int, string>(Reader.CONFIG_MODE, Helper.ReaderManagerHelper.getResponse(response)));
				await AppManager.GetAPIClient(new Access.ExceptionHandle() { context = null })
					.SetReaderConfiguration(major.ToString(), minor.ToString(), passingCardSystem.Serial,
						keyPairList, identifier);
			}
			// This runs for every identifier, after the server call when one is made. A failed
			// server call throws before this point.
			UpdateResponseMode(response, major, minor, identifier);
		}

		public async Task UpdateDeviceID(string deviceID, UInt16 major, UInt16 minor)
		{
			// Either half being zero makes this a no-op.
			if (major == 0 || minor == 0) { return; }
			long readerId = Reader.generateReaderID((Int32)major, (Int32)minor);
			var reader = ManagerRegistry.Readers.Get(readerId);
			// Only fills an empty device ID and never overwrites an existing one.
			if (reader != null && string.IsNullOrEmpty(reader.DeviceId))
			{
				reader.DeviceId = deviceID;
				await ManagerRegistry.Readers.Set(reader);
			}
		}

		public string GetTransportKey(uint major, uint minor)
		{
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
					res = ReaderManagerHelper.getTransportKey(cardSystem.AesKey, sensorSerialParser.ManufactureDataID);
				}
			}
			// The key goes through the privacy log channel, not the normal logger.
			Log.Privacy(TAG, $"Got card system: key return = {res}");
			return res;
		}

		public bool HasPKIConnected(long baID)
		{
			// No PKI map yet means no connection.
			return iConnectedPKI != null ? iConnectedPKI.ContainsKey(baID) : false;
		}

		public void PerformReadersChanged(SensorChangeInfo info)
		{
			ReadersChanged?.Invoke(info);
		}

		void onLogHandle(string data, BuildingAccess ba)
		{
			onLogHandle(DoorState.Default, data, ba);
		}

		void onLogHandle(DoorState status, string data, BuildingAccess ba)
		{
			// Events raised while reconnecting are dropped, not queued.
			if (Reconnecting)
			{
				return;
			}
			if (LogHandle != null)
			{
				// The handler runs through the secondary-credentials runner rather than on the
				// caller's thread.
				SessionState.GetInstance().GetSecondaryCredentials().RunnerHelper(() =>
				{
					LogHandle(status, data, ba);
				});
			}
		}

		void onGenAuthEvent(byte keyType, byte type, BuildingAccess ba, Reader reader, Action<AccessReportInfo> onSendAccessReport = null)
		{
			LogInfo($"onGenAuthEvent ()");
			var result = new JSONObject();
			result.Put(GEN_AUTH_TYPE, getType(type));
			result.Put(GEN_AUTH_KEY_TYPE, getKeyType(keyType));
			var _obj = result.ToString();
			if (onSendAccessReport != null)
			{
				// Computer-login reports carry keyType as their code, while Windows Hello reports
				// below carry type.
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
				// Windows Hello reports pass type where computer login passes keyType.
				onSendAccessReport(new AccessReportInfo(true, _obj, ACTION_WINDOW_HELLO, type, _obj));
			}
			LogInfo($"onGenAuthEventWin () {_obj}");
			onLogHandle(_obj, ba);
		}

		private void onHandleState(Action<PelririoConfigContext> handleState, ConfigState state, SensorConfiguration.ReaderConfigType type)
		{
			if (handleState != null)
			{
				// The third flag is always false for states raised from here.
				handleState(new PelririoConfigContext(state, type, false));
			}
		}

		private async Task<byte[]> readData(byte[] readCommand, byte[] encrypt)
		{
			// The sensor light bytes of the synced result are what callers receive.
			SendData readResult = await doOnSync((data, token) => Process(data, readCommand, encrypt));

			logger.Debug("readData() - End");
			return readResult.SensorLight;
		}

		/// <summary>
		/// Common reset. It will send reset command first, if command not support,
		/// And then send new-reader command.
		/// </summary>
		/// <param name="handleState">Handle state.</param>
		public async Task<PelririoTransportContext<ConfigResult>> Reset(Reader reader, Action<PelririoConfigContext> handleState, CancellationToken cancellationToken)
		{
			LogInfo($"Reset()");

			// The placeholder is always replaced by the ResetStock result below.
			PelririoTransportContext<ConfigResult> context = PelririoTransportContext<ConfigResult>.dummy();

			// These are set before the first configuration attempt. Clearing the support tags
			// means they are not taken from before the reset.
			reader.IsReset = true;

			//Reset set the ConfigSupportTag to null
			reader.ConfigSupportTag = null;

			//Will Try reset,
			context = await ConfigSecure(reader, handleState, SensorConfiguration.ReaderConfigType.ResetStock, SensorConfiguration.ReaderConfigType.Unknow, cancellationToken);

			// Readers that reject the stock reset are sent the new-reader configuration instead,
			// and that result is returned.
			if (context.getData().IsNotSupportResetStock())
			{
				//and do new-reader
				context = await ConfigSecure(reader, handleState, SensorConfiguration.ReaderConfigType.NewReader, SensorConfiguration.ReaderConfigType.Unknow, cancellationToken);
			}
			return context;
		}

		bool isSupportProtoDeserialize(Reader reader, LfRequestContext lfContext)
		{
			// Proto deserialization applies to proxy keycards or readers that support auth command
			// V2.
			return lfContext.cardType == EnumMapper.map(CardType.ProxyKeycard) || reader.IsSupportAuthCommandV2();
		}

		async Task<AuthenticationResult> sendLF(Reader reader, BuildingAccess buildingAccess, byte[] request, LfRequestContext lfContext)
		{
			return await doSendCustomApduV2<AuthenticationResult>(request, lfContext);
		}
	}
}
