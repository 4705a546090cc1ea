/*
 * Declares a session service for credential work: issuer setup, listing imported credentials, and
 * validating and importing one, each reporting through an optional callback.
 */
using System;
using com.cyrodor.wallet.sdk.lib.Models;

namespace Access.Sdk
{
    public interface ICredentialWallet : ISessionService
    {
        void trustedIssuerInitialize(string trustedIssuerData, string applicationUUID,
            Action<ErrorDetail> completion = null);

        void listImportedCredentials(Action<Credential[], ErrorDetail> completion = null);

        void validateAndImportCredential(string credentialData, Action<Credential, ErrorDetail> completion = null);
    }
}
