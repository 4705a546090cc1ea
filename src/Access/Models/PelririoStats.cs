/*
 * Counts BLE connection attempts and their outcomes, and keeps the timings of the connection
 * phases. It can print them as one summary line.
 */
using System;

namespace com.cyrodor.Access.Models
{
    public class PelririoStats: BaseIdentity
    {
        public int Connects { get; set; }
        public int Errors { get; set; }
        public string FailCause { get; set; }
        public int Retires { get; set; }
        public int Success { get; set; }
        public double TimeConnect { get; set; }
        public double TimeDisconnect { get; set; }
        public double TimeDisconnectLost { get; set; }
        public double TimeDiscover { get; set; }
        public double TimeRead { get; set; }
        public double TimeStartUpdate { get; set; }
        public double TimeStopUpdate { get; set; }
        public double TimeWrite { get; set; }

        /// <summary>
        /// Only the timings and the fail cause are reset. Connects, Errors, Retires and Success
        /// keep counting across calls.
        /// </summary>
        public void clearTime()
        {
            this.TimeConnect = 0.0;
            this.TimeDisconnect = 0.0;
            this.TimeDisconnectLost = 0.0;
            this.TimeDiscover = 0.0;
            this.TimeRead = 0.0;
            this.TimeStartUpdate = 0.0;
            this.TimeStopUpdate = 0.0;
            this.TimeWrite = 0.0;
            this.FailCause = String.Empty;
        }

        /// <summary>
        /// Percentages use integer division and are 0 when Connects is 0. Fails is derived as
        /// Connects minus Success, not taken from Errors. Example: Connects 3 and Success 2 print
        /// 66% success and 33% fails.
        /// </summary>
        public override string ToString() =>
            $"BLE Stats Connects={Connects} ({Retires}), Success={Success} ({(Connects == 0 ? 0 : Success * 100 / Connects)}%), " +
            $"Fails={(Connects - Success)} ({(Connects == 0 ? 0 : (Connects - Success) * 100 / Connects)}%) Time connect: {TimeConnect} " +
            $"Time discover: {TimeDiscover} Time startUpdate: {TimeStartUpdate} Time stopupdate: {TimeStopUpdate} " +
            $"Time write: {TimeWrite} Time disconnect: {TimeDisconnect} Fail cause: {FailCause}";
    }
}
