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

        /// <summary>
        /// Sends the card's commands one after the other, each answer waited for as long as the
        /// card's watchdog time. Every answer is given as two entries, its data and its status word
        /// (the last two bytes). The sending stops after an answer whose status is not 90 00 or
        /// whose data is not the one the card expects for that command.
        /// </summary>
        public async Task<IList<byte[]>> sendCommand(com.cyrodor.Access.BL.Managers.SensorConfiguration.Card card)
        {
            IList<byte[]> responses = new List<byte[]>();
            for (int i = 0; i < card.Commands.Count; i++)
            {
                await this.channel.sendResponseApdu(ByteEncoder.decode(card.Commands[i]));
                byte[] answer = await this.channel.readCommandApdu(card.WatchDogTimeMilisecond);
                int dataLength = System.Math.Max(0, answer.Length - 2);
                byte[] data = new byte[dataLength];
                byte[] statusWord = new byte[answer.Length - dataLength];
                System.Array.Copy(answer, 0, data, 0, dataLength);
                System.Array.Copy(answer, dataLength, statusWord, 0, statusWord.Length);
                responses.Add(data);
                responses.Add(statusWord);
                var expected = card.getExpectedResponse(i);
                if (ApduHelper.parseResponse(answer) != ApduResult.Success
                    || (expected != null && !string.Equals(ByteEncoder.encode(data), expected, System.StringComparison.OrdinalIgnoreCase)))
                {
                    break;
                }
            }
            return responses;
        }
    }
}
