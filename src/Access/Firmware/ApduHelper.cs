using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;

namespace Firmware
{
    /// <summary>
    /// How a reader answered an APDU: by its two trailing status bytes, 90 00 for success.
    /// Unknown means no answer that carries a status.
    /// </summary>
    public enum ApduResult
    {
        Unknown,
        Success,
        Error
    }

    /// <summary>
    /// Frames the APDU commands sent to a reader over BLE and reads the status of its answers. A
    /// command is 0xFF, the command byte, the command type, the payload length big-endian in two
    /// bytes, then the payload.
    /// </summary>
    public static class ApduHelper
    {
        public const byte ApduClass = 0xFF;

        public const byte StatusSuccess1 = 0x90;

        public const byte StatusSuccess2 = 0x00;

        public static byte[] makeBleApduCommand(ApduCmd cmd, byte[] payload = null, APDU_CMD_TYPE cmdType = APDU_CMD_TYPE.DEFAULT)
        {
            int length = payload == null ? 0 : payload.Length;
            byte[] command = new byte[5 + length];
            command[0] = ApduClass;
            command[1] = (byte)cmd;
            command[2] = (byte)cmdType;
            command[3] = (byte)(length >> 8);
            command[4] = (byte)(length & 0xFF);
            if (length > 0)
            {
                System.Array.Copy(payload, 0, command, 5, length);
            }
            return command;
        }

        public static ApduResult parseResponse(byte[] response)
        {
            if (response == null || response.Length < 2)
            {
                return ApduResult.Unknown;
            }
            if (response[response.Length - 2] == StatusSuccess1 && response[response.Length - 1] == StatusSuccess2)
            {
                return ApduResult.Success;
            }
            return ApduResult.Error;
        }

        public static bool checkResponse(byte[] response)
        {
            return parseResponse(response) == ApduResult.Success;
        }
    }
}
