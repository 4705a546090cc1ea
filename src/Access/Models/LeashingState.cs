/*
 * Leashing support state. Unknow is zero, so an unset value reads unknown.
 */
namespace com.cyrodor.Access.Models
{
    public enum LeashingState
    {
        Unknow,
        Support,
        NotSupport
    }
}
