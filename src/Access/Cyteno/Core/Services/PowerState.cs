/*
 * Low-power mode state; Unknown is zero, so it is the default.
 */
namespace Cyteno.Core.Services
{
    public enum PowerState
    {
        Unknown,
        EnabledLowMode,
        DisabledLowMode,
        UnSupported
    }
}
