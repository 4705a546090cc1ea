/*
 * Settable record pairing a characteristic's name and UUID with its properties.
 */
namespace com.cyrodor.Access.BL.Models {
    public class PeripheralCharacteristic {
        public string Name { get; set; }
        public CharacteristicProperties Properties { get; set; }
        public string UUID { get; set; }
    }
}
