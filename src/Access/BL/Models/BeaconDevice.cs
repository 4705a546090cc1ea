/*
 * Settable record describing a beacon by name, UUID, major, minor, signal strength and distance.
 */
namespace com.cyrodor.Access.BL.Models {
    public class BeaconDevice {
        public double Distance { get; set; }
        public int Major { get; set; }
        public int Minor { get; set; }
        public string Name { get; set; }
        public int RSSI { get; set; }
        public string UUID { get; set; }
    }
}
