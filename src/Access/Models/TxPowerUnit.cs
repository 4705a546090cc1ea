/*
 * Transmit power units; dBm is the only value and is numbered 0.
 */
namespace com.cyrodor.Access.Models
{
    public enum TxPowerUnit
    {
        dBm,
    }

}
