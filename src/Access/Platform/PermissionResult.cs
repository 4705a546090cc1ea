/*
 * Permission outcomes, numbered implicitly from zero, with Unknown first.
 */
namespace Platform
{
    public enum PermissionResult
    {
        Unknown,
        Granted,
        Denied,
        Restricted
    }
}
