using System;
using System.Text;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Anti-passback timing for a card. It packs the times into four-byte messages for door
    /// readers.
    /// </summary>
    public class AntiPassbackInfo
    {
        /// <summary>
        /// if this card is in antipassback state.
        /// </summary>
        public bool IsInAntipassbackState { get; set; }
        public double TimeRemainingMiniSecs { get; set; }
        public double TimeMiniSecs { get; set; }
        public double SensorAntiPassbackTime { get; set; }
        public AntiPassbackInfo() { }
        
        /// <summary>
        /// In this case, the PACS (MT086) will send wCurrentAntiPassBackWaitTimeMSecs (current) value and 
        /// wRemainingAntiPassBackWaitTimeMSecs (remaining) to mobile. Specifically, the PACS sends 4bytes value
        /// wCurrentAntiPassBackWaitTimeMSecs (2bytes) and wRemainingAntiPassBackWaitTimeMSecs (2bytes)
        /// </summary>
        /// <returns></returns>
        private byte[] buildInfo()
        {
            var bytes = new byte[4];
            // Only the low two bytes of each int are copied, so values above 65535 wrap. Byte
            // order follows BitConverter.IsLittleEndian. On little-endian, 300 gives bytes 0x2C,
            // 0x01.
            var current = BitConverter.GetBytes((int)TimeMiniSecs);
            var remaining = BitConverter.GetBytes((int)TimeRemainingMiniSecs);
            Array.Copy(current, 0, bytes, 0, 2);
            Array.Copy(remaining, 0, bytes, 2, 2);
            return bytes;
        }
        /// <summary>
        /// Builds a message only when SensorAntiPassbackTime is exactly 0xFF00. Otherwise it
        /// returns an empty array, never null.
        /// </summary>
        public byte[] checkSensorAndBuildInfo()
        {
            if (SensorAntiPassbackTime == 0xFF00)
            {
                return buildInfo();
            }
            return new byte[] { };
        }
        /// <summary>
        /// In this case ,the PACS(MT043, PACS_BYPASS_ANTIPASSBACK) will send wNoAntiPassbackTimeSecs
        /// single value to mobile. In this case sad value will be sent to mobile 2 times.
        /// Add it into 4bytes.
        /// </summary>
        /// <returns></returns>
        private byte[] buildTotalInfo()
        {
            var bytes = new byte[4];
            var total = BitConverter.GetBytes((int)TimeMiniSecs);
            // The same two bytes are written twice. With 500 on little-endian the result is F4 01
            // F4 01.
            Array.Copy(total, 0, bytes, 0, 2);
            Array.Copy(total, 0, bytes, 2, 2);
            return bytes;
        }
        public byte[] checkSensorAndBuilTotalInfoOnly()
        {
            if(SensorAntiPassbackTime == 0xFF00)
            {
                return buildTotalInfo();
            }
            return new byte[] { };
        }
        public override string ToString()
        {
            return $"IsInAntipassbackState: {IsInAntipassbackState} - TimeMiniSecs: {TimeMiniSecs} - TimeRemainingMiniSecs: {TimeRemainingMiniSecs} - SensorAntiPassbackTime: {SensorAntiPassbackTime}";
        }
    }
}
