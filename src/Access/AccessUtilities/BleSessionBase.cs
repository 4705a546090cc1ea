using System.Threading.Tasks;
using AccessControl;
using App.Readers;
using BlePelririo;
using com.cyrodor.Access.Models;
using Messages;
using com.cyrodor.Access.Models.BLE;
using Log = Cyteno.Core.Services.Log;

namespace AccessUtilities
{
    public abstract partial class BleSessionBase : IBleSession
    {
        /// <summary>
        /// Response wait in milliseconds used by the reader commands.
        /// </summary>
        public const int TimeoutMilliseconds = 3000;

        private static readonly string TAG = typeof(BleSessionBase).FullName;

        private ICharacteristicSession _deviceComm;

        private BLEParams _bleParams;

        private string _key;

        private CardSimContext _cardSimContext;

        public void SetDeviceComm(ICharacteristicSession value)
        {
            _deviceComm = value;
        }

        public ICharacteristicSession GetDeviceComm()
        {
            return _deviceComm;
        }

        public BLEParams Parameters
        {
            get { return _bleParams; }
        }

        public void SetParams(BLEParams value)
        {
            _bleParams = value;
        }

        public ICharacteristicSession Connection
        {
            get
            {
                if (GetDeviceComm() == null)
                {
                    SetDeviceComm(PelririoDeviceCommProvider.GetPelririoDeviceComm());
                }
                return GetDeviceComm();
            }
        }

        public void AssignDeviceComm(ICharacteristicSession value)
        {
            SetDeviceComm(value);
        }

        public string GetKey()
        {
            return _key;
        }

        public void SetKey(string value)
        {
            _key = value;
        }

        public void CleanUp()
        {
            // Only IBleLink exchangers can be cleaned up; any other exchanger is skipped without
            // error.
            var link = GetCardSimContext().GetExchanger() as IBleLink;
            if (link != null)
            {
                link.CleanUp();
            }
        }

        public void Connect(BLEParams para)
        {
            ConnectAsync(para).Wait();
        }

        public Task ConnectAsync(BLEParams para)
        {
            // Stored first so later calls that read Parameters see the same values used for this
            // connection.
            SetParams(para);
            return Connection.ConnectToKnownDeviceAsync(para);
        }

        public void Deinitialize()
        {
            DeinitializeAsync().Wait();
        }

        public Task DeinitializeAsync()
        {
            // Ends the exchanger rather than the BLE connection; use DisconnectAsync to drop the
            // link.
            return GetCardSimContext().GetExchanger().dispose();
        }

        public void Disconnect()
        {
            DisconnectAsync().Wait();
        }

        public Task DisconnectAsync()
        {
            // Throws a NullReferenceException if the connection is not a PelririoBleConnection.
            return (Connection as PelririoBleConnection).DisconnectLostAsync();
        }

        protected virtual void doWriteSecure(byte[] data)
        {
            doWriteSecureAsync(data).Wait();
        }

        protected virtual Task doWriteSecureAsync(byte[] data)
        {
            // Logs the payload length, which is 0 when data is null, before sending.
            Log.Debug(TAG, string.Concat(LogMessages.cC(), (data == null ? 0 : data.Length).ToString()));
            return GetApduChannel().sendResponseApdu(data);
        }

        public PelririoStats GetBLEStats()
        {
            var link = GetCardSimContext().GetExchanger() as IBleLink;
            if (link == null)
            {
                // Null means the exchanger is not an IBleLink, so no statistics are available.
                return null;
            }
            return link.GetBLEStats();
        }

        public void Initialize(IDeviceInfo device)
        {
            InitializeAsync(device).Wait();
        }

        public void Initialize()
        {
            InitializeAsync(false).Wait();
        }

        public Task InitializeAsync(IDeviceInfo device)
        {
            Connection.Device = device;
            return Connection.ConnectAsync();
        }

        /// <summary>
        /// Connects to the known device of the stored Parameters, as DeviceSessionBase does;
        /// isUniversal does not change the connection.
        /// </summary>
        public Task InitializeAsync(bool isUniversal = false)
        {
            return Connection.ConnectToKnownDeviceAsync(Parameters);
        }

        public Task<byte[]> ReadCommandApdu()
        {
            Log.Debug(TAG, LogMessages.cc());
            return GetApduChannel().readCommandApdu();
        }

        /// <summary>
        /// Read name from response apdu
        /// </summary>
        /// <param name="bytes">Response or Notify APDU</param>
        /// <returns></returns>
        public string ReadName(byte[] bytes)
        {
            Log.Debug(TAG, LogMessages.cD());
            // The status word is checked only when there are more than 2 bytes; a reply that is
            // nothing but the status word is never checked.
            if (bytes != null && bytes.Length > 2)
            {
                var count = bytes.Length;
                // The last two bytes must be 90 00 (success); any other status gives an empty
                // name.
                if (bytes[count - 2] != 0x90 || bytes[count - 1] != 0x00)
                {
                    //not success
                    return string.Empty;
                }
            }

            if (bytes != null)
            {
                // Drops the 2-byte status word. For 5 bytes "41 42 43 90 00" the first 3 bytes are
                // converted. A 0- or 1-byte array gives a negative length here.
                return HexConverter.ByteArrayToString(bytes, 0, bytes.Length - 2);
            }

            return string.Empty;
        }

        public Task SendInitPackage()
        {
            // The cast gives null if the channel is not an InitPackageSender, and the call then
            // throws.
            return (GetApduChannel() as InitPackageSender).sendInitPackage(GetCardSimContext().getInitPackage(false, false, false, 0, false));
        }

        public void Setup(BLEParams bleParams, Cyrodor.ZalleRix.CardSimLib.Card.CardType type, Cyrodor.ZalleRix.CardSimLib.Card.Technology tech, string key)
        {
            setCardSimContext(bleParams, type, tech, key);
        }

        /// <summary>
        /// The card this session presents, set up by Setup on the session's connection.
        /// </summary>
        protected CardSimContext GetCardSimContext()
        {
            return _cardSimContext;
        }

        private void setCardSimContext(BLEParams bleParams, Cyrodor.ZalleRix.CardSimLib.Card.CardType type, Cyrodor.ZalleRix.CardSimLib.Card.Technology tech, string key)
        {
            SetParams(bleParams);
            SetKey(key);
            _cardSimContext = new CardSimContext(Connection, bleParams, type, tech, key);
        }

        /// <summary>
        /// The APDU channel of the card; its link starts receiving once the connection has its
        /// notify characteristic.
        /// </summary>
        protected SessionApduChannel GetApduChannel()
        {
            _ = GetCardSimContext().GetExchanger().startBleService();
            return GetCardSimContext().ApduChannel;
        }

        public void WriteSecure(byte[] data)
        {
            doWriteSecure(data);
        }

        public void WriteSecure(string hex)
        {
            // The hex text is converted to bytes before the shared secure-write path is used.
            byte[] bytes = HexConverter.HexToByteArray(hex);
            WriteSecure(bytes);
        }

        public Task WriteSecureAsync(byte[] data)
        {
            return doWriteSecureAsync(data);
        }

        public Task WriteSecureAsync(string hex)
        {
            byte[] bytes = HexConverter.HexToByteArray(hex);
            return WriteSecureAsync(bytes);
        }
    }
}
