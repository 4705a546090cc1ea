using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using App.Bluetooth;
using Messages;
using Cyteno.Core.Extensions;

namespace App.Readers
{
    /// <summary>
    /// Reader-facing commands: each writes a secure APDU and then waits for one response APDU.
    /// </summary>
    public class RfidCard : BleSessionBase, IRfidService, IBleSession
    {
        private static readonly string TAG = typeof(RfidCard).FullName;

        /// <summary>
        /// Get name of PELRIRIO
        /// </summary>
        /// <returns>Name of PELRIRIO</returns>
        public string GetName()
        {
            // Blocks on the async call; on a thread that has a synchronization context this can
            // deadlock, so prefer GetNameAsync.
            return GetNameAsync().Result;
        }

        /// <summary>
        /// Get name of PELRIRIO
        /// </summary>
        /// <returns>Name of PELRIRIO</returns>
        /// 
        public async Task<string> GetNameAsync()
        {
            var name = "";

            // Write the read name command
            await WriteSecureAsync(LogMessages.FA());

            // Read the response command
            var bytes = await ReadCommandApdu().TimeoutAfter(TimeoutMilliseconds, true);
            // An empty string means the status word was not success.
            name = ReadName(bytes);

            return name;
        }

        /// <summary>
        /// Send card data and read the response
        /// </summary>
        /// <param name="cardBlob">Data to write</param>
        public string SendRfid(byte[] cardBlob)
        {
            // Blocking wrapper; same deadlock risk as GetName.
            return SendRfidAsync(cardBlob).Result;
        }

        /// <summary>
        /// Send card data and read the response
        /// </summary>
        /// <param name="cardBlob">Data to write</param>
        public async Task<string> SendRfidAsync(byte[] cardBlob)
        {
            var name = "";

            // Write the card data
            await WriteSecureAsync(cardBlob);

            // Read the response command
            var bytes = await ReadCommandApdu().TimeoutAfter(TimeoutMilliseconds, true);
            // The reply is decoded like a name: the payload before the status word, as hex text.
            name = ReadName(bytes);

            return name;
        }
    }
}
