/*
 * Holds one RSSI reading together with a numeric DateUpdate value.
 */
namespace com.cyrodor.Access.Models
{
    public class RssiInfo
    {
        public int Rssi { get; set; }
        public long DateUpdate { get; set; }
    }
}
