
/*
 * Tap distance ranges NEAR, MID and FAR, numbered 0 to 2.
 */
namespace com.cyrodor.Access.Models
{
    public enum TapInOutDistanceType
    {
        NEAR,
        MID,
        FAR
    }
}
