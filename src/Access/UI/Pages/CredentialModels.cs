using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The server answered with something the app cannot read.
    /// </summary>
    public class BadServerResponseExcpetion : Exception
    {
        public BadServerResponseExcpetion(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The server's certificate did not match the pinned one.
    /// </summary>
    public class ServerCertificateNotValidException : Exception
    {
        public ServerCertificateNotValidException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The organisation an account belongs to, as an account-state error names it.
    /// </summary>
    public class ExGroup
    {
        public string name { get; set; }
    }

    /// <summary>
    /// The account an account-state error is about (an error's Data: the device-limit case).
    /// </summary>
    public class ExAccount : Hashtable
    {
        public string email { get; set; }
        public string name { get; set; }
        public string phoneNumber { get; set; }
        public ExGroup groupId { get; set; }
    }

    public class ExCpDetail
    {
        // 2: the caller handles the sign-in itself.
        public int authenticationSolution { get; set; }
    }

    /// <summary>
    /// The credential an account-state error is about (an error's Data: the account is unknown).
    /// </summary>
    public class ExCp : Hashtable
    {
        public ExCpDetail d { get; set; }
    }

    /// <summary>
    /// One authentication method of an account and whether it is locked (an error's Data).
    /// </summary>
    public class AuthenticationStatus
    {
        public bool IsLocked { get; set; }
        public string Message { get; set; }
    }

    public enum eAccountType
    {
        USER,
        ADMIN
    }

    public enum eOrganizationType
    {
        CYRODOR
    }

    /// <summary>
    /// A user's membership in an organisation; GetText gives the server's USER_STATUS text.
    /// </summary>
    public enum eMembershipStatus
    {
        [Description(Company.PENDING_ACCEPTANCE_STATUS)]
        INVITED,
        [Description(Company.ACCEPTED_STATUS)]
        ACCEPTED,
        [Description(Company.REJECTED_STATUS)]
        REJECTED
    }

    public enum eNavigateFrom
    {
        CREDENTIALS_PAGE
    }

    /// <summary>
    /// What the accept-invitation popup asks about.
    /// </summary>
    public class ReApplyInvitationParam
    {
        public string accountEmail { get; set; }
        public string accountName { get; set; }
        public string accountNumber { get; set; }
        public eAccountType accountType { get; set; }
        public AcceptanceStatus acceptanceStatus { get; set; }
        public string orgName { get; set; }
        public string orgType { get; set; }
        public string termsAndCondition { get; set; }
    }

    public static class CredentialModelExtensions
    {
        /// <summary>
        /// The text the server uses for the value: its Description, else its name.
        /// </summary>
        public static string GetText(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            return description?.Description ?? value.ToString();
        }

        /// <summary>
        /// The e-mail or phone the account signs in with.
        /// </summary>
        public static string EmailPhoneNoneDomainText(this Account account)
        {
            return account?.UserName;
        }
    }
}
