using System.Collections.Generic;
using System.Threading.Tasks;
using App.Ble;
using App.Devices;
using Firmware;

namespace App.Bluetooth
{
    /// <summary>
    /// Sends commands to a reader over its BLE link and collects the answers: each command goes out
    /// split into frames by a BleApduChannel, and the reassembled answer is returned.
    /// </summary>
    public partial class FramingExchanger
    {
        private readonly BleApduChannel channel;

        public FramingExchanger(IBleService bleService, int maxMtu)
        {
            this.channel = new BleApduChannel(bleService, maxMtu);
            bleService.SubscribeDataReceived(this.channel.onServiceDataReceived);
            bleService.SubscribeConnectionStatus(this.channel.OnConnectionStateChanged);
        }

        /// <summary>
        /// Sends one command given as hex text and gives the reader's answer as the one entry of
        /// the list.
        /// </summary>
        public async Task<IList<byte[]>> SendCommand(string command)
        {
            IList<byte[]> responses = new List<byte[]>();
            await this.channel.sendResponseApdu(ByteEncoder.decode(command));
            responses.Add(await this.channel.readCommandApdu());
            return responses;
        }
    }
}
