/*
 * States a door or lock can be in, numbered implicitly from zero, with Unknown first.
 */
namespace AccessControl
{
    public enum DoorState
    {
        Unknown,
        Open,
        Closed,
        Locked,
        Unlocked,
        Error,
        Default,
        Info
    }
}
