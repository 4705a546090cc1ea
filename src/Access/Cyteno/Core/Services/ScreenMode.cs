/*
 * Screen orientation; Landscape is zero, so it is the default.
 */
namespace Cyteno.Core.Services
{
    public enum ScreenMode
    {
        Landscape,
        Portrait
    }
}
