using System;
using System.Threading.Tasks;
using App.Ble;
using App.Readers;
using BlePelririo;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;
using Plugin.BLE.Abstractions.EventArgs;

namespace AccessUtilities
{
    /// <summary>
    /// The card a BleSessionBase presents to a reader: its parameters, card type, technology and
    /// key, the exchanger over the session's BLE connection and the APDU channel on it.
    /// The init package that the card simulation engine builds is not part of this source:
    /// getInitPackage is a plain stand-in (init command byte, then the flags).
    /// </summary>
    public class CardSimContext
    {
        private const byte INIT_PACKAGE_COMMAND = 0x40;

        private readonly BleCardLink exchanger;

        public BLEParams Parameters { get; }
        public Cyrodor.ZalleRix.CardSimLib.Card.CardType Type { get; }
        public Cyrodor.ZalleRix.CardSimLib.Card.Technology Technology { get; }
        public string Key { get; }
        public SessionApduChannel ApduChannel { get; }

        public CardSimContext(ICharacteristicSession connection, BLEParams bleParams, Cyrodor.ZalleRix.CardSimLib.Card.CardType type, Cyrodor.ZalleRix.CardSimLib.Card.Technology tech, string key)
        {
            Parameters = bleParams;
            Type = type;
            Technology = tech;
            Key = key;
            exchanger = new BleCardLink(connection);
            ApduChannel = new SessionApduChannel(exchanger);
        }

        public BleCardLink GetExchanger()
        {
            return exchanger;
        }

        public byte[] getInitPackage(bool first, bool second, bool third, int value, bool fourth)
        {
            var flags = (first ? 1 : 0) | (second ? 2 : 0) | (third ? 4 : 0) | (fourth ? 8 : 0);
            return new byte[] { INIT_PACKAGE_COMMAND, (byte)flags, (byte)value };
        }
    }

    /// <summary>
    /// The BLE side of a session: notifications of the connection's characteristic come in as
    /// data, writes go out without response on its command characteristic.
    /// </summary>
    public class BleCardLink : IBleService, IBleLink
    {
        private readonly ICharacteristicSession connection;
        private DataReceivedHandler dataReceived;
        private ConnectionStatusHandler connectionStatus;

        public BleCardLink(ICharacteristicSession connection)
        {
            this.connection = connection;
        }

        private bool isStarted;

        public Task startBleService()
        {
            if (isStarted || connection.Characteristic == null)
            {
                return Task.CompletedTask;
            }
            isStarted = true;
            connection.Characteristic.ValueUpdated += onValueUpdated;
            return connection.StartUpdateAsync();
        }

        public Task stopBleService()
        {
            CleanUp();
            return connection.StopUpdateAsync();
        }

        public void SubscribeConnectionStatus(ConnectionStatusHandler value)
        {
            connectionStatus += value;
        }

        public void UnsubscribeConnectionStatus(ConnectionStatusHandler value)
        {
            connectionStatus -= value;
        }

        public void SubscribeDataReceived(DataReceivedHandler value)
        {
            dataReceived += value;
        }

        public void UnsubscribeDataReceived(DataReceivedHandler value)
        {
            dataReceived -= value;
        }

        public async Task<WriteResult> writeValueNoResponseAsync(byte[] data, int timeouts = 1000)
        {
            await startBleService();
            return await connection.WriteWithouResponeAsync(data) ? WriteResult.Success : WriteResult.Failed;
        }

        public void CleanUp()
        {
            if (connection.Characteristic != null)
            {
                connection.Characteristic.ValueUpdated -= onValueUpdated;
            }
            isStarted = false;
        }

        public PelririoStats GetBLEStats()
        {
            return (connection as PelririoBleConnection)?.Stats;
        }

        public Task dispose()
        {
            return stopBleService();
        }

        private void onValueUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            dataReceived?.Invoke(e.Characteristic.Value);
        }
    }

    /// <summary>
    /// The APDU channel of a session: frames over the card link, and sends the init package.
    /// </summary>
    public class SessionApduChannel : App.Devices.BleApduChannel, InitPackageSender
    {
        /// <summary>
        /// Payload bytes per frame, as BleApduChannel takes by default.
        /// </summary>
        private const int MAX_MTU = 19;

        public SessionApduChannel(BleCardLink link) : base(link, MAX_MTU)
        {
            link.SubscribeDataReceived(onServiceDataReceived);
            link.SubscribeConnectionStatus(OnConnectionStateChanged);
        }
    }
}
