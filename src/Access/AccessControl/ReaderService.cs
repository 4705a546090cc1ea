/*
 * Runs configuration, read and storage work for access readers through one lazily created
 * instance. Most device operations build a ReaderConfigurationCollection, a chain of
 * ReaderConfigurationType actions that each carry a success, retry and fail policy, and run it in
 * order against a Reader. Direct reads go through Remote.getInstance.setCommand with an SKey
 * instead. Session-bound methods run inside RunInSession, which supplies the cancellation token
 * handed to runProcess; the others are wrapped in ErrorCodeMapper.asAsync and get no token.
 * Readers, sensor profiles and Wi-Fi profiles are read from local storage or fetched through
 * RestApi, and shared singletons such as Remote.getInstance, PelririoSetting and
 * Core.getManagementRx hold connection and scan state between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.wallet.authV2.Models;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.EventArgs;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using Newtonsoft.Json.Linq;
using Cyteno.Core;
using Xamarin.Forms;
using Configuration = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;
using ConfigResult = com.cyrodor.Access.Models.ConfigResult;

namespace AccessControl
{
	public partial class ReaderService : CancellableSessionBase, IReaderService, ISessionService
	{
		/// <summary>
		/// The one instance handed out by instance(); it stays null until the first call creates
		/// it.
		/// </summary>
		private static ReaderService singleton;

		/// <summary>
		/// A multicast delegate: each handler added is kept until removed, and a handler added
		/// twice is held twice.
		/// </summary>
		private event Action<SensorChangeInfo> sensorChanged;

		/// <summary>
		/// Holds a single callback rather than a list: setActionDisconnect overwrites it, and
		/// passing null clears it.
		/// </summary>
		Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> hfDisconnected;
		/// <summary>
		/// Like hfDisconnected, a single replaceable callback, set through setActionLostConnect.
		/// </summary>
		Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> hfLostConnection;

		/// <summary>
		/// Creates the instance on the first call through the null-coalescing assignment and
		/// returns the same object on every later call.
		/// </summary>
		public static IReaderService instance ()
		{
			return singleton ?? (singleton = new ReaderService ());
		}

		public void addActionSensorChanged (Action<SensorChangeInfo> sensorsChanged)
		{
			// Adding the same handler twice makes it run twice for each change.
			sensorChanged += sensorsChanged;
		}

		public void RemoveActionSensorChanged (Action<SensorChangeInfo> sensorsChanged)
		{
			// Removes one occurrence of the handler; removing a handler that was never added
			// leaves the event unchanged.
			sensorChanged -= sensorsChanged;
		}

		public void setActionDisconnect (Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> HFDisconnected)
		{
			// Replaces any earlier callback instead of combining with it.
			hfDisconnected = HFDisconnected;
		}

		public void setActionLostConnect (Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> HFLostConnection)
		{
			hfLostConnection = HFLostConnection;
		}

		#region Pelririo

		/// <summary>
		/// Runs two steps in order on the reader: the requested type under
		/// throw_continue_when_bluetooth_error, then fallbackType (start_connect by default) with
		/// its success ignored. Neither step is retried, and both fail with throw_error.
		/// configBaseValue calls this with write_question_sheet followed by write_wallet_command.
		/// </summary>
		public Task<PelririoTransportContext<ConfigResult>> config (Reader sensor, Action<PelririoConfigContext> handleState, ReaderConfigType type, ReaderConfigType fallbackType = ReaderConfigType.start_connect, ulong sessionID = 0UL)
		{
			// RunInSession ties the chain to the session given by sessionID (0 by default) and
			// passes in the token that runProcess receives.
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				
				return await collection
					   .setConfigState (handleState)
					   .addAction (
						   type, SuccessPolicy.throw_continue_when_bluetooth_error, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (
						   fallbackType, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .runProcess<ConfigResult> (sensor, cancellationToken);

			}, sessionID);
		}

		/// <summary>
		/// Khôi phục lại cài đặt của đầu đọc.
		/// </summary>
		public Task<PelririoTransportContext<ConfigResult>> reset (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			// Restores the reader in two steps, reboot_wait_restore and then restart_hid. Both
			// must succeed, and neither is retried.
			return RunInSession (async cancellationToken => {
				var collection = new ReaderConfigurationCollection ();
				return await collection
					   .setConfigState (handleState)
					   .addAction (ReaderConfigType.reboot_wait_restore, SuccessPolicy.all_must_success, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.restart_hid, SuccessPolicy.all_must_success, RetryPolicy.never, FailPolicy.throw_error)
					   .runProcess<ConfigResult> (sensor, cancellationToken);
			}, sessionID);
		}

		/// <summary>
		/// Tạo cập nhật vào bộ nhớ an toàn trên đầu đọc.
		/// </summary>
		public Task<Reader> createUpdate (Reader sensor, ulong sessionID = 0UL)
		{
			// First connects (start_connect, where a failure stops the chain under
			// stop_and_success) and removes all bonded devices. Then it builds a fresh reader from
			// the sensor's profile, carrying over its identity and link fields.
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				var contextConfig = await collection
					  .addAction (ReaderConfigType.start_connect, SuccessPolicy.all_must_success, RetryPolicy.never, FailPolicy.stop_and_success)
					  .addAction (ReaderConfigType.remove_all_bonded, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					  .runProcess<Nothing> (sensor, cancellationToken);

				// The run can finish with Error set instead of faulting, so the error is checked
				// here and the context's exception is rethrown.
				if (contextConfig.Error != null) {
					throw contextConfig.exception;
				}

				// The new reader starts from the profile. Each following line copies one field
				// from the scanned sensor: serial, model, BLE MAC and name, RSSI, UUID, GAP name,
				// MTU and supported commands.
				var reader = Reader.createBpBySensorProfile (sensor.sensorProfile);
				reader.serialNumber = sensor.Serial;
				reader.modelNumber = sensor.ModelNumber;
				reader.bleMac = sensor.macBle;
				reader.bleName = sensor.BleName;
				reader.rssi = sensor.RSSI;
				reader.Uuid = sensor.Guid;
				reader.gapName = sensor.gapName;
				reader.mtu = sensor.mtu;
				reader.supportCommand = sensor.supportCommand;
				// export runs only after every field has been copied, so the exported reader
				// carries all of them.
				reader.export();
				return reader;
			}, sessionID);
		}

		/// <summary>
		/// Only restart_hid, tried up to three times under always_3_times; its success is ignored.
		/// </summary>
		public Task<PelririoTransportContext<Nothing>> restartHidReader (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				return await collection
					   .setConfigState (handleState)
					   .addAction (ReaderConfigType.restart_hid, SuccessPolicy.ignored, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .runProcess<Nothing> (sensor, cancellationToken);
			}, sessionID);
		}

		/// <summary>
		/// Stops HID first, with its result ignored, and then sends the OTP command, retried up to
		/// three times. The string result is the chain's output.
		/// </summary>
		public Task<PelririoTransportContext<string>> sendCLICommand (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				return await collection
					   .setConfigState (handleState)
					   .addAction (ReaderConfigType.stop_hid, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.send_otp_command, SuccessPolicy.stop_all, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .runProcess<string> (sensor, cancellationToken);
			}, sessionID);
		}

		/// <summary>
		/// The order here is fixed. Bonds are removed, the reader switches to wallet mode and then
		/// back to app mode (both must succeed, up to three tries each), locate is disabled, and
		/// finally the OTP command is sent.
		/// </summary>
		public Task<PelririoTransportContext<string>> sendLocateByCLICommand (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				return await collection
					   .setConfigState (handleState)
					   .addAction (ReaderConfigType.remove_all_bonded_next_close, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.switch_to_wallet_mode, SuccessPolicy.all_must_success, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.switch_to_app_mode, SuccessPolicy.all_must_success, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.disable_locate, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.send_otp_command, SuccessPolicy.throw_continue_when_bluetooth_error, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .runProcess<string> (sensor, cancellationToken);
			}, sessionID);
		}

		/// <summary>
		/// Removing bonds under stop_all and sending the OTP command each get up to three tries;
		/// the OTP step uses throw_continue_when_bluetooth_error.
		/// </summary>
		public Task<PelririoTransportContext<string>> sendCLICommandAndReboot (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				return await collection
					   .setConfigState (handleState)
					   .addAction (ReaderConfigType.remove_all_bonded, SuccessPolicy.stop_all, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.send_otp_command, SuccessPolicy.throw_continue_when_bluetooth_error, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .runProcess<string> (sensor, cancellationToken);
			}, sessionID);
		}

		/// <summary>
		/// restart_hid runs twice, once before and once after power_cycle, with disable_locate and
		/// stop_hid first. Every step ignores success and none retries.
		/// </summary>
		public Task<PelririoTransportContext<Nothing>> powerCycleRModule (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collectionPowerCycle = new ReaderConfigurationCollection ();
				return await collectionPowerCycle
					  .setConfigState (handleState)
					   .addAction (ReaderConfigType.disable_locate, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.stop_hid, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.restart_hid, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.power_cycle, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.restart_hid, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .runProcess<Nothing> (sensor, cancellationToken);
			}, sessionID);
		}

		/// <summary>
		/// A single reboot step with success ignored and no retry.
		/// </summary>
		public Task<PelririoTransportContext<Nothing>> reboot (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collectionPowerCycle = new ReaderConfigurationCollection ();
				return await collectionPowerCycle
					   .setConfigState (handleState)
					   .addAction (ReaderConfigType.reboot, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .runProcess<Nothing> (sensor, cancellationToken);
			}, sessionID);
		}

		/// <summary>
		/// Runs only the action_led step, which must succeed; the step decides which LED state is
		/// written.
		/// </summary>
		public Task<PelririoTransportContext<Nothing>> enableLed (Reader sensor, bool enable, Action<PelririoConfigContext> handleState, ConfigLed connectedState = ConfigLed.disable, ConfigLed powerState = ConfigLed.disable, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collectionConfig = new ReaderConfigurationCollection ();
				var configResult = await collectionConfig
								   .setConfigState (handleState)
								   .addAction (ReaderConfigType.action_led, SuccessPolicy.all_must_success, RetryPolicy.never, FailPolicy.throw_error)
								   .runProcess<Nothing> (sensor, cancellationToken);
				return configResult;

			}, sessionID);
		}

		/// <summary>
		/// Asks the server for an OTP pin. Only on success does it resolve the stored reader
		/// through fetch and set its access mode; on failure it resolves to null.
		/// </summary>
		public Task<Reader> requestOtpPin (long sensorId, long userId = -1, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {
				var rest = new RestApi ();
				var res = await rest.getOtpPin (sensorId, userId);
				Reader sensor = null;
				if (res.isSuccess ()) {
					// fetch replaces a new, unsaved reader with the one stored under its serial,
					// or creates it, so the mode is set on the stored object.
					sensor = await this.fetch (Reader.find (sensorId), sessionID);
					var otpDisplayType = res.displayMode;
					// Only power_up_and_switch_led maps to switch_led; every other display mode,
					// for example a plain power-up mode, maps to power_up_led.
					sensor.CurrentAccessMode = otpDisplayType == OtpDisplayType.power_up_and_switch_led ? SensorMode.switch_led : SensorMode.power_up_led;
				}
				return sensor;

			}, sessionID);

		}

		/// <summary>
		///     Cấu hình cơ bản cho Pelririo sử dụng Question Sheet V2
		/// </summary>
		public Task<PelririoTransportContext<ConfigResultCode>> configBaseValue (Reader sensor, ManagementContextV2 contextV2, Action onConfigUniversal = null, ulong sessionID = 0UL)
		{
			// Writes the question sheet and wallet command for profile V2, reporting start and
			// then success, cancel or fail through StartConfigStatusGlobal keyed by the profile
			// id.
			return RunInSession (async cancellationToken => {
				var isAllowed = Reader.checkAllowedReader (sensor.Serial);
				// A serial that is not allowed returns notImplement before anything is read or
				// written, and no status is reported.
				if (!isAllowed) {
					return PelririoTransport.ConfigResult.notImplement;
				}

				// The configuration is read before the write so that checkConfigUpdate can compare
				// against it afterwards.
				var listConfig = await getCurrentConfiguration (sensor, contextV2.lfRequestContext ());

				StartConfigStatusGlobal.onFollowSaveConfigHasUpdate (contextV2.sensorProfileId, StartConfigStatusGlobalType.start);

				sensor.OtpDisplayType = contextV2.otpDisplayType;
				sensor.SensorProfile = contextV2.sensorProfile.sensorProfileV1;
				sensor.imageLogo = CoreConstants.getGenericLogo ();
				// IsDownload is true exactly when the generic logo string is non-empty.
				sensor.IsDownload = !StringUtils.isNullOrEmpty (sensor.imageLogo);

				// The context reports the action_led detail as started and then succeeded with
				// lightLedSuccess. config runs in its own session call with the default sessionID
				// of 0.
				var result = await config (sensor,
								 PelririoConfigContext.create ()
								 .beginConfigDetail (ReaderConfigType.action_led, ConfigDetailState.start)
						 .endConfigDetail (ReaderConfigType.action_led, ConfigDetailState.success, CoreConstants.lightLedSuccess)
						 .endConfigAll (ConfigState.success),
								 ReaderConfigType.write_question_sheet,
								 ReaderConfigType.write_wallet_command);

				// The optional callback runs on the UI thread after the write whatever its
				// outcome, and before the result is examined.
				await Device.InvokeOnMainThreadAsync (() => {
					onConfigUniversal?.Invoke ();
				});

				// With result data, the status is success when the profile reports that the
				// earlier configuration changed, and cancel otherwise; the data is returned in
				// both cases.
				if (result.ResultData != null) {
					var configResult = result.ResultData;
					if (sensor.SensorProfile.checkConfigUpdate (listConfig)) {
						StartConfigStatusGlobal.onFollowSaveConfigHasUpdate (contextV2.sensorProfileId, StartConfigStatusGlobalType.success);
					} else {
						StartConfigStatusGlobal.onFollowSaveConfigHasUpdate (contextV2.sensorProfileId, StartConfigStatusGlobalType.cancel);
					}
					return configResult;
				}
				
				// Without result data, the status is fail when an error is set and cancel
				// otherwise. The method then throws the run's exception, or a generic one when
				// there is none.
				StartConfigStatusGlobal.onFollowSaveConfigHasUpdate (contextV2.sensorProfileId, result.Error != null ? StartConfigStatusGlobalType.fail : StartConfigStatusGlobalType.cancel);
				throw result.exception ?? new Exception ("Something went wrong !!!");
			}, sessionID);
		}

		/// <summary>
		/// Ghi Question Sheet vào sensor.
		/// </summary>
		/// <param name="sensorProfile">Question Sheet</param>
		public Task<PelririoTransportContext<Nothing>> writeSensorProfileConfig (Reader sensor, SensorProfile sensorProfile)
		{
			// Writes the question sheet with up to thirty tries. It does not run inside a session,
			// so no cancellation token reaches runProcess.
			return ErrorCodeMapper.asAsync (async () => {
				var collection = new ReaderConfigurationCollection ();

				var context = await collection
							  .addAction (
								  ReaderConfigType.write_question_sheet,
								  SuccessPolicy.all_must_success, RetryPolicy.always_30_times, FailPolicy.throw_error)
							  .runProcess<Nothing> (sensor);
				
				return context;
			});
		}

		/// <summary>
		/// Tạo số thiết bị
		/// </summary>
		/// <param name="user">Thông tin tài khoản</param>
		/// <param name="cardSystemKey">CardSystemKey</param>
		public Task<long> generateDeviceNumber (User user, long cardSystemKey, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {
				// The device number comes from the server for cardSystemKey.
				return await RestApi.getCardSystemDeviceNumber (cardSystemKey);
			}, sessionID);
		}

		public Task<PelririoTransportContext<Nothing>> enableDFU (Reader sensor)
		{
			// A failed DFU state is returned as it is. On success a new success context is built
			// from the base64 DFU status and filled with the sensor.
			return ErrorCodeMapper.asAsync (async () => {
				DfuContext dfuContext = new DfuContext (sensor);
				var dfuState = await dfuContext.enableDFU ();
				if (!dfuState.isSuccess) {
					return dfuState;
				}

				return PelririoTransport.ConfigResult.success (StringUtils.getBase64DfuStatus (SensorUtils.DFU_ENABLE, CoreConstants.ENABLE_SUCCESS)).fill (sensor);
			});
		}

		public Task<PelririoTransportContext<Nothing>> sendCustomOSDPConfig (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			// Writes five OSDP-related settings in the order listed in beginConfigDetail. GPIO
			// control gets up to ten tries and the others up to three. link_type ignores success,
			// and the end detail and overall state are reported after it.
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				return await collection
					   .setConfigState (handleState)
					   .beginConfigDetail (ReaderConfigType.write_custom_conf, ReaderConfigType.write_gpio_control, ReaderConfigType.reader_baud, ReaderConfigType.reader_address_delay, ReaderConfigType.link_type)
					   .addAction (
					   ReaderConfigType.write_custom_conf, SuccessPolicy.all_must_success, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .addAction (
						ReaderConfigType.write_gpio_control, SuccessPolicy.all_must_success, RetryPolicy.always_10_times, FailPolicy.throw_error)
					   .addAction (
						ReaderConfigType.reader_baud, SuccessPolicy.all_must_success, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .addAction (
						ReaderConfigType.reader_address_delay, SuccessPolicy.all_must_success, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .addAction (
						ReaderConfigType.link_type, SuccessPolicy.ignored, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .endConfigDetail (ReaderConfigType.link_type, ConfigDetailState.success)
					   .endConfigAll (CoreConstants.WRITE_CONFIG_SUCCESS)
					   .runProcess<Nothing> (sensor, cancellationToken);
			}, sessionID);
		}

		public Task<PelririoTransportContext<Nothing>> updateOSDPInfo (Reader sensor, Action<PelririoConfigContext> handleState, ulong sessionID = 0UL)
		{
			// Runs conf_osdp and then write_osdp_detail, both of which must succeed with up to
			// three tries, then reports WRITE_CONFIG_SUCCESS.
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				return await collection
					   .setConfigState (handleState)
					   .beginConfigDetail (ReaderConfigType.conf_osdp, ReaderConfigType.write_osdp_detail)
					   .addAction (
						ReaderConfigType.conf_osdp, SuccessPolicy.all_must_success, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .addAction (
						ReaderConfigType.write_osdp_detail, SuccessPolicy.all_must_success, RetryPolicy.always_3_times, FailPolicy.throw_error)
					   .endConfigDetail (ReaderConfigType.write_osdp_detail, ConfigDetailState.success)
					   .endConfigAll (CoreConstants.WRITE_CONFIG_SUCCESS)
					   .runProcess<Nothing> (sensor, cancellationToken);
			}, sessionID);
		}
		
		public Task<Reader> generate (int major, int minor, Guid identifier)
		{
			// Builds a sensor from major and minor and stamps its program time from the server.
			// Any exception, a BLE timeout included, is logged and replaced by a plain sensor
			// carrying the identifier as its serial, so this method does not fail on those errors.
			return ErrorCodeMapper.asAsync (async () => {
				try {
					var context = Reader.createSensor (major, minor);
					// The program time request uses the default session id of 0.
					await fetchPelririoProgramTime (context);
					// The identifier is stored in its standard string form as the serial.
					context.serialNumber = identifier.ToString ();
					context.updateConfiguration ();
					return context;
				} catch (BleTimeoutException ex) {
					Core.logCrashPacs ("Gene Pelririo Timeout" + ex.Message + ex.StackTrace);
					return Reader.createSensor (major, minor, identifier.ToString ());
				} catch (Exception ex) {
					Core.logCrashPacs ("Gene Pelririo Error" + ex.Message + ex.StackTrace);
					return Reader.createSensor (major, minor, identifier.ToString ());
				}
			});
		}

		public Task disconnectHf (AccessEvent accessEvent)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// Resolves to true once the HF connection has been told to disconnect with the
				// access event attached.
				await XRemoteImpl.getHf ()
				.addAccessEvent (accessEvent)
				.disconnectOnly ();
				return true;
			});
		}

		public Task<OSDPConf> getOSDPInfo (Reader sensor, LfRequestContext lfContext, bool runInOneSession = false)
		{
			// Has two paths. With runInOneSession it connects, reads the OSDP configuration,
			// writes it back and disconnects. Otherwise it sends one CONFOSDP command, but only
			// for a reader that is not direct wired. A direct-wired reader outside one-session
			// mode resolves to null.
			return ErrorCodeMapper.asAsync (async () => {
				OSDPConfDto osdp = null;
				if (runInOneSession) {
					// The second argument says whether the profile is an R module; the third
					// requests automatic disconnect.
					var isSuccess = await Remote.getInstance.connect (sensor, sensor.SensorProfile.isAccessRModule (), true);
					if (isSuccess) {
						// The loop runs only while the Pelririo setting reports a connected state and
						// stops at the first non-null OSDP configuration, so a dropped connection
						// ends it with osdp still null.
						while (PelririoSetting.getSingleton ().getConnectingState () == SSConnectionState.connected) {
							OsdpConfResult result = await Remote.getInstance.requestConfOsdp ();
							if (result != null) {
								osdp = result.osdpConfDto;
							}
							if (osdp != null) break;
						}
						if (osdp != null) {
							// What was written replaces the read value. When the write gives null,
							// the value that was read is kept.
							var newOSDP = await this.writeOSDPInfo (osdp, lfContext);
							if (newOSDP != null) {
								osdp = new OSDPConfDto (newOSDP);
							}
						}
						// Disconnect is reached only when connect succeeded.
						await Remote.getInstance.disconnect ();
					}
				} else if (sensor.IsDirectWired == false) {
					var result = await Remote.getInstance.setCommand<OsdpConfResult> (SKey.CONFOSDP, sensor);
					osdp = result.osdpConfDto;
				}
				return osdp?.osdpConf;
			});
		}

		public Task<BitTransformation> getBitTransformationConfig (Reader sensor, LfRequestContext lfContext)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// One GET_BIT_TRANSFORMATION command; the reader's answer is returned as it is.
				var res = await Remote.getInstance.setCommand<BitTransformationResult> (SKey.GET_BIT_TRANSFORMATION, sensor);
				return res.bitTransformation;
			});
		}

		public Task<byte[]> getDevConfigInfo (Reader sensor, LfRequestContext lfContext)
		{
			return ErrorCodeMapper.asAsync (async () => {

				// The save-config success flag is cleared and the camera scan status refreshed
				// before the read, even for direct-wired readers that skip the command.
				Directory.loopSensorForRssi ().setSaveConfigSuccessStatus (false);
				await ReaderUtils.getCameraScanStatus (true);

				DevConfRestResult responseDevConfig = null;
				// Only readers that are not direct wired are queried; otherwise the result is
				// null.
				if (sensor.IsDirectWired == false) {
					var r = await Remote.getInstance.setCommand<DevConfResult> (SKey.DEV_CONF, sensor);
					responseDevConfig = r.devConfigData;
				}
				return responseDevConfig?.getData ();
			});
		}

		public Task<IList<Reader>> getExtenderReaders (Reader sensor)
		{
			// Resolves to an empty list for direct-wired readers, for a missing JSON payload, or
			// when no valid extender array is found.
			return ErrorCodeMapper.asAsync<IList<Reader>> (async () => {
				var readers = new List<Reader> ();
				if (sensor.IsDirectWired == false) {
					var result = await Remote.getInstance.setCommand<ExtenderResult> (SKey.EXTENDER, sensor);
					var responseResultAsJson = result.extenderConfigData.getJsonData ();
					JArray extenders = null;
					if (responseResultAsJson != null) {
						try {
							// The as cast gives null when "extender" is not an array, and a parse
							// exception is logged and treated the same way.
							extenders = JSON.instance ().readJsonElement ("extender", responseResultAsJson) as JArray;
						} catch (Exception e) {
							Core.logCrashPacs (e?.ToString ());
						}
					}
					if (JArrayExtension.isValid (extenders)) {
						foreach (JToken extender in extenders) {
							// Each array element becomes one Reader, in array order.
							var extenderReader = Reader.createReader (extender);
							readers.Add (extenderReader);
						}
					}
				}
				return readers;
			});
		}

		public Task<PelririoTransportContext<Nothing>> getConfigSupportTags (Reader sensor, LfRequestContext lfContext)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// The supported-command answer is wrapped in a success context, and its
				// supportCommand part is what is returned.
				var res = await Remote.getInstance.setCommand<SupportCommandResult> (SKey.SUPPORT_COMMANDS, sensor);
				return PelririoTransport.ReadConfigResult.success (res.supportCommand).supportCommand;
			});
		}

		public Task<PelririoTransportContext<Nothing>> readPelririoInfo (Reader sensor, LfRequestContext lfContext)
		{
			return ErrorCodeMapper.asAsync (async () => {
				var collectionRead = new ReaderConfigurationCollection ();
				// Reads the Pelririo info in one step with success ignored and no retry.
				return await collectionRead
							.addAction (ReaderConfigType.read_pelririo_info, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
							.runProcess<Nothing> (sensor);
			});
		}

		public Task<PelririoTransportContext<Configuration>> getCurrentConfiguration (Reader sensor, LfRequestContext lfContext)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// A single GET command. configBaseValue uses the returned configuration as the
				// baseline for its change check.
				var readConfigResult = await Remote.getInstance.setCommand<ReadConfigResult> (SKey.GET, sensor);
				return PelririoTransport.ReadConfigResult.success (readConfigResult.configuration).configuration;
			});
		}

		public Task<PelririoTransportContext<Nothing>> readWifiInfo (LfRequestContext lfContext, Reader sensor, long lastConfigTimeFromServer = Int64.MinValue)
		{
			return ErrorCodeMapper.asAsync (async () => {

				// The save-config success flag is cleared before the Wi-Fi read, as in
				// getDevConfigInfo.
				Directory.loopSensorForRssi ().setSaveConfigSuccessStatus (false);

				var collectionWifiRead = new ReaderConfigurationCollection ();
				// read_wifi_info runs before calculate_wifi_status so that the status is computed
				// from the fresh read.
				return await collectionWifiRead
							.addAction (ReaderConfigType.read_wifi_info, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
							.addAction (ReaderConfigType.calculate_wifi_status, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
							.runProcess<Nothing> (sensor);
			});
		}

		public Task<SensorVersion> getSensorVersion (Reader sensor, LfRequestContext lfContext, bool runInOneSession = true)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// A single VERSION command; the answer's sensorVersion is returned.
				var res = await Remote.getInstance.setCommand<SensorVersionResult> (SKey.VERSION, sensor);
				return res.sensorVersion;
			});
		}

		public Task<SensorTemperature> getSensorOperationInfo (Reader sensor, LfRequestContext lfContext)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// The object from scanningBusy is held until the command ends and is released by
				// using, even when the command throws.
				using (await ReaderUtils.scanningBusy ()) {
					var res = await Remote.getInstance.setCommand<SensorConditionResult> (SKey.CONDITION, sensor);
					return res.sensorTemp;
				}
			});
		}

		public Task<PelririoTransportContext<ConfigResultCode>> generateTransportKey (Reader sensor, ManagementContextV2 context, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				// Runs only generate_transport_key, which must succeed and is not retried.
				var configResult = await collection
					   .addAction (ReaderConfigType.generate_transport_key, SuccessPolicy.all_must_success, RetryPolicy.never, FailPolicy.throw_error)
					   .runProcess<ConfigResultCode> (sensor, cancellationToken);
				return configResult;
				
			}, sessionID);
		}

		public Task<SamDetail> getSamDetail (Reader sensor, LfRequestContext lfContext)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// A single GET_SAM_INFO command; the answer's samDetail is returned.
				var r = await Remote.getInstance.setCommand<SamDetailResult> (SKey.GET_SAM_INFO, sensor);
				return r.samDetail;
			});
		}

		public Task<PelririoTransportContext<ConfigResultCode>> factoryReset (Reader sensor, ManagementContextV2 managementContextV2, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				var collection = new ReaderConfigurationCollection ();
				// Reading Pelririo info first never fails the run; only the factory reset step must
				// succeed.
				var configResult = await collection
					   .addAction (ReaderConfigType.read_pelririo_info, SuccessPolicy.ignored, RetryPolicy.never, FailPolicy.throw_error)
					   .addAction (ReaderConfigType.factory_reset, SuccessPolicy.all_must_success, RetryPolicy.never, FailPolicy.throw_error)
					   .runProcess<ConfigResultCode> (sensor, cancellationToken);

				return configResult;
			}, sessionID);
		}

		public Task<long> fetchPelririoProgramTime (Reader sensor, ulong sessionID = 0UL)
		{
			// Asks the server for a V2 transport key for this sensor, built with NeedUpgradeYes.
			// The program time is copied only when a key comes back, so the sensor's earlier value
			// is returned when none does.
			return RunInSession (async cancellationToken => {

				var context = ManagementContextV2.create ();
				context.convenientDevice (sensor, SensorUtils.NeedUpgradeYes);
				var response = await RestApi.createTransportKeyV2 (context.lfRequestContext ());
				if (response.transportKey != null) {
					var reader = response.transportKey.readerDto;
					sensor.programTime = reader.programTime;
				}
				return sensor.programTime;
			}, sessionID);

		}

		public Task<IList<SensorProfile>> getSensorProfiles (User user, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {
				// Reads every profile from local storage; nothing is fetched from the server.
				return await SensorProfile.all ();
			}, sessionID);
		}

		public Task<SensorProfile> getSensorProfileByKey (User user, long sensorProfileKey, ulong sessionID = 0UL)
		{
			// Looks locally first by card system key, and goes to the server only when nothing is
			// stored there.
			return RunInSession (async cancellationToken => {
				var sensorProfileFetch = SensorProfile.where (SensorProfile.KEY_CARD_SYSTEM_KEY, sensorProfileKey).findFirst ();

				if (sensorProfileFetch == null) {
					var sensorProfileResult = await RestApi.findSensorProfile (sensorProfileKey);
					var sensorProfile = sensorProfileResult.sensorProfile.sensorProfile;
					// If the user last logged in before the profile was updated, the profile is
					// re-parsed from the raw JSON under KEY_CARD_SYSTEM. Login and update at the
					// same time keep the deserialized object.
					if (user.lastLoggedInAt < sensorProfile.profileUpdatedAt) {
						sensorProfile = Jsonable.parse (sensorProfileResult.getJsonData ().getValue (SensorProfile.KEY_CARD_SYSTEM));
					}

					sensorProfileFetch = sensorProfile;
				}

				return sensorProfileFetch;
			}, sessionID);
		}

		public Task<IList<SensorProfile>> getSensorProfilesPaging (User user, string filterBuilder, ulong sessionID = 0UL)
		{
			// The server paging request is awaited first, and the method then returns what local
			// storage holds, not the server response.
			return RunInSession (async cancellationToken => {
				await RestApi.getAllSensorProfile (filterBuilder);
				return await SensorProfile.all ();
			}, sessionID);
		}

		/// <summary>
		/// Lấy danh sách đầu đọc trong quá trình lắp đặt
		/// </summary>
		public Task<IList<Reader>> getInstallingReaders ()
		{
			// Resolves to a new empty list on every call.
			return ErrorCodeMapper.asAsync (async () => {
				return (IList<Reader>)new List<Reader> ();
			});
		}

		/// <summary>
		/// List out all sensors that are KEYPAD enabled sensor based on their Directory Sequence Number.
		/// </summary>
		public Task<IList<Reader>> fetchByCardSystemSupportKeypad (long id, User user = null, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {
				// Matches the card system id and keypad support; the user id filter is added only
				// when a user is given.
				var query = Reader.where (Reader.KEY_CARD_SYSTEM_ID, id).where (Reader.KEY_SUPPORT_KEY_PAD, true);
				if (user != null) {
					query.whereEqual (Reader.KEY_USER_ID, user.id);
				}
				return await query.all ();
			}, sessionID);
		}

		public Task<IList<WifiSSIDModel>> getWifiSSID (Reader sensor, ulong sessionID = 0UL, bool runInOneSession = false)
		{
			// With runInOneSession, it connects with autoDisconnect, scans WIFI_SCAN and puts the
			// list in the shared sessionListWifi before disconnecting. The method's result is read
			// from sessionListWifi.
			return RunInSession (async cancellationToken => {
				List<WifiSSIDModel> listWifi = new List<WifiSSIDModel> ();

				if (runInOneSession) {
					var isSuccess = Remote.getInstance.connect (sensor, false, autoDisconnect: true).then (async (context) => {
						WifiScanResult result = await Remote.getInstance.setCommand<WifiScanResult> (SKey.WIFI_SCAN, sensor);
						// An invalid scan result leaves the list empty, and that empty list is
						// still stored.
						if (!result.inValidResult ()) {
							listWifi = result.wifiScanStatus.wifiList;
						}

						Core.getManagementRx ().sessionListWifi = listWifi;
						await Remote.getInstance.disconnect ();
					});
				}

				return Core.getManagementRx ().sessionListWifi;
			}, sessionID);
		}

		#endregion Pelririo

		#region WifiProfile

		/// <summary>
		///  Load toàn bộ WifiProfile từ bộ nhớ thiết bị.
		/// </summary>
		public Task<IList<WifiProfileModel>> getWifiProfiles (ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {
				// Reads local storage only.
				return await WifiProfileModel.findAll ();
			}, sessionID);
		}

		/// <summary>
		/// Lấy danh sách toàn bộ WifiProfile từ server.
		/// </summary>
		/// <param name="filterPaging">
		/// Filter can also contain paging param.
		/// </param>
		public Task<IList<WifiProfileModel>> getWifiProfilesPaging (string filterPaging, ulong sessionID = 0UL)
		{
			// Like getSensorProfilesPaging, it awaits the server request and then returns local
			// storage.
			return RunInSession (async cancellationToken => {
				await RestApi.getAllWifiProfile (filterPaging);
				return await WifiProfileModel.findAll ();
			}, sessionID);
		}

		/// <summary>
		/// <para>Thông tin 1 wifiProfile.</para>
		/// </summary>
		public Task<WifiProfileModel> getWifiProfilesByKey (long wifiProfileKey, ulong sessionID = 0UL)
		{
			return RunInSession (async cancellationToken => {

				// A local lookup only; there is no server fallback, unlike getSensorProfileByKey.
				var wifiProfileFetch = WifiProfileModel.findByKey (wifiProfileKey);
				return wifiProfileFetch;
			}, sessionID);
		}
		#endregion WifiProfile

		
		public Task<IList<int>> getSampleRSSI (Reader sensor, TimeSpan delayTime)
		{
			return ErrorCodeMapper.asAsync<IList<int>> (async () => {
				List<int> data = new List<int> ();
				// Waits delayTime before resolving with the sample list.
				await Task.Delay (delayTime);
				return data;
			});
		}

		/// <summary>
		/// Lấy thông tin qua serial của đầu đọc.
		/// </summary>
		public Task<Reader> fetchBySerial (string serialNumber, Reader old, ulong sessionID = 0UL)
		{
			// Prefers the reader stored under serialNumber and otherwise falls back to findOrNew
			// with the reader passed in.
			return RunInSession (async cancellationToken => {
				Reader sensorFetch = Reader.findBySerialNumber (serialNumber);
				if (sensorFetch == null) {
					sensorFetch = Reader.findOrNew (old);
				}
				return sensorFetch;
			}, sessionID);
		}

		/// <summary>
		/// Thêm 1 sensor vào bộ nhớ (nếu sensorKey == 0) hoặc cập nhật (nếu sensorKey != 0).
		/// </summary>
		public Task<Reader> set (Reader sensor)
		{
			return ErrorCodeMapper.asAsync (async () => {
				// updateCardSystem decides between insert and update, and the same object is
				// returned afterwards.
				await sensor.updateCardSystem ();

				return sensor;
			});
		}

		/// <summary>
		/// Xóa sensor.
		/// </summary>
		public Task<Reader> deleteAsync (long id)
		{
			// Resolves to the reader object that was just deleted.
			return ErrorCodeMapper.asAsync (async () => {
				Reader sensor = Reader.find (id);

				await sensor.delete ();

				return sensor;
			});
		}

		/// <summary>
		/// Xóa tất cả sensor bị điều kiện.
		/// </summary>
		/// <param name="condition">Bỏ qua nếu là điều kiện xóa toàn bộ.</param>
		public Task deleteAllAsync (Func<Reader, bool> condition = null)
		{
			// A null condition removes every reader in one call. Otherwise each stored reader is
			// tested and deleted one at a time, awaiting each delete before the next test.
			return ErrorCodeMapper.asAsync (async () => {
				if (condition == null) {
					Reader.deleteAll ();
				} else {
					var sensors = Reader.all ();
					foreach (Reader sensor in sensors) {
						if (condition (sensor)) {
							await sensor.delete ();
						}
					}
				}
				return true;
			});
		}

		/// <summary>
		/// Tải hình ảnh self-enrollmnent progress.
		/// </summary>
		public Task<string> downloadSelfEnrollmentImage (string mediaCode)
		{
			// Resolves to null when no media file is stored for mediaCode.
			return ErrorCodeMapper.asAsync (async () => {
				MediaFile img = await MediaFile.find (mediaCode);
				return img?.getFile ();
			});
		}

		public async Task<Reader> fetch (Reader currentReader, ulong sessionId)
		{
			// A new reader is resolved by serial through fetchBySerial, null stays null, and an
			// already stored reader is returned unchanged.
			if (currentReader != null && currentReader.IsNewReader ()) {
				return await fetchBySerial (currentReader.Serial, currentReader, sessionId);
			} else if (currentReader == null) {
				return null;
			} else {
				return currentReader;
			}
		}

		/// <summary>
		/// The stored reader with that id (null when none is stored).
		/// </summary>
		public Reader get (long id)
		{
			return Reader.find (id);
		}

		/// <summary>
		/// The calibrated RSSI of the samples: their mean, or null when fewer than minSample
		/// samples were read.
		/// </summary>
		public int? calibrationRSSI (IList<int> samples, int minSample = 5)
		{
			// With the default minSample of 5, a list of four samples gives null, as does a null
			// list.
			if (samples == null || samples.Count < minSample) {
				return null;
			}
			// The sum is kept in a long so that many large negative RSSI values cannot overflow an
			// int.
			long sum = 0;
			foreach (var rssi in samples) {
				sum += rssi;
			}
			// Example: -60, -61, -59, -62 and -60 sum to -302, and -302 divided by 5 is -60.4,
			// which rounds to -60. Math.Round uses banker's rounding, so -60.5 would also give
			// -60.
			return (int)Math.Round ((double)sum / samples.Count);
		}

		/// <summary>
		/// Whether a PKI reader is connected for that building access; -1 (the default) asks
		/// whether one is connected at all.
		/// </summary>
		public bool hasPKIConnected (long baID = -1)
		{
			var readers = Platform.ManagerRegistry.Readers;
			// -1 checks only whether any PKI reader is connected; any other id asks the registry
			// about that building access.
			return baID == -1 ? readers.PKIReaderConnected != null : readers.HasPKIConnected (baID);
		}

		/// <summary>
		/// Writes the OSDP configuration to the reader of the remote session (ReaderManager's
		/// OSDP update) and gives what was written, or null when the write failed.
		/// </summary>
		private async Task<OSDPConf> writeOSDPInfo (OSDPConfDto osdp, LfRequestContext lfContext)
		{
			var sensor = Remote.getInstance.sensor;
			// Without a sensor in the remote session, or without an OSDP configuration, nothing is
			// written.
			if (sensor == null || osdp?.osdpConf == null) {
				return null;
			}
			// The configuration is assigned before the update so that UpdateOSDPInfo sends it. If
			// the update fails, the sensor still holds the assigned value.
			sensor.OsdpConfiguration = osdp.osdpConf;
			var result = await Platform.ManagerRegistry.Readers.UpdateOSDPInfo (sensor, null);
			return result.isSuccess ? sensor.OsdpConfiguration : null;
		}

		public IPelririoAesExchanger getPelririoAesExchanger (Reader sensor, string aesKey = null)
		{
			// Returns a new exchanger on every call; aesKey defaults to null.
			return new PelririoAesExchanger (sensor, aesKey);
		}
	}
}
