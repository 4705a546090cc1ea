/*
 * Carries one beacon reading: its identity (proximity UUID, major, minor), signal strength, a
 * sensitivity value and accuracy. The constructor sets all of them, and each stays settable
 * afterwards.
 */
using System;
namespace com.cyrodor.wallet.authV2.Models
{
  public class BeaconV2 {

        public double accuracy { get; set; }

        public int major { get; set; }

        public int minor { get; set; }

        public String proximityUuid { get; set; }

        public int rssi { get; set; }

        public int sensitive { get; set; }


        public BeaconV2(int major, int minor, String proximityUuid, int rssi, int sensitive, double accuracy) {
            this.major = major;
            this.minor = minor;
            this.proximityUuid = proximityUuid;
            this.rssi = rssi;
            this.sensitive = sensitive;
            this.accuracy = accuracy;
        }


        /// <summary>
        /// Prints all six fields on one line, which suits logging a sighting.
        /// </summary>
        public override String ToString() {
            return $"BeaconV2(accuracy={accuracy}, major={major}, minor={minor}, proximityUuid={proximityUuid}, rssi={rssi}, sensitive={sensitive})";
        }
    }
}
