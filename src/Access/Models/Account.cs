using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class TwoFaModel : BaseIdentity
    {
        public Account account { get; set; }
        public IList<long> companyIds { get; set; } = new List<long>();

    }
    public class Account : BaseIdentity
    {
        protected const string ACCOUNT_KEY_API = "ACCOUNT_KEY";
        protected const string COUNTRY_KEY_API = "COUNTRY_KEY";
        public long CountryID { get; set; }
        /// <summary>
        /// LoginType is derived from the runtime type of the credential. The checks run in order,
        /// so if one credential type derives from another, the first match wins. Null gives
        /// NotLogin.
        /// </summary>
        public Credential Credential
        {
            get { return iCredential; }
            set
            {
                iCredential = value;
                if (value is GoogleCredential)
                    LoginType = LoginType.Google;
                else if (value is BasicCredential)
                    LoginType = LoginType.Basic;
                else if (value is CertificateCredential)
                    LoginType = LoginType.Certificate;
                else if (value is OTPCredential)
                    LoginType = LoginType.Otp;
                else if (value is OAuthCredential)
                    LoginType = LoginType.OAuth;
                else LoginType = LoginType.NotLogin;
            }
        }
        public bool isRemoteActiveDevice { get; set; }
        /// <summary>
        /// Only the Credential setter assigns this, so it always matches the current credential.
        /// </summary>
        public LoginType LoginType { get; private set; }

        // The kind of account (the sign-in pages' AccountType: personal, or the identity check
        // of an organisation).
        public string Type { get; set; }

        public const long DEFAULT_REGISTRATION_ID = 0;
        protected const string INFO_API = "INFO";
        public const string LOGIN_KEY_API = "LOGIN_KEY";
        protected const string REGISTRATION_KEY_API = "REGISTRATION_KEY";
        private const string PASSWORD_RESET_API = "PASSWORD_RESET";
        protected const string PASSWORD_DEFINE_API = "PASSWORD_DEFINE";
        protected const string PASSWORD_API = "PASSWORD";
        protected const string PIN_API = "P_I_N";
        protected const string TOKEN_API = "TOKEN";
        protected const string USERNAME_API = "USERNAME";
        private const string ACCEPTED_PRIVACY_POLICY_API = "ACCEPTED_PRIVACY_POLICY";
        private const string PRIVACY_VERSION_API = "PRIVACY_VERSION";

        public AccountDetail Detail { get; set; }
        public string Password { get; set; }
        public string PasswordReset { get; set; }
        public bool PasswordDefine { get; set; }
        public string Pin { get; set; } = string.Empty;
        public string RegistrationKey { get; set; }
        public string RegistrationToken { get; set; }

        public string UserName { get; set; }
        /// <summary>
        /// Defaults are not in fieldMap, so parsing never changes Version. AcceptedPrivacyPolicy
        /// starts as true.
        /// </summary>
        public string Version { get; set; } = "1.0";
        public bool AcceptedPrivacyPolicy { get; set; } = true;
        public string PrivacyVersion { get; set; }

        public bool ActivateOneTime { get; set; }

        public IList<string> AuthenticationMethods { get; set; }
        public bool IsByPassActive { get; set; }
        /// <summary>
        /// The account's user (the user record of its current company).
        /// </summary>
        public long UserID { get; set; } = -1;
        /// <summary>
        /// The account's company, as its detail carries it.
        /// </summary>
        public long CompanyID => Detail?.CompanyID ?? -1;
        /// <summary>
        /// The account's e-mail: its user name.
        /// </summary>
        public string Email => UserName;
        // The account's e-mail as the sign-in page names it (AuthVerificationPage).
        [Newtonsoft.Json.JsonIgnore]
        public string email => Email;
        /// <summary>
        /// The card system of the account's credentials.
        /// </summary>
        public long CardSystemID { get; set; } = -1;

        protected const string IS_DEMO_API = "IS_DEMO";
        protected const string STATUS_CODE_API = "STATUS_CODE";
        protected const string ATTEMPT_API = "ATTEMPT";
        protected const string IS_ACTIVE_API = "IS_ACTIVE";
        protected const string IS_SPECIAL_ACCOUNT_API = "IS_SPECIAL_ACCOUNT";
        protected const string LOGINED_DATE_API = "LOGINED_DATE";
        protected const string EXCHANGE_ID_API = "EXCHANGE_ID";

        /// <summary>
        /// The token key the resource API gave for this account on this device (APIRes.UseToken).
        /// </summary>
        public string APIToken { get; set; }
        /// <summary>
        /// The salt of that token's signature.
        /// </summary>
        public string Salt { get; set; }
        public bool IsDemo { get; set; }
        public string StatusCode { get; set; }
        /// <summary>
        /// The privacy policy version; the same value as PrivacyVersion.
        /// </summary>
        public string PrivacyPolicyVersion
        {
            get { return PrivacyVersion; }
            set { PrivacyVersion = value; }
        }
        /// <summary>
        /// Set on the device when the account signs in in demo mode; not sent or parsed.
        /// </summary>
        public bool IsDemoMode { get; set; }
        public int Attempt { get; set; }
        public bool IsActive { get; set; }
        public bool IsSpecialAccount { get; set; }
        public System.DateTime LoginedDate { get; set; }
        /// <summary>
        /// The password policy with the state of the account's current password, as last fetched.
        /// </summary>
        public PasswordPolicy PasswordStatus { get; set; }
        public string ExchangeId { get; set; }

        /// <summary>
        /// Signs in with the credential (AccountApi.Authenticate of the main PortalClient) and
        /// returns the account the server gives. The token in accInfo is not part of AccountApi's
        /// request: it signs the request with the credential itself.
        /// </summary>
        public static System.Threading.Tasks.Task<Account> SignIn(Credential credential, Account accInfo, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().Authenticate(credential, false, cancellationToken);
        }

        public const string PRIVACY_VERSION_PROPERTIES = "PrivacyVersion";
        public const string CREDENTIAL_PROPERTIES = "Credential";
        private Credential iCredential;

        public Account() { }

        /// <summary>
        /// The account of a single sign-on: the user name, the organisation's SSO answer (none
        /// when the organisation checks an identity instead) and the kind of account.
        /// </summary>
        public Account(string userName, SSOResponse sso, string type = null)
        {
            UserName = userName;
            SSO = sso;
            Type = type;
        }

        [Newtonsoft.Json.JsonIgnore]
        public SSOResponse SSO { get; set; }

        public Account(JSONObject json)
        {
            Parse(json);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[ACCOUNT_KEY_API] = "ID";
            mapping[COUNTRY_KEY_API] = "CountryID";
            mapping[TOKEN_API] = "RegistrationToken";
            mapping[REGISTRATION_KEY_API] = "RegistrationKey";
            mapping[INFO_API] = "Detail";
            mapping[USERNAME_API] = "UserName";
            mapping[PASSWORD_API] = "Password";
            mapping[PASSWORD_RESET_API] = "PasswordReset";
            mapping[PASSWORD_DEFINE_API] = "PasswordDefine";
            mapping[ACCEPTED_PRIVACY_POLICY_API] = "AcceptedPrivacyPolicy";
            mapping[PRIVACY_VERSION_API] = PRIVACY_VERSION_PROPERTIES;
            mapping[PIN_API] = "Pin";
            mapping[IS_DEMO_API] = "IsDemo";
            mapping[STATUS_CODE_API] = "StatusCode";
            mapping[ATTEMPT_API] = "Attempt";
            mapping[IS_ACTIVE_API] = "IsActive";
            mapping[IS_SPECIAL_ACCOUNT_API] = "IsSpecialAccount";
            mapping[LOGINED_DATE_API] = "LoginedDate";
            mapping[EXCHANGE_ID_API] = "ExchangeId";
            // Marked custom so parseCustom can copy the value onto the credential.
            mapping[LOGIN_KEY_API] = CUSTOM_FIELD_API;
            return mapping;
        }

        /// <summary>
        /// The registration key is negated, so "42" gives -42 and "-5" gives 5. An empty or null
        /// key gives 0, and non-numeric text makes Convert throw.
        /// </summary>
        public long GetRegistrationID()
        {
            if (!RegistrationKey.IsNullOrEmpty())
            {
                // Convert registrationKey to Negative
                return DEFAULT_REGISTRATION_ID - System.Convert.ToInt64(RegistrationKey);
            }
            return DEFAULT_REGISTRATION_ID; // Default free user ID = 0
        }


        /// <summary>
        /// LOGIN_KEY is stored only on a credential that already exists. Credential must be
        /// assigned before Parse, or the value is dropped. The key still goes on to the base
        /// afterwards.
        /// </summary>
        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, LOGIN_KEY_API))
            {
                if (this.Credential != null && jObj.Has(LOGIN_KEY_API))
                {
                    this.Credential.ID = System.Convert.ToInt64(jObj.Get(LOGIN_KEY_API));
                }
            }

            return base.parseCustom(serverKey, jObj);
        }

        /// <summary>
        /// Copies only country, registration and credential. A null credential in acc keeps the
        /// current one, and assigning a credential re-derives LoginType.
        /// </summary>
        public void Merge(Account acc)
        {
            CountryID = acc.CountryID;
            RegistrationKey = acc.RegistrationKey;
            RegistrationToken = acc.RegistrationToken;
            if (acc.Credential != null)
                this.Credential = acc.Credential;
        }

        /// <summary>
        /// Always throws, so Account cannot be posted or put through the model serializer.
        /// </summary>
        protected override JSONObject toPost()
        {
            throw new System.NotSupportedException("Account is a special entity. Don't support ToPost in model.");
        }

        protected override JSONObject toPut()
        {
            throw new System.NotSupportedException("Account is a special entity. Don't support ToPut in model.");
        }

        /// <summary>
        /// The user name the account signs in with (UserName under the name the sign-in page
        /// uses).
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string ApiUserName
        {
            get { return UserName; }
            set { UserName = value; }
        }

        // The server address the account signs in at, and the hardware key of the device it is
        // bound to (the sign-in page compares and passes them on).
        public string ApiUrl { get; set; }
        public string HardwareKey { get; set; }

        /// <summary>
        /// A text encrypted with the device's working session key (AccessUtilities.SessionKeys),
        /// and back; decrypting gives an empty string for text that key did not encrypt.
        /// </summary>
        public static string EncryptBySessionKey(string source)
        {
            return global::AccessUtilities.SessionKeys.EncryptTextBySessionKey(source);
        }

        public static string DecryptBySessionKey(string source)
        {
            return global::AccessUtilities.SessionKeys.DecryptTextBySessionKey(source);
        }

    }

    /// <summary>
    /// First and Last are trimmed on assignment and Middle is not.
    /// </summary>
    public class FullName : Base
    {
        protected const string FIRST_API = "FIRST_NAME";
        protected const string LAST_API = "LAST_NAME";
        protected const string MIDDLE_API = "MIDDLE_NAME";
        protected const string SALUTATION_API = "SALUTATION";

        private string first;
        public string First
        {
            get { return first; }
            set { first = value?.Trim(); }
        }

        private string last;
        public string Last
        {
            get { return last; }
            set { last = value?.Trim(); }
        }
        public string Middle { get; set; }
        public string Salutation { get; set; }

        public FullName() { }

        public FullName(string first, string middle, string last)
        {
            this.First = first;
            this.Middle = middle;
            this.Last = last;
        }

        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[FIRST_API] = "First";
            mapping[MIDDLE_API] = "Middle";
            mapping[LAST_API] = "Last";
            mapping[SALUTATION_API] = "Salutation";
            return mapping;
        }


        /// <summary>
        /// {F}, {M} and {L} are placeholders, and a null part is replaced with nothing. One pass
        /// collapses each double space. For example, with no middle name, "A {M} B" becomes "A  B"
        /// and then "A B". Three spaces in a row still leave two.
        /// </summary>
        public string ToString(string format = "{F} {M} {L}")
        {
            var rs = format.Replace("{L}", Last).Replace("{F}", First).Replace("{M}", Middle);
            rs = rs.Replace("  ", " ").Trim();
            return rs;
        }
    }

    public class AccountDetail : Base
    {
        protected const string COMPANY_KEY_API = "COMPANY_KEY";
        protected const string NAME_API = "NAME";
        protected const string GENDER_API = "GENDER";

        public long CompanyID { get; set; }
        public FullName FullName { get; set; }
        public Gender Gender { get; set; }
        /// <summary>
        /// The account's devices; not sent or parsed (a demo sign-in clears it).
        /// </summary>
        public IList<DeviceInfo> Devices { get; set; }
        /// <summary>
        /// Of a sign-in (AuthVerificationPage): the credential and account it signed in with and
        /// what it tells of the account; not sent or parsed.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Credential credential { get; internal set; }
        [Newtonsoft.Json.JsonIgnore]
        public Account account { get; internal set; }
        [Newtonsoft.Json.JsonIgnore]
        public AccountInfo accountInfo { get; internal set; }


        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[COMPANY_KEY_API] = "CompanyID";
            mapping[NAME_API] = "FullName";
            mapping[GENDER_API] = "Gender";
            return mapping;
        }

        protected override bool toJsonCustom(string key, JSONObject jObj)
        {
            /* When Account request to add new employee (for register the first user for company because user is not joined into any company) */
            if (string.Equals(key, COMPANY_KEY_API) && CompanyID < 1) return true;
            /* Other add employee case, add COMPANY_KEY manually */
            return base.toJsonCustom(key, jObj);
        }
    }

    public class ActivationCheckingResult : Base
    {
        protected const string AUTHENTICATION_METHODS_API = "AUTHENTICATION_METHODS";
        public const string AUTHENTICATE_CERTIFICATE = "ce";
        public const string AUTHENTICATE_EMAIL = "em";
        public const string AUTHENTICATE_FACEBOOK = "fb";
        public const string AUTHENTICATE_GOOGLE_PLUS = "g+";
        public const string AUTHENTICATE_OA = "oa";
        public const string AUTHENTICATE_SAML = "ssosaml";
        protected const string USERNAME_API = "USERNAME";
        protected const string ACTIVATE_ONE_TIME_API = "ACTIVATE_ONE_TIME";
        protected const string INFO_API = "INFO";
        protected const string P_I_N_API = "P_I_N";
        protected const string IDP_META_API = "IDP_META"; //For SAML server
        protected const string SSO_IS_SUPPORT_API = "SSO_IS_SUPPORT";

        public IList<string> AuthenticationMethods { get; set; }
        public string Username { get; set; }
        [JsonBoolean]
        public bool ActivateOneTime { get; set; }
        public ActivationCheckingResultDetails Info { get; set; }

        public SamlServer SamlServer { get; set; }
        public bool IsSupportSSO { get; set; }

        public string Pin { get; set; }

        protected const string QR_CODE_API = "QR_CODE";
        /// <summary>
        /// The activation link's data the server gives back (AuthenticateManager routes it as a
        /// deep link).
        /// </summary>
        public string QRCode { get; set; }

        public ActivationCheckingResult()
        {

        }

        public ActivationCheckingResult(JSONObject json)
        {
            Parse(json);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[AUTHENTICATION_METHODS_API] = "AuthenticationMethods";
            mapping[USERNAME_API] = "Username";
            mapping[ACTIVATE_ONE_TIME_API] = "ActivateOneTime";
            mapping[INFO_API] = "Info";
            mapping[P_I_N_API] = "Pin";
            mapping[IDP_META_API] = "SamlServer";
            mapping[SSO_IS_SUPPORT_API] = "IsSupportSSO";
            mapping[QR_CODE_API] = "QRCode";
            return mapping;
        }

        /// <summary>
        /// The base runs first. Then any list it built is replaced with the string form of each
        /// element. A null array gives an empty list, and a null element gives a null entry.
        /// </summary>
        protected override void parseList(string serverKey, JSONArray array)
        {
            base.parseList(serverKey, array);
            if (string.Equals(serverKey, AUTHENTICATION_METHODS_API))
            {

                var count = array?.Length() ?? 0;

                AuthenticationMethods = new List<string>();
                for (var i = 0; i < count; i++)
                {
                    var o = array?.Get(i);
                    AuthenticationMethods.Add(o?.ToString());
                }
            }
        }
    }

    public class ActivationCheckingResultDetails : Base
    {
        protected const string COMPANY_KEY_API = "COMPANY_KEY";
        protected const string AVATAR_U_R_L_API = "AVATAR_U_R_L";
        protected const string SALUTATION_API = "SALUTATION";
        protected const string PHONE_API = "PHONE";
        protected const string PHONE_2_SMS_API = "PHONE_2_SMS";
        protected const string PHONE_2_API = "PHONE_2";
        protected const string EMAIL_API = "EMAIL";
        protected const string PHONE_SMS_API = "PHONE_SMS";
        protected const string NAME_API = "NAME";
        protected const string COUNTRY_KEY_API = "COUNTRY_KEY";
        public long CompanyKey { get; set; }
        public string AvatarUrl { get; set; }
        public long CountryID { get; set; }
        public string Salutation { get; set; }
        public string Phone { get; set; }
        public bool Phone2Sms { get; set; }
        public string Phone2 { get; set; }
        public string Email { get; set; }
        public bool PhoneSms { get; set; }
        public FullName Name { get; set; }

        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[COMPANY_KEY_API] = "CompanyKey";
            mapping[AVATAR_U_R_L_API] = "AvatarUrl";
            mapping[SALUTATION_API] = "Salutation";
            mapping[PHONE_API] = "Phone";
            mapping[PHONE_2_SMS_API] = "Phone2Sms";
            mapping[PHONE_2_API] = "Phone2";
            mapping[EMAIL_API] = "Email";
            mapping[PHONE_SMS_API] = "PhoneSms";
            mapping[NAME_API] = "Name";
            mapping[COUNTRY_KEY_API] = "CountryID";
            return mapping;
        }
    }
}
