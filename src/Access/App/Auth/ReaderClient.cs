using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Polly;
using System.Net.Http;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;
using System.Linq;
using Cyteno.Core.Services;
using System.Text;
using Accounts;
using StringBuilder = System.Text.StringBuilder;
using static Resources.StringTable;

namespace App.Auth {
    /// <summary>
    /// Provides methods for interacting with the readers API, including retrieving reader information by serial,
    /// resetting Pelririo devices, uploading configuration data, and managing OTP requests. Inherits from <see
    /// cref="ApiResource{T}"/> to leverage common API functionalities such as URL construction and request handling.
    /// </summary>
    /// <remarks>The <see cref="ReaderClient"/> class extends <see cref="ApiResource{T}"/> to provide reader-specific
    /// API endpoints. It includes methods for retrieving reader information, resetting readers, uploading configuration
    /// commands, and requesting OTPs.</remarks>
    public partial class ReaderClient : ApiResource<Reader> {
        #region Constants
        /// <summary>
        /// The primary resource identifier for reader-related API endpoints.
        /// </summary>
        protected const string ReaderPath = "reader";

        /// <summary>
        /// The URL path segment used when accessing a reader resource.
        /// </summary>
        private const string READERS = "/reader";

        /// <summary>
        /// A constant representing the MAC address identifier used in API requests.
        /// </summary>
        private const string MAC = "mac-address";

        /// <summary>
        /// The URL path segment used when accessing a specific MAC address resource.
        /// </summary>
        private const string MACS = "/mac-address";

        /// <summary>
        /// The expected value indicating a successful query response in API communications.
        /// </summary>
        private const string QUERY_SUCCESSFUL = "SUCCESS";

        /// <summary>
        /// The response text returned when the API successfully processes an action.
        /// </summary>
        private const string RES_SUCCESSFUL_ACTION = "successfully action";

        /// <summary>
        /// The key used in API responses to retrieve data.
        /// </summary>
        private const string KEY_DATA = "DATA";

        /// <summary>
        /// The key name for specifying which result codes to ignore in API responses.
        /// </summary>
        private const string KEY_IGNORE_RESULT_CODES = "IGNORE_RESULT_CODES";

        /// <summary>
        /// The key used to identify the configuration type in API requests.
        /// </summary>
        private const string CONFIG_TYPE = "CONFIG_TYPE";

        /// <summary>
        /// The key definition for the WiFi Mac Address property.
        /// </summary>
        private const string WIFI_MAC_ADDRESS = "WIFI_MAC_ADDRESS";

        #endregion
        #region Constructor
        public ReaderClient(PortalClient endPoint) : base(endPoint) { }

        /// <summary>
        /// Every URL built through the base class has dV() replaced by ec(), so all account-level
        /// endpoints of this client differ from the base path in that segment.
        /// </summary>
        protected override string buildURL(long accountID, String template) {
            return base.buildURL(accountID, template).Replace(dV(), ec());
        }

        /// <summary>
        /// Same substitution as the account-only overload; both overrides must change together or
        /// the two URL forms will point at different resources.
        /// </summary>
        protected override string buildURL(long accountID, long userID, string template) {
            return base.buildURL(accountID, userID, template).Replace(dV(), ec());
        }
        #endregion

        #region Key methods
        /// <summary>
        /// Retrieves a reader with the specified serial number from the given account and user context.
        /// </summary>
        /// <param name="accountID">The unique identifier for the account associated with the reader.</param>
        /// <param name="userID">The unique identifier for the user requesting the reader.</param>
        /// <param name="serial">The serial number of the reader to retrieve.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation. Optional.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the reader with the specified
        /// serial number. Returns null if no reader is found.</returns>
        public async Task<Reader> GetBySerial(long accountID, long userID,string serial, CancellationToken cancellationToken = default(CancellationToken)) {
            var filter = new JSONObject();
            filter.Put(Fz(),  serial);
            var datas = await doList(accountID, userID, filter, cancellationToken);
            // Only the first match is returned if several readers share the serial; an empty or
            // null list gives null.
            if (datas != null && datas.Count > 0) {
                return datas.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Retrieves a list of readers that are not associated with any building map, filtered by the specified company.
        /// </summary>
        /// <remarks>At most 500 readers are returned, starting at the first record.</remarks>
        /// <param name="accountID">The unique identifier of the account for which to list non-building-map readers.</param>
        /// <param name="userID">The unique identifier of the user making the request.</param>
        /// <param name="companyID">The unique identifier of the company to filter readers by.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of readers that are not
        /// mapped to any building.</returns>
        public Task<IList<Reader>> ListNonBuildingMap(long accountID,long userID,long companyID, CancellationToken cancellationToken = default(CancellationToken)) {
            var filter = new JSONObject();
            // This key is also used by ListByBuildingMap, which sends a building-map ID; here it
            // is given the fixed value Q().
            filter.Put(EM(),  Q());
            filter.Put(EA(), companyID);
            // Every list method here pages the same way: key dW(), order dX(), first record 0, at
            // most 500 records.
            return doList(accountID, userID, fillDefaultFilter(filter,  dW(), dX(), 0, 500), cancellationToken);
        }

        /// <summary>
        /// Retrieves a list of readers associated with the specified building map.
        /// </summary>
        /// <remarks>At most 500 readers are returned, starting at the first record.</remarks>
        /// <param name="accountID">The unique identifier of the account for which to retrieve reader information.</param>
        /// <param name="userID">The unique identifier of the user making the request.</param>
        /// <param name="buidingMapID">The unique identifier of the building map whose readers are to be listed.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of readers associated
        /// with the specified building map.</returns>
        public Task<IList<Reader>> ListByBuildingMap(long accountID, long userID, long buidingMapID,  CancellationToken cancellationToken = default(CancellationToken)) {
            var filter = new JSONObject();
            filter.Put(EM(),  buidingMapID.ToString());
            return doList(accountID, userID, fillDefaultFilter(filter,  dW(),  dX(), 0, 500), cancellationToken);
        }

        /// <summary>
        /// Retrieves a list of readers associated with the specified card system, filtered by company.
        /// </summary>
        /// <remarks>At most 500 readers are returned, starting at the first record.</remarks>
        /// <param name="accountID">The unique identifier of the account for which to list readers.</param>
        /// <param name="userID">The unique identifier of the user performing the request.</param>
        /// <param name="cardSystemID">The unique identifier of the card system to filter readers by.</param>
        /// <param name="companyID">The unique identifier of the company to filter readers by.</param>
        /// <returns>A list of readers that match the specified card system and company.</returns>
        public Task<IList<Reader>> ListByCardSystem(long accountID, long userID,long cardSystemID,long companyID) {
            var filter = new JSONObject();
            filter.Put(Ej(), cardSystemID.ToString());
            // Ew() is set to eD() in addition to the card-system and company filters.
            filter.Put(Ew(), eD());
            filter.Put(EA(), companyID);
            // No cancellation token is passed, so this request cannot be cancelled by the caller.
            return doList(accountID, userID, fillDefaultFilter(filter,  dW(),  dX(), 0, 500));
        }

        /// <summary>
        /// Asynchronously retrieves a list of readers associated with a specified card system that support keypad
        /// usage.
        /// </summary>
        /// <remarks>At most 500 readers are returned, starting at the first record.</remarks>
        /// <param name="accountID">The unique identifier of the account for which to list readers.</param>
        /// <param name="userID">The unique identifier of the user requesting the list of readers.</param>
        /// <param name="cardSystemID">The unique identifier of the card system whose readers will be retrieved.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of reader objects that are
        /// associated with the specified card system and support keypad usage.</returns>
        public Task<IList<Reader>> ListByCardSystemSupportKeypad(long accountID,long userID,long cardSystemID, CancellationToken cancellationToken = default(CancellationToken)) {
            var filter = new JSONObject();
            filter.Put(Ej(), cardSystemID.ToString());
            // ed() and Ew() are both set to eD() on top of the card-system filter.
            filter.Put(ed(), eD());
            filter.Put(Ew(), eD());
            return doList(accountID, userID, fillDefaultFilter(filter,  dW(), dX(), 0, 500),cancellationToken);
        }

        /// <summary>
        /// Retrieves a list of readers associated with the specified company.
        /// </summary>
        /// <remarks>At most 500 readers are returned, starting at the first record.</remarks>
        /// <param name="accountID">The unique identifier of the account for which to list readers.</param>
        /// <param name="userID">The unique identifier of the user requesting the reader list.</param>
        /// <param name="companyID">The unique identifier of the company whose readers are to be retrieved.</param>
        /// <returns>A list of readers associated with the specified company.</returns>
        public Task<IList<Reader>> ListByCompany(long accountID, long userID,long companyID) {
            var filter = new JSONObject();
            filter.Put(EA(),  companyID.ToString());
            // The company ID is sent as a string here, while the other company filters send the
            // number.
            return doList(accountID, userID, fillDefaultFilter(filter, dW(), dX(), 0, 500));
        }

        /// <summary>
        /// Retrieves a list of readers associated with the specified company for the given user and account.
        /// </summary>
        /// <remarks>If the company argument is null, the result is not filtered by company. At most 500 readers are
        /// returned, starting at the first record.</remarks>
        /// <param name="LoggedInUser">The user requesting the list of readers.</param>
        /// <param name="company">The company for which to list readers. If null, the result is not filtered by company.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of readers associated
        /// with the specified company.</returns>
        public async Task<IList<Reader>> ListByCompany(User LoggedInUser,Company company, CancellationToken cancellationToken = default(CancellationToken)) {
            var filter = new JSONObject();
            if (company != null) {
                // With no company, the filter holds only the default paging values.
                filter.Put(EA(), company.ID);
            }
            return await doList(LoggedInUser.AccountID, LoggedInUser.ID, fillDefaultFilter(filter, dW(), dX(), 0,500), cancellationToken);
        }
        /// <summary>
        /// Retrieves a list of readers for a specified user and company, applying optional filters and pagination.
        /// </summary>
        /// <param name="LoggedInUser">The user requesting the list of readers.</param>
        /// <param name="company">The company for which to list readers.</param>
        /// <param name="startIndex">The zero-based index of the first reader to retrieve. Used for pagination. Defaults to 0.</param>
        /// <param name="limit">The maximum number of readers to return. Used for pagination. Defaults to 500.</param>
        /// <param name="readerFilter">An optional filter to apply to the reader query. If null, no additional filter is applied.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of readers that match the
        /// specified criteria.</returns>
        public async Task<IList<Reader>> ListByCompany(User LoggedInUser, Company company, int startIndex = 0, int limit = 500, ReaderConfig readerFilter = null, CancellationToken cancellationToken = default(CancellationToken)) {
            JSONObject filter = null;
            // The caller's AbleReaderFilter object becomes the request filter itself, and the
            // company key and default filter values are written into it.
            if (readerFilter != null)
                filter = readerFilter.AbleReaderFilter;

            // Covers both a null readerFilter and a readerFilter whose AbleReaderFilter is null.
            if (filter == null) {
                filter = new JSONObject();
            }

           
            // The company filter is applied only for a positive ID, so a company with ID 0 or
            // below lists readers across all companies, the same as a null company.
            if (company != null && (company.ID > 0))
                filter.Put(EA(), company.ID);

            // Paging comes straight from the caller; the other list methods always ask for records
            // 0 to 500.
            return await doList(LoggedInUser.AccountID, LoggedInUser.ID, fillDefaultFilter(filter, dW(), dX(), startIndex, limit), cancellationToken);
        }


        /// <summary>
        /// Sends an OTP (One-Time Password) request to the specified reader for the given user and retrieves the updated
        /// reader status.
        /// </summary>
        /// <param name="usr">The user requesting the OTP.</param>
        /// <param name="readerKey">The unique key identifying the reader for which to request an OTP.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the OTP request.</param>
        /// <returns>A task that represents the asynchronous OTP request operation. The task result contains a <see cref="Reader"/>
        /// object parsed from the response.</returns>
        public async Task<Reader> RequestOtpPin(User usr, long readerKey, CancellationToken cancellationToken = default(CancellationToken)) {
            // The readerKey goes in the body under dW(), the same key the list filters use for
            // ordering.
            var uS = gp();
            var res = await postJson(uS, new JSONObject().Put(fI(),  gP()).Put(dW(), readerKey), () => getHeaderToken(usr.AccountID,usr.ID, ec(), FY()), 0L, cancellationToken).ConfigureAwait(false);
            // The response payload is parsed into a new Reader; the Reader the caller holds is not
            // updated.
            var readerJSON = await this.extractData(res, usr.AccountID, usr.ID);

            var respReader = new Reader();
            respReader.Parse(readerJSON);


            return respReader;
        }
        #endregion

        #region Helper-methods
        /// <summary>
        /// Returns -1 when the response lacks the time field or when every attempt fails; failures
        /// are logged here and never reach the caller.
        /// </summary>
        public async Task<long> RetrieveServerTime(CancellationToken cancellationToken = default(CancellationToken)) {
            var url = Ft() + GetEndpoint().GetVersionClientKnown();

            var fUrl = fullURL(url);
            long time = -1;

            try {
                // Up to three retries follow the first attempt, so one call can send up to four
                // GET requests, each with a 30-second timeout.
                await Policy.Handle<Exception>().Or<TimeoutException>().RetryAsync(3).ExecuteAsync(async () => {
                    var response = await JSONRequest.GetAsync(fUrl, null, 30, this.GetApiServerVersion(), cancellationToken);               
                    var obj = new JSONObject(response);

                    if (obj.Has(eE())) {
                        // GetLong falls back to -1, so a present but unreadable value gives the
                        // same result as a missing one.
                        time = obj.GetLong(eE(), -1);
                    }
                });
            } catch (Exception exp) {
                // The exception is swallowed after logging, so callers must check for -1 instead
                // of catching.
                Log.Exception(gQ(), gq(), exp);
            }

        

            return time;
        }

        /// <summary>
        /// Allocates a WiFi MAC address for the specified user and device asynchronously.
        /// </summary>
        /// <param name="user">The user requesting the WiFi MAC address.</param>
        /// <param name="deviceId">The identifier of the device for which the WiFi MAC address is to be allocated.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation. Optional.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the allocated WiFi MAC address as
        /// a string. Returns an empty string if no data was returned.</returns>
        public async Task<string> AllocateWifiMacAddress(User user, string deviceId, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = gS();
            string wifiMacAddress = string.Empty;

            // If the payload lacks the MAC field, the result comes from GetString on a missing key
            // and may not be the empty string set above.
            var res = await postJson(uS, new JSONObject().Put(gr(), deviceId), () => getHeaderToken(user.AccountID, user.ID, gR(), FY()), 0L, cancellationToken).ConfigureAwait(false);
            var jsonRes = await this.extractData(res, user.AccountID, user.ID);
            // A null payload leaves the empty string as the result.
            if (jsonRes != null) {
                wifiMacAddress = jsonRes.GetString(gs());
            }

            return wifiMacAddress;
        }

        /// <summary>
        /// Asynchronously sends a request to control the relay state for a specified reader.
        /// </summary>
        /// <param name="user">The user requesting the relay state change.</param>
        /// <param name="readerKey">The unique key identifying the reader whose relay state is to be controlled.</param>
        /// <param name="isOpen">A value indicating whether the relay should be opened. Pass <see langword="true"/> to open the relay; pass
        /// <see langword="false"/> to close it.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains <see langword="true"/> if the relay
        /// was successfully controlled; otherwise, <see langword="false"/>.</returns>
        public async Task<bool> ControlRelay(User user, long readerKey,  bool isOpen, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = gT();
            var isSuccessful = false;

            // The relay state goes out as one of two fixed values chosen by isOpen, never as a
            // boolean.
            var res = await postJson(uS, new JSONObject().Put(dW(), readerKey).Put(gt(), isOpen ?  gu() : gU()), () => getHeaderToken(user.AccountID, user.ID, gR(), FY()), 0L, cancellationToken);
            var jsonRes = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            // The server value is lowercased before the comparison, so the match ignores case; a
            // missing field gives null, and the relay call counts as failed.
            if (jsonRes != null && gV().Equals((jsonRes.GetString(fr()))?.ToLower())) {
                isSuccessful = true;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Sends a command to reset a PELRIRIO device on a specific reader within the specified account and returns the
        /// result of the operation.
        /// </summary>
        /// <param name="accountID">The unique identifier of the account that owns the target reader.</param>
        /// <param name="cyrodorAdminID">The unique identifier of the administrator performing the reset operation.</param>
        /// <param name="command">The command string to execute for resetting the PELRIRIO device.</param>
        /// <param name="reader">The reader on which to perform the reset operation.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task representing the asynchronous operation. The task result contains a ReaderCommandResponse with the
        /// outcome of the reset operation.</returns>
        public async Task<ReaderCommandResponse> WriteResetPelririo(long accountID, long cyrodorAdminID, string command, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            string uS = gv();
            // This payload carries device ID, BLE MAC, hardware type and serial; UpdateResetPelririo
            // adds the data field to the same set.
            var payload = new JSONObject().Put(fz(), command).Put(gW(), reader.DeviceId).Put(gw(), reader.BLEMacAddress).Put(gX(), reader.HardwareType).Put(Fz(), reader.Serial);

            ReaderCommandResponse result = new ReaderCommandResponse();
            result.ResultCode = ConfigResultCode.Timeout;

            // The token is fetched once, before the request, and the lambda hands back that same
            // value every time it runs. The other command methods call getHeaderToken inside the
            // lambda instead.
            var token = getHeaderToken(accountID, cyrodorAdminID, ec(), FY());
          
            // Sent to the v2 server version, unlike RequestOtpPin and ControlRelay, which use the
            // client's default.
            var res = await postJson(uS, payload, () => token, ApiServerVersion.ApiV2, 0L, cancellationToken);

            var jsonRes = await extractDataV3(res, accountID, cyrodorAdminID, true) as JSONObject;
  
            // A null payload is reported as RESULT_USER_CANCELED, not as a timeout, so callers
            // cannot tell a cancelled request from an empty response.
            if (jsonRes == null)
            {
                result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Cancel;
            }
            else
            {
                // A non-null payload replaces the preset result completely, so the result code
                // comes only from the server's JSON.
                result = new ReaderCommandResponse(jsonRes);
            }


            return result;
        }

        /// <summary>
        /// Asynchronously updates the status of a reader reset command using the specified account, administrator, and
        /// device information.
        /// </summary>
        /// <param name="accountID">The unique identifier of the account associated with the reader.</param>
        /// <param name="cyrodorAdminID">The unique identifier of the administrator performing the update.</param>
        /// <param name="command">The command string to be processed by the reader.</param>
        /// <param name="data">Additional data required for the reader reset command.</param>
        /// <param name="reader">The reader object containing device details such as serial number and MAC address.</param>
        /// <param name="cancellationToken">A cancellation token used to cancel the asynchronous operation.</param>
        /// <returns>A task representing the asynchronous operation. The task result contains a ReaderCommandResponse with the
        /// outcome of the update operation.</returns>
        public async Task<ReaderCommandResponse> UpdateResetPelririo(long accountID, long cyrodorAdminID, string command, string data, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            string uS = gy();

            // The header token here is built with r(), while the write calls use FY(); the same
            // pairing holds for the other update and upload calls.
            var res = await putJson(uS, new JSONObject().Put(ee(), data).Put(fz(), command).Put(gW(), reader.DeviceId).Put(gw(), reader.BLEMacAddress).Put(gX(), reader.HardwareType).Put(Fz(), reader.Serial), () => getHeaderToken(accountID, cyrodorAdminID, ec(), r()), ApiServerVersion.ApiV2, 0L, cancellationToken);

            ReaderCommandResponse result = new ReaderCommandResponse();
            result.ResultCode = ConfigResultCode.Timeout;

            var jsonRes = await extractDataV3(res, accountID, cyrodorAdminID, true) as JSONObject;
            if (jsonRes == null) {
                result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Cancel;
            } else {
                result = new ReaderCommandResponse(jsonRes);
            }


            return result;
        }

        /// <summary>
        /// Sends a command to retrieve the transport key from the specified reader using the provided account and
        /// administrator credentials, and returns the result of the operation.
        /// </summary>
        /// <param name="accountID">The unique identifier of the account that owns the reader.</param>
        /// <param name="cyrodorAdminID">The unique identifier of the administrator performing the operation.</param>
        /// <param name="command">The command string to send to the reader for key retrieval.</param>
        /// <param name="reader">The reader from which to retrieve the transport key.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task representing the asynchronous operation, which upon completion contains a ReaderCommandResponse with
        /// the outcome of the key retrieval command.</returns>
        public async Task<ReaderCommandResponse> GetTransportKey(long accountID, long cyrodorAdminID, string command, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            // This URL is built from bb(), the same template UploadReponseWritePelririoConfig posts
            // to.
            string uS = buildURL(accountID, cyrodorAdminID, bb());

            var res = await postJson(uS, new JSONObject().Put(fz(), command).Put(gW(), reader.DeviceId).Put(gw(), reader.BLEMacAddress).Put(gX(), reader.HardwareType).Put(Fz(), reader.Serial), () => getHeaderToken(accountID, cyrodorAdminID, ec(), FY()), ApiServerVersion.ApiV2, 0L, cancellationToken);

            ReaderCommandResponse result = new ReaderCommandResponse();
            result.ResultCode = ConfigResultCode.Timeout;
            // No third argument is passed to extractDataV3 here, unlike the reset calls.
            var jsonRes = await extractDataV3(res, accountID, cyrodorAdminID) as JSONObject;
            if (jsonRes == null) {
                result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Cancel;
            } else {
                result = new ReaderCommandResponse(jsonRes);
            }


            return result;
        }

        /// <summary>
        /// Asynchronously updates the status of a transport key load operation for a specific reader within the
        /// specified account and administrator context.
        /// </summary>
        /// <remarks>Failures are logged with their exception type and rethrown.</remarks>
        /// <param name="accountID">The unique identifier of the account associated with the transport key and reader.</param>
        /// <param name="cyrodorAdminID">The unique identifier of the administrator performing the update operation.</param>
        /// <param name="command">The command to be executed as part of the transport key load process.</param>
        /// <param name="data">Additional data required for the transport key load operation.</param>
        /// <param name="reader">The reader object containing the device identifier, hardware type and BLE MAC address.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to request cancellation of the asynchronous operation.</param>
        /// <returns>A task representing the asynchronous operation. The task result contains a ReaderCommandResponse with the
        /// outcome of the transport key load update operation.</returns>
        public async Task<ReaderCommandResponse> UpdateLoadTransportKeyStatus(long accountID, long cyrodorAdminID, string command, string data, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            try {
                string uS = GetString736();

                ReaderCommandResponse result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Timeout;

                // Unlike UpdateResetPelririo, this payload carries no serial number.
                var res = await putJson(uS, new JSONObject().Put(ee(), data).Put(fz(), command).Put(gW(), reader.DeviceId).Put(gw(), reader.BLEMacAddress).Put(gX(), reader.HardwareType), () => getHeaderToken(accountID, cyrodorAdminID, ec(), r()), ApiServerVersion.ApiV2, 0L, cancellationToken);
                var jsonRes = await extractDataV3(res, accountID, cyrodorAdminID, true) as JSONObject;

                // A missing payload inside the try block still gives RESULT_USER_CANCELED; only
                // thrown exceptions reach the catch.
                if (jsonRes == null) {
                    result = new ReaderCommandResponse();
                    result.ResultCode = ConfigResultCode.Cancel;
                } else {
                    result = new ReaderCommandResponse(jsonRes);
                }

                return result;
            } catch (Exception exp) {
                // Logs whether the failure was a timeout or an HTTP error before the type name, so
                // the two common network failures can be told apart in the log.
                Log.Error(gx(),string.Format(GetString737(), (exp is TimeoutException), (exp is HttpRequestException)));
                Log.Error(gx(), string.Format(GetString738(), exp.GetType()));
                // A bare throw keeps the original stack trace; the method never converts an
                // exception into a result code.
                throw;
            }
        }

        /// <summary>
        /// Sends a Pelririo configuration command to the specified reader and returns the result of the operation.
        /// </summary>
        /// <param name="accountID">The unique identifier of the account that owns the reader.</param>
        /// <param name="cyrodorAdminID">The unique identifier of the administrator issuing the command.</param>
        /// <param name="command">The configuration command to send to the reader.</param>
        /// <param name="reader">The reader object containing information about the reader's MAC address and serial number.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task representing the asynchronous operation, which upon completion contains a ReaderCommandResponse with
        /// the outcome of the configuration command.</returns>
        public async Task<ReaderCommandResponse> WritePelririoConfig(long accountID, long cyrodorAdminID, string command, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            string uS = buildURL(accountID, cyrodorAdminID, be());

            // The config write sends only the command, BLE MAC and serial; the device ID and
            // hardware type are left out.
            var res = await postJson(uS, new JSONObject().Put(fz(), command).Put(gw(), reader.BLEMacAddress).Put(Fz(), reader.Serial), () => getHeaderToken(accountID, cyrodorAdminID, ec(), FY()), ApiServerVersion.ApiV2, 0L, cancellationToken);

            ReaderCommandResponse result = new ReaderCommandResponse();
            result.ResultCode = ConfigResultCode.Timeout;

            var jsonRes = await extractDataV3(res, accountID, cyrodorAdminID) as JSONObject;
            if (jsonRes == null) {
                result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Cancel;
            } else {
                result = new ReaderCommandResponse(jsonRes);
            }

            return result;
        }

        /// <summary>
        /// Uploads a response for a previously executed Pelririo configuration write operation to the specified reader.
        /// </summary>
        /// <param name="accountID">The unique identifier of the account to which the reader belongs.</param>
        /// <param name="cyrodorAdminID">The unique identifier of the administrator performing the operation.</param>
        /// <param name="command">The command string to be sent to the reader for configuration or status update.</param>
        /// <param name="data">The data payload associated with the command.</param>
        /// <param name="reader">The reader object containing device identification and connectivity details required for the operation.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous upload operation.</param>
        /// <returns>A task representing the asynchronous operation, which upon completion contains a ReaderCommandResponse
        /// detailing the result of the upload.</returns>
        public async Task<ReaderCommandResponse> UploadReponseWritePelririoConfig(long accountID, long cyrodorAdminID, string command,  string data, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            string uS = buildURL(accountID, cyrodorAdminID, bb());
           
            var res = await this.postJson(uS, new JSONObject().Put(fz(),command).Put(ee(), data).Put(gw(), reader.BLEMacAddress).Put(Fz(), reader.Serial), () => getHeaderToken(accountID, cyrodorAdminID, ec(), r()), ApiServerVersion.ApiV2, 0L, cancellationToken);

            ReaderCommandResponse result = new ReaderCommandResponse();
            result.ResultCode = ConfigResultCode.Timeout;
            var jsonRes = await extractDataV3(res, accountID, cyrodorAdminID) as JSONObject;
            if (jsonRes == null) {
                result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Cancel;
            } else {
                result = new ReaderCommandResponse(jsonRes);
            }

            return result;
        }

        /// <summary>
        /// Uploads a command to a specified reader for the given user and card system context, and returns the job
        /// identifier of the reader response.
        /// </summary>
        /// <param name="user">The user on whose behalf the command is uploaded.</param>
        /// <param name="command">The command to be sent to the reader.</param>
        /// <param name="datas">A list of data values to be included with the command.</param>
        /// <param name="reader">The reader to which the command will be uploaded.</param>
        /// <param name="cardSystemID">The unique identifier of the card system associated with the reader and user.</param>
        /// <param name="configType">The configuration type of the command.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the job identifier of the reader
        /// response, or null if the operation did not return a valid response.</returns>
        public async Task<string> UploadCommand(User user, string command, List<string> datas, Reader reader, long cardSystemID, int configType, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = buildURL(user.AccountID, user.ID, cp());

            // The card-system ID and account ID go to postJson as separate arguments, not in the
            // body.
            var res = await postJson(uS, new JSONObject().Put(fz(), command).Put(dO(), datas.ToArray()).Put(gW(), reader.DeviceId), () => getHeaderToken(user.AccountID, user.ID, ec(), r()), cardSystemID, user.AccountID, cancellationToken);

            var data = await this.extractDataV3(res, user.AccountID, user.ID) as JSONObject;
            // Returns null when there is no payload or when the job field is missing.
            return data?.GetString(fA());
        }

        /// <summary>
        /// Asynchronously retrieves the response to a reader command for the specified user, command, and reader, with
        /// filtering of result codes.
        /// </summary>
        /// <param name="user">The user on whose behalf the command is issued.</param>
        /// <param name="command">The command string to be executed by the reader.</param>
        /// <param name="data">The data payload to be sent with the command.</param>
        /// <param name="reader">The reader to which the command is directed.</param>
        /// <param name="ignoreCodes">A list of result codes that, if encountered in the reader's response, should be ignored.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task representing the asynchronous operation. The task result contains a ReaderCommandResponse object with
        /// the reader's response to the command.</returns>
        public async Task<ReaderCommandResponse> UploadResponse(User user, string command, string data, Reader reader, List<string> ignoreCodes, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = buildURL(user.AccountID, user.ID, cq());

            // Ignored codes are joined with ';', e.g. ["A1", "B2"] becomes "A1;B2". An empty list
            // sends an empty string, and ignoreCodes must not be null, because ToArray is called
            // on it.
            var res = await postJson(uS, new JSONObject().Put(fz(), command).Put(ee(), data).Put(gw(), reader.BLEMacAddress).Put(Fz(),reader.Serial).Put(KEY_IGNORE_RESULT_CODES,  String.Join(";", ignoreCodes.ToArray())), () => getHeaderToken(user.AccountID, user.ID, ec(), r()), reader.CardSystemID, user.AccountID, cancellationToken);

            var jsonRes = await this.extractDataV3(res, user.AccountID, user.ID) as JSONObject;

            ReaderCommandResponse result = new ReaderCommandResponse();
            result.ResultCode = ConfigResultCode.Timeout;
            // Same mapping as the other command calls: no payload means RESULT_USER_CANCELED,
            // otherwise the server response is parsed.
            if (jsonRes == null) {
                result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Cancel;
            } else {
                result = new ReaderCommandResponse(jsonRes);
            }


            return result;
        }

        /// <summary>
        /// Asynchronously reads the serial number from the specified reader device.
        /// </summary>
        /// <param name="user">The user requesting the reader information.</param>
        /// <param name="reader">The reader whose information is to be read.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the serial number of the reader,
        /// or 0 if the information could not be retrieved.</returns>
        public async Task<long> ReadPelririoInfo(User user, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            // The reader is identified only by hardware type, BLE MAC and device ID, all placed in
            // the formatted path.
            string uS = string.Format(GetString760(), reader.HardwareType, reader.BLEMacAddress, reader.DeviceId);

            long readerSerialNumber = 0;

            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);

            var jsonRes = await this.extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;

            // A payload without the serial field gives 0, the same as no payload at all.
            if (jsonRes != null && jsonRes.Has(GetString761())) {
                readerSerialNumber = jsonRes.GetLong(GetString761(), 0);
            }

            return readerSerialNumber;
        }

        /// <summary>
        /// Checks a command's data before it is sent; configType is accepted but not sent.
        /// </summary>
        public async Task<ReaderCommandCheckResponse> ValidateConfigCommand(User user, List<string> datas, Reader reader, long cardSystemID, int configType, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = buildURL(user.AccountID, user.ID, cs());
            var result = new ReaderCommandCheckResponse();

            // Unlike UploadCommand, no command string is sent; only the data list and device ID.
            var res = await postJson(uS, new JSONObject().Put(dO(),datas.ToArray()).Put(gW(), reader.DeviceId), () => getHeaderToken(user.AccountID, user.ID, ec(), r()), cardSystemID, user.AccountID, cancellationToken);

            var jsonRes = await this.extractDataV3(res, user.AccountID, user.ID) as JSONObject;

            // A parsed payload decides success; otherwise the result is marked as a failure with
            // READER_RESULT_TYPE_FAILURE.
            if (jsonRes != null)
                result.Parse(jsonRes);
            else {
                result.CommandSuccessful = false;
                result.ResultType = ReaderCommandCheckResponse.READER_RESULT_TYPE_FAILURE;
            }

            return result;
        }

        /// <summary>
        /// Asynchronously performs an authentication operation for the specified user and command using a DESFire
        /// reader configuration.
        /// </summary>
        /// <param name="user">The user to authenticate.</param>
        /// <param name="command">The command string to be processed by the DESFire reader.</param>
        /// <param name="data">The data payload to include with the authentication command.</param>
        /// <param name="reader">The reader to use for the authentication operation.</param>
        /// <param name="cardSystemID">The unique identifier of the card system associated with the reader.</param>
        /// <param name="configType">The configuration type of the command.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous authentication operation. The task result contains a ReaderCommandResponse
        /// with the outcome of the authentication command.</returns>
        public async Task<ReaderCommandResponse> DesfireAuth(User user, string command, IList<string> data, Reader reader, long cardSystemID, int configType, CancellationToken cancellationToken = default(CancellationToken)) {
           var uS = buildURL(user.AccountID, user.ID, ct());

            // configType is accepted but not placed in the request.
            var res = await postJson(uS, new JSONObject().Put(fz(), command).Put(dO(),data.ToArray()).Put(gW(), reader.DeviceId), () => getHeaderToken(user.AccountID, user.ID, ec(), r()), cardSystemID, user.AccountID, cancellationToken);

            ReaderCommandResponse result = new ReaderCommandResponse();
            result.ResultCode = ConfigResultCode.Timeout;
            var jsonRes = await extractDataV3(res, user.AccountID, user.ID) as JSONObject;
            if (jsonRes == null) {
                result = new ReaderCommandResponse();
                result.ResultCode = ConfigResultCode.Cancel;
            } else {
                result = new ReaderCommandResponse(jsonRes);
            }

            return result;
        }

         /// <summary>
         /// Fetches all Wi-Fi profiles available to the specified user asynchronously, page by page.
         /// </summary>
         /// <param name="user">The user whose Wi-Fi profiles are to be retrieved.</param>
         /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
         /// <returns>A task that represents the asynchronous operation. The task result contains a list of Wi-Fi profiles
         /// available to the user.</returns>
        public async Task<IList<WifiProfileModel>> FetchWifiProfiles(User user, CancellationToken cancellationToken = default(CancellationToken)) {
            // The defaults of the page method are replaced by dz() and GetString930() for order
            // and ordering field; a limit of -1 is passed on every page.
            var wifiProfiles = await FetchAllPagesAsync<WifiProfileModel>((i) => FetchWifiProfilesPageAsync(user, i, -1, dz(), GetString930(), cancellationToken));
            return wifiProfiles;
        }

        /// <summary>
        /// Fetches one page of Wi-Fi profiles for the specified user, using paging and sorting options.
        /// </summary>
        /// <param name="user">The user whose Wi-Fi profiles are to be retrieved.</param>
        /// <param name="startIndex">The zero-based index of the first Wi-Fi profile to retrieve.</param>
        /// <param name="limit">The maximum number of Wi-Fi profiles to return.</param>
        /// <param name="order">The sort order for the results.</param>
        /// <param name="orderBy">The field name by which to sort the profiles. If null, no explicit ordering is applied.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the Wi-Fi profiles of the page.</returns>
        private async Task<List<WifiProfileModel>> FetchWifiProfilesPageAsync(User user, int startIndex = 0, int limit = -1, string order = "DESC", string orderBy = "WIFI_PROFILE_NAME", CancellationToken cancellationToken = default(CancellationToken)) {
            var wifiProfiles = new List<WifiProfileModel>();
            // The query has the form
            // <path><fK()><fk()>start<fL()><fl()>limit<fL()><fM()>order<fL()><fm()>orderBy. E.g.
            // start 0 and limit 50 give the start and limit values 0 and 50 in that order.
            var sb = new StringBuilder(GetString764()).Append(fK());
            sb.Append(fk()).Append(startIndex).Append(fL());
            sb.Append(fl()).Append(limit).Append(fL());
            sb.Append(fM()).Append(order).Append(fL());
            // With a null orderBy, the query ends on the separator that follows the order value.
            if (orderBy != null) {
                sb.Append(fm()).Append(orderBy);
            }

            string uS = sb.ToString();

            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            var obj = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            if (obj != null) {
                // A null payload gives an empty list, never null.
                return genericParse<WifiProfileModel>(obj);
            }

            return wifiProfiles;
        }

        /// <summary>
        /// Fetches a list of Wi-Fi profiles for the specified user asynchronously, using the given paging and
        /// filtering query.
        /// </summary>
        /// <param name="user">The user for whom to fetch Wi-Fi profiles.</param>
        /// <param name="filterPaging">The query appended to the request, holding paging, sorting and filter values.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of Wi-Fi profiles
        /// matching the specified criteria.</returns>
        public async Task<IList<WifiProfileModel>> FetchWifiProfilesPaging(User user, string filterPaging,  CancellationToken cancellationToken) {
            // filterPaging is appended unchanged, so the caller must supply the complete query
            // with its own separators.
            var builder = new StringBuilder(GetString764()).Append(fK());
            builder.Append(filterPaging);
            var uS = builder.ToString();


            var wifiProfiles = new List<WifiProfileModel>();
            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            var obj = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            if (obj != null) {
                wifiProfiles = genericParse<WifiProfileModel>(obj);
            }

            return wifiProfiles;
        }

        /// <summary>
        /// Asynchronously retrieves the WiFi profile for the specified user and profile key.
        /// </summary>
        /// <remarks>If the server returns no data for the requested profile key, the method
        /// returns null.</remarks>
        /// <param name="user">The user for whom the WiFi profile is requested.</param>
        /// <param name="wifiProfileKey">The unique key identifying the WiFi profile to retrieve.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the WiFi profile if found;
        /// otherwise, null.</returns>
        public async Task<WifiProfileModel> FetchWifiProfileByKey(User user,  long wifiProfileKey, CancellationToken cancellationToken) {
            var uS = string.Format(GetString765(), wifiProfileKey);

            WifiProfileModel wifiProfileModel = null;
            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            // The last flag passed to extractDataV3 is false here, while the other Wi-Fi and
            // sensor reads pass true.
            var obj = await extractDataV3(res, user.AccountID, user.ID, false) as JSONObject;
            if (obj != null) {
                wifiProfileModel = new WifiProfileModel(obj);
            }

            return wifiProfileModel;
        }

        /// <summary>
        /// Asynchronously uploads an enterprise certificate using the specified user credentials and reader.
        /// </summary>
        /// <param name="user">The user requesting the operation.</param>
        /// <param name="reader">The reader containing the certificate data and Wi-Fi settings to be uploaded.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result is true if the enterprise certificate was
        /// uploaded successfully; otherwise, false.</returns>
        public async Task<bool> UploadEnterpriseCert(User user, Reader reader, CancellationToken cancellationToken = default(CancellationToken)) {
            string uS = GetString766();
            JSONObject body = new JSONObject();
            // Each certificate is sent only when non-empty, so a reader with neither sends no
            // certificate fields.
            if (!string.IsNullOrEmpty(reader.ClientCertString)) {
                body.Put(GetString767(), reader.ClientCertString);
            }

            if (!string.IsNullOrEmpty(reader.RootCertString)) {
                body.Put(GetString768(), reader.RootCertString);
            }

            body.Put(dW(), reader.ID);
            // The Wi-Fi type is sent as the WifiType enum name; a value outside the enum is sent
            // as its number in text.
            body.Put(GetString769(), ((WifiType)reader.WifiType).ToString());
            if (reader.WifiType == (int)WifiType.WPA2_ENTERPRISE) {
                // Only EnterpriseWifiMode 2 selects GetString771(); any other value, including 0,
                // selects GetString770().
                var mode = reader.EnterpriseWifiMode == 2 ? GetString771() : GetString770();
                body.Put(GetString772(), mode);
            }

            body.Put(GetString773(), reader.WifiName);

            var res = await postJson(uS, body, () => getHeaderToken(user.AccountID, user.ID, ec(), FY()), ApiServerVersion.ApiV2, 0L, cancellationToken);
            var result = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;

            // Success means only that a payload came back; its content is not checked.
            return result != null;
        }

        /// <summary>
        /// Asynchronously retrieves a list of sensor profiles for the specified user that match the given paging and
        /// filtering query.
        /// </summary>
        /// <param name="user">The user whose sensor profiles are to be retrieved.</param>
        /// <param name="filterBuilder">The query appended to the request, holding paging, sorting and filter values.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of sensor profiles
        /// matching the specified paging and filter criteria.</returns>
        public async Task<IList<SensorProfile>> FetchSensorProfilesPaging(User user, string filterBuilder, CancellationToken cancellationToken = default(CancellationToken)) {
            var sensorProfiles = await QuerySensorProfilesAsync(user, filterBuilder, cancellationToken);
            return sensorProfiles;
        }

        /// <summary>
        /// Asynchronously retrieves a list of sensor profiles for the specified user using the provided query.
        /// </summary>
        /// <param name="user">The user whose sensor profiles are to be retrieved.</param>
        /// <param name="filter">The query appended to the request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of sensor profiles
        /// matching the specified query.</returns>
        private async Task<List<SensorProfile>> QuerySensorProfilesAsync(User user, string filter, CancellationToken cancellationToken = default(CancellationToken)) {
            var sensorProfiles = new List<SensorProfile>();
            var sb = new StringBuilder(GetString774()).Append(fK());

            // The filter is appended unchanged after fK(); the caller supplies separators and
            // values.
            sb.Append(filter);

            string uS = sb.ToString();

            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            var obj = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            if (obj != null) {
                sensorProfiles = genericParse<SensorProfile>(obj);
            }

 
            return sensorProfiles;
        }

        /// <summary>
        /// Fetches all sensor profiles for the specified user, page by page.
        /// </summary>
        /// <param name="user">The user for whom the sensor profiles are to be retrieved.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of sensor profiles for
        /// the specified user.</returns>
        public async Task<IList<SensorProfile>> FetchSensorProfiles(User user,CancellationToken cancellationToken = default(CancellationToken)) {
            // Every page asks for 50 profiles, ordered by dX() on the GetString931() field.
            var sensorProfiles = await FetchAllPagesAsync<SensorProfile>((i) => FetchSensorProfilesPageAsync(user, i, 50, dX(), GetString931(), cancellationToken));

            return sensorProfiles;
        }

       /// <summary>
       /// Fetches one page of sensor profiles for the specified user, using paging and sorting options.
       /// </summary>
       /// <param name="user">The user whose sensor profiles are to be retrieved.</param>
       /// <param name="startIndex">The zero-based index of the first sensor profile to retrieve.</param>
       /// <param name="limit">The maximum number of sensor profiles to return.</param>
       /// <param name="order">The sort order for the results.</param>
       /// <param name="orderBy">The field name by which to sort the sensor profiles. If null, no explicit ordering is applied.</param>
       /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
       /// <returns>A task that represents the asynchronous operation. The task result contains a list of sensor profiles
       /// matching the specified criteria.</returns>
       private async Task<List<SensorProfile>> FetchSensorProfilesPageAsync(User user, int startIndex = 0, int limit = 50, string order = "ASC", string orderBy = "SENSOR_PROFILE_NAME", CancellationToken cancellationToken = default(CancellationToken)) {
        
            // The same query layout as the Wi-Fi page method, e.g. start 100 and limit 50 request
            // records 100 to 149.
            var sb = new StringBuilder(GetString775()).Append(fK());
            sb.Append(fk()).Append(startIndex).Append(fL());
            sb.Append(fl()).Append(limit).Append(fL());
            sb.Append(fM()).Append(order).Append(fL());
            if (orderBy != null) {
                sb.Append(fm()).Append(orderBy);
            }

            var sensorProfiles = new List<SensorProfile>();

            string uS = sb.ToString();

            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            var obj = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            if (obj != null) {
                // A null payload gives an empty list, never null.
                sensorProfiles = genericParse<SensorProfile>(obj);
            }

            return sensorProfiles;
        }

        /// <summary>
        /// Asynchronously retrieves the sensor profile for the specified user and profile key.
        /// </summary>
        /// <remarks>If the server returns no data for the profile key, the method returns null.</remarks>
        /// <param name="user">The user for whom to retrieve the sensor profile.</param>
        /// <param name="sensorProfileKey">The unique key identifying the sensor profile to retrieve.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the sensor profile if found;
        /// otherwise, null.</returns>
        public async Task<SensorProfile> GetSensorProfileByKey(User user,  long sensorProfileKey, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = string.Format(GetString776(), sensorProfileKey);

            SensorProfile sensorProfile = null;
            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            var obj = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            if (obj != null) {
                sensorProfile = new SensorProfile(obj);
            }

            return sensorProfile;
        }

        /// <summary>
        /// Asynchronously retrieves a list of sensor templates for the specified user, with support for pagination and
        /// ordering.
        /// </summary>
        /// <param name="user">The user for whom to retrieve sensor templates.</param>
        /// <param name="start">The zero-based index of the first sensor template to retrieve. Used for pagination.</param>
        /// <param name="limit">The maximum number of sensor templates to return. Used for pagination.</param>
        /// <param name="order">The sort order for the results, typically 'ASC' for ascending or 'DESC' for descending.</param>
        /// <param name="orderBy">The field by which to sort the results. If null, no explicit ordering is applied.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of sensor templates for
        /// the specified user, matching the provided pagination and ordering criteria.</returns>
        public async Task<IList<SensorTemplate>> FetchSensorTemplates(User user, int start = 0, int limit = 500, string order = "ASC", string orderBy = "NAME", CancellationToken cancellationToken = default(CancellationToken)) {
            var sb = new StringBuilder(GetString777()).Append(fK());
            sb.Append(fk()).Append(start).Append(fL());
            sb.Append(fl()).Append(limit).Append(fL());
            sb.Append(fM()).Append(order).Append(fL());
            // A null orderBy leaves a trailing separator after the order value.
            if (orderBy != null) {
                sb.Append(fm()).Append(orderBy);
            }

            IList<SensorTemplate> sensorTemplates = new List<SensorTemplate>();

            string uS = sb.ToString();

            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            var obj = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            if (obj != null) {
                // A null payload gives an empty list, never null.
                sensorTemplates = genericParse<SensorTemplate>(obj);
            }

            return sensorTemplates;
        }

        /// <summary>
        /// Asynchronously generates a new device number for the specified user and card system.
        /// </summary>
        /// <param name="user">The user for whom the device number is being generated.</param>
        /// <param name="cardSystemKey">The key identifying the card system in which the device number will be created.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the generated device number as a
        /// long integer. Returns -1 if no device number was returned.</returns>
        public async Task<long> GenerateDeviceNumber(User user, long cardSystemKey, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = GetString778();
            // The account ID is passed to postJson after the server version, not in the body.
            var res = await postJson(uS, new JSONObject().Put(Ej(), cardSystemKey), () => getHeaderToken(user.AccountID, user.ID, ec(), FY()), ApiServerVersion.ApiV2, user.AccountID, cancellationToken);
            var jsonRes = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            // A present but unreadable device number gives 0 through GetLong's fallback, and only
            // a missing field gives -1.
            if (jsonRes != null && jsonRes.Has(GetString746())) {
                return jsonRes.GetLong(GetString746(), 0);
            }

            return -1;
        }

        /// <summary>
        /// Sends configuration values of the reader named by its major and minor, the key of its
        /// card system and its identifier, such as its response mode under Reader.CONFIG_MODE; each
        /// value goes as its config key and its text. True when the server answered with data.
        /// </summary>
        public async Task<bool> SetReaderConfiguration(User user, string major, string minor, long cardSystemKey, IList<KeyValuePair<int, string>> configs, string identifier, CancellationToken cancellationToken = default(CancellationToken)) {
            var configList = new JSONArray();
            foreach (var config in configs) {
                configList.Put(new JSONObject().Put(CONFIG_KEY, config.Key).Put(CONFIG_VALUE, config.Value));
            }
            var body = new JSONObject().Put(MAJOR, major).Put(MINOR, minor).Put(CARD_SYSTEM_KEY, cardSystemKey).Put(CONFIGS, configList).Put(IDENTIFIER, identifier);

            var res = await postJson(READERS + CONFIGURATION_PATH, body, () => getHeaderToken(user.AccountID, user.ID, ec(), FY()), ApiServerVersion.ApiV2, 0L, cancellationToken);
            var result = await extractDataV3(res, user.AccountID, user.ID, true);

            return result != null;
        }

        /// <summary>
        /// Asynchronously retrieves the sensor profile applied to the sensor with the given serial;
        /// null when the server returns none.
        /// </summary>
        public async Task<SensorProfile> FetchAppliedProfileForSensor(User user, string sensorSerial, CancellationToken cancellationToken = default(CancellationToken)) {
            var uS = READERS + "/" + sensorSerial + APPLIED_PROFILE_PATH;

            SensorProfile sensorProfile = null;
            var res = await getJson(uS, () => getHeaderToken(user.AccountID, user.ID, ec(), FX()), 0, ApiServerVersion.ApiV2, cancellationToken);
            var obj = await extractDataV3(res, user.AccountID, user.ID, true) as JSONObject;
            if (obj != null) {
                sensorProfile = new SensorProfile(obj);
            }

            return sensorProfile;
        }

        private const string CONFIGURATION_PATH = "/configuration";
        private const string APPLIED_PROFILE_PATH = "/applied-profile";
        private const string MAJOR = "MAJOR";
        private const string MINOR = "MINOR";
        private const string CARD_SYSTEM_KEY = "CARD_SYSTEM_KEY";
        private const string CONFIGS = "CONFIGS";
        private const string CONFIG_KEY = "KEY";
        private const string CONFIG_VALUE = "VALUE";
        private const string IDENTIFIER = "IDENTIFIER";

        #endregion
    }
}
