using com.cyrodor.Access.Models;

namespace App.Security
{
    /// <summary>
    /// The text of an invitation's status (used by AccountLoader, whose popup shows it as the
    /// title of an accepted invitation): the status's name looked up in the app's translations.
    /// </summary>
    public static class InvitationStatusExtension
    {
        public static string Translate(this InvitationStatus status)
        {
            return GlobalResource.Get(status.ToString());
        }
    }
}
