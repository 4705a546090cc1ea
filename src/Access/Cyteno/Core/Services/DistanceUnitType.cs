/*
 * Distance units; Kilometers is zero, so it is the default.
 */
namespace Cyteno.Core.Services
{
    public enum DistanceUnitType
    {
        Kilometers,
        Miles
    }
}
