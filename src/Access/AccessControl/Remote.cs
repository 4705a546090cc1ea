using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Platform;
using Configuration = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;

namespace AccessControl
{
	/// <summary>
	/// The commands ReaderService asks a reader for over the remote (management) session.
	/// </summary>
	public enum SKey
	{
		CONFOSDP,
		GET_BIT_TRANSFORMATION,
		DEV_CONF,
		EXTENDER,
		SUPPORT_COMMANDS,
		GET,
		VERSION,
		CONDITION,
		GET_SAM_INFO,
		WIFI_SCAN
	}

	/// <summary>
	/// The connection state of the remote session.
	/// </summary>
	public enum SSConnectionState
	{
		disconnected,
		connected
	}

	/// <summary>
	/// The remote session with the reader being managed: connect/disconnect open and close the LF
	/// session (ReaderSessionHelper), and each command is handed on to the ReaderManager read that
	/// answers it.
	/// </summary>
	public class Remote
	{
		public static Remote getInstance { get; } = new Remote ();

		private Reader target;
		private LfRequestContext lfContext;

		public Reader sensor => target;

		/// <summary>
		/// The reader the next commands go to.
		/// </summary>
		public Remote use (Reader sensor)
		{
			if (!ReferenceEquals (target, sensor)) {
				target = sensor;
				lfContext = null;
			}
			return this;
		}

		public async Task<bool> connect (Reader sensor, bool isAccessRModule, bool autoDisconnect = false)
		{
			use (sensor);
			lfContext = new LfRequestContext (sensor) { sendDisconnect = autoDisconnect };
			var connected = await ReaderSessionHelper.BeginLF (lfContext, sensor);
			PelririoSetting.getSingleton ().setConnectingState (connected ? SSConnectionState.connected : SSConnectionState.disconnected);
			return connected;
		}

		public async Task disconnect ()
		{
			if (lfContext != null) {
				await ReaderSessionHelper.EndLF (lfContext);
			}
			PelririoSetting.getSingleton ().setConnectingState (SSConnectionState.disconnected);
		}

		public Task<OsdpConfResult> requestConfOsdp ()
		{
			return setCommand<OsdpConfResult> (SKey.CONFOSDP, target);
		}

		/// <summary>
		/// Sends the command to the reader and gives its answer.
		/// </summary>
		public async Task<T> setCommand<T> (SKey key, Reader sensor) where T : RemoteResult, new()
		{
			use (sensor);
			var result = new T ();
			await result.load (key, sensor, lfContext ?? new LfRequestContext (sensor));
			return result;
		}
	}

	/// <summary>
	/// The connection state the remote session last reached.
	/// </summary>
	public class PelririoSetting
	{
		private static readonly PelririoSetting singleton = new PelririoSetting ();
		private SSConnectionState connectingState = SSConnectionState.disconnected;

		public static PelririoSetting getSingleton () => singleton;

		public SSConnectionState getConnectingState () => connectingState;

		public void setConnectingState (SSConnectionState state) => connectingState = state;
	}

	/// <summary>
	/// A reader's answer to one remote command.
	/// </summary>
	public abstract class RemoteResult
	{
		public abstract Task load (SKey key, Reader sensor, LfRequestContext lfContext);
	}

	public class OSDPConfDto
	{
		public OSDPConf osdpConf { get; }

		public OSDPConfDto (OSDPConf osdpConf)
		{
			this.osdpConf = osdpConf;
		}
	}

	public class OsdpConfResult : RemoteResult
	{
		public OSDPConfDto osdpConfDto { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			var conf = await ManagerRegistry.Readers.GetOSDPInfo (sensor, lfContext);
			osdpConfDto = conf == null ? null : new OSDPConfDto (conf);
		}
	}

	public class BitTransformationResult : RemoteResult
	{
		public BitTransformation bitTransformation { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			bitTransformation = await ManagerRegistry.Readers.GetBitTransformationConfig (sensor, lfContext);
		}
	}

	public class DevConfRestResult
	{
		private readonly byte[] data;

		public DevConfRestResult (byte[] data)
		{
			this.data = data;
		}

		public byte[] getData () => data;
	}

	public class DevConfResult : RemoteResult
	{
		public DevConfRestResult devConfigData { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			devConfigData = new DevConfRestResult (await ManagerRegistry.Readers.GetDevConfigInfo (sensor, lfContext));
		}
	}

	/// <summary>
	/// The reader's extender list as the reader keeps it (JSON with an "extender" array).
	/// </summary>
	public class ExtenderConfigData
	{
		private readonly string json;

		public ExtenderConfigData (string json)
		{
			this.json = json;
		}

		public string getJsonData () => json;
	}

	public class ExtenderResult : RemoteResult
	{
		public ExtenderConfigData extenderConfigData { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			// ReadPelririoInfo refreshes what the reader reports about itself, its extender list
			// among it (Reader.ExtenderReaderData).
			await ManagerRegistry.Readers.ReadPelririoInfo (sensor, lfContext);
			extenderConfigData = new ExtenderConfigData (sensor.ExtenderReaderData);
		}
	}

	public class SupportCommandResult : RemoteResult
	{
		public com.cyrodor.Access.BL.Models.PelririoTransportContext<com.cyrodor.Access.BL.Models.Nothing> supportCommand { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			supportCommand = await ManagerRegistry.Readers.GetConfigSupportTags (sensor, lfContext);
		}
	}

	public class ReadConfigResult : RemoteResult
	{
		public com.cyrodor.Access.BL.Models.PelririoTransportContext<Configuration> configuration { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			configuration = await ManagerRegistry.Readers.GetCurrentConfiguration (sensor, lfContext);
		}
	}

	public class SensorVersionResult : RemoteResult
	{
		public SensorVersion sensorVersion { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			sensorVersion = await ManagerRegistry.Readers.GetSensorVersion (sensor, lfContext);
		}
	}

	public class SensorConditionResult : RemoteResult
	{
		public SensorTemperature sensorTemp { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			sensorTemp = await ManagerRegistry.Readers.GetSensorOperationInfo (sensor, lfContext);
		}
	}

	public class SamDetailResult : RemoteResult
	{
		public SamDetail samDetail { get; private set; }

		public override async Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			samDetail = await ManagerRegistry.Readers.GetSamDetail (sensor, lfContext);
		}
	}

	public class WifiScanStatus
	{
		public List<WifiSSIDModel> wifiList { get; } = new List<WifiSSIDModel> ();
	}

	/// <summary>
	/// The Wi-Fi networks the reader found. The reader protocol (ApduCmd) has no Wi-Fi scan
	/// command, so the answer stays invalid and no network is listed.
	/// </summary>
	public class WifiScanResult : RemoteResult
	{
		public WifiScanStatus wifiScanStatus { get; } = new WifiScanStatus ();

		public bool inValidResult () => wifiScanStatus.wifiList.Count == 0;

		public override Task load (SKey key, Reader sensor, LfRequestContext lfContext)
		{
			return Task.CompletedTask;
		}
	}

	/// <summary>
	/// The HF (door access) side of the remote session.
	/// </summary>
	public class XRemoteImpl
	{
		private static readonly XRemoteImpl hf = new XRemoteImpl ();
		private AccessEvent accessEvent;

		public static XRemoteImpl getHf () => hf;

		public XRemoteImpl addAccessEvent (AccessEvent accessEvent)
		{
			this.accessEvent = accessEvent;
			return this;
		}

		/// <summary>
		/// Ends the HF connection of the access event without any other step.
		/// </summary>
		public Task disconnectOnly ()
		{
			return ManagerRegistry.Readers.DisconnectHf (accessEvent);
		}
	}

	public static class RemoteTaskExtensions
	{
		/// <summary>
		/// Runs next with the task's result once the task has ended (not awaited by the caller).
		/// </summary>
		public static async Task then<T> (this Task<T> task, Func<T, Task> next)
		{
			await next (await task);
		}
	}
}
