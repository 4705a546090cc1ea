using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Accounts;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;

namespace App.Auth
{
    /// <summary>
    /// Fetches a registered device's settings through the v3 API, authenticated by the account's
    /// registration token.
    /// </summary>
    public class DeviceSettingsService : ApiResource<DeviceSettings>
    {
        private const String IdentityName = "device-settings";
        private const String IdentityAccount = "account";
        public DeviceSettingsService(PortalClient endPoint) : base(endPoint)
        {

        }

        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(StringCollector.URL_BASE, StringCollector.URL_BASE_V3);
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringCollector.URL_BASE, StringCollector.URL_BASE_V3);
        }

        public async Task<DeviceSettings> RetrieveDeviceSettings(Account info, Credential credential,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // The header token is built with a generated empty password plus the registration
            // token instead of a user password.
            string password = generateEmptyPassword();
            var data = await
            getJson(IdentityName, () => { return getHeaderToken(credential.ApiUserName,
                    StringCollector.URL_BASE, StringCollector.STATUS_ACTIVE,
                    password, info.RegistrationToken); }, cancellationToken: cancellationToken).ConfigureAwait(false);

            // Returns null when there is no data in the response, so callers must handle a missing
            // settings object.
            data = await extractData(data, info.ID, -1);
            if (data != null)
            {
                var settings = new DeviceSettings();
                settings.Parse(data);

                return settings;
            }

            return null;
        }
    }
}
