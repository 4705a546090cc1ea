using System;
using System.Linq;

using Cyteno.Core.Extensions;
using Cyteno.Core.Utils;

using Newtonsoft.Json;


namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Represents user credential for identification.
    /// </summary>
    public abstract class Credential : Base
    {
        #region constructors
        protected Credential() { }
        #endregion
        #region IModelObject members
        /// <summary>
        /// Server unique reference for credential identification.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Returns true if this credential is a valid server reference.
        /// </summary>
        public Boolean IsValid
        {
            get
            {
                // Zero or negative IDs count as not yet known to the server.
                return ID > 0;
            }
        }

        [Obsolete]
        public String Token { get; set; }
        public string AccountToken { get; set; }

        /// <summary>
        /// Gets the API username for the today's access token
        /// </summary>
        [JsonIgnore]
        public String ApiUserName
        {
            get
            {
                return getApiUserName();
            }
        }

        /// <summary>
        /// Gets the API password for the today's access token
        /// </summary>
        [JsonIgnore]
        public String ApiPassword
        {
            get
            {
                return getApiPassword();
            }
        }

        /// <summary>
        /// The user name of this credential: ApiUserName; set through setApiUserName.
        /// </summary>
        [JsonIgnore]
        public String Username
        {
            get { return getApiUserName(); }
            set { setApiUserName(value); }
        }

        /// <summary>
        /// Set when the sign-in comes from a demo-mode link; the account takes it over.
        /// </summary>
        public Boolean IsDemoMode { get; set; }
        #endregion

        #region public mehotds

        /// <summary>
        /// Determines whether a specified object is equal to the current object.
        /// </summary>
        public Boolean SameAs(Credential target)
        {
            // Matches on API user name, or on a positive ID; target must not be null. The abstract
            // base throws NotSupportedException from ApiUserName, so both sides need a subclass
            // that overrides it.
            return (!String.IsNullOrEmpty(ApiUserName) && String.Equals(target.ApiUserName, ApiUserName))
                || (ID > 0 && target.ID == ID);
        }

        public void CopyFrom(Credential target)
        {
           doCopyFrom(target);
        }
        #endregion
        #region  impl methods

        /// <summary>
        /// Gets the API user name for the current access token.
        /// </summary>
        /// <returns>api username for current request</returns>
        protected virtual String getApiUserName()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the API password for the current access token.
        /// </summary>
        protected virtual String getApiPassword()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the API user name; a credential kind that has none to set throws.
        /// </summary>
        protected virtual void setApiUserName(String value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Overrided to initialize late members.
        /// Restrict Id reference just in case.
        /// </summary>
        protected virtual void doCopyFrom(Credential source)
        {
            // Never overwrites ID with a missing or non-positive one.
            if (source != null && source.ID > 0)
            {
                ID = source.ID;
            }
        }
        #endregion
    }
    /// <summary>
    /// Credential to identify user management service by username & password.
    /// </summary>
    public class BasicCredential : Credential
    {
        #region members
        /// <summary>
        /// The Username of this credential
        /// </summary>
        [JsonIgnore]
        public String UserName { get; set; }

        /// <summary>
        /// Password of this credential
        /// </summary>
        [JsonIgnore]
        public String Password { get; set; }


        /// <summary>
        /// Read-only and set only by the constructor; doCopyFrom doesn't copy it.
        /// </summary>
        [JsonIgnore]
        public String OriginPassword { get; }
        #endregion

        #region Constructors
        /// <summary>
        /// Empty credential
        /// </summary>
        public BasicCredential()
        {
        }

        /// <summary>
        /// Creates new BasicCredential object. 
        /// </summary>
        /// <param name="username">Username of new credential.</param>
        /// <param name="password">Password of new credential.</param>
        public BasicCredential(String username, String password, String originPassword = null)
        {
            // An empty username throws too, although the exception type says null.
            if (String.IsNullOrEmpty(username))
            {
                throw new ArgumentNullException(nameof(username));
            }

            this.UserName = username;
            this.Password = password;
            this.OriginPassword = originPassword;
        }
        #endregion

        /// <summary>
        /// Gets the API user name for the current access token.
        /// </summary>
        /// <returns>api username for current request</returns>
        protected override String getApiUserName()
        {
            return UserName;
        }

        protected override void setApiUserName(String value)
        {
            UserName = value;
        }

        /// <summary>
        /// Gets the API password for the current access token.
        /// </summary>
        protected override String getApiPassword()
        {
            return Password;
        }

        protected override void doCopyFrom(Credential source)
        {
            base.doCopyFrom(source);

            var target = source as BasicCredential;
            if (target != null)
            {
                UserName = target.UserName;
                Password = target.Password;
            }
        }
    }
    /// <summary>
    /// Credential to identify user management service by phone number & otp code.
    /// </summary>
    public class OTPCredential : Credential
    {
        #region members

        /// <summary>
        /// PhoneNumber of this credential
        /// </summary>
        [JsonIgnore]
        public String PhoneNumber { get; set; }

        /// <summary>
        /// OTP of this credential
        /// </summary>
        [JsonIgnore]
        public String OTP { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Empty credential
        /// </summary>
        public OTPCredential()
        {
        }

        /// <summary>
        /// Creates new OTPCredential object. 
        /// </summary>
        /// <param name="phoneNumber">Phone number of new credential.</param>
        /// <param name="otp">One-time code of new credential.</param>
        public OTPCredential(String phoneNumber, String otp)
        {
            if (String.IsNullOrEmpty(phoneNumber))
            {
                throw new ArgumentNullException(nameof(phoneNumber));
            }

            this.PhoneNumber = phoneNumber;
            this.OTP = otp;
        }
        #endregion

        /// <summary>
        /// Gets the API user name for the current access token.
        /// </summary>
        /// <returns>api username for current request</returns>
        protected override String getApiUserName()
        {
            return PhoneNumber;
        }

        /// <summary>
        /// Gets the API password for the current access token.
        /// </summary>
        protected override String getApiPassword()
        {
            return OTP;
        }

        protected override void doCopyFrom(Credential source)
        {
            base.doCopyFrom(source);

            var target = source as OTPCredential;
            if (target != null)
            {
                this.PhoneNumber = target.PhoneNumber;
                this.OTP = target.OTP;
            }
        }
    }
    /// <summary>
    /// Credential to identify user management service by google oauth2.
    /// </summary>
    public class GoogleCredential : Credential
    {
        #region Model Objects

        [JsonIgnore]
        public String AccessToken { get; set; }
        public String Email { get; set; }
        public long ExpiresIn { get; set; }
        public String FamilyName { get; set; }
        public String GivenName { get; set; }
        [JsonIgnore]
        public String IdToken { get; set; }
        public String Name { get; set; }
        [JsonIgnore]
        public String RefreshToken { get; set; }
        [JsonIgnore]
        public String Signature { get; set; }

        // The Google sign-in result as the sign-in page reads it: the wallet account it belongs
        // to, the token and e-mail under the names the page uses, and the host the token is for.
        [JsonIgnore]
        public com.cyrodor.wallet.internalCore.entity.Account account { get; set; }
        [JsonIgnore]
        public String accessToken { get { return AccessToken; } set { AccessToken = value; } }
        [JsonIgnore]
        public String eamil { get { return Email; } set { Email = value; } }
        [JsonIgnore]
        public String hostname { get; set; }
        #endregion

        public GoogleCredential(String email, String accessToken, String idToken, String refreshToken, long expiresIn, String signature)
        {
            this.Email = email;
            this.AccessToken = accessToken;
            this.IdToken = idToken;
            this.RefreshToken = refreshToken;
            this.ExpiresIn = expiresIn;
            this.Signature = signature;
        }

        /// <summary>
        /// Gets the API user name for the current access token.
        /// </summary>
        /// <returns>api username for current request</returns>
        protected override String getApiUserName()
        {
            if (!Email.IsNullOrEmpty() && !Email.Contains(":g+:"))
            {
                return Email + ":g+:";
            }

            return Email;
        }

        /// <summary>
        /// Gets the API password for the current access token.
        /// </summary>
        protected override String getApiPassword()
        {
            return IdToken;
        }

        /// <summary>
        /// Signature is not copied, so it keeps its current value.
        /// </summary>
        protected override void doCopyFrom(Credential source)
        {
            base.doCopyFrom(source);

            var target = source as GoogleCredential;
            if (target != null)
            {
                this.Email = target.Email;
                this.AccessToken = target.AccessToken;
                this.IdToken = target.IdToken;
                this.RefreshToken = target.RefreshToken;
                this.ExpiresIn = target.ExpiresIn;
            }
        }
    }
    /// <summary>
    /// Credential to identify user management service by 2Way certification.
    /// </summary>
    public class CertificateCredential : Credential
    {
        [JsonIgnore]
        public String UserName { get; set; }

        public CertificateCredential(String username)
        {
            this.UserName = username;
        }

        /// <summary>
        /// Gets the API user name for the current access token.
        /// </summary>
        /// <returns>api username for current request</returns>
        protected override String getApiUserName()
        {
            return UserName;
        }

        /// <summary>
        /// Gets the API password for the current access token.
        /// </summary>
        protected override String getApiPassword()
        {
            // Certificate sign-in sends an empty password.
            return String.Empty;
        }

        protected override void doCopyFrom(Credential source)
        {
            base.doCopyFrom(source);

            var target = source as CertificateCredential;
            if (target != null)
            {
                this.UserName = target.UserName;
            }
        }
    }
    /// <summary>
    /// Credential to identify user management service by any ouath service.
    /// </summary>
    public class OAuthCredential : Credential
    {
        [JsonIgnore]
        public String UserName { get; set; }
        [JsonIgnore]
        public String OAuthToken { get; set; }

        public OAuthCredential(String username, String token)
        {
            this.UserName = username;
            this.OAuthToken = token;
        }

        /// <summary>
        /// Gets the API user name for the current access token.
        /// </summary>
        /// <returns>api username for current request</returns>
        protected override String getApiUserName()
        {
            // Adds the ":oa:" marker once, the same way Google credentials add ":g+:".
            if (!UserName.IsNullOrEmpty() && !UserName.Contains(":oa:"))
            {
                return UserName + ":oa:";
            }

            return UserName;
        }

        /// <summary>
        /// Gets the API password for the current access token.
        /// </summary>
        protected override String getApiPassword()
        {
            return OAuthToken;
        }

        protected override void doCopyFrom(Credential source)
        {
            base.doCopyFrom(source);

            var target = source as OAuthCredential;
            if (target != null)
            {
                this.UserName = target.UserName;
                this.OAuthToken = target.OAuthToken;
            }
        }
    }
}
