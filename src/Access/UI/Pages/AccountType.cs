namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The kinds of account the sign-in pages tell apart (used by CredentialPage.getSamlAccount
    /// and LoginPage): the identity check an organisation asks for (the pin kinds, named as
    /// getSamlAccount compares them with the "SSN" pin), an enrolment through the organisation's
    /// SSO, and a personal account.
    /// </summary>
    public static class AccountType
    {
        public const string PIN_ONLY = "PIN_ONLY";
        public const string BIRTH_DATE = "BIRTH_DATE";
        public const string SSN = "SSN";
        public const string DRIVER_LICENSE = "DRIVER_LICENSE";
        public const string ACS_ENROLLMENT = "ACS_ENROLLMENT";
        public const string Personal = "Personal";
    }
}
