/*
 * Pairs a System.Version with a TxPower value, which stays 0 until set.
 */
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models.BLE
{
    public class BLEVersion
    {
        public int TxPower { get; set; }

        public BLEVersion(System.Version ver)
        {
            Ver = ver;
        }

        public System.Version Ver { get; set; }
    }
}
