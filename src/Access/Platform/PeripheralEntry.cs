/*
 * Tracks one scanned peripheral: its identity, name, payload, device object and an optional Reader
 * it is tied to, plus the time it was last seen. Each sighting passed to updateDistanceForReader
 * shifts the RSSI by the configured proximity level and restamps the time. When a reader is
 * assigned, it also copies the shifted RSSI onto the reader and stores the distance from
 * RangeAdjusts on both the reader and the entry. isOutOfDate then reports entries that have not
 * been updated within the last 200 ms.
 */
using com.cyrodor.Access.Models;
using Messages;
using System;

namespace Platform
{
    public class PeripheralEntry<T>
    {
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        public double Distance
        {
            get { return _distance; }
            set { _distance = value; }
        }
        public System.Guid Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
        public byte[] Payload
        {
            get { return _payload; }
            set { _payload = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int Rssi
        {
            get { return _rssi; }
            set { _rssi = value; }
        }
        public T Device
        {
            get { return _device; }
            private set { _device = value; }
        }
        public com.cyrodor.Access.Models.Reader AssignedReader
        {
            get { return _assignedReader; }
            set { _assignedReader = value; }
        }
        private string _label;
        private double _distance;
        private System.Guid _identifier;
        private byte[] _payload;
        private string _name;
        private int _rssi;
        private System.DateTime _lastSeen;
        private T _device;
        private com.cyrodor.Access.Models.Reader _assignedReader;
        /// <summary>
        /// Shifts the RSSI by 5 per step away from level 4. Levels 1–3 subtract 15, 10 and 5,
        /// levels 5–7 add 5, 10 and 15, and level 4 or any other value leaves it unchanged. For
        /// example, an RSSI of -70 becomes -85 at level 1 and -55 at level 7.
        /// </summary>
        private int AdjustRangeByProximityLevel(int rssi)
        {
            int level = Configuration.Get().ProximityLevelToAutoActivateCredential, add2Range = 0;
            switch (level)
            {
                case 1:
                    add2Range = -15;
                    break;
                case 2:
                    add2Range = -10;
                    break;
                case 3:
                    add2Range = -5;
                    break;
                case 5:
                    add2Range = 5;
                    break;
                case 6:
                    add2Range = 10;
                    break;
                case 7:
                    add2Range = 15;
                    break;
            }
            return rssi + add2Range;
        }

        /// <summary>
        /// PeripheralEntry.ctor
        /// </summary>
        public PeripheralEntry(Guid identifier, string name, int rssi, T device)
        {
            Identifier = identifier;
            Name = name;
            Rssi = rssi;
            Device = device;
            // Stamping the time here makes a new entry count as fresh for its first 200 ms.
            _lastSeen = DateTime.UtcNow;
        }

        /// <summary>
        /// updateTime
        /// </summary>
        public void updateTime()
        {
            _lastSeen = DateTime.UtcNow;
        }

        /// <summary>
        /// Records one RSSI sighting: the RSSI shifted by the proximity level, the sighting time,
        /// and on the assigned reader its RSSI and the distance (metres) worked out from it.
        /// </summary>
        public void updateDistanceForReader(RssiInfo rssiInfo)
        {
            Rssi = AdjustRangeByProximityLevel(rssiInfo.Rssi);
            updateTime();
            if (AssignedReader != null)
            {
                AssignedReader.RSSI = Rssi;
                AssignedReader.Distance = ManagerRegistry.RangeAdjusts.GetDistanceInCm(AssignedReader);
                // The entry's Distance is refreshed only while a reader is assigned; without one
                // it keeps its last value.
                Distance = AssignedReader.Distance;
            }
        }

        /// <summary>
        /// isOutOfDate
        /// </summary>
        public bool isOutOfDate()
        {
            // True once more than 200 ms have passed since the last stamp: an entry seen at time t
            // is out of date at t + 250 ms but not at t + 150 ms.
            return _lastSeen.AddMilliseconds(200) < DateTime.UtcNow;
        }

        /// <summary>
        /// IsBlank
        /// </summary>
        public bool IsBlank()
        {
            // Turns the payload into a serial with the registered IAuthV2Util and compares it with
            // LogMessages.BlankSerial.
            return AuthEngineRegistry.get<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().toSerial(this.Payload).Equals(LogMessages.BlankSerial);
        }
    }
}
