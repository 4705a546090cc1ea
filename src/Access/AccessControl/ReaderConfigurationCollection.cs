using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.wallet.authV2.Models;
using Platform;

namespace AccessControl
{
	/// <summary>
	/// What a step's success does to the rest of the run.
	/// </summary>
	public enum SuccessPolicy
	{
		/// <summary>The step must succeed; a failed step fails the run by its FailPolicy.</summary>
		all_must_success,
		/// <summary>The step's own outcome does not count.</summary>
		ignored,
		/// <summary>A successful step ends the run with its result.</summary>
		stop_all,
		/// <summary>A Bluetooth error of the step is kept and the run goes on to the next step.</summary>
		throw_continue_when_bluetooth_error
	}

	/// <summary>
	/// How often a failed step is tried again.
	/// </summary>
	public enum RetryPolicy
	{
		never = 0,
		always_3_times = 3,
		always_10_times = 10,
		always_30_times = 30
	}

	/// <summary>
	/// What a failed step that must succeed does to the run.
	/// </summary>
	public enum FailPolicy
	{
		/// <summary>The run ends with the step's error.</summary>
		throw_error,
		/// <summary>The run ends without an error.</summary>
		stop_and_success
	}

	/// <summary>
	/// A chain of reader configuration steps, each with its success, retry and fail policy, run on
	/// one reader. A chain whose steps are those of one of ReaderManager's reader scripts runs as
	/// that script; any other step is handed on to the ReaderManager operation of its name.
	/// </summary>
	public class ReaderConfigurationCollection
	{
		class ReaderConfigurationAction
		{
			public ReaderConfigType type;
			public SuccessPolicy successPolicy;
			public RetryPolicy retryPolicy;
			public FailPolicy failPolicy;
		}

		class StepOutcome
		{
			public bool isSuccess;
			public object data;
			public Exception error;
			public Reader reader;
		}

		private readonly List<ReaderConfigurationAction> actions = new List<ReaderConfigurationAction> ();
		private readonly List<ReaderConfigType> details = new List<ReaderConfigType> ();
		private readonly IDictionary<ReaderConfigType, ConfigDetailState> detailEnds = new Dictionary<ReaderConfigType, ConfigDetailState> ();
		private Action<PelririoConfigContext> handleState;
		private string endMessage;

		/// <summary>
		/// The reader scripts of ReaderManager, by the steps they run.
		/// </summary>
		private static readonly IList<KeyValuePair<ReaderConfigType[], ReaderConfigType>> scripts = new List<KeyValuePair<ReaderConfigType[], ReaderConfigType>> {
			script (ReaderConfigType.ResetStock, ReaderConfigType.reboot_wait_restore, ReaderConfigType.restart_hid),
			script (ReaderConfigType.SendCLICommand, ReaderConfigType.stop_hid, ReaderConfigType.send_otp_command),
			script (ReaderConfigType.SendLocateByCLICommand, ReaderConfigType.remove_all_bonded_next_close, ReaderConfigType.switch_to_wallet_mode, ReaderConfigType.switch_to_app_mode, ReaderConfigType.disable_locate, ReaderConfigType.send_otp_command),
			script (ReaderConfigType.SendCLICommandAndReboot, ReaderConfigType.remove_all_bonded, ReaderConfigType.send_otp_command),
			script (ReaderConfigType.PowerCycleRModule, ReaderConfigType.disable_locate, ReaderConfigType.stop_hid, ReaderConfigType.restart_hid, ReaderConfigType.power_cycle, ReaderConfigType.restart_hid),
			script (ReaderConfigType.CustomOSDP, ReaderConfigType.write_custom_conf, ReaderConfigType.write_gpio_control, ReaderConfigType.reader_baud, ReaderConfigType.reader_address_delay, ReaderConfigType.link_type),
			script (ReaderConfigType.UpdateOSDP, ReaderConfigType.conf_osdp, ReaderConfigType.write_osdp_detail),
		};

		private static KeyValuePair<ReaderConfigType[], ReaderConfigType> script (ReaderConfigType type, params ReaderConfigType[] steps)
		{
			return new KeyValuePair<ReaderConfigType[], ReaderConfigType> (steps, type);
		}

		public ReaderConfigurationCollection setConfigState (Action<PelririoConfigContext> handleState)
		{
			this.handleState = handleState;
			return this;
		}

		public ReaderConfigurationCollection addAction (ReaderConfigType type, SuccessPolicy successPolicy, RetryPolicy retryPolicy, FailPolicy failPolicy)
		{
			actions.Add (new ReaderConfigurationAction { type = type, successPolicy = successPolicy, retryPolicy = retryPolicy, failPolicy = failPolicy });
			return this;
		}

		/// <summary>
		/// The steps reported to the state handler one by one as configuration details.
		/// </summary>
		public ReaderConfigurationCollection beginConfigDetail (params ReaderConfigType[] types)
		{
			details.AddRange (types);
			return this;
		}

		public ReaderConfigurationCollection endConfigDetail (ReaderConfigType type, ConfigDetailState state)
		{
			detailEnds[type] = state;
			return this;
		}

		/// <summary>
		/// The message the run ends with when every step went through.
		/// </summary>
		public ReaderConfigurationCollection endConfigAll (string message)
		{
			endMessage = message;
			return this;
		}

		/// <summary>
		/// Runs the steps on the reader and gives the outcome: the data of the last step that
		/// gave data of type T, the error that ended the run (in exception and Error), and the
		/// reader as the steps left it.
		/// </summary>
		public async Task<PelririoTransportContext<T>> runProcess<T> (Reader sensor, CancellationToken cancellationToken = default)
		{
			var context = new PelririoTransportContext<T> (true) { transportConfigs = sensor };
			Remote.getInstance.use (sensor);

			var types = actions.Select (a => a.type).ToArray ();
			var scriptType = scripts.Where (s => s.Key.SequenceEqual (types)).Select (s => (ReaderConfigType?)s.Value).FirstOrDefault ();
			if (scriptType != null) {
				// The whole chain is one script of ReaderManager: its policies are those of the
				// chain's first step that must succeed, else of its first step whose result is not
				// ignored (else the first step).
				var policy = actions.FirstOrDefault (a => a.successPolicy == SuccessPolicy.all_must_success) ?? actions.FirstOrDefault (a => a.successPolicy != SuccessPolicy.ignored) ?? actions[0];
				var outcome = await runWithRetry (sensor, scriptType.Value, policy.retryPolicy, cancellationToken);
				apply (context, outcome, policy, out _);
				reportEnd (context);
				return context;
			}

			foreach (var action in actions) {
				cancellationToken.ThrowIfCancellationRequested ();
				reportDetail (action.type, ConfigState.Sending);
				var outcome = await runWithRetry (sensor, action.type, action.retryPolicy, cancellationToken);
				if (details.Contains (action.type) && outcome.isSuccess) {
					reportDetail (action.type, ConfigState.success);
				}
				apply (context, outcome, action, out var stop);
				if (stop) {
					break;
				}
			}
			reportEnd (context);
			return context;
		}

		/// <summary>
		/// Takes a step's outcome into the run's context by the step's policies; stop tells
		/// whether the run ends here.
		/// </summary>
		private static void apply<T> (PelririoTransportContext<T> context, StepOutcome outcome, ReaderConfigurationAction action, out bool stop)
		{
			stop = false;
			if (outcome.data is T data) {
				context.data = data;
			}
			if (outcome.reader != null) {
				context.transportConfigs = outcome.reader;
			}
			switch (action.successPolicy) {
			case SuccessPolicy.ignored:
				return;
			case SuccessPolicy.stop_all:
				if (outcome.isSuccess) {
					stop = true;
					return;
				}
				break;
			case SuccessPolicy.throw_continue_when_bluetooth_error:
				if (!outcome.isSuccess && outcome.error is BleTimeoutException) {
					setError (context, outcome.error);
					return;
				}
				break;
			}
			if (outcome.isSuccess) {
				return;
			}
			stop = true;
			if (action.failPolicy == FailPolicy.stop_and_success) {
				return;
			}
			setError (context, outcome.error ?? new Exception (action.type + " failed"));
		}

		private static void setError<T> (PelririoTransportContext<T> context, Exception error)
		{
			context.isSuccess = false;
			context.exception = error;
			context.Error = error.Message;
		}

		private void reportDetail (ReaderConfigType type, ConfigState state)
		{
			handleState?.Invoke (new PelririoConfigContext (state, type, false));
		}

		private void reportEnd<T> (PelririoTransportContext<T> context)
		{
			if (endMessage != null && context.isSuccess) {
				Cyteno.Core.Services.Log.Debug (nameof (ReaderConfigurationCollection), endMessage);
			}
		}

		private async Task<StepOutcome> runWithRetry (Reader sensor, ReaderConfigType type, RetryPolicy retryPolicy, CancellationToken cancellationToken)
		{
			StepOutcome outcome = null;
			for (var attempt = 0; attempt <= (int)retryPolicy; attempt++) {
				cancellationToken.ThrowIfCancellationRequested ();
				try {
					outcome = await runStep (sensor, type, cancellationToken);
				} catch (OperationCanceledException) {
					throw;
				} catch (Exception e) {
					outcome = new StepOutcome { isSuccess = false, error = e };
				}
				if (outcome.isSuccess) {
					break;
				}
			}
			return outcome;
		}

		private static StepOutcome outcomeOf<TData> (PelririoTransportContext<TData> result)
		{
			return new StepOutcome {
				isSuccess = result != null && result.isSuccess,
				data = result == null ? null : (object)result.data,
				error = result?.exception ?? (result?.Error != null ? new Exception (result.Error) : null),
				reader = result?.transportConfigs
			};
		}

		/// <summary>
		/// One step, handed on to the ReaderManager operation that does it.
		/// </summary>
		private async Task<StepOutcome> runStep (Reader sensor, ReaderConfigType type, CancellationToken cancellationToken)
		{
			var readers = ManagerRegistry.Readers;
			switch (type) {
			case ReaderConfigType.start_connect: {
					var lfContext = new LfRequestContext (sensor);
					var connected = await ReaderSessionHelper.BeginLF (lfContext, sensor);
					await ReaderSessionHelper.EndLF (lfContext);
					return new StepOutcome { isSuccess = connected, error = connected ? null : new BleTimeoutException ("start_connect: no session with " + sensor.Identifier) };
				}
			case ReaderConfigType.remove_all_bonded:
			case ReaderConfigType.remove_all_bonded_next_close: {
					await readers.DisconnectManagement (sensor.Identifier);
					return new StepOutcome { isSuccess = true };
				}
			case ReaderConfigType.restart_hid:
				return outcomeOf (await readers.RestartHidReader (sensor, handleState, cancellationToken));
			case ReaderConfigType.send_otp_command:
				return outcomeOf (await readers.SendCLICommand (sensor, handleState, cancellationToken));
			case ReaderConfigType.power_cycle:
				return outcomeOf (await readers.PowerCycleRModule (sensor, handleState, cancellationToken));
			case ReaderConfigType.reboot:
				return outcomeOf (await readers.Reboot (sensor, handleState, cancellationToken));
			case ReaderConfigType.reboot_wait_restore:
			case ReaderConfigType.ResetStock:
				return outcomeOf (await readers.Reset (sensor, handleState, cancellationToken));
			case ReaderConfigType.SendCLICommand:
				return outcomeOf (await readers.SendCLICommand (sensor, handleState, cancellationToken));
			case ReaderConfigType.SendLocateByCLICommand:
				return outcomeOf (await readers.SendLocateByCLICommand (sensor, handleState, cancellationToken));
			case ReaderConfigType.SendCLICommandAndReboot:
				return outcomeOf (await readers.SendCLICommandAndReboot (sensor, handleState, cancellationToken));
			case ReaderConfigType.PowerCycleRModule:
				return outcomeOf (await readers.PowerCycleRModule (sensor, handleState, cancellationToken));
			case ReaderConfigType.CustomOSDP:
				return outcomeOf (await readers.SendCustomOSDPConfig (sensor, handleState, cancellationToken));
			case ReaderConfigType.UpdateOSDP:
				return outcomeOf (await readers.UpdateOSDPInfo (sensor, handleState, cancellationToken));
			case ReaderConfigType.RestartHidReader:
				return outcomeOf (await readers.RestartHidReader (sensor, handleState, cancellationToken));
			case ReaderConfigType.Reboot:
				return outcomeOf (await readers.Reboot (sensor, handleState, cancellationToken));
			case ReaderConfigType.action_led:
			case ReaderConfigType.UpdateLEDInfo:
				return outcomeOf (await readers.EnableLed (sensor, sensor.IsEnableLED, handleState));
			case ReaderConfigType.write_question_sheet:
				return outcomeOf (await readers.WriteSensorProfileConfig (sensor, sensor.SensorProfile));
			case ReaderConfigType.write_wallet_command:
				return outcomeOf (await readers.Config (sensor, handleState, sensor.IsNewReader () ? ReaderConfigType.OneCommandNewReader : ReaderConfigType.OneCommandOldReader, cancellationToken: cancellationToken));
			case ReaderConfigType.read_pelririo_info:
				return outcomeOf (await readers.ReadPelririoInfo (sensor, new LfRequestContext (sensor)));
			case ReaderConfigType.read_wifi_info:
				return outcomeOf (await readers.ReadWifiInfo (sensor, new LfRequestContext (sensor)));
			case ReaderConfigType.calculate_wifi_status:
				return new StepOutcome { isSuccess = sensor.WifiReadSuccess, data = sensor.WifiInfoData };
			case ReaderConfigType.generate_transport_key:
				return outcomeOf (await readers.GenerateTransportKey (sensor, ManagementContextV2.create (), cancellationToken));
			case ReaderConfigType.factory_reset:
				return outcomeOf (await readers.FactoryReset (sensor, ManagementContextV2.create (), cancellationToken));
			default:
				if (type <= ReaderConfigType.UpdateStockDeleteCred) {
					// A reader script by its own type.
					return outcomeOf (await readers.Config (sensor, handleState, type, cancellationToken: cancellationToken));
				}
				throw new NotSupportedException ("The reader step " + type + " runs only inside its reader script");
			}
		}
	}
}
