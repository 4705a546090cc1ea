using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The members AuthenticateManager.cs calls on itself and does not hold: the active account,
    /// the current password status, the password policy query and the default SAML request.
    /// </summary>
    public partial class AuthenticateManager
    {
        const string USERNAME_QUERY_KEY = "USERNAME";

        Configuration Config
        {
            get { return Configuration.Get(); }
        }

        /// <summary>
        /// The account of the active user; null when no user is active.
        /// </summary>
        public Task<Account> GetActive()
        {
            return Task.FromResult(GetActiveUser(false)?.Account);
        }

        /// <summary>
        /// The password policy the server holds for the active user's account, with the state of
        /// its current password (expired, already used...); null when no user is active.
        /// </summary>
        public async Task<PasswordPolicy> GetCurrentPasswordStatus()
        {
            String userName = GetActiveUser(false)?.Account?.Credential?.ApiUserName;
            if (String.IsNullOrEmpty(userName))
            {
                return null;
            }
            return await FetchPasswordPolicy(userName);
        }

        /// <summary>
        /// The query of the password policy request: the username, URL-encoded.
        /// </summary>
        String GetQueryString(String userName)
        {
            return String.Format("{0}={1}", USERNAME_QUERY_KEY, Uri.EscapeDataString(userName ?? String.Empty));
        }

        /// <summary>
        /// The fields every SAML/OAuth redirect request carries: the username and this device and
        /// app as the main PortalClient describes them.
        /// </summary>
        public JSONObject GenerateDefaultSamlObject(String username)
        {
            var portal = global::App.Auth.ClientRegistry.GetOrRegisterMain();
            JSONObject obj = new JSONObject();
            obj.Put(SAML_USERNAME_TAG, username);
            obj.Put(SAML_DEVICE_TYEPE_TAG, portal.GetPlatform());
            obj.Put(SAML_DEVICE_NAME_TAG, portal.GetDevice().GetDeviceName());
            obj.Put(SAML_APP_PACKAGE_NAME_TAG, portal.GetDevice().GetAppPackageName());
            obj.Put(SAML_U_D_I_D_TAG, portal.GetDevice().GetDeviceId());
            obj.Put(SAML_VERSION_TAG, portal.GetVersion());
            if (!String.IsNullOrEmpty(portal.GetSdkUuid()))
            {
                obj.Put(SAML_SWDK_UUID_TAG, portal.GetSdkUuid());
            }
            return obj;
        }
    }
}
