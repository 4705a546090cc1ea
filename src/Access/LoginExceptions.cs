using System;

namespace com.cyrodor.Access
{
    // The sign-in failures the sign-in page tells apart (CredentialPage.SignIn, doExceptionProcessOrganizations).

    /// <summary>
    /// The sign-in was cancelled.
    /// </summary>
    public class CancelledTaskException : Exception
    {
        public CancelledTaskException(string message = null) : base(message) { }
    }

    /// <summary>
    /// The server refused the user's credentials.
    /// </summary>
    public class UserUnauthorizedException : Exception
    {
        public UserUnauthorizedException(string message = null) : base(message) { }
    }

    /// <summary>
    /// A failure whose message is shown to the user as it stands.
    /// </summary>
    public class AppMessageException : Exception
    {
        public AppMessageException(string message) : base(message) { }
    }

    /// <summary>
    /// The server needs a newer version of the app; log is the server's explanation.
    /// </summary>
    public class LowVersionException : Exception
    {
        public string log { get; }

        public LowVersionException(string log) : base(log)
        {
            this.log = log;
        }
    }

    /// <summary>
    /// The invitation the user signs in with was deleted.
    /// </summary>
    public class InvitationDeleted : Exception
    {
        public InvitationDeleted(string message = null) : base(message) { }
    }

    /// <summary>
    /// The organisation CompanyId is deactivated.
    /// </summary>
    public class DeactivatedOrganizationException : Exception
    {
        public long CompanyId { get; }

        public DeactivatedOrganizationException(long companyId, string message = null) : base(message)
        {
            CompanyId = companyId;
        }
    }

    /// <summary>
    /// The organisation CompanyId is not valid for this user.
    /// </summary>
    public class InvalidOrganizationException : Exception
    {
        public long CompanyId { get; }

        public InvalidOrganizationException(long companyId, string message = null) : base(message)
        {
            CompanyId = companyId;
        }
    }

    /// <summary>
    /// The organisation CompanyId is deprecated.
    /// </summary>
    public class DeprecatedOrganizationException : Exception
    {
        public long CompanyId { get; }

        public DeprecatedOrganizationException(long companyId, string message = null) : base(message)
        {
            CompanyId = companyId;
        }
    }
}
