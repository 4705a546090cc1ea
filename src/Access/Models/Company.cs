/*
 * Models an organization as it is exchanged with the server, together with its custom settings and
 * the user's membership status. fieldMap pairs server keys with property names, and keys that need
 * conversion are handled by hand. parseCustom and parseList turn incoming JSON into properties and
 * typed lists, and toJsonCustom writes the converted keys back or leaves some out.
 * UserAcceptanceStatus is the shared state: parseCustom sets it from USER_STATUS text, and
 * toJsonCustom and UserStatus turn it back into that text. Several setters raise OnPropertyChanged
 * so bound views refresh, and setting a pending status also clears Selected.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;

using System.Runtime.Serialization;
using Newtonsoft.Json;

using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Utils;


namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Company identity record; the server-key constants below are matched by exact, case-sensitive
    /// string comparison in the parse and write methods.
    /// </summary>
    public class Company : BaseIdentity
    {
            /// <summary>
            /// The USER_STATUS texts. parseCustom maps each one to an AcceptanceStatus and any
            /// other text to NONE. toJsonCustom and UserStatus map back, writing an empty string
            /// for NONE.
            /// </summary>
            public const string PENDING_ACCEPTANCE_STATUS = "PENDING_ACCEPTANCE";
            public const string ACCEPTED_STATUS = "ACCEPTED";
            public const string REJECTED_STATUS = "REJECTED";

            public const string STATUS_DENY = "D";
            public const string FILTER = "FILTER";


            /// <summary>
            /// Server JSON keys. fieldMap pairs most of them with a property; the others are
            /// converted in parseCustom, parseList or toJsonCustom.
            /// </summary>
            public const string ADDRESS_API = "ADDRESS";
            public const string ALLOW_AUTHENTICATE_API = "ALLOW_AUTHENTICATE";
            public const string AUTO_ALLOCATE_LICENSES_API = "AUTO_ALLOCATE_LICENSES";
            public const string BUILDING_MAPS_API = "BUILDING_MAPS";
            public const string BUILDING_SYSTEMS_API = "BUILDING_SYSTEMS";
            public const string CARD_SYSTEMS_API = "CARD_SYSTEMS";
            public const string CARD_RANGE_API = "CARD_RANGE";
            public const string COMPANY_KEY_API = "COMPANY_KEY";
            public const string CONTACTS_API = "CONTACTS";
            public const string CUSTOM_API = "CUSTOM";
            public const string DELETE_ALLOW_API = "DELETE_ALLOW";
            public const string DOMAIN_API = "DOMAIN";
            public const string DUNS_API = "D_U_N_S";
            public const string FIRMWARE_UPDATE_TYPE_API = "FIRMWARE_UPDATE_TYPE";
            /// <summary>
            /// Tokens inside the comma-separated ALLOW_AUTHENTICATE text. Parsing tests each one
            /// with a substring search; writing emits them in the order em, g+, saml, ce. For
            /// example, basic plus SAML becomes "em,saml".
            /// </summary>
            public const string KEY_BASIC = "em";
            public const string KEY_CERT = "ce";
            public const string KEY_GOOGLE = "g+";
            public const string KEY_SAML = "saml";
            public const string LOGO_URL_API = "LOGO_U_R_L";
            public const string NAME_API = "NAME";
            /// <summary>
            /// Name's setter raises its change under this text, which equals nameof(Name).
            /// </summary>
            public const string NAME_PROPERTY = "Name";
            public const string PRIMARY_CONTACT_API = "PRIMARY_CONTACT_KEY";
            public const string STATUS_API = "STATUS";
            public const string TYPE_API = "TYPE";
            public const string VENDOR_API = "VENDOR";
            public const string USER_STATUS_API = "USER_STATUS";
            public const string APPROVED_DOMAINS_API = "APPROVED_DOMAINS";
            public const string USER_DEVICE_STATUS = "USER_DEVICE_STATUS";
            public const string SUPPORT_VIRTUAL_CREDENTIAL_API = "SUPPORT_VIRTUAL_CREDENTIAL";
            public const string UNIVERSAL_IDENTITY_API = "UNIVERSAL_IDENTITY";
            public const string UNIVERSAL_CRED_SUPPORT_API = "UNIVERSAL_CREDENTIAL_SUPPORT";
            public const string WALLET_SETTINGS_API = "WALLET_SETTINGS";
            public const string ALLOW_USERS_TO_UPDATE_THEIR_OWN_ID_PHOTO_API = "ALLOW_USERS_TO_UPDATE_THEIR_OWN_ID_PHOTO";
            public const string REQUIRED_OTP_AT_LOGIN = "REQUIRED_OTP_AT_LOGIN";
            public const string ALLOW_NUMBER_OF_APPLE_ACCESS_PHONES_API = "ALLOW_NUMBER_OF_APPLE_ACCESS_PHONES";
            public const string ALLOW_NUMBER_OF_APPLE_ACCESS_WATCHES_API = "ALLOW_NUMBER_OF_APPLE_ACCESS_WATCHES";

            /// <summary>
            /// Both reserved IDs are not positive, so IsNew returns true for a company carrying
            /// either of them.
            /// </summary>
            public const string SYSTEM_COMPANY_NAME = "System";
            public const string SYSTEM_COMPANY_ROLE = "Cyrodor System Administrator";
            public const long SYSTEM_COMPANY_ID = -2;
            public const long DEFAULT_COMPANY_ID = -1;

            /// <summary>
            /// Backing fields for properties whose setters raise change notifications.
            /// </summary>
            private string iName;
            private bool iSelected;
            private AcceptanceStatus iUserAcceptanceStatus;
            private UniversalIdentity iOrgUniversalIdentity;

            /// <summary>
            /// parseCustom fills this by splitting the comma text and dropping empty entries. For
            /// example, "a.com,,b.com" gives two domains.
            /// </summary>
            [DataMember(Name = APPROVED_DOMAINS_API)]
            public IList<string> ApprovedDomains { get; set; }
            public Address Address { get; set; }
            /// <summary>
            /// The four *Allowed flags are not mapped directly; they are decoded from and encoded
            /// to the single ALLOW_AUTHENTICATE value.
            /// </summary>
            public bool BasicAuthAllowed { get; set; }
            public long AllowAllocateLicenses { get; set; }
            public bool CertAuthAllowed { get; set; }
            /// <summary>
            /// These lists are excluded from Newtonsoft serialization and filled by parseList. They
            /// start empty, so they are not null before any parse.
            /// </summary>
            [JsonIgnore]
            public IList<BuildingMap> BuildingMaps { get; set; } = new List<BuildingMap>();
            [JsonIgnore]
            public IList<BuildingSystem> BuildingSystems { get; set; } = new List<BuildingSystem>();
            [JsonIgnore]
            public IList<CardSystem> CardSystems { get; set; } = new List<CardSystem>();
            public CompanyCustom Custom { get; set; }
            /// <summary>
            /// Starts as a Range instance because parseCustom calls FromJsonValue on it and
            /// toJsonCustom calls ToJsonValue on it. Setting it to null would make both throw.
            /// </summary>
            public Range CardRange { get; set; } = new Range();
            public bool DeleteAllow { get; set; }
            public string Domain { get; set; }
            public string DUNS { get; set; }
            public bool GoogleOAuth2Allowed { get; set; }
            public bool SamlOAuth2Allowed { get; set; }
            public string FirmwareUpdateType { get; set; }
            [JsonIgnore]
            public IList<Contact> Contacts { get; set; } = new List<Contact>();
            public bool IsVendor { get; set; }
            public bool RequiredOtpAtLogin { get; set; }

            /// <summary>
            /// Private auto-property used as the backing store for LogoUrl.
            /// </summary>
            private string _LogoUrl { get; set; }
            public string LogoUrl
            {
                get
                {
                    return _LogoUrl;
                }
                set
                {
                    _LogoUrl = value;
                    // Notification is raised after the store, so listeners read the new value.
                    this.OnPropertyChanged(nameof(LogoUrl));
                }
            }

            public string Name
            {
                get
                {
                    return iName;
                }

                set
                {
                    iName = value;
                    // Raised under NAME_PROPERTY; NameEncoded goes through this setter, so server
                    // updates notify too.
                    this.OnPropertyChanged(NAME_PROPERTY);
                }
            }

            public long PrimaryContactID { get; set; }
            public string Status { get; set; }
            /// <summary>
            /// fieldMap maps NAME to this pass-through. Server reads and writes therefore use Name
            /// and its change notification.
            /// </summary>
            public string NameEncoded
            {
                get
                {
                    return this.Name;
                }
                set
                {
                    this.Name = value;
                }
            }
            public string Type { get; set; }
            /// <summary>
            /// Default used until a value is assigned.
            /// </summary>
            public string Version { get; set; } = "1.0";
            /// <summary>
            /// Replaced wholesale by parseList when WALLET_SETTINGS arrives.
            /// </summary>
            public IList<WalletSetting> WalletSettings { get; set; } = new List<WalletSetting>();
            [JsonIgnore]
            public bool Selected
            {
                get
                {
                    return iSelected;
                }

                set
                {
                    iSelected = value;
                    // Selected is excluded from JSON; it is view state that UserAcceptanceStatus
                    // can reset.
                    OnPropertyChanged(nameof(Selected));
                }
            }

            public AcceptanceStatus UserAcceptanceStatus
            {
                get
                {
                    return iUserAcceptanceStatus;
                }

                set
                {
                    // The status notification is raised before Selected is cleared below, so
                    // listeners see two changes in that order.
                    iUserAcceptanceStatus = value;
                    OnPropertyChanged(nameof(UserAcceptanceStatus));

                    // A pending membership cannot stay selected. Setting PENDING_ACCEPTANCE always
                    // forces Selected to false, which raises Selected's own notification.
                    if (value == AcceptanceStatus.PENDING_ACCEPTANCE)
                    {
                        this.Selected = false;
                    }
                }
            }

            public UniversalIdentity OrgUniversalIdentity
            {
                get
                {
                    return iOrgUniversalIdentity;
                }

                set
                {
                    iOrgUniversalIdentity = value;
                    OnPropertyChanged(nameof(OrgUniversalIdentity));
                }
            }
            public WalletSetting WalletSetting { get; set; }

            [DataMember(Name = "USER_ROLES")]
            public UserRole UserRoles { get; set; }

            /// <summary>
            /// Public backing property with no JsonIgnore, so Newtonsoft serializes it under this
            /// name while AuthenticationRequired is ignored. It defaults to "" rather than null.
            /// </summary>
            public string iAuthenticationRequired { get; set; } = "";

            [JsonIgnore]
            [IgnoreComparision]
            public string AuthenticationRequired
            {
                get
                {
                    return iAuthenticationRequired;
                }

                set
                {
                    iAuthenticationRequired = value;
                    this.OnPropertyChanged(nameof(AuthenticationRequired));
                }
            }
            /// <summary>
            /// Private backing store for IsAlreadyLoggedIn.
            /// </summary>
            private bool isAlreadyLoggedIn { get; set; }
            [JsonIgnore]
            [IgnoreComparision]
            public bool IsAlreadyLoggedIn
            {
                get
                {
                    return isAlreadyLoggedIn;
                }

                set
                {
                    isAlreadyLoggedIn = value;
                    this.OnPropertyChanged(nameof(IsAlreadyLoggedIn));
                }
            }
            public UserDeviceStatus UserDeviceStatus { get; set; }

            /// <summary>
            /// The user's membership as the sign-in page compares it: the server's USER_STATUS text
            /// of UserAcceptanceStatus, as toJsonCustom writes it.
            /// </summary>
            [JsonIgnore]
            public MembershipStatus UserStatus => new MembershipStatus
            {
                CompanyMembershipStatus = UserAcceptanceStatus == AcceptanceStatus.PENDING_ACCEPTANCE ? PENDING_ACCEPTANCE_STATUS
                    : UserAcceptanceStatus == AcceptanceStatus.ACCEPTED ? ACCEPTED_STATUS
                    : UserAcceptanceStatus == AcceptanceStatus.REJECTED ? REJECTED_STATUS : String.Empty
            };

            /// <summary>
            /// Set from SUPPORT_VIRTUAL_CREDENTIAL through fieldMap.
            /// </summary>
            public bool IsSupportVirtualWallet { get; set; }
            /// <summary>
            /// Defaults to true until the server value is parsed.
            /// </summary>
            public bool AllowUpdateAvatar { get; set; } = true;

            /// <summary>
            /// Both device limits default to 2 until the server sends
            /// ALLOW_NUMBER_OF_APPLE_ACCESS_PHONES or ALLOW_NUMBER_OF_APPLE_ACCESS_WATCHES.
            /// </summary>
            public int AllowNumberOfAppleAccessPhones { get; set; } = 2;
            public int AllowNumberOfAppleAccessWatches { get; set; } = 2;

            /// <summary>
            /// True only for an exact, case-sensitive match of the whole name.
            /// </summary>
            public bool IsUniversalOrg
            {
                get
                {
                    // Name must be set: Equals is called on it, so a null Name throws
                    // NullReferenceException.
                    return Name.Equals("Cyrodor Universal Identity");
                }
            }

            #region IModelObject Support methods
            /// <summary>
            /// Extends the base map. An assignment here replaces any base entry with the same key,
            /// so COMPANY_KEY ends up mapped to the inherited ID.
            /// </summary>
            protected override IDictionary<string, string> fieldMap()
            {
                var fields = base.fieldMap();

                fields[COMPANY_KEY_API] = nameof(ID);
                fields[CONTACTS_API] = nameof(Contacts);
                fields[CUSTOM_API] = nameof(Custom);
                fields[DELETE_ALLOW_API] = nameof(DeleteAllow);
                fields[LOGO_URL_API] = nameof(LogoUrl);
                // NAME maps to NameEncoded, which forwards to Name.
                fields[NAME_API] = nameof(NameEncoded);
                fields[ADDRESS_API] = nameof(Address);
                fields[DUNS_API] = nameof(DUNS);
                fields[VENDOR_API] = nameof(IsVendor);
                fields[BUILDING_MAPS_API] = nameof(BuildingMaps);
                fields[BUILDING_SYSTEMS_API] = nameof(BuildingSystems);
                fields[CARD_SYSTEMS_API] = nameof(CardSystems);
                // These two keys have no property of their own; parseCustom and toJsonCustom
                // handle their conversion.
                fields[CARD_RANGE_API] = CUSTOM_FIELD_API;
                fields[ALLOW_AUTHENTICATE_API] = CUSTOM_FIELD_API;
                fields[PRIMARY_CONTACT_API] = nameof(PrimaryContactID);
                fields[TYPE_API] = nameof(Type);
                fields[AUTO_ALLOCATE_LICENSES_API] = nameof(AllowAllocateLicenses);
                fields[FIRMWARE_UPDATE_TYPE_API] = nameof(FirmwareUpdateType);
                fields[STATUS_API] = nameof(Status);
                fields[DOMAIN_API] = nameof(Domain);
                // USER_STATUS is mapped here, but parseCustom and toJsonCustom intercept it and
                // convert between its text and the enum.
                fields[USER_STATUS_API] = nameof(UserAcceptanceStatus);
                fields[USER_DEVICE_STATUS] = nameof(UserDeviceStatus);
                fields[SUPPORT_VIRTUAL_CREDENTIAL_API] = nameof(IsSupportVirtualWallet);
                fields[UNIVERSAL_IDENTITY_API] = nameof(OrgUniversalIdentity);
                fields[WALLET_SETTINGS_API] = nameof(WalletSettings);
                fields[ALLOW_USERS_TO_UPDATE_THEIR_OWN_ID_PHOTO_API] = nameof(AllowUpdateAvatar);
                fields[REQUIRED_OTP_AT_LOGIN] = nameof(RequiredOtpAtLogin);
                fields[ALLOW_NUMBER_OF_APPLE_ACCESS_PHONES_API] = nameof(AllowNumberOfAppleAccessPhones);
                fields[ALLOW_NUMBER_OF_APPLE_ACCESS_WATCHES_API] = nameof(AllowNumberOfAppleAccessWatches);
                
                
                return fields;
            }

            /// <summary>
            /// Returns true when the key was consumed here; any key not matched falls through to
            /// the base class.
            /// </summary>
            protected override bool parseCustom(string serverKey, JSONObject jObj)
            {
                // The role key is looked up through the property's registered API name instead of
                // a constant.
                String rolesKey = GetPropertyAPIName(nameof(UserRoles));
                if (String.Equals(serverKey, rolesKey))
                {
                    // Reset to General first, so roles from an earlier parse do not accumulate. If
                    // the roles object is missing, the result stays General.
                    UserRoles = UserRole.General;
                    JSONObject userRoles = jObj.GetJSONObject(rolesKey, null);
                    if (userRoles != null)
                    {
                        // Role keys are enum names with underscores turned into spaces. For
                        // example, People_Management is looked up as "People Management", while
                        // single-word roles use the name unchanged.
                        String xPPM = Enum.GetName(typeof(UserRole), UserRole.People_Management).Replace("_", " ");
                        String xUPG = Enum.GetName(typeof(UserRole), UserRole.Update_Graphics).Replace("_", " ");
                        String xD = Enum.GetName(typeof(UserRole), UserRole.Developer).Replace("_", " ");
                        String xI = Enum.GetName(typeof(UserRole), UserRole.Installer);
                        String xM = Enum.GetName(typeof(UserRole), UserRole.Monitoring);
                        String xR = Enum.GetName(typeof(UserRole), UserRole.Reporting);
                        String xA = Enum.GetName(typeof(UserRole), UserRole.Admin);
                        String xAO = Enum.GetName(typeof(UserRole), UserRole.Add_Organization).Replace("_", " ");
                        // Developer and Add_Organization are added whether or not Admin is set.
                        if (userRoles.Has(xD) && userRoles.GetBoolean(xD))
                        {
                            UserRoles |= UserRole.Developer;
                        }
                        if (userRoles.Has(xAO) && userRoles.GetBoolean(xAO))
                        {
                            UserRoles |= UserRole.Add_Organization;
                        }
                        // Admin excludes the finer roles: when Admin is true, the five flags in
                        // the else branch are never read. For example,
                        // {"Admin":true,"Installer":true} yields General|Admin only.
                        if (userRoles.Has(xA) && userRoles.GetBoolean(xA))
                        {
                            UserRoles |= UserRole.Admin;
                        }
                        else
                        {
                            if (userRoles.Has(xI) && userRoles.GetBoolean(xI))
                            {
                                UserRoles |= UserRole.Installer;
                            }
                            if (userRoles.Has(xM) && userRoles.GetBoolean(xM))
                            {
                                UserRoles |= UserRole.Monitoring;
                            }
                            if (userRoles.Has(xR) && userRoles.GetBoolean(xR))
                            {
                                UserRoles |= UserRole.Reporting;
                            }
                            if (userRoles.Has(xPPM) && userRoles.GetBoolean(xPPM))
                            {
                                UserRoles |= UserRole.People_Management;
                            }
                            if (userRoles.Has(xUPG) && userRoles.GetBoolean(xUPG))
                            {
                                UserRoles |= UserRole.Update_Graphics;
                            }
                        }
                    }
                    return true;
                }
                else if (String.Equals(serverKey, USER_STATUS_API))
                {
                    // Comparison is exact. For example, "accepted" in lower case does not match
                    // and yields NONE.
                    var desc = jObj.GetString(USER_STATUS_API);
                    if (String.Equals(desc, PENDING_ACCEPTANCE_STATUS))
                    {
                        UserAcceptanceStatus = AcceptanceStatus.PENDING_ACCEPTANCE;
                    }
                    else if (String.Equals(desc, ACCEPTED_STATUS))
                    {
                        UserAcceptanceStatus = AcceptanceStatus.ACCEPTED;
                    }
                    else if (String.Equals(desc, REJECTED_STATUS))
                    {
                        UserAcceptanceStatus = AcceptanceStatus.REJECTED;
                    }
                    else
                    {
                        UserAcceptanceStatus = AcceptanceStatus.NONE;
                    }
                    return true;
                }
                else if (String.Equals(serverKey, UNIVERSAL_IDENTITY_API))
                {
                    var identity = jObj.GetString(UNIVERSAL_IDENTITY_API);
                    // An empty or missing text leaves the current value. Otherwise Enum.Parse is
                    // case-sensitive and throws ArgumentException for a name that
                    // UniversalIdentity does not define.
                    if (!identity.IsNullOrEmpty())
                    {
                        OrgUniversalIdentity = (UniversalIdentity)Enum.Parse(typeof(UniversalIdentity), identity);
                    }
                    return true;
                }
                else if (String.Equals(serverKey, CARD_RANGE_API))
                {
                    // Parses into the existing CardRange instance instead of replacing it.
                    CardRange.FromJsonValue(jObj.GetString(CARD_RANGE_API));
                    return true;
                }
                else if (String.Equals(serverKey, ALLOW_AUTHENTICATE_API))
                {
                    // Each flag is a substring test, so token order does not matter. For example,
                    // "ce,em" sets BasicAuthAllowed and CertAuthAllowed and clears the other two.
                    var allowAuthenticate = jObj.GetString(ALLOW_AUTHENTICATE_API);
                    BasicAuthAllowed = allowAuthenticate.Contains(KEY_BASIC);
                    GoogleOAuth2Allowed = allowAuthenticate.Contains(KEY_GOOGLE);
                    SamlOAuth2Allowed = allowAuthenticate.Contains(KEY_SAML);
                    CertAuthAllowed = allowAuthenticate.Contains(KEY_CERT);
                    return true;
                }
                else if (String.Equals(serverKey, APPROVED_DOMAINS_API))
                {
                    // Replaces any previous list. The result is a string array, so it cannot be
                    // added to.
                    ApprovedDomains = jObj.GetString(APPROVED_DOMAINS_API)
                                    .Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    return true;
                }
                else
                {
                    return base.parseCustom(serverKey, jObj);
                }
            }

            /// <summary>
            /// The base runs first. For the five keys below, the matching property is then replaced
            /// by a newly parsed list; other keys leave every list untouched.
            /// </summary>
            protected override void parseList(string serverKey, JSONArray array)
            {
                base.parseList(serverKey, array);

                if (String.Equals(serverKey, BUILDING_MAPS_API))
                {
                    BuildingMaps = genericParse<BuildingMap>(array);
                }
                else if (String.Equals(serverKey, BUILDING_SYSTEMS_API))
                {
                    BuildingSystems = genericParse<BuildingSystem>(array);
                }
                else if (String.Equals(serverKey, CARD_SYSTEMS_API))
                {
                    CardSystems = genericParse<CardSystem>(array);
                }
                else if (String.Equals(serverKey, CONTACTS_API))
                {
                    Contacts = genericParse<Contact>(array);
                }
                else if (String.Equals(serverKey, WALLET_SETTINGS_API))
                {
                    WalletSettings = genericParse<WalletSetting>(array);
                }
            }

            /// <summary>
            /// Returning true means the key was written here or deliberately left out; false or the
            /// base result covers the rest.
            /// </summary>
            protected override bool toJsonCustom(string key, JSONObject jObj)
            {
                if (String.Equals(key, USER_STATUS_API))
                {
                    // NONE, or any status not listed below, is written as an empty string.
                    var desc = String.Empty;
                    if (UserAcceptanceStatus == AcceptanceStatus.PENDING_ACCEPTANCE)
                    {
                        desc = PENDING_ACCEPTANCE_STATUS;
                    }
                    else if (UserAcceptanceStatus == AcceptanceStatus.ACCEPTED)
                    {
                        desc = ACCEPTED_STATUS;
                    }
                    else if (UserAcceptanceStatus == AcceptanceStatus.REJECTED)
                    {
                        desc = REJECTED_STATUS;
                    }
                    jObj.Put(USER_STATUS_API, desc);
                    return true;
                }
                else if (String.Equals(key, CARD_RANGE_API))
                {
                    jObj.Put(CARD_RANGE_API, CardRange.ToJsonValue());
                    return true;
                }
                else if (String.Equals(key, ALLOW_AUTHENTICATE_API))
                {
                    // Each enabled token is appended with a trailing comma, and the last comma is
                    // trimmed. For example, basic plus cert gives "em,ce," and then "em,ce"; no
                    // flags give "".
                    var allow = "";
                    var sp = ",";
                    if (BasicAuthAllowed)
                    {
                        allow += KEY_BASIC + sp;
                    }
                    if (GoogleOAuth2Allowed)
                    {
                        allow += KEY_GOOGLE + sp;
                    }
                    if (SamlOAuth2Allowed)
                    {
                        allow += KEY_SAML + sp;
                    }
                    if (CertAuthAllowed)
                    {
                        allow += KEY_CERT + sp;
                    }
                    if (allow.Length > 0)
                    {
                        allow = allow.Substring(0, allow.Length - sp.Length);
                    }
                    jObj.Put(ALLOW_AUTHENTICATE_API, allow);

                    return true;
                }
                else if (key.EqualsAny(BUILDING_MAPS_API, BUILDING_SYSTEMS_API))
                {
                    return true;
                }
                else if (String.Equals(key, PRIMARY_CONTACT_API) && PrimaryContactID == 0)
                {
                    return true;
                }

                else
                {
                    return base.toJsonCustom(key, jObj);
                }
            }

            #endregion

            /// <summary>
            /// The account that created the organization. The server data in this tree does not
            /// carry it, so it stays 0 unless set.
            /// </summary>
            public long CreatedBy { get; set; }

            /// <summary>
            /// The ID of the company's security record (SecurityManager).
            /// </summary>
            public long SecurityKey { get; set; } = -1;

            /// <summary>
            /// The account of the company's administrator, on whose behalf invitation answers go.
            /// </summary>
            public long AdministratorAccountID { get; set; }

            /// <summary>
            /// The company's site with its transactions (CompanyManager.Fetch).
            /// </summary>
            public Site Site { get; set; }

            /// <summary>
            /// True while the company is not saved at the server (it has no ID yet).
            /// </summary>
            public bool IsNew()
            {
                // Any ID of zero or below counts as new, including DEFAULT_COMPANY_ID (-1) and
                // SYSTEM_COMPANY_ID (-2).
                return ID <= 0;
            }

            // The company as the sign-in page names it (AuthVerificationPage): its code is its key
            // as text (the company page joins a company by it), its name and key; the accounts of
            // the company that a refused sign-in found (the one to join with).
            [JsonIgnore]
            public string code => Convert.ToString(ID);
            /// <summary>
            /// Read-only aliases over Name and ID; for example, ID 42 gives code "42".
            /// </summary>
            [JsonIgnore]
            public string companyName => Name;
            [JsonIgnore]
            public long id => ID;
            /// <summary>
            /// Get-only and created empty, so callers fill this list instance but cannot replace
            /// it. It is not serialized.
            /// </summary>
            [JsonIgnore]
            public List<Account> employees { get; } = new List<Account>();
    }

    /// <summary>
    /// Holds the company's CUSTOM object. fieldMap adds the OFF_LINE_LIMIT_HOURS key on top of the
    /// base mapping.
    /// </summary>
    public class CompanyCustom : Base
    {
        /// <summary>
        /// An instance field rather than a const; fieldMap reads its current value on each call.
        /// </summary>
        protected string OFF_LINE_LIMIT_HOURS_API = "OFF_LINE_LIMIT_HOURS";

        /// <summary>
        /// Receives OFF_LINE_LIMIT_HOURS and is 0 until parsed.
        /// </summary>
        public long LimitOffine { get; set; }

        protected override IDictionary<string, string> fieldMap()
        {
            var fields = base.fieldMap();

            fields[OFF_LINE_LIMIT_HOURS_API] = nameof(LimitOffine);

            return fields;
        }

        /// <summary>
        /// The company these settings belong to.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// The company's security record has the company's ID.
        /// </summary>
        public long GetSecurityUserId()
        {
            return Id;
        }
    }
    /// <summary>
    /// A user's membership in an organisation, as Company.UserStatus gives it.
    /// </summary>
    public class MembershipStatus
    {
        /// <summary>
        /// One of the three USER_STATUS texts, or empty when the status is NONE.
        /// </summary>
        public string CompanyMembershipStatus { get; set; }
    }
}
