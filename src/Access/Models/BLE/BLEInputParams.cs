/*
 * Holds an EncryptCommand string and an Established flag, both set only by the constructor.
 */
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models.BLE
{
    public class BLEInputParams
    {
        public string EncryptCommand { get; private set; }

        public bool Established { get; private set; }

        public BLEInputParams(string encryptCommand, bool established)
        {
            EncryptCommand = encryptCommand;
            Established = established;
        }
    }
}
