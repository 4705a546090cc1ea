/*
 * Android overrides of BaseAuthV2UtilImpl: they turn a colon-separated hex address into a Guid,
 * report that transmit power is configurable, derive a serial from manufacturer data, and return
 * the current stack trace as text.
 */
using com.cyrodor.wallet.authV2.Droid.Services.Utils;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Utils;
using com.cyrodor.wallet.authV2.Services.Implementations;
using System;
using System.Linq;
using BluetoothPeripheralV2 = Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BluetoothPeripheralV2;

namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2UtilDroid : BaseAuthV2UtilImpl
    {
        public override Guid parseUuid(string uuid)
        {
            // Bytes 0 to 9 stay zero and the parsed bytes start at index 10, so a six-byte address
            // fills exactly indices 10 to 15. For example, "AA:BB:CC:DD:EE:FF" gives AA BB CC DD
            // EE FF there, which appears as the last group of the Guid's string. Seven or more
            // bytes make CopyTo throw, and so does an odd digit count, through Substring.
            var buffer = new byte[16];
            var macWithoutColons = uuid.Replace(":", "");
            Enumerable.Range(0, macWithoutColons.Length)
              .Where(x => x % 2 == 0)
              .Select(x => Convert.ToByte(macWithoutColons.Substring(x, 2), 16))
              .ToArray().CopyTo(buffer, 10);
            return new Guid(buffer);
        }

        public override bool canConfigTxPower()
        {
            // Unconditionally true for this platform.
            return true;
        }

        public override string toSerial(byte[] manufacturerData)
        {
            if (manufacturerData != null)
                return manufacturerData.toHexString().Substring(0, 16).ToUpper();

            return string.Empty;
        }

        public override string callObfuscatedFunction()
        {
            return privateObfuscatedFunction();
        }

        private string privateObfuscatedFunction()
        {
            Console.WriteLine("AuthV2UtilDroid->privateObfuscatedFunction");
            // The trace is captured here, so it lists the chain of calls that reached this helper,
            // after a fixed line is written to the console.
            return new System.Diagnostics.StackTrace().ToString();
        }

    }
}
