/*
 * LED states, numbered implicitly from zero, with Off first.
 */
namespace AccessControl
{
    public enum LedState
    {
        Off,
        On,
        Blinking,
        Standard,
        FULL,
        INVITATION,
        OPERATIONAL
    }
}
