/*
 * Permission kinds that IPermissionService checks and requests, with Unknown last.
 */
#nullable enable
namespace Platform
{
    public enum PermissionType
    {
        Location,
        LocationAlways,
        Bluetooth,
        Camera,
        Notifications,
        Storage,
        Nfc,
        Phone,
        Unknown
    }
}
