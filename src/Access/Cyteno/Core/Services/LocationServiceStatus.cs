/*
 * Lists location-service states; NotDetermined has value 0, so it is the default.
 */
namespace Cyteno.Core.Services
{
    public enum LocationServiceStatus
    {
        NotDetermined,
        Authorized,
        AuthorizedAlways,
        AuthorizedWhenInUse,
        Restricted,
        Denied,
        CannotOpenPage,
        Turnoff
    }
}
