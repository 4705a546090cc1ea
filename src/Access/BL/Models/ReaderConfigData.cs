using System;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Models
{
    /// <summary>
    /// No reader answers the configuration (none in range, or its services were not found).
    /// </summary>
    public class NoDeviceExp : Exception
    {
        public Reader Reader { get; }

        public NoDeviceExp(string message = null, Reader reader = null) : base(message ?? "No device")
        {
            Reader = reader;
        }
    }

    /// <summary>
    /// The data a configuration step would write is not valid for the reader.
    /// </summary>
    public class DataInvalidException : Exception
    {
        public DataInvalidException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The bytes of one write, and whether they hold a password (kept out of the logs).
    /// </summary>
    public class PasswordParams
    {
        public byte[] Data { get; private set; }

        public bool IsPassword { get; private set; }

        public static PasswordParams Create(byte[] data, bool isPassword)
        {
            return new PasswordParams { Data = data, IsPassword = isPassword };
        }
    }

    /// <summary>
    /// The command names of the configuration steps the writer treats apart.
    /// </summary>
    public static class NAMES
    {
        public const string WIFI_PASSWORD = STICKER.BLE_WRITE_WIFI_CONFIG;
    }

    /// <summary>
    /// Turns a step's hex payload into the bytes that are written.
    /// </summary>
    public static class Converters
    {
        public static Task<byte[]> HexString2BytesAsync(string hex)
        {
            return Task.Run(() => AccessControl.HexConverter.HexToByteArray(hex ?? string.Empty));
        }
    }

    /// <summary>
    /// Header types of the legacy Wi-Fi configuration payload.
    /// </summary>
    public enum HexHeaderType
    {
        Wifimac = 4,
        WifiReset = 5,
        WifiReboot = 6
    }

    /// <summary>
    /// The OSDP secure channel mode a reader is set to.
    /// </summary>
    public enum ReaderOSDPInstallMode : byte
    {
        SecureChannelEnforce = 0,
        SecureChannelOptional = 1,
        SecureChannelInstall = 2
    }
}
