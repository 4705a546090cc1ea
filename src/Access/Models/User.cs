/*
 * Models a signed-in user and the server's JSON for it. fieldMap pairs server keys with property
 * names. parseCustom, parseList, toJsonArray and toJsonCustom handle the keys that need more than
 * a plain copy: the role flags, the admin flags, the login key, the OTP setting and the tag and
 * access lists. Many setters raise OnPropertyChanged so bound views refresh. UserFilter turns
 * search fields into a URL query. ShouldSerializeContractResolver cuts a User down to Account and
 * CompanyID when Json.NET writes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Serialization;
using System.Reflection;
using Newtonsoft.Json;
using System.Text;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using System.Runtime.Serialization;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models
{
	/// <summary>
	/// The ROLES and ADMIN_ROLES keys map to CUSTOM_FIELD_API rather than to a property. Their
	/// values are read in parseCustom and written in toJsonCustom.
	/// </summary>
	public class User : CompanyIdentity
	{
		//region Constants
		public const string ACCOUNT_CREDENTIAL_PROPERTY = "Account.Credential";
		/// <summary>
		/// Names ending in _API are server JSON keys used in fieldMap and the parse/serialize
		/// overrides. Names ending in _PROPERTY or _PROPERTIES are property names, passed to
		/// OnPropertyChanged and used as fieldMap targets.
		/// </summary>
		public const string ACCOUNT_KEY_API = "ACCOUNT_KEY";
		public const string ADDRESS_API = "ADDRESS";
		public const string ADMIN_ROLES_API = "ADMIN_ROLES";
		public const string ALLOW_AUTO_ALLOCATE_LICENSE = "AUTO_ALLOCATE_LICENSES";
		public const string AVATAR_URL_API = "AVATAR_U_R_L";
		public const string BUILDING_ACCESSES_API = "BUILDING_ACCESSES";
		public const string CARD_TYPES_API = "CARD_TYPES";
		public const string COMPANY_NAME_PROPERTY = "Company.Name";
		public const string COUNTRY_KEY_API = "COUNTRY_KEY";
		/// <summary>
		/// Joined from DEVICE_INFO_PROPERTIES, so the value is the dotted path
		/// "DeviceInfo.ActivateDate". LicenseUUID is built the same way.
		/// </summary>
		public const string DEVICE_ACTIVATE_DATE_PROPERTIES = DEVICE_INFO_PROPERTIES + ".ActivateDate";
		public const string DEVICE_INFO_API = "DEVICE_INFO";
		public const string DEVICE_INFO_PROPERTIES = "DeviceInfo";
		public const string DEVICE_LICENSE_UUID_PROPERTIES = DEVICE_INFO_PROPERTIES + ".LicenseUUID";
		public const string EMAIL_API = "EMAIL";
		public const string EMAIL_PROPERTIES = "Email";
		public const string USER_NAME_PROPERTIES = "UserName";
		public const string FACEBOOK_ID_API = "FACEBOOK_ID";
		public const string FULLNAME_PROPERTY = "FullName";
		public const string HOME_API = "HOME";
		public const string IS_LOGIN_PHONE_API = "IS_LOGIN_PHONE";
		public const string LINKED_IN_API = "LINKED_IN";
		public const string LOGIN_KEY_API = "LOGIN_KEY";
		public const string LAST_SYNC_TIME_PROPERTY = "LastSync";
		public const string LOGIN_TIME_PROPERTY = "LoginTime";
		public const string NAME_API = "NAME";
		public const string OFFICE_API = "OFFICE";
		public const string PHONE_2_API = "PHONE_2";
		public const string PHONE_2_SMS_API = "PHONE_2_SMS";
		public const string PHONE_API = "PHONE";
		public const string PHONE_SMS_API = "PHONE_SMS";
		/// <summary>
		/// IsDeveloper matches Email against these entries as suffixes.
		/// </summary>
		public static readonly string[] EMAIL_DOMAINS = new string[] { "cyrodor.com" };

		#region ROLE

		/// <summary>
		/// ROLE_API is the key of the roles object. The role names below are keys inside that
		/// object. Reset-PELRIRIO, ST-App-Tester, ST-Admin and ST-Support-Admin are instead read
		/// from the ADMIN_ROLES object.
		/// </summary>
		public const string ROLE_API = "ROLES";
		public const string ROLE_PROPERTY = "Role";
		public const string ROLE_ADMIN = "Admin";
		public const string ROLE_GENERAL = "General";
		public const string ROLE_INSTALLER = "Installer";
		public const string ROLE_MONITORING = "Monitoring";
		public const string ROLE_REPORTING = "Reporting";
		public const string ROLE_RESET_PELRIRIO = "Reset-PELRIRIO";
		public const string ADVANCE_USER_ROLE = "ST-App-Tester";
		public const string ROLE_CYRODOR_ADMIN = "ST-Admin";
		public const string ROLE_CYRODOR_SUPPORT_ADMIN = "ST-Support-Admin";
		public const string ROLE_SUB_ADMIN = "Sub-Admin";
		public const string ROLE_INSTALLER_UPDATE_FIRMWARE = "Installer_Update_Firmware";
		public const string ROLE_INSTALLER_SYNC_CONFIG = "Installer_Sync_Sensor_Config";
		public const string ROLE_AUTHORIZED_AGREEMENT_SIGNER = "Authorized_Agreement_Signer";
		/// <summary>
		/// This key holds a space. It matches the form parseCustom builds for People_Management and
		/// similar flags, whose underscores are replaced by spaces.
		/// </summary>
		public const string ROLE_CARD_CREATOR = "Card Creator";

		#endregion ROLE

		public const string SALUTATION_API = "SALUTATION";
		public const string SKYPE_API = "SKYPE";
		public const string STATUS_API = "STATUS";
		public const string STATUSES_API = "STATUSES";
		public const string USER_STATUS_API = "USER_STATUS";
		public const string USER_STATUSES_API = "USER_STATUSES";
		public const string TOKEN_API = "TOKEN";
		public const string USER_KEY_API = "USER_KEY";
		public const string USERNAME_API = "USERNAME";
		public const string USER_API = "USER";

		#region TAGS_SYSTEM

		public const string TAGS_API = "TAGS";

		#endregion TAGS_SYSTEM

		#region BOM TAGS SYSTEM

		public const string HASH_TAGS_API = "HASH_TAGS";

		#endregion BOM TAGS SYSTEM

		public const string SUPPORT_VIRTUAL_CREDENTIAL_FILTER = "SUPPORT_VIRTUAL_CREDENTIAL";

		#region Virtual Credential API

		public const string VIRTUAL_WALLET_ENCRYPTION_KEY = "VIRTUAL_WALLET_ENCRYPTION_KEY";
		public const string VIRTUAL_WALLET_DATA = "VIRTUAL_WALLET_DATA";
		public const string USER_INFO = "USER_INFO";
		/// <summary>
		/// The four USER_INFO keys map one-to-one to UserInfo through UserInfo3 in fieldMap.
		/// </summary>
		public const string USER_INFO_1 = "USER_INFO_1";
		public const string USER_INFO_2 = "USER_INFO_2";
		public const string USER_INFO_3 = "USER_INFO_3";

		#endregion Virtual Credential API

		public const string VISUAL_TEMPLATE_KEY = "VISUAL_TEMPLATE_KEY";
		public const string PENDING_ACCEPTANCE = "PENDING_ACCEPTANCE";
		/// <summary>
		/// The constant's value is "REJECTED", not its name. Compare InvitationStatus against the
		/// constant, not the word "DECLINED".
		/// </summary>
		public const string DECLINED_ACCEPTANCE = "REJECTED";
		public const string END_USER_LICENSE_LINK_API = "END_USER_LICENSE_LINK";

		/// <summary>
		/// Both keys are in fieldMap. REQUIRED_OTP_AT_LOGIN also has its own branches in
		/// parseCustom and toJsonCustom, which convert between text and the enum.
		/// </summary>
		public const string WORKING_TIME_API = "WORKING_TIME";
		public const string REQUIRED_OTP_AT_LOGIN_API = "REQUIRED_OTP_AT_LOGIN";

		/// <summary>
		/// Backing fields for properties whose setters raise OnPropertyChanged.
		/// </summary>
		private bool iIsActive;
		private DeviceInfo iDeviceInfo;
		private FullName iFullName;
		private bool isChangingActive;
		private DateTime iLastSync;
		private DateTime iLoginTime;
		private UserRole iRole;

		/// <summary>
		/// The id and last sign-in time (ticks) as ReaderService names them.
		/// </summary>
		public long id => ID;
		/// <summary>
		/// A plain value, separate from LoginTime. Nothing in this class sets or reads it.
		/// </summary>
		public long lastLoggedInAt { get; set; }

		/// <summary>
		/// The card systems the user reaches (the card system store), looked up by ID as CyroDor
		/// AutoDisconnectSection reads them.
		/// </summary>
		[JsonIgnore]
		public com.cyrodor.Access.BL.Managers.CardSystemManager CardSystems => global::Platform.ManagerRegistry.CardSystems;

		public User() : base()
		{
		}

		/// <summary>
		/// Starts at -1 until the server's AUTO_ALLOCATE_LICENSES value is parsed into it.
		/// </summary>
		public int AutoAllocateLicenses { get; set; } = -1;

		/// <summary>
		/// SetLogin replaces this together with AccountID when it is given a non-null account.
		/// </summary>
		public Account Account { get; set; }

		/// <summary>
		/// The accounts this user signed in with (the sign-in page picks the password step by
		/// whether there is one): its Account, none while it has none.
		/// </summary>
		[JsonIgnore]
		public IList<Account> Accounts => Account == null ? new List<Account>() : new List<Account> { Account };

		/// <summary>
		/// Replaced, not appended to, by parseList for BUILDING_ACCESSES. toJsonCustom returns true
		/// for that key without writing anything, so it is never sent back.
		/// </summary>
		[JsonIgnore]
		public IList<BuildingAccess> BuildingAccesses { get; set; } = new List<BuildingAccess>();

		/// <summary>
		/// Handled like BuildingAccesses: parsed from CARD_TYPES and skipped on output.
		/// </summary>
		[JsonIgnore]
		public IList<CardType> CardTypes { get; set; } = new List<CardType>();

		/// <summary>
		/// Filled from ACCOUNT_KEY, or copied from account.ID in SetLogin.
		/// </summary>
		public long AccountID { get; set; }

		public Address Address { get; set; }

		private string _avatarUrl;

		/// <summary>
		/// Notifies under its own name. AvatarAbsolutePath derives from this value when read.
		/// </summary>
		public string AvatarUrl
		{
			get
			{
				return this._avatarUrl;
			}
			set
			{
				this._avatarUrl = value;
				OnPropertyChanged(nameof(AvatarUrl));
			}
		}

		/// <summary>
		/// With no Company, a CompanyID of -2 gives "System" and any other ID gives "".
		/// IsCyrodorAdminInSystemOrg tests the same -2.
		/// </summary>
		[JsonIgnore]
		public string CompanyName { get { return Company != null ? Company.Name : (CompanyID == -2L ? "System" : string.Empty); } }

		/// <summary>
		/// The organisations of this user: its Company, or none.
		/// </summary>
		[JsonIgnore]
		public IList<Company> Companies { get { return Company != null ? new List<Company> { Company } : new List<Company>(); } }

		/// <summary>
		/// Once set, the stored value wins, even false while the Company is a universal org. Until
		/// then it follows Company.IsUniversalOrg, and is false with no Company.
		/// </summary>
		public bool IsUniversalUser { get => iIsUniversalUser ?? Company?.IsUniversalOrg == true; set => iIsUniversalUser = value; }
		private bool? iIsUniversalUser;

		/// <summary>
		/// Filled from the COUNTRY_KEY server key.
		/// </summary>
		public long CountryID { get; set; }

		/// <summary>
		/// Notifies under "DeviceInfo", the prefix of the dotted DEVICE_* paths. toJsonCustom
		/// writes nothing for DEVICE_INFO, so this value only comes in from the server.
		/// </summary>
		public DeviceInfo DeviceInfo
		{
			get
			{
				return this.iDeviceInfo;
			}
			set
			{
				this.iDeviceInfo = value;
				OnPropertyChanged(DEVICE_INFO_PROPERTIES);
			}
		}

		/// <summary>
		/// Not in fieldMap and ignored by Json.NET, so it exists only in memory.
		/// </summary>
		[JsonIgnore]
		public IList<IFilterInfo> Filters { get; set; } = new List<IFilterInfo>();

		/// <summary>
		/// Starts empty rather than null. IsDeveloper still checks for null or empty before
		/// matching suffixes.
		/// </summary>
		public string Email { get; set; } = string.Empty;

		public string FaceBookID { get; set; }

		/// <summary>
		/// Read from the NAME key. DisplayName, FirstName and LastName all derive from it, and each
		/// returns its fallback or null when it is null.
		/// </summary>
		public FullName FullName
		{
			get
			{
				return this.iFullName;
			}
			set
			{
				this.iFullName = value;
				OnPropertyChanged(FULLNAME_PROPERTY);
			}
		}

		public string Home { get; set; }

		/// <summary>
		/// Not in fieldMap and ignored by Json.NET. The flag lives only in memory and raises change
		/// notice on each set.
		/// </summary>
		[JsonIgnore]
		public bool IsActive
		{
			get
			{
				return iIsActive;
			}
			set
			{
				iIsActive = value;
				OnPropertyChanged(nameof(IsActive));
			}
		}

		/// <summary>
		/// Memory-only, like IsActive, and notifies on each set.
		/// </summary>
		[JsonIgnore]
		public bool IsChangingActive
		{
			get
			{
				return isChangingActive;
			}
			set
			{
				isChangingActive = value;
				OnPropertyChanged(nameof(IsChangingActive));
			}
		}

		/// <summary>
		/// Starts true, unlike the other two active flags.
		/// </summary>
		private bool isEnableChangeActive = true;

		[JsonIgnore]
		public bool IsEnableChangeActive
		{
			get
			{
				return isEnableChangeActive;
			}
			set
			{
				isEnableChangeActive = value;
				OnPropertyChanged(nameof(IsEnableChangeActive));
			}
		}

		/// <summary>
		/// Set to DateTime.UtcNow by UpdateLastSync, UpdateLoginTime and SetLastSync.
		/// </summary>
		public DateTime LastSync
		{
			get
			{
				return this.iLastSync;
			}
			set
			{
				this.iLastSync = value;
				OnPropertyChanged(LAST_SYNC_TIME_PROPERTY);
			}
		}

		public string Linked_In { get; set; }
		/// <summary>
		/// parseCustom stores a server LOGIN_KEY here only when it converts to a value above 0.
		/// </summary>
		public long LoginKey { get; set; }

		[JsonBoolean]
		public bool LoginByPhoneAllowed { get; set; }

		/// <summary>
		/// Set in UTC by UpdateLoginTime. LastLogin treats the stored value as UTC whatever its
		/// Kind.
		/// </summary>
		public DateTime LoginTime
		{
			get
			{
				return this.iLoginTime;
			}
			set
			{
				this.iLoginTime = value;
				OnPropertyChanged(LOGIN_TIME_PROPERTY);
			}
		}

		public string Office { get; set; }
		/// <summary>
		/// Starts empty. PrimaryContact and PhoneNumber both return this field unchanged.
		/// </summary>
		public string Phone { get; set; } = string.Empty;
		public bool PhoneSMS { get; set; }
		public string Phone2 { get; set; }
		public bool Phone2SMS { get; set; }

		private string _visualTemplateId;

		/// <summary>
		/// Mapped from VISUAL_TEMPLATE_KEY. Unlike its neighbours, the setter raises no change
		/// notice.
		/// </summary>
		public string VisualTemplateId
		{
			get
			{
				return _visualTemplateId;
			}
			set
			{
				this._visualTemplateId = value;
			}
		}

		private string _otp;

		/// <summary>
		/// Not in fieldMap, and the setter raises no change notice.
		/// </summary>
		public string Otp
		{
			get
			{
				return _otp;
			}
			set
			{
				this._otp = value;
			}
		}

		/// <summary>
		/// A flags value that parseCustom builds with |= and toJsonCustom splits back into keys.
		/// Each set notifies under "Role".
		/// </summary>
		public UserRole Role
		{
			get
			{
				return this.iRole;
			}
			set
			{
				this.iRole = value;
				OnPropertyChanged(ROLE_PROPERTY);
			}
		}

		/// <summary>
		/// This flag and the two below are set only from the ADMIN_ROLES object in parseCustom.
		/// Each becomes false when its key is missing or false.
		/// </summary>
		public bool ResetPelririo { get; set; }

		public bool CyrodorAdvanceUser { get; set; }

		/// <summary>
		/// Unlike the two flags above it, toJsonCustom does not write this one back.
		/// </summary>
		public bool HasCyrodorAdminRoles { get; set; }
		public string Salutation { get; set; }
		public string Skype { get; set; }
		public string Status { get; set; }

		/// <summary>
		/// Read by parseList, which turns each entry into a string with Convert.ToString. Written
		/// by toJsonArray as a plain array.
		/// </summary>
		[DataMember(Name = TAGS_API)]
		public IList<string> Tags { get; set; } = new List<string>();

		public string UserStatus { get; set; }
		public string Token { get; set; }
		public string UserName { get; set; }

		/// <summary>
		/// The name shown for the user: first and last name, else the user name (the wallet card
		/// detail).
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public string DisplayName
		{
			get
			{
				// With First "X" and Last null, the text "X " trims to "X". With both empty or
				// FullName null, the name is "" and UserName is returned instead.
				var name = FullName == null ? string.Empty : $"{FullName.First} {FullName.Last}".Trim();
				return string.IsNullOrEmpty(name) ? UserName : name;
			}
		}
		/// <summary>
		/// Null means the server sent no value or an empty one. toJsonCustom writes null back as an
		/// empty string.
		/// </summary>
		public RequiredOtpAtLoginEnum? RequiredOtpAtLogin { get; set; }
		/// <summary>
		/// When the user was created; MinValue when the server did not say.
		/// </summary>
		public DateTime CreatedTime { get; set; } = DateTime.MinValue;

		private string _userInfo;

		/// <summary>
		/// This property and UserInfo1 to UserInfo3 each raise change notice under their own names.
		/// </summary>
		public string UserInfo
		{
			get
			{
				return _userInfo;
			}
			set
			{
				_userInfo = value;
				OnPropertyChanged(nameof(UserInfo));
			}
		}

		private string _userInfo1;

		public string UserInfo1
		{
			get
			{
				return _userInfo1;
			}
			set
			{
				_userInfo1 = value;
				OnPropertyChanged(nameof(UserInfo1));
			}
		}

		private string _userInfo2;

		public string UserInfo2
		{
			get
			{
				return _userInfo2;
			}
			set
			{
				_userInfo2 = value;
				OnPropertyChanged(nameof(UserInfo2));
			}
		}

		private string _userInfo3;

		public string UserInfo3
		{
			get
			{
				return _userInfo3;
			}
			set
			{
				_userInfo3 = value;
				OnPropertyChanged(nameof(UserInfo3));
			}
		}

		/// <summary>
		/// Command backing fields. The commands are assigned from outside, are ignored by Json.NET
		/// and notify when replaced.
		/// </summary>
		private System.Windows.Input.ICommand showLicensePage;

		[JsonIgnore]
		public System.Windows.Input.ICommand ShowLicensePage
		{
			get
			{
				return showLicensePage;
			}
			set
			{
				showLicensePage = value;
				OnPropertyChanged(nameof(ShowLicensePage));
			}
		}

		private System.Windows.Input.ICommand showPrivacyPage;

		[JsonIgnore]
		public System.Windows.Input.ICommand ShowPrivacyPage
		{
			get
			{
				return showPrivacyPage;
			}
			set
			{
				showPrivacyPage = value;
				OnPropertyChanged(nameof(ShowPrivacyPage));
			}
		}

		/// <summary>
		/// Named for Json.NET through DataMember. It is not in fieldMap.
		/// </summary>
		[DataMember(Name = END_USER_LICENSE_LINK_API)]
		public string EndUserLicenseLink
		{
			get;
			set;
		}

		/// <summary>
		/// Carries the server name WORKING_HOURS for DataMember only. The parsed schedule is
		/// WorkingTime, filled from the WORKING_TIME key.
		/// </summary>
		[DataMember(Name = "WORKING_HOURS")]
		public string WorkingHours
		{
			get;
			set;
		}

		public WorkingTime WorkingTime
		{
			get;
			set;
		}

		/// <summary>
		/// False when no WorkingTime was received. Otherwise WorkingTime answers.
		/// </summary>
		public bool IsInWorkingTime()
		{
			if (this.WorkingTime == null)
			{
				return false;
			}
			return this.WorkingTime.IsInWorkingTime();
		}

		/// <summary>
		/// Returns -1 when there is no WorkingTime. Otherwise it returns
		/// WorkingTime.getTimeToChangeState unchanged, in that method's units.
		/// </summary>
		public long getRemainingTimeToEffectToRole()
		{
			if (this.WorkingTime == null)
			{
				return -1;
			}
			return this.WorkingTime.getTimeToChangeState();
		}

		//region Method

		protected override IDictionary<string, string> fieldMap()
		{
			// Starts from the base map and adds server-key to property-name pairs. A key the base
			// already holds is overwritten by the assignment here.
			IDictionary<string, string> map = base.fieldMap();
			map[USER_KEY_API] = nameof(ID);
			map[USERNAME_API] = USER_NAME_PROPERTIES;
			map[COUNTRY_KEY_API] = nameof(CountryID);
			map[AVATAR_URL_API] = nameof(AvatarUrl);
			map[SALUTATION_API] = nameof(Salutation);
			map[STATUS_API] = nameof(Status);
			map[USER_STATUS_API] = nameof(UserStatus);
			map[NAME_API] = FULLNAME_PROPERTY;
			map[EMAIL_API] = EMAIL_PROPERTIES;
			map[DEVICE_INFO_API] = DEVICE_INFO_PROPERTIES;
			map[FACEBOOK_ID_API] = nameof(FaceBookID);
			map[LINKED_IN_API] = nameof(Linked_In);
			map[PHONE_API] = nameof(Phone);
			map[USER_INFO] = nameof(UserInfo);
			map[USER_INFO_1] = nameof(UserInfo1);
			map[USER_INFO_2] = nameof(UserInfo2);
			map[USER_INFO_3] = nameof(UserInfo3);
			map[VISUAL_TEMPLATE_KEY] = nameof(VisualTemplateId);
			map[PHONE_SMS_API] = nameof(PhoneSMS);
			map[PHONE_2_API] = nameof(Phone2);
			map[PHONE_2_SMS_API] = nameof(Phone2SMS);
			map[SKYPE_API] = nameof(Skype);
			map[HOME_API] = nameof(Home);
			map[OFFICE_API] = nameof(Office);
			map[ADDRESS_API] = nameof(Address);
			map[IS_LOGIN_PHONE_API] = nameof(LoginByPhoneAllowed);
			map[BUILDING_ACCESSES_API] = nameof(BuildingAccesses);
			map[CARD_TYPES_API] = nameof(CardTypes);
			map[ACCOUNT_KEY_API] = nameof(AccountID);
			map[LOGIN_KEY_API] = nameof(LoginKey);
			map[TOKEN_API] = nameof(Token);
			map[ALLOW_AUTO_ALLOCATE_LICENSE] = nameof(AutoAllocateLicenses);
			// Both role keys point to CUSTOM_FIELD_API instead of a property. parseCustom and
			// toJsonCustom turn their objects into Role and the admin flags.
			map[ROLE_API] = CUSTOM_FIELD_API;
			map[ADMIN_ROLES_API] = CUSTOM_FIELD_API;
			map[HASH_TAGS_API] = nameof(HashTags);
			map[WORKING_TIME_API] = nameof(WorkingTime);
			map[REQUIRED_OTP_AT_LOGIN_API] = nameof(RequiredOtpAtLogin);
			return map;
		}

		public bool IsCyrodorAdminInSystemOrg()
		{
			// Needs both the admin flag from ADMIN_ROLES and CompanyID -2. Either alone gives
			// false.
			return HasCyrodorAdminRoles && CompanyID == -2L;
		}

		public bool IsDeveloper()
		{
			// EndsWith here is case-sensitive, so an address that ends in the listed domain in
			// other letter case does not match. Any address whose text ends with the domain, such
			// as one on a subdomain, does match.
			return Email.IsNullOrEmpty() == false && EMAIL_DOMAINS.Any(Email.EndsWith);
		}

		/// <summary>
		/// Returns true when this class handled the key. A LOGIN_KEY of 0 or below, and every key
		/// not named here, goes on to base.parseCustom.
		/// </summary>
		protected override bool parseCustom(string serverKey, JSONObject jObj)
		{

			if (string.Equals(serverKey, ROLE_API))
			{
				// Role is reset to General before the flags are ORed in, so flags from an earlier
				// parse do not carry over. A missing ROLES object leaves General alone.
				this.Role = UserRole.General;
				var rolesObj = jObj.GetJSONObject(ROLE_API, null);
				if (rolesObj != null)
				{
					// A flag is added only when its key is present and true. Absent or false keys
					// add nothing.
					if (rolesObj.Has(ROLE_INSTALLER) && rolesObj.GetBoolean(ROLE_INSTALLER))
					{
						this.Role |= UserRole.Installer;
					}

					if (rolesObj.Has(ROLE_MONITORING) && rolesObj.GetBoolean(ROLE_MONITORING))
					{
						this.Role |= UserRole.Monitoring;
					}

					if (rolesObj.Has(ROLE_REPORTING) && rolesObj.GetBoolean(ROLE_REPORTING))
					{
						this.Role |= UserRole.Reporting;
					}

					if (rolesObj.Has(ROLE_ADMIN) && rolesObj.GetBoolean(ROLE_ADMIN))
					{
						this.Role |= UserRole.Admin;
					}

					if (rolesObj.Has(ROLE_INSTALLER_UPDATE_FIRMWARE) && rolesObj.GetBoolean(ROLE_INSTALLER_UPDATE_FIRMWARE))
					{
						this.Role |= UserRole.Update_Firmware;
					}

					if (rolesObj.Has(ROLE_INSTALLER_SYNC_CONFIG) && rolesObj.GetBoolean(ROLE_INSTALLER_SYNC_CONFIG))
					{
						this.Role |= UserRole.Sync_Sensor_Config;
					}

					if (rolesObj.Has(ROLE_AUTHORIZED_AGREEMENT_SIGNER) && rolesObj.GetBoolean(ROLE_AUTHORIZED_AGREEMENT_SIGNER))
					{
						this.Role |= UserRole.Authorized_Agreement_Signer;
					}

					if (rolesObj.Has(ROLE_CARD_CREATOR) && rolesObj.GetBoolean(ROLE_CARD_CREATOR))
					{
						this.Role |= UserRole.Card_Creator;
					}

					// These keys come from the enum member names with underscores replaced by
					// spaces. For example, People_Management is looked up as "People Management".
					// toJsonCustom writes them the same way, so renaming an enum member changes
					// the server key.
					var pplMgmtName = Enum.GetName(typeof(UserRole), UserRole.People_Management).Replace("_", " ");
					var gfxUpdName = Enum.GetName(typeof(UserRole), UserRole.Update_Graphics).Replace("_", " ");
					var devName = Enum.GetName(typeof(UserRole), UserRole.Developer).Replace("_", " ");
					var addOrgName = Enum.GetName(typeof(UserRole), UserRole.Add_Organization).Replace("_", " ");

					if (rolesObj.Has(pplMgmtName) && rolesObj.GetBoolean(pplMgmtName))
					{
						this.Role |= UserRole.People_Management;
					}
					if (rolesObj.Has(gfxUpdName) && rolesObj.GetBoolean(gfxUpdName))
					{
						this.Role |= UserRole.Update_Graphics;
					}
					if (rolesObj.Has(devName) && rolesObj.GetBoolean(devName))
					{
						this.Role |= UserRole.Developer;
					}
					if (rolesObj.Has(addOrgName) && rolesObj.GetBoolean(addOrgName))
					{
						this.Role |= UserRole.Add_Organization;
					}
				}
				return true;
			}
			else if (string.Equals(serverKey, ADMIN_ROLES_API))
			{
				// A missing ADMIN_ROLES object sets all three flags to false.
				var obj = jObj.GetJSONObject(ADMIN_ROLES_API, null);
				if (obj != null && obj.Has(ROLE_RESET_PELRIRIO) && obj.GetBoolean(ROLE_RESET_PELRIRIO))
				{
					this.ResetPelririo = true;
				}
				else
				{
					this.ResetPelririo = false;
				}

				if (obj != null && obj.Has(ADVANCE_USER_ROLE) && obj.GetBoolean(ADVANCE_USER_ROLE))
				{
					this.CyrodorAdvanceUser = true;
				}
				else
				{
					this.CyrodorAdvanceUser = false;
				}
				Log.Privacy("User", $"parseCustom - CyrodorAdvanceUser:{this.UserName} - {this.CyrodorAdvanceUser}");

				// Either of the two admin keys being true is enough to set HasCyrodorAdminRoles.
				if (obj != null && ((obj.Has(ROLE_CYRODOR_ADMIN) && obj.GetBoolean(ROLE_CYRODOR_ADMIN)) ||
					(obj.Has(ROLE_CYRODOR_SUPPORT_ADMIN) && obj.GetBoolean(ROLE_CYRODOR_SUPPORT_ADMIN))))
				{
					this.HasCyrodorAdminRoles = true;
				}
				else
				{
					this.HasCyrodorAdminRoles = false;
				}
				return true;
			}
			else if (string.Equals(serverKey, LOGIN_KEY_API))
			{
				// A null string converts to 0 and falls through to the base. Text that is not a
				// number makes Convert.ToInt64 throw.
				var key = Convert.ToInt64(jObj.GetString(LOGIN_KEY_API));
				if (key > 0)
				{
					LoginKey = key;
					return true;
				}
			}

			else if (string.Equals(serverKey, REQUIRED_OTP_AT_LOGIN_API))
			{
				var value = jObj.GetString(REQUIRED_OTP_AT_LOGIN_API);
				// The parse ignores case. A null or empty value clears the field; text that is not
				// a member name throws. Nothing catches that here.
				RequiredOtpAtLogin = string.IsNullOrEmpty(value) ? null : (RequiredOtpAtLoginEnum?)Enum.Parse(typeof(RequiredOtpAtLoginEnum), value, true);
				return true;
			}
			return base.parseCustom(serverKey, jObj);
		}

		protected override void parseList(string serverKey, JSONArray array)
		{
			// The base sees every list first. The matching branch then replaces the whole property
			// with a freshly parsed list.
			base.parseList(serverKey, array);
			if (string.Equals(serverKey, BUILDING_ACCESSES_API))
			{
				this.BuildingAccesses = this.genericParse<BuildingAccess>(array);
			}
			else if (string.Equals(serverKey, CARD_TYPES_API))
			{
				this.CardTypes = this.genericParse<CardType>(array);
			}
			else if (string.Equals(serverKey, TAGS_API))
			{
				this.Tags = this.genericParse<string>(array, e => Convert.ToString(e));
			}
			else if (string.Equals(serverKey, HASH_TAGS_API))
			{
				HashTags = this.genericParse<Tag>(array);
			}
		}

		#region tag

		protected override JSONArray toJsonArray(string key)
		{
			// A null Tags, or any other key, is left to the base.
			if (string.Equals(key, TAGS_API) && Tags != null)
			{
				var array = new JSONArray();
				foreach (var tag in Tags)
				{
					array.Put(tag);
				}
				return array;
			}
			return base.toJsonArray(key);
		}

		#endregion tag

		/// <summary>
		/// Returns true for keys it wrote itself or chose to leave out. Other keys go to
		/// base.toJsonCustom.
		/// </summary>
		protected override bool toJsonCustom(string key, JSONObject jObj)
		{
			if (string.Equals(key, ROLE_API))
			{
				// Only set flags are written, each as name:true. Unset flags are left out rather
				// than sent as false. For example, Installer|Admin yields the keys "Installer" and
				// "Admin", plus "General" if that bit is also set.
				var rolesObj = new JSONObject();
				if ((this.Role & UserRole.General) == UserRole.General)
				{
					rolesObj.Put(ROLE_GENERAL, true);
				}
				if ((this.Role & UserRole.Installer) == UserRole.Installer)
				{
					rolesObj.Put(ROLE_INSTALLER, true);
				}
				if ((this.Role & UserRole.Monitoring) == UserRole.Monitoring)
				{
					rolesObj.Put(ROLE_MONITORING, true);
				}
				if ((this.Role & UserRole.Reporting) == UserRole.Reporting)
				{
					rolesObj.Put(ROLE_REPORTING, true);
				}
				if ((this.Role & UserRole.Admin) == UserRole.Admin)
				{
					rolesObj.Put(ROLE_ADMIN, true);
				}
				if ((this.Role & UserRole.Update_Firmware) == UserRole.Update_Firmware)
				{
					rolesObj.Put(ROLE_INSTALLER_UPDATE_FIRMWARE, true);
				}
				if ((this.Role & UserRole.Sync_Sensor_Config) == UserRole.Sync_Sensor_Config)
				{
					rolesObj.Put(ROLE_INSTALLER_SYNC_CONFIG, true);
				}
				if ((this.Role & UserRole.Authorized_Agreement_Signer) == UserRole.Authorized_Agreement_Signer)
				{
					rolesObj.Put(ROLE_AUTHORIZED_AGREEMENT_SIGNER, true);
				}
				if ((this.Role & UserRole.Card_Creator) == UserRole.Card_Creator)
				{
					rolesObj.Put(ROLE_CARD_CREATOR, true);
				}
				if ((this.Role & UserRole.People_Management) == UserRole.People_Management)
				{
					rolesObj.Put(Enum.GetName(typeof(UserRole), UserRole.People_Management).Replace("_", " "), true);
				}
				if ((this.Role & UserRole.Update_Graphics) == UserRole.Update_Graphics)
				{
					rolesObj.Put(Enum.GetName(typeof(UserRole), UserRole.Update_Graphics).Replace("_", " "), true);
				}
				if ((this.Role & UserRole.Developer) == UserRole.Developer)
				{
					rolesObj.Put(Enum.GetName(typeof(UserRole), UserRole.Developer).Replace("_", " "), true);
				}
				if ((this.Role & UserRole.Add_Organization) == UserRole.Add_Organization)
				{
					rolesObj.Put(Enum.GetName(typeof(UserRole), UserRole.Add_Organization).Replace("_", " "), true);
				}

				jObj.Put(ROLE_API, rolesObj);
				return true;
			}
			else if (string.Equals(key, ADMIN_ROLES_API))
			{
				// Both flags are always written, false included. HasCyrodorAdminRoles is not among
				// them.
				var obj = new JSONObject();
				obj.Put(ROLE_RESET_PELRIRIO, this.ResetPelririo);
				obj.Put(ADVANCE_USER_ROLE, this.CyrodorAdvanceUser);
				jObj.Put(ADMIN_ROLES_API, obj);
				return true;
			}
			else if (string.Equals(key, BUILDING_ACCESSES_API) ||
				string.Equals(key, CARD_TYPES_API))
			{
				// Returning true with nothing written keeps these lists out of the output.
				return true;
			}
			else if (string.Equals(key, DEVICE_INFO_API))
			{
				return true;
			}
			else if (string.Equals(key, HASH_TAGS_API))
			{
				// A null HashTags writes no key but still counts as handled. Each tag goes out as
				// its ToPost form.
				if (HashTags != null)
				{
					var array = new JSONArray();
					foreach (var hash in HashTags)
					{
						array.Put(hash.ToPost());
					}
					jObj.Put(key, array);
				}
				return true;
			}
			else if (string.Equals(key, REQUIRED_OTP_AT_LOGIN_API))
			{
				// For a null value, Nullable.ToString gives "". parseCustom reads "" back as null,
				// so an unset value survives a round trip.
				var value = RequiredOtpAtLogin.ToString();
				jObj.Put(REQUIRED_OTP_AT_LOGIN_API, value);
				return true;
			}
			return base.toJsonCustom(key, jObj);
		}

		public void UpdateLastSync()
		{
			LastSync = DateTime.UtcNow;
		}

		public void UpdateLoginTime()
		{
			// Two separate UtcNow reads, so the two times can differ by a few ticks. Both setters
			// raise change notice.
			LoginTime = DateTime.UtcNow;
			LastSync = DateTime.UtcNow;
		}

		public static List<UserRole> GetPopulateRoles()
		{
			// Keeps every UserRole value except None, Update_Graphics and SubAdmin, in the order
			// Enum.GetValues returns them.
			return Enum.GetValues(typeof(UserRole)).Cast<UserRole>().Where(w =>
			{
				switch (w)
				{
					case UserRole.None:
					case UserRole.Update_Graphics:
						return false;
				}
				return w != UserRole.SubAdmin;
			}
			).ToList();
		}

		/// <summary>
		/// Filled from HASH_TAGS by parseList. Written back as ToPost objects by toJsonCustom.
		/// </summary>
		public IList<Tag> HashTags { get; set; } = new List<Tag>();

		/// <summary>
		/// The key the user's virtual wallet data is encrypted with (generated for a universal user, or
		/// retrieved from the server for an admin).
		/// </summary>
		public string VirtualWalletEcryptionKey { get; set; }

		/// <summary>
		/// The user's key id at the credential key service, as the server gives it.
		/// </summary>
		public string ZeroKitId { get; set; }

		/// <summary>
		/// The access token the user signed in with (Token is the session token).
		/// </summary>
		public string AccessToken { get; set; }

		public string AccountToken { get; set; }

		public string Login { get; set; }

		public string Name { get; set; }

		public string CustomerID { get; set; }

		/// <summary>
		/// Stored from the server's list while the user has not signed in on this device.
		/// </summary>
		public bool IsOffline { get; set; }

		/// <summary>
		/// Whether the user works offline by default (SensorProfileViewerPaging refreshes the
		/// local data for such a user when the server fails): the user stored from the server's
		/// list while not signed in on this device.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public bool IsDefaultOfflineMode => IsOffline;

		/// <summary>
		/// The user's answer to the company's invitation (Accepted, PENDING_ACCEPTANCE, REJECTED).
		/// </summary>
		public string InvitationStatus { get; set; }

		/// <summary>
		/// From when the offline sign-in counts: the account's last sign-in at the server.
		/// </summary>
		public DateTime LoginOfflineExpiration { get; set; }

		public string Virtual_Wallet_Type { get; set; }

		/// <summary>
		/// The IdP that identifies the user for MFA.
		/// </summary>
		public string MfaIdentifierOrganizationIdpId { get; set; }

		public bool AllowPasswordLogin { get; set; }

		/// <summary>
		/// Starts as a new instance, so it is not null until replaced.
		/// </summary>
		public AdvanceUnlockSetting AdvanceUnlockSetting { get; set; } = new AdvanceUnlockSetting();

		/// <summary>
		/// Gives the Account when it is not set; like CompanyProvider.
		/// </summary>
		[JsonIgnore]
		public Func<Account> AccountProvider { get; set; }

		/// <summary>
		/// Signs the user in with the tokens, on the account.
		/// </summary>
		public void SetLogin(string accessToken, string token, Account account)
		{
			// The tokens are always overwritten. A null account leaves Account and AccountID as
			// they were.
			AccessToken = accessToken;
			Token = token;
			if (account != null)
			{
				Account = account;
				AccountID = account.ID;
			}
			// Sets LoginTime and LastSync to now in UTC.
			UpdateLoginTime();
		}

		/// <summary>
		/// The e-mail of the user's account, else the user's own.
		/// </summary>
		public string AccountEmail => string.IsNullOrEmpty(Account?.Email) ? Email : Account.Email;

		/// <summary>
		/// The phone the user is reached on first.
		/// </summary>
		public string PrimaryContact => Phone;

		public void SetLastSync()
		{
			// Same effect as UpdateLastSync.
			UpdateLastSync();
		}

		/// <summary>
		/// Sets when the offline sign-in ends: from lastLoggedIn (else the LoginOfflineExpiration
		/// set before) plus the company's offline limit (Company.Custom.LimitOffine, in seconds);
		/// with no limit it stays at the sign-in time.
		/// </summary>
		public void SetLoginOfflineDetail(DateTime? lastLoggedIn = null)
		{
			// With a limit of 3600 and lastLoggedIn at 10:00, the result is 11:00. Called with no
			// argument, it adds the limit to the current value, so each such call moves the time
			// forward again.
			DateTime from = lastLoggedIn ?? LoginOfflineExpiration;
			// A missing Company or Custom counts as no limit.
			long limit = Company?.Custom?.LimitOffine ?? 0;
			LoginOfflineExpiration = limit > 0 ? from.AddSeconds(limit) : from;
		}
		/// <summary>
		/// The names CyroDor AccountPageViewModel reads for the profile: the parts of FullName,
		/// Phone, Role, the sign-in time in milliseconds since 1970 (LoginTime), the local path of
		/// the stored avatar (the media file of AvatarUrl), the server the app signs in to
		/// (Configuration, whose ServerUrl it reads) and whether the account signs in with Google.
		/// </summary>
		public string FirstName => FullName?.First;
		public string LastName => FullName?.Last;
		public string PhoneNumber => Phone;
		public UserRole UserRole => Role;
		/// <summary>
		/// A default LoginTime gives 0. Otherwise the value is milliseconds since the Unix epoch,
		/// so one second past the epoch gives 1000.
		/// </summary>
		public long LastLogin => LoginTime == default(DateTime) ? 0 : new DateTimeOffset(DateTime.SpecifyKind(LoginTime, DateTimeKind.Utc)).ToUnixTimeMilliseconds();
		/// <summary>
		/// Null when the media manager finds no file for this AvatarUrl and user ID.
		/// </summary>
		public string AvatarAbsolutePath => global::Platform.ManagerRegistry.MediaFiles.GetMediaFile(AvatarUrl, ID)?.GetFullPath();
		/// <summary>
		/// Calls Configuration.Get on every read.
		/// </summary>
		public Configuration Host => Configuration.Get();
		/// <summary>
		/// False when there is no Account.
		/// </summary>
		public bool IsGoogleUser => Account?.LoginType == LoginType.Google;

		/// <summary>
		/// The names CyroDor AboutPage reads for the privacy page's address: the user's ID, and
		/// the server's ID of this device (the account's device whose UDID is this device's; 0 when
		/// the account lists none).
		/// </summary>
		public long Id => ID;
		/// <summary>
		/// Takes the first listed device whose Udid equals this device's ID. A null Account, Detail
		/// or Devices list, or no match, gives 0.
		/// </summary>
		public long DeviceCenterId => Account?.Detail?.Devices?.FirstOrDefault(d => d.Udid == Configuration.Get().DeviceID)?.ID ?? 0;

		/// <summary>
		/// The privacy policies the users' accounts accepted (their accepted version), one per
		/// account, as CyroDor AboutPageViewModel lists them.
		/// </summary>
		public static IEnumerable<PrivacyPolicy> getAllOwnedConsentsFromUsers(IEnumerable<User> users)
		{
			// A null users list gives an empty result. Grouping by account ID returns one entry
			// per account even when several users share it, using the first account's version. The
			// query is lazy and reads the Accounts only when enumerated.
			return (users ?? Enumerable.Empty<User>())
				.Select(u => u.Account)
				.Where(acc => acc != null && acc.AcceptedPrivacyPolicy && !string.IsNullOrEmpty(acc.PrivacyVersion))
				.GroupBy(acc => acc.ID)
				.Select(g => new PrivacyPolicy { PrivacyVersion = g.First().PrivacyVersion, IsActive = true });
		}
	}

	public class UserFilter
	{
		/// <summary>
		/// The default -1 keeps companyId out of the query, since only values above 0 are added.
		/// </summary>
		public long CompanyId { get; set; } = -1;
		public string[] Statuses { get; set; }
		public string Username { get; set; } = string.Empty;
		public string[] Roles { get; set; }
		public string[] UserStatuses { get; set; }
		public string IsVirtualCredential { get; set; } = string.Empty;

		public string OrderBy { get; set; } = string.Empty;

		public string Order { get; set; } = string.Empty;

		public int Start { get; set; }

		public int Limit { get; set; }

		/// <summary>
		/// The set fields as a URL query after prefix (e.g. "?"); empty when none is set. Empty
		/// strings, null lists and values not above 0 are left out.
		/// </summary>
		public string ToUrlString(string prefix)
		{
			// For example, CompanyId 5, Roles {"Admin","Installer"}, Limit 20 and prefix "?" give
			// "?companyId=5&roles=Admin%2CInstaller&limit=20". Start 0 is left out.
			var query = new List<string>();
			if (CompanyId > 0) query.Add("companyId=" + CompanyId);
			addList(query, "statuses", Statuses);
			if (!string.IsNullOrEmpty(Username)) query.Add("username=" + Uri.EscapeDataString(Username));
			addList(query, "roles", Roles);
			addList(query, "userStatuses", UserStatuses);
			if (!string.IsNullOrEmpty(IsVirtualCredential)) query.Add("isVirtualCredential=" + Uri.EscapeDataString(IsVirtualCredential));
			if (!string.IsNullOrEmpty(OrderBy)) query.Add("orderBy=" + Uri.EscapeDataString(OrderBy));
			if (!string.IsNullOrEmpty(Order)) query.Add("order=" + Uri.EscapeDataString(Order));
			if (Start > 0) query.Add("start=" + Start);
			if (Limit > 0) query.Add("limit=" + Limit);
			return query.Count == 0 ? string.Empty : prefix + string.Join("&", query);
		}

		private static void addList(List<string> query, string name, string[] values)
		{
			// The values are joined with commas before escaping, so one value that holds a comma
			// cannot be told apart from two values.
			if (values != null && values.Length > 0)
			{
				query.Add(name + "=" + Uri.EscapeDataString(string.Join(",", values)));
			}
		}
	}

	/// <summary>
	/// The device-limit answer from the server, read through fieldMap.
	/// </summary>
	public class UserDeviceStatus : BaseIdentity
	{
		public const string HAS_REACHED_LIMIT = "HAS_REACHED_LIMIT";
		public const string MAX_NUMBER = "MAX_NUMBER";

		protected override IDictionary<string, string> fieldMap()
		{
			var map = base.fieldMap();
			map[HAS_REACHED_LIMIT] = nameof(HasReachedLimit);
			map[MAX_NUMBER] = nameof(MaxNumberDevice);
			return map;
		}

		/// <summary>
		/// Starts true, so the limit counts as reached until the server's HAS_REACHED_LIMIT value
		/// is parsed.
		/// </summary>
		[JsonBoolean]
		public bool HasReachedLimit { get; set; } = true;

		public int MaxNumberDevice { get; set; }
	}

	public class ShouldSerializeContractResolver : DefaultContractResolver
	{
		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty property = base.CreateProperty(member, memberSerialization);

			// Every property declared on User except Account and CompanyID is dropped. Every other
			// property is forced back in, even one marked JsonIgnore.
			if (property.DeclaringType == typeof(User) && property.PropertyName != "Account" && property.PropertyName != "CompanyID")
			{
				property.Ignored = true;
			}
			else
			{
				property.Ignored = false;
			}
			return property;
		}
	}

	/// <summary>
	/// Carries a user identity together with its Account, the CompanyID key and an Authenticating
	/// flag.
	/// </summary>
	public class UserWithAccountAndCompanyKey : UserIdentity
	{
		public Account Account { get; set; }
		public bool Authenticating { get; set; }
		public long CompanyID { get; set; }
	}
}
