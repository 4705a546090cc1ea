/*
 * Turns Bluetooth scan and beacon-ranging callbacks from the auth engine into a cache of sighted
 * readers and keeps their RSSI-based distance up to date. Discovered peripherals and ranged
 * beacons go into a shared bag through AddToCache, which at most about every 300 ms starts submit
 * on a background task. submit sends peripherals to ProcessReader and beacons to the single-beacon
 * UpdateListBeaconsFound; both resolve a Reader, check access through ConnectReader, and store the
 * entry in dataCachedInScanner before UpdateReader applies the signal strength. StartScanning and
 * StartBeaconing register or drop the engine callbacks, and ManualScanGetByTimer decides whether a
 * stop request stops scanning now or after restartScanningDelay.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AccessControl;
using Caching;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.wallet.authV2.Models;
using Messages;
using Platform;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using com.cyrodor.wallet.authV2.Services.Contracts;

namespace AccessUtilities
{
    /// <summary>
    /// Scanning.
    /// </summary>
    public partial class BleScanningService
    {

        private const string TAG = "ScanningV2Service";
        /// <summary>
        /// Static, so every instance shares these Bluetooth on/off subscribers;
        /// registerBleStateChange is what forwards engine events to them.
        /// </summary>
        private static Action<bool> bluetoothStateChanged;

        /// <summary>
        /// Disposed and set to null whenever RestartScanning stops scanning.
        /// </summary>
        private Cyteno.Core.Services.Timer timerRunnerManualStopScanningTimer;

        /// <summary>
        /// The task.
        /// </summary>
        private Task task;

        /// <summary>
        /// Set only after IAuthV2Beacon.initialize returns no error, so a failed initBeacon is
        /// tried again on the next call.
        /// </summary>
        private bool isBeaconInitialized;

        /// <summary>
        /// Set by every call to HandleDiscoveredDevice and reset by RestartScanning; while it is
        /// false, each ranged beacon first triggers RefreshDeviceScan.
        /// </summary>
        private bool hasFoundMonitoringDevice = false;

        private ScanCallback onScanUpdated;

        /// <summary>
        /// The on beacon found.
        /// </summary>
        private Action<long, RssiInfo> onBeaconFound;

        /// <summary>
        /// When true, a ranged beacon counts as reachable without ConnectReader, and in
        /// ProcessReader a failed access check does not end processing early.
        /// </summary>
        private bool isPaused;

        /// <summary>
        /// Set when the engine's startScanning returns no error and cleared by RestartScanning;
        /// ProcessReader drops every device while it is false.
        /// </summary>
        private bool isScanningStarted;

        /// <summary>
        /// Set when a stop request is deferred to RetryScan; a later start clears it, which makes
        /// RetryScan skip the stop.
        /// </summary>
        private bool isAutoStopScanAllowed = false;

        /// <summary>
        /// Gets the I auth v2 scanning.
        /// </summary>
        /// <value>The I auth v2 scanning.</value>
        private IAuthV2Scanning IAuthV2Scanning => AuthEngineRegistry.get<IAuthV2Scanning>();

        /// <summary>
        /// Gets the I auth v2 beacon.
        /// </summary>
        /// <value>The I auth v2 beacon.</value>
        private IAuthV2Beacon IAuthV2Beacon => AuthEngineRegistry.get<IAuthV2Beacon>();

        /// <summary>
        /// Gets the I auth v2 util.
        /// </summary>
        /// <value>The I auth v2 util.</value>
        private IAuthV2Util IAuthV2Util => AuthEngineRegistry.get<IAuthV2Util>();

        /// <summary>
        /// The data cached in ranging. Get from ranging beacon
        /// </summary>
        readonly ConcurrentBag<object> dataCachedInRanging;

        /// <summary>
        /// the data cache in Scanner, Get from scanner BLE
        /// </summary>
        readonly GenericCacheAll<BluetoothPeripheralEntry> dataCachedInScanner = new GenericCacheAll<BluetoothPeripheralEntry>();

        /// <summary>
        /// Maps an upper-case beacon proximity UUID to the serial (a GUID string) used for cache
        /// keys; GetExistedGuids parses each value with Guid.Parse.
        /// </summary>
        private IDictionary<string, string> dicBeacons;

        /// <summary>
        /// the last time submit data
        /// </summary>
        private DateTime last;

        /// <summary>
        /// Gets the serials.
        /// </summary>
        /// <value>The serials.</value>
        readonly IList<string> serials;

        /// <summary>
        /// Keyed by reader serial; holds the last background access result from CheckReaderAccess,
        /// which CanAccessReader reads.
        /// </summary>
        private readonly IKeyValueCollection<string, bool> readerAccessResults;

        /// <summary>
        /// The do check for reader universal.
        /// </summary>
        private readonly ConcurrentDictionary<string, Boolean> doCheckForReaderUniversal;

        /// <summary>
        /// The last do check ranging beacon.
        /// </summary>
        private DateTime lastDoCheckRangingBeacon;

        /// <summary>
        /// Milliseconds a stop request may be deferred; when it is zero or less,
        /// ManualScanGetByTimer stops at once.
        /// </summary>
        private readonly int restartScanningDelay;

        /// <summary>
        /// The session's engine (SessionState.GetPelririoEngine) creates it; the caches start empty.
        /// </summary>
        public BleScanningService()
        {
            // Holds a mix of BluetoothPeripheralEntry and BeaconV2 items waiting for submit; the
            // two kinds are told apart by type checks there.
            dataCachedInRanging = new ConcurrentBag<object>();
            dicBeacons = new Dictionary<string, string>();
            serials = new List<string>();
            // No bound is named for the access results, so it holds one entry per reader serial.
            readerAccessResults = new BoundedCache<string, bool>(uint.MaxValue);
            doCheckForReaderUniversal = new ConcurrentDictionary<string, Boolean>();
        }

        /// <summary>
        /// Subscribers receive true or false each time the engine reports the Bluetooth radio
        /// state, once registerBleStateChange has run.
        /// </summary>
        public static void AddBluetoothStateHandler(Action<bool> value)
        {
            bluetoothStateChanged += value;
        }

        public static void RemoveBluetoothStateHandler(Action<bool> value)
        {
            bluetoothStateChanged -= value;
        }

        /// <summary>
        /// Gets the devices.
        /// </summary>
        public IList<BluetoothPeripheralEntry> GetDevices()
        {
            // Returns the entries that ProcessReader and the beacon path have stored, keyed by
            // GetKeyCacheDevice.
            return dataCachedInScanner.GetAll();
        }

        /// <summary>
        /// Stores the caller's dictionary itself, so AddNewBeaconBleGuid later adds into that same
        /// object.
        /// </summary>
        public void SetBeaconGuids(IDictionary<string, string> value)
        {
            dicBeacons = value;
        }

        /// <summary>
        /// Invoked after each submit pass and after RestartScanning clears the device cache when
        /// the Bluetooth status check is true.
        /// </summary>
        public void AddScanUpdatedHandler(ScanCallback value)
        {
            onScanUpdated += value;
        }

        public void RemoveScanUpdatedHandler(ScanCallback value)
        {
            onScanUpdated -= value;
        }

        public bool IsPaused()
        {
            return isPaused;
        }

        /// <summary>
        /// Changes how access-check failures are treated in ProcessReader and the beacon path from
        /// then on.
        /// </summary>
        public void SetPaused(bool value)
        {
            isPaused = value;
        }

        public async Task initBeacon()
        {
            // Repeated calls return at once after one success.
            if (isBeaconInitialized)
            {
                return;
            }

            Log.Debug(TAG, LogMessages.Eg());
            var error = await IAuthV2Beacon.initialize();
            if (error == null)
            {
                isBeaconInitialized = true;
                Log.Debug(TAG, LogMessages.EH());
                return;
            }

            Log.Debug(TAG, LogMessages.Eh());
        }

        /// <summary>
        /// Registers the bluetooth state changes
        /// </summary>
        public void registerBleStateChange()
        {
            // The engine callback only logs and forwards to the static subscribers, so subscribers
            // added later still get later events.
            IAuthV2Scanning.onBluetoothStateChanged((isOn) =>
            {
                Log.Debug(TAG, $"onBluetoothStateChanged: {isOn}");
                bluetoothStateChanged?.Invoke(isOn);
            });
        }

        /// <summary>
        /// Updates the list beacons found.
        /// </summary>
        /// <returns>The list beacons found.</returns>
        /// <param name="beacons">Beacons.</param>
        private void UpdateListBeaconsFound(BeaconV2[] beacons, ErrorDetailV2 error)
        {
            // A ranging error drops the whole batch; otherwise each beacon goes through the same
            // throttled cache as scanned peripherals.
            if (error != null)
            {
                Log.Debug(TAG, "debug_error_v2_when_get_detail: " + error.Message);
                return;
            }

            if (beacons == null || beacons.Length == 0)
            {
                return;
            }

            Log.Privacy(TAG, $"UpdateListBeaconsFound: {beacons.Length}");
            foreach (var beacon in beacons)
            {
                AddToCache(beacon);
            }
        }

        private void OnDevicesUpdated(List<BluetoothPeripheralEntry> devices)
        {
            // The device list is ignored; only the scan-updated subscribers are notified.
            onScanUpdated?.Invoke();
        }

        /// <summary>
        /// Submit data with timeout. Default sleep 300ms. This function will assemble in a few beacon to submit in a time.
        /// </summary>
        /// <param name="data">Data.</param>
        private void AddToCache(object data)
        {
            // The item is always queued; only starting submit is throttled. Example: items at 0,
            // 100 and 250 ms after a submit stay in the bag until one arrives more than 300 ms
            // after it.
            dataCachedInRanging.Add(data);

            if (DateTime.UtcNow.Subtract(last).TotalMilliseconds <= 300)
            {
                return;
            }

            // last starts at DateTime.MinValue, so the first item ever added passes the time
            // check.
            last = DateTime.UtcNow;

            // A new submit starts only when the previous one has completed, so two submit passes
            // never run side by side.
            if (task.IsCompleted)
            {
                task = Task.Run(submit);
            }

        }

        /// <summary>
        /// Submit data overtime in cache.
        /// </summary>
        private void submit()
        {
            // Copies the bag and then empties it, so each queued item is handled by at most one
            // pass.
            List<object> cache = new List<object>(dataCachedInRanging);
            ClearRangingCache();

            // When the app is not active, the snapshot is discarded without processing.
            if (!AppManager.GetInstance().IsAppActive)
            {
                return;
            }

            foreach (var item in cache)
            {
                // Each item runs on its own task, so readers and beacons from one batch are
                // processed concurrently and in no fixed order; failures are logged per item.
                Task.Run(async () =>
                {
                    try
                    {
                        if (item is BluetoothPeripheralEntry device)
                        {
                            Log.Privacy(TAG, "Reader-Found: ");
                            await ProcessReader(device);
                        }
                        else if (item is BeaconV2 beacon)
                        {
                            Log.Privacy(TAG, $"Beacon: {beacon}");
                            await UpdateListBeaconsFound(beacon);
                        }

                    }
                    catch (Exception e)
                    {
                        Log.Exception(TAG, "Can't process data", e);
                    }
                });
            }

            // Raised as soon as the per-item tasks are scheduled, not after they finish.
            onScanUpdated?.Invoke();
        }

        /// <summary>
        /// Clears the cache when process beacons found
        /// </summary>
        private void ClearRangingCache()
        {
            // Uses TryTake in a loop because ConcurrentBag has no Clear in every target framework.
            while (!dataCachedInRanging.IsEmpty)
            {
                dataCachedInRanging.TryTake(out var _);
            }
        }

        /// <summary>
        /// Call Ble checking
        /// </summary>
        private async Task<bool> getBLEStatus()
        {
            var isOkForBleStatus = await IAuthV2Scanning.getStatus();
            return isOkForBleStatus;
        }

        /// <summary>
        /// Determines whether it is scanned reader
        /// </summary>
        /// <returns><c>true</c> if it is scanned reader the specified result; otherwise, <c>false</c>.</returns>
        /// <param name="result">Result.</param>
        private bool IsScannedReader(BluetoothPeripheralEntry result)
        {
            // True when the name equals the first fixed value, or when the name is a known serial
            // and the advertised service label equals Reader.COM with its hyphens removed.
            return LogMessages.bY().Equals(result.Name) ||
                   (serials.Contains(result.Name)
                   && string.Equals(result.Label, Reader.COM.Replace("-", "")));
        }

        /// <summary>
        /// Determines whether this instance is beacon the specified serial.
        /// </summary>
        /// <returns><c>true</c> if this instance is beacon the specified serial; otherwise, <c>false</c>.</returns>
        /// <param name="serial">Serial.</param>
        private bool IsBeacon(string serial)
        {
            // Case-insensitive match against three fixed names; HandleDiscoveredDevice and
            // ProcessReader use it to leave such names out.
            return serial.ToLower().EqualsAny("beacon", "16:9c:46:80", "1d:e6:c0:72");
        }

        /// <summary>
        /// Gets the sample RS.
        /// </summary>
        /// <returns>The sample RS.</returns>
        /// <param name="reader">Reader.</param>
        public async Task<IList<int>> GetSampleRSSI(Reader reader, TimeSpan delayTime)
        {
            // Only one sampler can be active: a second call replaces onBeaconFound, and whichever
            // call ends first sets it to null for both.
            var listRSSI = new List<int>();
            onBeaconFound = (_, rssiInfo) =>
            {
                // Matches both the server ID and the local store ID, because UpdateReader reports
                // whichever of the two is set.
                if (reader.ID == _ || reader.LocalStoreId() == _)
                {
                    listRSSI.Add(rssiInfo.Rssi);
                }
            };

            await Task.Delay(delayTime);

            onBeaconFound = null;

            return listRSSI;
        }

        public void AddNewBeaconBleGuid(string key, string value)
        {
            // An existing key keeps its first value; a second add for the same UUID is ignored.
            if (!dicBeacons.ContainsKey(key))
            {
                dicBeacons.Add(key, value);
            }
        }

        /// <summary>
        /// Update the list beacons found.
        /// </summary>
        /// <returns>The list beacons found.</returns>
        /// <param name="beacon">Beacon.</param>
        private async Task UpdateListBeaconsFound(BeaconV2 beacon)
        {
            // Until any peripheral has been discovered since the last stop, every ranged beacon
            // restarts the device scan.
            if (!hasFoundMonitoringDevice)
            {
                await RefreshDeviceScan();
            }

            // Upper-cased because dicBeacons keys are compared exactly.
            var keyBeacon = beacon.proximityUuid.ToString().ToUpper();
            if (dicBeacons.ContainsKey(keyBeacon))
            {
                var serial = dicBeacons[keyBeacon];
                // A beacon with major and minor both zero carries no reader identity and is
                // skipped.
                if (beacon.major == 0 && beacon.minor == 0)
                {
                    return;
                }

                var manufactureDataID = GetManufactureId(beacon);

                var readerId = Reader.generateReaderID(manufactureDataID);
                var keyCache = GetKeyCacheDevice(serial, manufactureDataID);
                // Refreshes the last-seen time of an entry cached under this key before the lookup
                // below.
                UpdateBackgroundDevice(serial, manufactureDataID);
                var deviceCached = dataCachedInScanner.Get(keyCache);
                if (deviceCached == null)
                {
                    // A beacon is only turned into an entry when the reader is already known to
                    // ManagerRegistry.Readers; unknown readers are ignored.
                    var readerDatabases = ManagerRegistry.Readers.Get(readerId);
                    if (readerDatabases == null)
                    {
                        return;
                    }

                    readerDatabases.uuid = keyBeacon;

                    deviceCached = new BluetoothPeripheralEntry(Guid.Parse(serial), readerDatabases.Name, beacon.rssi, null)
                                       {
                                           AssignedReader = readerDatabases
                                       };

                    // Drops the oldest sample when the list holds more than 30, keeping it close
                    // to the 30 most recent values.
                    if (deviceCached.AssignedReader.RecentBeaconRssi.Count > 30)
                    {
                        deviceCached.AssignedReader.RecentBeaconRssi.RemoveAt(0);
                    }
                }

                dataCachedInScanner.Put(keyCache, deviceCached);

                // When paused, ConnectReader is skipped and the sighting is treated as allowed.
                var readerReference =
                    isPaused || await ConnectReader(deviceCached.AssignedReader, false, null);

                if (readerReference)
                {
                    UpdateReader(deviceCached, beacon.rssi);
                }
            }
        }

        /// <summary>
        /// Gets the manufacture identifier.
        /// </summary>
        /// <returns>The manufacture identifier.</returns>
        /// <param name="beacon">Beacon.</param>
        private string GetManufactureId(BeaconV2 beacon)
        {
            // The reader ID is derived from the beacon's major and minor through SerialParser, so
            // the same reader always maps to the same key.
            return new SerialParser(beacon.major, beacon.minor).ManufactureDataID;
        }

        /// <summary>
        /// Processes the reader.
        /// </summary>
        /// <param name="device">Device.</param>
        private async Task ProcessReader(BluetoothPeripheralEntry device)
        {
            // Cleared by the onDenied callback of any ConnectReader call below; it decides at the
            // end whether the entry is stored or removed.
            var hasPendingUpdate = true;

            if (!isScanningStarted)
            {
                return;
            }

            var serial = IAuthV2Util.toSerial(device.Payload);
            var isGenericSerial = serial.Equals(LogMessages.an());
            var isSupportUniversal = IsUniversalSensorSerial(serial);
            var hasConfigNormal = HasNormalConfig(device.Payload);
            var isScannedReader = IsScannedReader(device);
            // Generic-serial and already-scanned readers are never access-checked here; for them
            // isFailed stays false, so they are stored and updated.
            var shouldConnect = !isGenericSerial && !isScannedReader;
            string serialCache = null;
            Reader reader = null;

            if (isSupportUniversal || isGenericSerial)
            {
                // Universal or generic devices need a real advertised name, since the name is
                // later copied to the reader.
                if (device.Name.IsNullOrEmpty() || IsBeacon(device.Name))
                {
                    return;
                }
            }

            if (isGenericSerial)
            {
                // The generic serial is shared by many devices, so the key is built from label and
                // identifier, and the reader is reused from an earlier sighting.
                serialCache = device.Label + "-" + device.Identifier.ToString();
                reader = dataCachedInScanner.Get(serialCache)?.AssignedReader;
            }
            else
            {
                serialCache = GetKeyCacheDevice(device.Label, serial);
                // Scanned readers always get a fresh Reader object instead of the stored one.
                reader = isScannedReader ? null : ManagerRegistry.Readers.Get(Reader.generateReaderID(serial));
            }

            if (reader == null)
            {
                reader = new Reader
                {
                    Identifier = device.Identifier.ToString(),
                    Serial = serial,
                    FullAdvertisedName = device.Name,
                    RSSI = device.Rssi,
                    Distance = device.Distance,
                    Advertisement = device.Label,
                    IsUniversalSensor = isSupportUniversal,
                    uuid = device.Device.uuid,
                    HasNormalConfig = hasConfigNormal
                };

                if (shouldConnect)
                {
                    await ConnectReader(reader, false, _ => hasPendingUpdate = false);
                }
            }
            else
            {
                reader.uuid = device.Device.uuid;
                reader.IsUniversalSensor = isSupportUniversal;
                reader.HasNormalConfig = hasConfigNormal;

                // A known reader seen under a new identifier is checked again with isRetry true,
                // which forces its info to be read again.
                if (reader.Identifier != device.Identifier.ToString())
                {
                    reader.Identifier = device.Identifier.ToString();
                    if (shouldConnect)
                    {
                        await ConnectReader(reader, true, _ => hasPendingUpdate = false);
                    }
                }
            }

            if ((isSupportUniversal || isGenericSerial) && !device.Name.IsNullOrEmpty() && !IsBeacon(device.Name))
            {
                reader.Name = device.Name;
            }

            device.AssignedReader = reader;

            // A reader that needs a check counts as failed unless the final ConnectReader returns
            // true.
            var isFailed = shouldConnect;
            if (shouldConnect)
            {
                isFailed = !await ConnectReader(device.AssignedReader, false, _ => hasPendingUpdate = false);
            }

            // When not paused, a failed check ends processing; the cache entry is removed only if
            // access was denied rather than the info read failing.
            if (isFailed && !isPaused)
            {
                if (!hasPendingUpdate)
                {
                    dataCachedInScanner.Remove(serialCache);
                }

                return;
            }

            // A denial while paused lands here with hasPendingUpdate false and removes the entry
            // instead of updating it.
            if (hasPendingUpdate)
            {
                dataCachedInScanner.Put(serialCache, device);
                UpdateReader(device, device.Rssi);
            }
            else
            {
                dataCachedInScanner.Remove(serialCache);
            }
        }

        /// <summary>
        /// Determines whether this instance is available rssi the specified rssi.
        /// </summary>
        /// <returns><c>true</c> if this instance is available rssi the specified rssi; otherwise, <c>false</c>.</returns>
        /// <param name="rssi">Rssi.</param>
        private bool IsAvailableRssi(int rssi)
        {
            // Strictly between -120 and -10 dBm; for example -10 and -120 are both rejected, while
            // -60 is accepted.
            return rssi < -10 && rssi > -120;
        }

        /// <summary>
        /// Updates the reader.
        /// </summary>
        /// <param name="readV2">Read v2.</param>
        /// <param name="rssi">Rssi.</param>
        private void UpdateReader(BluetoothPeripheralEntry readV2, int rssi)
        {
            // Out-of-range readings neither reach the RSSI sampler nor change the distance.
            if (!IsAvailableRssi(rssi))
            {
                return;
            }

            var rssiInfo = new RssiInfo { Rssi = rssi, DateUpdate = DateTime.UtcNow.Ticks };

            if (onBeaconFound != null)
            {
                // Uses the server ID when it is positive, otherwise the local store ID, matching
                // what GetSampleRSSI compares against.
                var deviceId = readV2.AssignedReader.ID > 0 ? readV2.AssignedReader.ID : readV2.AssignedReader.LocalStoreId();
                this.onBeaconFound?.Invoke(deviceId, rssiInfo);
            }

            readV2.updateDistanceForReader(rssiInfo);
        }

        private bool CanAccessReader(Reader reader)
        {
            // A serial with no recorded result counts as allowed, so a reader is usable until the
            // background check stores false.
            return !readerAccessResults.ContainsKey(reader.Serial) || readerAccessResults.Get(reader.Serial);
        }

        private async Task<bool> CheckReaderAccess(Reader reader, bool isRetry = false)
        {
            // A null reader and readers for which IsPelririoBl is true pass without any check.
            if (reader == null || reader.IsPelririoBl())
            {
                return true;
            }

            // Runs the building-access lookup in the background and does not wait for it, so the
            // result only affects later CanAccessReader calls.
            Task.Run(async () =>
            {
                var serial = reader.Serial;
                // A serial whose check is already running is skipped; the finally block removes
                // the mark even when the lookup throws.
                if (doCheckForReaderUniversal.ContainsKey(serial))
                {
                    return;
                }

                try
                {
                    doCheckForReaderUniversal.AddOrUpdate(serial, true, (key, value) => true);
                    var buildingAccess = await ManagerRegistry.BuildingAccesses.GetBAToOpenDoor(reader, default(OpenDoorType), true, true);
                    if (buildingAccess != null)
                    {
                        readerAccessResults.Put(serial, true);
                    }
                    else
                    {
                        readerAccessResults.Put(serial, false);
                    }
                }
                finally
                {
                    doCheckForReaderUniversal.TryRemove(serial, out _);
                }
            }).Forget(null, null);

            // Readers with hardware info are accepted here unless this is a retry.
            if (!ShouldReadPelririoInfo(reader, isRetry))
            {
                return true;
            }

            var uuid = reader.uuid;
            var context = new LfRequestContext(reader)
            {
                timeouts = 6
            };
            // Each field is taken from the reader and the engine, and the reader's config is then
            // updated over a direct connection to that uuid; the method returns the helper's
            // result.
            context.requestDelay = await GetDelay();
            context.retry = 0;
            context.connectedDevice = uuid;
            context.guidDevice = IAuthV2Util.parseUuid(uuid);
            context.isLeashingService = false;
            context.isUniversal = reader.IsUniversalSensor;
            context.enableDESFire = ManagerRegistry.BleDesFire.canAuthV2(reader);

            Log.Debug(TAG, LogMessages.EJ() + uuid);
            return await ManagerRegistry.Readers.UpdateConfigToReaderHelper(reader, context, true);
        }

        /// <summary>
        /// Checks a sighted reader through CheckReaderAccess (reading its info when needed) and
        /// tells whether the user may use it; onDenied runs when the reader is not usable.
        /// </summary>
        private async Task<bool> ConnectReader(Reader reader, bool isRetry, Action<Reader> onDenied)
        {
            // Returns false either when reading the reader's info fails or when a stored access
            // result is false.
            var isChecked = await CheckReaderAccess(reader, isRetry);
            if (!isChecked || !CanAccessReader(reader))
            {
                onDenied?.Invoke(reader);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A reader without hardware info, or one seen again under a new identifier, is read.
        /// </summary>
        private bool ShouldReadPelririoInfo(Reader reader, bool isRetry)
        {
            return isRetry || !reader.HasHardwareInfo();
        }

        /// <summary>
        /// A serial belongs to a universal sensor when the card system it encodes (characters 4 to
        /// 7, hexadecimal, as ReaderManager.Generate reads it) is a universal card system.
        /// </summary>
        private bool IsUniversalSensorSerial(string serial)
        {
            // Shorter or null serials are never universal. Example: if the parsed hexadecimal
            // field is "001A", the card system ID compared is 26.
            if (serial == null || serial.Length < 16)
            {
                return false;
            }
            var cardSystemId = Convert.ToInt64(new SerialParser(serial).BeaconMajor, 16);
            return ManagerRegistry.CardSystems.getUniversals().Any(cardSystem => cardSystem.ID == cardSystemId);
        }

        /// <summary>
        /// A reader advertising the blank serial has no configuration yet.
        /// </summary>
        private bool HasNormalConfig(byte[] payload)
        {
            // Null or empty payloads count as not configured.
            return payload != null && payload.Length > 0 && !IAuthV2Util.toSerial(payload).Equals(LogMessages.BlankSerial);
        }

        /// <summary>
        /// A beacon of a reader already in the scanner cache refreshes that entry's last-seen time.
        /// </summary>
        private void UpdateBackgroundDevice(string serial, string manufactureDataID)
        {
            // Does nothing when no entry exists under that key.
            dataCachedInScanner.Get(GetKeyCacheDevice(serial, manufactureDataID))?.updateTime();
        }

        private async Task<long> GetDelay()
        {
            return await IAuthV2Scanning.getDelay();
        }

        /// <summary>
        /// If reader Serial is V2FirmwareChecker. Will check SBR is able to get check for DES Fire PelririoIdentifyBl
        /// </summary>
        /// <returns>The exchanger.</returns>
        /// <param name="reader">Reader.</param>
        public async Task<string> InitPelririoExchanger(Reader reader, string identifier, bool forLocalManagement = false)
        {
            // The returned identifier is the one passed in, unchanged; the sensor getter depends
            // on forLocalManagement.
            var context = new LfRequestContext(reader)
            {
                connectedDevice = identifier,
                isLeashingService = false,
                antiPassback = 0,
                enableDESFire = Configuration.Get().EnableAuthV2
            };

            await IAuthV2Scanning.initExchanger(context, null,
                (forLocalManagement ? ManagerRegistry.Readers.getDefaultCreatorSensorGetterForLoCalManagement() :
                ManagerRegistry.Readers.getDefaultCreatorSensorGetter(null, ""))
            );

            return identifier;
        }

        public async Task<bool> BeginLF(LfRequestContext lfContext, Action<bool> onUpdateSupportUniversal)
        {
            // True only when beginLF returns no error.
            var error = await IAuthV2Scanning.beginLF(lfContext, null, ManagerRegistry.Readers.getDefaultCreatorSensorGetter(onUpdateSupportUniversal, ""));
            return error == null;
        }

        private static string GetKeyCacheDevice(string guid, string orignalIdentifier)
        {
            // An empty GUID or the shared reader service GUID (compared without hyphens) would not
            // tell readers apart, so the identifier alone is the key.
            if (string.IsNullOrEmpty(guid) || guid.Replace("-", "").Equals(Reader.ServiceGUID.Replace("-", "")))
            {
                return orignalIdentifier;
            }

            // Otherwise the key is the GUID, a hyphen and characters 8 to 15 of the identifier, so
            // a non-empty identifier must be at least 16 characters long. Example:
            // "0123456789ABCDEF" gives "<guid>-89ABCDEF".
            return guid + "-" + (string.IsNullOrEmpty(orignalIdentifier) ? string.Empty : orignalIdentifier.Substring(8, 8));
        }

        /// <summary>
        /// Clears the cache when scanning if detected unavailable.
        /// </summary>
        /// <param name="result">Result.</param>
        private void ClearCacheWhenScanning(BluetoothPeripheralEntry result)
        {
            if (result == null)
            {
                return;
            }

            // If the bag already holds an entry with this identifier, the whole bag is emptied,
            // including pending entries for other devices, before the new one is queued.
            var apps = dataCachedInRanging.Where(p => p is BluetoothPeripheralEntry entry && Equals(entry.Identifier, result.Identifier));
            if (apps == null || !apps.Any())
            {
                return;
            }

            Log.Privacy(TAG, $"ClearCacheWhenScanning");
            ClearRangingCache();
        }

        /// <summary>
        /// Both arrays must be non-null; arrays of different length are unequal without comparing
        /// their elements.
        /// </summary>
        private bool AreBytesEqual(byte[] first, byte[] second)
        {
            if (first.Length != second.Length)
            {
                return false;
            }

            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the guids.
        /// </summary>
        /// <returns>The guids.</returns>
        private List<Guid> GetGuids()
        {
            // Every service UUID string in the collection must parse as a GUID, or Guid.Parse
            // throws.
            return Enumerable.ToList(STICKER.BLEAdvertisementServiceUUIDCollection.Select(Guid.Parse));
        }

        /// <summary>
        /// Gets the existed guids.
        /// </summary>
        /// <returns>The existed guids.</returns>
        private List<Guid> GetExistedGuids()
        {
            // Combines the beacon GUIDs from dicBeacons with the advertisement service GUIDs;
            // duplicates are kept.
            var list = new List<Guid>(this.dicBeacons.Select(_ => Guid.Parse(_.Value)));
            list.AddRange(GetGuids());
            return list;
        }

        /// <summary>
        /// Tries the scanning by guid.
        /// </summary>
        /// <returns>The scanning by guid.</returns>
        private async Task TryScanningByGuid(Func<BluetoothPeripheralV2, bool> filter, bool isClearDeviceCache = false)
        {
            // Both parameters are only logged; the scan start runs through the primary
            // credentials' runner, and the device cache is cleared after it returns.
            Log.Debug(TAG, $"TryScanningByGuid: {filter}{isClearDeviceCache}");
            // need synchronized to not override data
            await SessionState.GetInstance().GetPrimaryCredentials().RunnerHelperAsync(StartScanCycle, null);
            dataCachedInScanner.Clear();
        }

        /// <summary>
        /// Handles a discovered device.
        /// </summary>
        /// <param name="device">Device.</param>
        private void HandleDiscoveredDevice(BluetoothPeripheralV2 device)
        {
            // Set before the null check, so even a null report counts as a discovered device.
            Log.Privacy(TAG, $"HandleDiscoveredDevice foundv2");
            hasFoundMonitoringDevice = true;
            if (device == null)
            {
                return;
            }

            var name = device.name;

            var tx = device.txPowerLevel.GetValueOrDefault();
            var rssi = (int)device.rssi.Value;

            var mana = device.manufacturerData;
            var serviceUUID = device.advertiseServiceUUID;

            // A missing tx power reads as 0 and only adds 4. Example: rssi -70 with tx -59 gives
            // -70 + 59 + 4 = -7, which IsAvailableRssi later rejects.
            if (tx != int.MinValue)
            {
                rssi = rssi - tx + 4;
            }

            var newDevice = new BluetoothPeripheralEntry(device.guidDevice, name, rssi, device);
            newDevice.Label = serviceUUID;
            newDevice.Payload = mana;
            var oldDevice = dataCachedInScanner.GetAll()?.FirstOrDefault(u => u.Identifier.Equals(newDevice.Identifier));

            // A beacon-named advertisement is kept only for a device already cached, and takes
            // that device's stored name.
            if (newDevice.Name != null && IsBeacon(newDevice.Name))
            {
                if (oldDevice == null)
                {
                    return;
                }

                newDevice.Name = oldDevice.Name;
            }

            // An advertisement without a payload reuses the cached payload and name; with no
            // cached device it is kept only if it is a scanned reader.
            if (newDevice.Payload == null || newDevice.Payload.Length == 0)
            {
                if (oldDevice != null)
                {
                    newDevice.Payload = oldDevice.Payload;
                    newDevice.Name = oldDevice.Name;
                }
                else if (!IsScannedReader(newDevice))
                {
                    return;
                }
            }

            ClearCacheWhenScanning(newDevice);

            AddToCache(newDevice);
        }

        /// <summary>
        /// Clears the device cache before the scan start, and TryScanningByGuid clears it again
        /// after.
        /// </summary>
        private Task RefreshDeviceScan()
        {
            Log.Debug(TAG, LogMessages.CC());
            dataCachedInScanner.Clear();
            return TryScanningByGuid(null, true);
        }

        public void ClearCache()
        {
            ClearRangingCache();
            dataCachedInScanner.Clear();
        }

        /// <summary>
        /// Starts the scanning.
        /// </summary>
        public async Task StartScanning(bool isStart, bool isRestarting = false)
        {
            // Callback registration changes only on a real start or stop; a restart keeps the
            // current callback and still goes through ManualScanGetByTimer.
            Log.Debug(TAG, $"StartScanning: {isStart}{isRestarting}");

            if (isStart)
            {
                if (!isRestarting)
                {
                    IAuthV2Scanning.onSensorDiscovered(OnSensorDiscovered);
                }
            }
            else if (!isRestarting)
            {
                IAuthV2Scanning.onSensorDiscovered(null);
            }

            await ManualScanGetByTimer(isStart);
        }

        /// <summary>
        /// Starts the beaconing.
        /// </summary>
        public async Task StartBeaconing(bool isStart, bool isRestarting = false)
        {
            Log.Debug(TAG, $"StartBeaconing: {isStart}{isRestarting}");
            if (isStart)
            {
                if (!isRestarting)
                {
                    // Ranging results are delivered when leashing mode is off or the app is the
                    // leashing slave.
                    IAuthV2Beacon.onRangingAndDetermine(
                        Configuration.Get().LeashingMode == false ||
                        AppManager.GetInstance().CurrentState == ConnectionState.LEASHING_SLAVE,
                        UpdateListBeaconsFound);
                }
            }
            else if (!isRestarting)
            {
                IAuthV2Beacon.onRangingAndDetermine(false, null);
            }

            if (isStart)
            {
                Log.Debug(TAG, "StartBeaconing Calling new Nordic Api v2");
                // Monitoring starts or stops on every call, restarts included; the returned errors
                // are not checked.
                var err = await IAuthV2Beacon.startMonitoring(isRestarting,
                    Configuration.Get().AutoStartBaseOnLocation);
            }
            else
            {
                var err = await IAuthV2Beacon.stopMonitoring();
            }
        }

        /// <summary>
        /// Determines whether this instance is alive.
        /// </summary>
        /// <returns><c>true</c> if this instance is alive; otherwise, <c>false</c>.</returns>
        public bool isAlive()
        {
            // Counts devices already cached and peripherals still waiting in the ranging bag;
            // queued beacons alone do not count.
            if (this.dataCachedInScanner.Count > 0)
            {
                return true;
            }

            return this.dataCachedInRanging.Any(_ => _ is BluetoothPeripheralEntry);
        }

        /// <summary>
        /// Manuals the scan gets by timer.
        /// </summary>
        /// <param name="isStart">If set to <c>true</c> is start.</param>
        private async Task ManualScanGetByTimer(bool isStart)
        {
            Log.Debug(TAG, "ManualScanGetByTimer " + isStart + LogMessages.EM() + lastDoCheckRangingBeacon + LogMessages.Em() + isAutoStopScanAllowed);

            if (isStart)
            {
                // A start during a deferred stop only cancels that stop, leaving the running scan
                // and its cache untouched.
                if (isAutoStopScanAllowed)
                {
                    Log.Debug(TAG, "ManualScanGetByTimer isAutoStopScanAllowed");
                    isAutoStopScanAllowed = false;
                }
                else
                {
                    Log.Debug(TAG, LogMessages.En());
                    await RefreshDeviceScan();
                }

                // Records the start time that a later stop request is measured against.
                lastDoCheckRangingBeacon = DateTime.UtcNow;
            }
            else if (LeashingManager.IsScanningPaused() || restartScanningDelay <= 0 ||
                     DateTime.UtcNow.AddMilliseconds(-1 * restartScanningDelay) > this.lastDoCheckRangingBeacon)
            {
                isAutoStopScanAllowed = false;
                Log.Debug(TAG, "ManualScanGetByTimer StartScanning");

                await RestartScanning();
            }
            else if (!isAutoStopScanAllowed)
            {
                isAutoStopScanAllowed = true;
                Task.Run(RetryScan);
            }
        }

        /// <summary>
        /// Stops the scan cycle and resets discovery state; it does not start a new scan.
        /// </summary>
        private async Task RestartScanning()
        {
            Log.Debug(TAG, string.Format(LogMessages.Eo(), LeashingManager.IsLeashingPaused()));
            await SessionState.GetInstance().GetPrimaryCredentials().RunnerHelperAsync(StopScanCycle, null);

            hasFoundMonitoringDevice = false;
            dataCachedInScanner.Clear();

            if (timerRunnerManualStopScanningTimer != null)
            {
                timerRunnerManualStopScanningTimer.Dispose();
                timerRunnerManualStopScanningTimer = null;
            }

            isScanningStarted = false;

            // Subscribers are told about the emptied device list only when the Bluetooth status
            // check returns true.
            if (await getBLEStatus())
            {
                dataCachedInScanner.Clear();
                onScanUpdated?.Invoke();
            }
        }

        private async Task StartScanCycle()
        {
            // isScanningStarted stays false on error, so ProcessReader ignores every device until
            // a later start succeeds.
            var error = await IAuthV2Scanning.startScanning();
            if (error == null)
            {
                isScanningStarted = true;
            }
        }

        /// <summary>
        /// The error argument is ignored; every report, null included, goes to
        /// HandleDiscoveredDevice.
        /// </summary>
        private void OnSensorDiscovered(BluetoothPeripheralV2 device, ErrorDetailV2 error)
        {
            HandleDiscoveredDevice(device);
        }

        /// <summary>
        /// Waits restartScanningDelay ms and stops only if no start cleared the flag in the
        /// meantime; on an exception it clears the flag so a later stop can arm a new retry.
        /// </summary>
        private async Task RetryScan()
        {
            try
            {
                Log.Debug(TAG, LogMessages.EP());
                await Task.Delay(restartScanningDelay);
                Log.Debug(TAG, LogMessages.Ep() + isAutoStopScanAllowed);

                if (isAutoStopScanAllowed)
                {
                    isAutoStopScanAllowed = false;
                    Log.Debug(TAG, LogMessages.EQ());
                    await RestartScanning();
                }
            }
            catch (Exception e)
            {
                isAutoStopScanAllowed = false;
                Log.Exception(TAG, LogMessages.Eq(), e);
            }
        }

        /// <summary>
        /// Passes the leashing-paused state to the engine's stop call.
        /// </summary>
        private async Task StopScanCycle()
        {
            await IAuthV2Scanning.stopScanning(LeashingManager.IsLeashingPaused());
        }
    }
}
