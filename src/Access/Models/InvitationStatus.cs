/*
 * An invitation's state. Pending is zero, so it is the default value.
 */
namespace com.cyrodor.Access.Models {
    public enum InvitationStatus
    {
        Pending, Accepted, Rejected, Canceled
    }
}
