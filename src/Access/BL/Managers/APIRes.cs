using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;
using Accounts;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The raw server calls AuthenticateManager makes: the token and resource calls go through
    /// HTTPConnector on the resource API's paths (Accounts.Console, HttpKeys), the password and
    /// challenge calls hand on to AccountApi and PasswordClient.
    /// </summary>
    public static class APIRes
    {
        static global::App.Auth.PortalClient Portal
        {
            get { return global::App.Auth.ClientRegistry.GetOrRegisterMain(); }
        }

        static IReadOnlyDictionary<string, string> headers(Account acc)
        {
            var result = ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_X_API_KEY, Portal.GetDeviceToken() ?? string.Empty);
            if (acc != null && !string.IsNullOrEmpty(acc.APIToken))
            {
                result = result.SetItem(HttpKeys.HEADER_AUTHORIZATION, acc.APIToken);
            }
            return result;
        }

        /// <summary>
        /// Asks the resource API for the token of the key (the account's username and this
        /// device's ID) and reads the account from the answer: its fields, the token key as
        /// APIToken and the signature's salt as Salt. Null when the server gives no answer.
        /// </summary>
        public static async Task<Account> UseToken(CyroDorManager.TokenUsingCase usingCase, string key, CancellationToken cancellationToken = default(CancellationToken))
        {
            // ACCOUNT, the only case, asks for the account token.
            string template = Accounts.Console.API_GET_ACCOUNT_TOKEN;
            JSONObject result = await HTTPConnector.auth(HTTPConnector.doGet(headers(null), Accounts.Console.GetInstance().GetAPIPath(template, key), 30, cancellationToken), Portal.GetDeviceToken());
            if (result == null)
            {
                return null;
            }
            var acc = new Account();
            acc.Parse(result);
            acc.APIToken = result.GetString(HttpKeys.PARAM_TOKEN_KEY);
            JSONObject signature = result.GetJSONObject("signature");
            if (signature != null)
            {
                acc.Salt = signature.GetString(HttpKeys.PARAM_SALT);
            }
            return acc;
        }

        /// <summary>
        /// GETs the organisation group resource at url with the account's token; its JSON text, or
        /// null when the server gives no answer.
        /// </summary>
        public static async Task<string> FetchOrgGroup(Uri url, Account acc = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject result = await HTTPConnector.doGet(headers(acc), url.OriginalString, 30, cancellationToken);
            return result?.ToString();
        }

        /// <summary>
        /// POSTs the call-status request to url; the server's answer.
        /// </summary>
        public static Task<JSONObject> GetActiveCallStatus(Account acc, Uri url, JSONObject data, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HTTPConnector.doPost(headers(acc), url.OriginalString, data, null, 30, cancellationToken);
        }

        /// <summary>
        /// POSTs the one-time-code request to url; the server's answer.
        /// </summary>
        public static Task<JSONObject> RequestOTP(Account acc, Uri url, JSONObject data, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HTTPConnector.doPost(headers(acc), url.OriginalString, data, null, 30, cancellationToken);
        }

        /// <summary>
        /// Changes the account's password (PasswordClient). The mixed salt the hashes were made
        /// with is not part of PasswordClient's request.
        /// </summary>
        public static Task<bool> ChangePass(long accountID, string oldPass, string newPass, string mixedSalt, bool initialPass = false, bool ignoreDeviceActivation = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Portal.GetSyncEngine().ChangePassword(accountID, oldPass, newPass, initialPass, ignoreDeviceActivation, cancellationToken);
        }

        /// <summary>
        /// Checks a password against the server's rules (AccountApi.VerifyPassword).
        /// </summary>
        public static Task<bool> Verify(string pass, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Portal.GetAccountStore().VerifyPassword(pass, cancellationToken);
        }

        /// <summary>
        /// A new attestation challenge (AccountApi.GenerateChallenge).
        /// </summary>
        public static Task<string> ChallengeToken(CancellationToken cancellationToken = default(CancellationToken))
        {
            return Portal.GetAccountStore().GenerateChallenge(cancellationToken);
        }
    }

    /// <summary>
    /// Relative server paths as AuthenticateManager writes them.
    /// </summary>
    public static class URLExt
    {
        /// <summary>
        /// The path as a relative (or absolute) URI; HTTPConnector joins a relative one to the
        /// server's base URL.
        /// </summary>
        public static Uri Parse(string path)
        {
            return new Uri(path, UriKind.RelativeOrAbsolute);
        }
    }
}
