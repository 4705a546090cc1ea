/*
 * Tells whether an invitation is sent the first time or again.
 */
namespace com.cyrodor.Access.Models {
    public enum InvitationAction
    {
        Invite, Reinvite
    }
}
