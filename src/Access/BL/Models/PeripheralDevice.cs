/*
 * Settable record describing a peripheral by identifier, name, manufacturer, UUID, signal
 * strength, distance and an in-use flag.
 */
namespace com.cyrodor.Access.BL.Models {
    public class PeripheralDevice {
        public double Distance { get; set; }
        public string Identifier { get; set; }
        public bool IsUsed { get; set; }
        public string Manufacture { get; set; }
        public string Name { get; set; }
        public int RSSI { get; set; }
        public string UUID { get; set; }
        public override string ToString() {
            // Renders all seven properties in one bracketed line.
            return string.Format("[PeripheralDevice: Distance={0}, Identifier={1}, IsUsed={2}, Manufacture={3}, Name={4}, RSSI={5}, UUID={6}]", 
                Distance, Identifier, IsUsed, Manufacture, Name, RSSI, UUID);
        }
    }
}
