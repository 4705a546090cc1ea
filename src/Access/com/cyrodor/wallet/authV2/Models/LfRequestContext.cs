using System;
using System.Threading;


namespace com.cyrodor.wallet.authV2.Models
{
    /// <summary>
    /// Forwards sensor callbacks to the supplied delegates and mirrors major and minor into
    /// keyCreator when it is set.
    /// </summary>
    public class CreatorSensorGetter : ICreatorSensorShared
    {
        public KeyCreatorV2 keyCreator { get; set; }
        private readonly Func<uint, uint, string> _getTransportKey;
        private readonly Action<long, uint, uint, string> _updaterConfigTime;
        private readonly Action<int, uint, uint, string> _updateSilentMode;
        private readonly Action<bool, uint, uint, string> _updateUniversalSupport;

        /// <summary>
        /// Every delegate is optional. Calling a method whose delegate was left null throws a
        /// NullReferenceException.
        /// </summary>
        public CreatorSensorGetter(Func<uint, uint, string> getTransportKey = null,
        Action<long, uint, uint, string> updaterConfigTime = null,
        Action<int, uint, uint, string> updateSilentMode = null,
        Action<bool, uint, uint, string> updateUniversalSupport = null
        )
        {
            _getTransportKey = getTransportKey;
            _updaterConfigTime = updaterConfigTime;
            _updateSilentMode = updateSilentMode;
            _updateUniversalSupport = updateUniversalSupport;
        }

        public string getTransportKey(uint aesKey, uint serial)
        {
            return _getTransportKey(aesKey, serial);
        }

        public void updateConfigurationTime(long time, uint major, uint minor, string uuid)
        {
            if (keyCreator != null)
            {
                // keyCreator is updated before the delegate runs, so it already holds the new
                // values if the delegate throws.
                keyCreator.beaconMajor = major;
                keyCreator.beaconMinor = minor;
            }
            _updaterConfigTime(time, major, minor, uuid);
        }

        public void updateSilentMode(int responseValue, uint major, uint minor, string uuid)
        {
            if (keyCreator != null)
            {
                keyCreator.beaconMajor = major;
                keyCreator.beaconMinor = minor;
            }
            _updateSilentMode(responseValue, major, minor, uuid);
        }

        public void updateUniversalSupport(bool enableUniversal, uint major, uint minor, string uuid)
        {
            if (keyCreator != null)
            {
                keyCreator.beaconMajor = major;
                keyCreator.beaconMinor = minor;
                // Only this update also records the universal flag.
                keyCreator.enableUniversal = enableUniversal;
            }
            _updateUniversalSupport(enableUniversal, major, minor, uuid);
        }
    }

    /// <summary>
    /// Holds the beacon identity; major and minor stay null until first set.
    /// </summary>
    public class KeyCreatorV2
    {
        public string identifier { get; set; }
        public uint? beaconMajor { get; set; }
        public uint? beaconMinor { get; set; }
        public bool enableUniversal { get; set; }
        public bool isRunningUniversalMode { get; set; }

        public bool initSuccess = true;

        public KeyCreatorV2(string identifier, uint? beaconMajor, uint? beaconMinor, bool enableUniversal, bool initSuccess)
        {
            this.identifier = identifier;
            this.beaconMajor = beaconMajor;
            this.beaconMinor = beaconMinor;
            this.enableUniversal = enableUniversal;
            this.initSuccess = initSuccess;
        }
    }

    /// <summary>
    /// Per-request settings with defaults: init package, disconnect and wait all on, no retries.
    /// </summary>
    public class LfRequestContext
    {
        public Guid guidDevice { get; set; }

        public bool isLeashingService { get; set; }

        public bool sendInitPackage { get; set; } = true;

        public bool sendDisconnect { get; set; } = true;

        public bool waitForResponse { get; set; } = true;

        public long timeouts { get; set; } = BleAdapterConst.DEFAULT_TIMEOUT;

        /// <summary>
        /// The unit is not fixed by this class.
        /// </summary>
        public long requestDelay { get; set; } = 5;

        public int retry { get; set; } = BleAdapterConst.DEFAULT_RETRY;

        public string connectedDevice { get; set; } = string.Empty;

        public Card.CardType cardType { get; set; } = Card.CardType.Lf;

        public Card.Technology technology { get; set; } = Card.Technology.Mifare;

        public Card.CardDataType cardDataType { get; set; }

        public Boolean isUniversal{ get; set; }

        public Boolean enableDESFire { get; set; }

        public string cardDataValue{ get; set; } = string.Empty;


        public byte[] antiPassbackData { get; set; }

        /// <summary>
        /// int.MinValue marks anti-passback as unset, the same sentinel ToInt uses.
        /// </summary>
        public int antiPassback { get; set; } = int.MinValue;

        public bool isInLFSession { get; set; }

        /// <summary>
        /// The scan profile the reader reads the tapped card with (ReaderManager.GetWiegand asks for
        /// the replay under profile 22); 0 leaves the reader's own.
        /// </summary>
        public long scanProfile { get; set; }

        public bool isForceCancel { get; set; }

		public CancellationToken cancellationToken { get; set; }

        public object sensor {get;set;}

        /// <summary>
        /// Milliseconds to wait before BeginLF tries again after a failed attempt.
        /// </summary>
        public int timeBetweenRetry { get; set; } = 1000;

        /// <summary>
        /// Whether the server could be reached when the request was made.
        /// </summary>
        public bool isServerAvailable { get; set; } = true;

        /// <summary>
        /// The request carries the universal configuration to the reader.
        /// </summary>
        public bool usefUniversalConfig { get; set; }

        /// <summary>
        /// The request carries a one-command configuration to the reader.
        /// </summary>
        public bool oneCommandConfig { get; set; }

        /// <summary>
        /// Which configuration the request carries over the air, for the log.
        /// </summary>
        public string airConfigStatus()
        {
            return oneCommandConfig ? "one-command" : (usefUniversalConfig ? "universal" : "none");
        }

        public LfRequestContext() { }

        /// <summary>
        /// The sensor is stored as an untyped object; callers cast it back.
        /// </summary>
        public LfRequestContext(Object sensor)
        {
            this.sensor = sensor;
        }

        /// <summary>
        /// The configuration type of the reader the request goes to (its configType, as
        /// ReaderManager.writeSecure stores it); Unknow without a reader.
        /// </summary>
        public com.cyrodor.Access.BL.Managers.SensorConfiguration.ReaderConfigType SensorConfigType
        {
            get
            {
                var reader = sensor as com.cyrodor.Access.Models.Reader;
                return reader == null ? com.cyrodor.Access.BL.Managers.SensorConfiguration.ReaderConfigType.Unknow : (com.cyrodor.Access.BL.Managers.SensorConfiguration.ReaderConfigType)reader.configType;
            }
        }

        /// <summary>
        /// The name of the reader the request goes to: its friendly name, else its name.
        /// </summary>
        public string DestinationReaderName
        {
            get
            {
                var reader = sensor as com.cyrodor.Access.Models.Reader;
                return reader == null ? string.Empty : (string.IsNullOrEmpty(reader.FriendlyName) ? reader.Name : reader.FriendlyName);
            }
        }

        /// <summary>
        /// The chip type of the reader the request goes to.
        /// </summary>
        public Cyrodor.ZalleRix.CardSimLib.ChipType DestinationReaderType
        {
            get
            {
                var reader = sensor as com.cyrodor.Access.Models.Reader;
                return reader == null ? default(Cyrodor.ZalleRix.CardSimLib.ChipType) : com.cyrodor.Access.Models.ModelsExtension.ReaderExtensions.GetChipType(reader);
            }
        }

        /// <summary>
        /// Names the command at commandIndex of the operation of commandType sent with this request,
        /// e.g. "NewReader#0" for the first command of a new reader configuration.
        /// </summary>
        public string ToSensorCommand(int commandIndex, com.cyrodor.Access.BL.Managers.SensorConfiguration.ReaderConfigType commandType)
        {
            return commandType + "#" + commandIndex;
        }

        public override string ToString()
        {
            return $"sendInitPackage: {sendInitPackage}, " +
            $"sendDisconnect: {sendDisconnect}, connectedDevice: {connectedDevice}, " +
            $"isLeashingService: {isLeashingService}, cardType: {cardType}, technology: " +
            $"{technology}, isUniversal: {isUniversal}";

        }
    }
}
