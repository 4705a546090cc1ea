using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The sign-up's requests to the server (WalletSignUpVerificationPage): a request is built
    /// first and run by ExecuteServerRequestAsync. Registering and validating the code hand on to
    /// the SDK's account service; the pending registration is kept here until it is cancelled.
    /// </summary>
    public class ClientServer
    {
        private const string EMAIL = "email";
        private const string FIRST_NAME = "firstName";
        private const string LAST_NAME = "lastName";
        private const string COUNTRY_CODE = "countryCode";
        private const string SERIAL = "serial";
        private const string X509_SERIAL_NUMBER = "x509SerialNumber";

        private global::Access.Sdk.IAccountService Sdk => global::Access.Sdk.ServiceLocator.get<global::Access.Sdk.IAccountService>();

        // The registrations sent and not yet cancelled, by their id.
        private readonly Dictionary<string, Account> iPendingRegistrations = new Dictionary<string, Account>();

        /// <summary>
        /// The account the last validated code activated (null until one was).
        /// </summary>
        public Account ActivatedAccount { get; private set; }

        /// <summary>
        /// A sign-up with the form's values (fillInput puts them in) and the device's serials;
        /// its result's Data is the RequestVerificationOTPModel of the code the server sent.
        /// </summary>
        public Task<ServerRequest> ApiRegister(CancellationToken cancellationToken, Action<Dictionary<string, string>> fillInput, string serial, string x509SerialNumber)
        {
            var requestData = new Dictionary<string, string>();
            fillInput?.Invoke(requestData);
            requestData[SERIAL] = serial;
            requestData[X509_SERIAL_NUMBER] = x509SerialNumber;
            return Task.FromResult(new ServerRequest(async ct =>
            {
                requestData.TryGetValue(EMAIL, out var email);
                requestData.TryGetValue(FIRST_NAME, out var firstName);
                requestData.TryGetValue(LAST_NAME, out var lastName);
                requestData.TryGetValue(COUNTRY_CODE, out var countryCode);
                long.TryParse(countryCode, out var country);
                var account = await Sdk.registerAccount(email, firstName, lastName, country);
                if (account == null)
                {
                    return new ServerResult(false, null, null);
                }
                var uniqueId = account.ID.ToString();
                lock (iPendingRegistrations)
                {
                    iPendingRegistrations[uniqueId] = account;
                }
                var model = new RequestVerificationOTPModel
                {
                    SubId = email,
                    Email = account.UserName ?? email,
                    TargetName = email,
                    TokenId = account.RegistrationToken,
                    UniqueId = uniqueId,
                    TokenType = ActivationCheckingResult.AUTHENTICATE_EMAIL,
                    DestinationationInfo = email
                };
                return new ServerResult(true, model, model);
            }));
        }

        /// <summary>
        /// Validates the code sent for the sign-up: the account is activated with it. The
        /// result's DataResponse is true once it is.
        /// </summary>
        public Task<ServerRequest> ApiValidateOTP(CancellationToken cancellationToken, string verificationProcessType, string accountName, string requestContract = null, string otpCode = null, string tokenId = null, string id = null)
        {
            return Task.FromResult(new ServerRequest(async ct =>
            {
                var account = await Sdk.activateAccount(accountName, null, otpCode);
                ActivatedAccount = account;
                return new ServerResult(account != null, account, account != null);
            }));
        }

        /// <summary>
        /// Drops the pending registration (validated: its code was taken).
        /// </summary>
        public Task<ServerRequest> ApiCancelRegistration(string uniqueId, bool validated)
        {
            return Task.FromResult(new ServerRequest(ct =>
            {
                bool removed;
                lock (iPendingRegistrations)
                {
                    removed = uniqueId != null && iPendingRegistrations.Remove(uniqueId);
                }
                return Task.FromResult(new ServerResult(removed, null, removed));
            }));
        }

        public async Task<ServerResult> ApiCancelRegistrationInBackground(string uniqueId, bool validated, CancellationToken cancellationToken, WaitingLauncher waitingPage = null)
        {
            var request = await ApiCancelRegistration(uniqueId, validated);
            return await ExecuteServerRequestAsync(request, cancellationToken, waitingPage);
        }

        /// <summary>
        /// Merging the sign-up into an account that signed in before: the SDK has no such
        /// request, so running it fails.
        /// </summary>
        public Task<ServerRequest> ApiValidateMergeAccountFromLogin(CancellationToken cancellationToken, string state)
        {
            return Task.FromResult(new ServerRequest(ct =>
                Task.FromException<ServerResult>(new NotSupportedException("The account service has no request to merge accounts."))));
        }

        /// <summary>
        /// Runs the request, with the waiting popup shown while it does.
        /// </summary>
        public async Task<ServerResult> ExecuteServerRequestAsync(ServerRequest requestApi, CancellationToken cts = default(CancellationToken), WaitingLauncher waitingPage = null)
        {
            cts.ThrowIfCancellationRequested();
            if (waitingPage != null)
            {
                await waitingPage.QuickShow();
            }
            try
            {
                return await requestApi.Run(cts);
            }
            finally
            {
                if (waitingPage != null)
                {
                    await waitingPage.Hide();
                }
            }
        }
    }

    /// <summary>
    /// A request to the server, built and not yet sent.
    /// </summary>
    public class ServerRequest
    {
        private readonly Func<CancellationToken, Task<ServerResult>> iRun;

        public ServerRequest(Func<CancellationToken, Task<ServerResult>> run)
        {
            iRun = run;
        }

        public Task<ServerResult> Run(CancellationToken cancellationToken)
        {
            return iRun(cancellationToken);
        }
    }

    /// <summary>
    /// The server's answer to a request: whether it succeeded, its data, and the value the
    /// caller goes on with.
    /// </summary>
    public class ServerResult
    {
        public bool IsSuccess { get; }
        public object Data { get; }
        public object DataResponse { get; }

        public ServerResult(bool isSuccess, object data, object dataResponse)
        {
            IsSuccess = isSuccess;
            Data = data;
            DataResponse = dataResponse;
        }
    }
}
