using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AccessControl;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using Cyteno.Core.Services;
using Platform;
using EventType = com.cyrodor.Access.Models.Events.EventType;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// The reader store, connection, settings and event log the firmware page names, handed on to
    /// the layers that hold them (ManagerRegistry.Readers, the reader session's BLE link,
    /// LocalSettings, the BLE event and tag trackers, Log).
    /// </summary>
    public partial class FirmwarePage
    {
        // The stored readers.
        private readonly SensorStore ssReader = new SensorStore();

        private GlobalVar globalVar => GlobalVar.getInstance();

        private static readonly SystemLog system = new SystemLog();

        /// <summary>
        /// Logs the vendor of the page's reader.
        /// </summary>
        private void trackSensorVendor()
        {
            var sensor = viewModel.Sensor;
            Log.Info(TAG, $"Sensor {sensor?.Name} ({sensor?.Serial}) vendor: {sensor?.Vendor}");
        }

        /// <summary>
        /// Logs a firmware event of the page's reader and tags the update for the statistics log:
        /// the download opens the firmware update tag, the upload's outcome closes it.
        /// </summary>
        private void trackingFwEvent(Models.Firmware firmware, EventID eventId)
        {
            var sensor = viewModel.Sensor;
            Log.Info(TAG, $"{eventId}: {firmware?.Name} {firmware?.VersionNumber} - {sensor?.Name}");
            if (sensor == null)
            {
                return;
            }

            switch (eventId)
            {
                case EventID.FW_DOWNLOAD_FROM_CM_SUCCESS:
                    _ = StatsManager.startTag(new StatsManager.StatsTagData
                    {
                        reader = sensor,
                        tag = $"{firmware?.Name} {firmware?.VersionNumber}",
                        eventType = EventType.WALLET_FIRMWARE_UPDATE_REQUESTED,
                        statsLogType = StatsLogType.TAG
                    });
                    break;
                case EventID.FW_UPLOAD_FROM_CM_SUCCESS:
                    _ = StatsManager.endTag(new StatsManager.StatsTagPostData { reader = sensor, eventResult = EventResult.SUCCESS });
                    break;
                case EventID.FW_UPLOAD_FROM_CM_FAILED:
                    _ = StatsManager.endTag(new StatsManager.StatsTagPostData { reader = sensor, eventResult = EventResult.FAIL });
                    break;
            }
        }

        /// <summary>
        /// The firmware page's events.
        /// </summary>
        private enum EventID
        {
            FW_UPLOAD_FAILED,
            FW_DOWNLOAD_FROM_CM_SUCCESS,
            FW_UPLOAD_FROM_CM_FAILED,
            FW_UPLOAD_FROM_CM_SUCCESS
        }

        /// <summary>
        /// The readers stored on the device (ManagerRegistry.Readers).
        /// </summary>
        private class SensorStore
        {
            public IEnumerable<Reader> read()
            {
                return ManagerRegistry.Readers.GetAll();
            }

            /// <summary>
            /// The stored reader of that identifier; throws ReaderException when there is none.
            /// </summary>
            public Reader read(string identifier)
            {
                var reader = ManagerRegistry.Readers.GetAll(arg => string.Equals(identifier, arg.Identifier)).FirstOrDefault();
                if (reader == null)
                {
                    throw new ReaderException($"Reader {identifier} not found");
                }
                return reader;
            }

            public Task save(Reader reader)
            {
                return ManagerRegistry.Readers.Set(reader);
            }
        }

        /// <summary>
        /// The app-wide values the page reads: the known readers by identifier, the app's id, the
        /// admin settings and the admin camera.
        /// </summary>
        private class GlobalVar
        {
            private static readonly GlobalVar instance = new GlobalVar();

            public static GlobalVar getInstance()
            {
                return instance;
            }

            /// <summary>
            /// The stored readers by identifier (the first one of each).
            /// </summary>
            public IDictionary<string, Reader> samCards
            {
                get
                {
                    return ManagerRegistry.Readers.GetAll(arg => !string.IsNullOrEmpty(arg.Identifier))
                        .GroupBy(arg => arg.Identifier)
                        .ToDictionary(group => group.Key, group => group.First());
                }
            }

            // The id the app's requests carry.
            public string appcid => global::Common.Globals.Current.LocalData.RequestAppId;

            public HybridSdk HybridSdk { get; } = new HybridSdk();

            public JunersCam AdminCam { get; set; }
        }

        /// <summary>
        /// The admin settings, kept in the local settings.
        /// </summary>
        private class HybridSdk
        {
            public const string SETTING = "HYBRID_SDK_ADMIN_SETTING";

            public void setAdminInfo(string key, string value)
            {
                LocalSettings.Get().AddOrUpdateValue(key, value);
            }
        }

        /// <summary>
        /// The admin camera of a Juners reader: the page only marks that one is in use.
        /// </summary>
        private class JunersCam
        {
        }

        /// <summary>
        /// The BLE link of the reader session, opened on the reader's secure service.
        /// </summary>
        private static class Controller
        {
            public static Task disconnect()
            {
                return ReaderConnector.Instance.DisconnectAsync();
            }

            public static async Task<bool> connect(Reader reader)
            {
                try
                {
                    BLESecureParams.PeripheralUUID = reader.UUID;
                    await PelririoDeviceCommProvider.Session.ConnectAsync(BLESecureParams);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Exception(TAG, "connect", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// The reader's BLE events (ManagerRegistry.BleEvents).
        /// </summary>
        private class TrackingService
        {
            private static readonly TrackingService instance = new TrackingService();

            public static TrackingService getInstance()
            {
                return instance;
            }

            public void trackBleEvent(Reader sensor, string command)
            {
                ManagerRegistry.BleEvents.trackBleEvent(sensor, command);
            }

            /// <summary>
            /// Closes the reader's BLE event as a success carrying the package length sent.
            /// </summary>
            public void summaryBleEvent(int packageLength, Reader sensor)
            {
                ManagerRegistry.BleEvents.summaryBleEvent(new PelririoTransportContext<byte[]>(true, new byte[Math.Max(packageLength, 0)]), sensor, null);
            }
        }

        private static class LogEvent
        {
            public static void doError(string tag, string message)
            {
                Log.Error(tag, message);
            }

            public static void doError(EventID eventId, string message, bool stopService)
            {
                Log.Error(TAG, $"{eventId} {message} (service stopped: {stopService})");
            }

            public static void doInfo(string tag, string message)
            {
                Log.Info(tag, message);
            }
        }

        private class SystemLog
        {
            public void writeLog(string message)
            {
                Log.Info(TAG, message);
            }
        }
    }
}
