/*
 * Wraps calls on the shared credential manager instance, turning each JSON reply into typed
 * results for an optional completion callback. Issuer sync reports only a parsed error, while
 * listing and import report parsed data with an error. Every completion may be null, since each is
 * invoked null-conditionally.
 */
using System;
using Access.Sdk;
using com.cyrodor.wallet.sdk.lib.Models;
using Newtonsoft.Json;

namespace AccessControl
{
    /// <summary>
    /// Imports credentials through the SDK's credential manager.
    /// </summary>
    public class CredentialImporter : CancellableSessionBase, ICredentialWallet, ISessionService
    {
        public void trustedIssuerInitialize(string trustedIssuerData, string applicationUUID,
            Action<ErrorDetail> completion = null)
        {
            // The manager takes the application UUID before the issuer data, the reverse of this
            // method's parameter order.
            Credentials.CredentialManager.GetInstance().SyncIfChanged(applicationUUID, trustedIssuerData,
                json => completion?.Invoke(JsonParser.parseError(json)));
        }

        /// <summary>
        /// The credential list comes back as a plain JSON array, an error as an envelope.
        /// </summary>
        public void listImportedCredentials(Action<Credential[], ErrorDetail> completion = null)
        {
            Credentials.CredentialManager.GetInstance().RequestRefresh(json =>
            {
                // A reply like " [{...}]" is deserialized directly with a null error, while null
                // or an envelope falls through to parseData.
                if (json != null && json.TrimStart().StartsWith("["))
                {
                    completion?.Invoke(JsonConvert.DeserializeObject<Credential[]>(json), null);
                    return;
                }

                var (credentials, error) = JsonParser.parseData<Credential[]>(json);
                completion?.Invoke(credentials, error);
            });
        }

        public void validateAndImportCredential(string credentialData, Action<Credential, ErrorDetail> completion = null)
        {
            Credentials.CredentialManager.GetInstance().RequestCredential(credentialData, json =>
            {
                // Unlike the list, the import reply is parsed only as an envelope.
                var (credential, error) = JsonParser.parseData<Credential>(json);
                completion?.Invoke(credential, error);
            });
        }
    }
}
