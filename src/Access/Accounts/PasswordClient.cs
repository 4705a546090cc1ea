/*
 * Sends password changes and password resets to the auth service. ChangePassword builds a JSON
 * body, gets an authorization header for the account, PUTs to the account URL that buildURL
 * reroutes, and reports success from the extracted data. ResetPassword posts the app package name
 * to a URL built from the user name, a generated password and the endpoint version, and authorizes
 * it with a token made for that same generated password.
 */
using System.Threading;
using System.Threading.Tasks;
using App.Auth;
using Resources;
using Cyteno.Core.JSON;

namespace Accounts
{
    public class PasswordClient : ApiClientBase
    {
        protected const string PasswordKey = "password";

        public PasswordClient(PortalClient endpoint) : base(endpoint)
        {
        }

        /// <summary>
        /// Takes the base URL and swaps its v2 root for the auth root, so every request built here
        /// goes to the auth service; ResetPassword formats its own URL instead.
        /// </summary>
        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(StringTable.URL_V2_ROOT(), StringTable.URL_AUTH());
        }

        public async Task<bool> ChangePassword(long accountID, string oldPass, string newPass,
            bool initialPass = false, bool ignoreDeviceActivation = false,
            CancellationToken cancellationToken=default(CancellationToken))
        {
            // A non-positive account ID returns false before any token or network call is made.
            if (accountID <= 0)
            {
                return false;
            }
            var body = new JSONObject();
            body.Put(StringTable.GetString924(), oldPass);
            body.Put(StringTable.GetString805(), newPass);
            body.Put(StringTable.GetString925(), initialPass);
            // Only when ignoreDeviceActivation is true does the body also carry the package name
            // and the default device name.
            if (ignoreDeviceActivation)
            {
                body.Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName());
                body.Put(StringTable.GetString926(), StringTable.DEFAULT_DEVICE_NAME());
            }
            body.Put(StringTable.GetString927(), StringTable.GetString928());
            // The header is awaited once before the request, so the delegate given to putJson just
            // returns this stored value.
            var authorization = await getHeaderToken(accountID,StringTable.URL_AUTH(),StringTable.URL_TEMPLATE_AUTH_PASSWORD());
            var response = await putJson(buildURL(accountID, urlAccountTemplate()), body,() => authorization, accountID, cancellationToken).ConfigureAwait(false);
            var data = await extractData(response, accountID);
            // Success depends only on whether the success key is present, not on its value.
            return data.Has(StringTable.ID_SUCCESS());
        }
        
        public async Task<bool> ResetPassword(string userName,
            CancellationToken cancellationToken=default(CancellationToken))
        {
            // The one generated value goes into both the URL and the token request, so the two
            // always match.
            string genPass = generateEmptyPassword();
            var body = new JSONObject();
            body.Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName());
            string postUrl = string.Format(StringTable.GetString929(), userName, genPass, GetEndpoint().GetVersion());
            // The token is requested inside the delegate, so postJson decides when it is built,
            // and 0 is passed as the account ID.
            var response = await postJson(postUrl, body, () => getHeaderToken(userName,StringTable.URL_AUTH(),StringTable.URL_TEMPLATE_AUTH_RESET_PASSWORD(), genPass), 0, cancellationToken).ConfigureAwait(false);

            var data = await extractData(response);
            return data.Has(StringTable.ID_SUCCESS());
        }
    }
}
