/*
 * Wraps portal calls about building systems: setting a license agreement's status, fetching the
 * agreement for a building access, reading a system's iBeacon identifier and listing activated
 * systems. Each single request builds a JSON body or URL, supplies a header token through a
 * delegate, sends it with postJson or getJson, and unwraps the reply with extractData. The list
 * methods go through fillDefaultFilter and doList instead.
 */
using Accounts;
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.JSON;

namespace App.Auth
{
    public class BuildingSystemClient : ApiResource<BuildingSystem>
    {
        protected const string SystemResource = "system";
        private const string URL_APPROVE_LICENSE_AGGREMENT = "approve-license-agreement";
        private const string URL_SYSTEM_HTML = "system?operation=html";

        public BuildingSystemClient(PortalClient endPoint) : base(endPoint) { }

        /// <summary>
        /// Both overloads keep the base URL but swap the system JSON name for the building-system
        /// path.
        /// </summary>
        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(ClassNameConstants.systemJsonName, ClassNameConstants.buildingSystemURLPath);
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(ClassNameConstants.systemJsonName, ClassNameConstants.buildingSystemURLPath);
        }

        /// <summary>
        /// Returns true only when extractData yields an object carrying the success key; a null
        /// extraction or a reply without that key gives false. The header token is built inside a
        /// lambda, so it is created only if postJson invokes the delegate.
        /// </summary>
        public async Task<bool> UpdateLicenseStatus(long accountID, long userID, long licenseKey, LicenseStatus status, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            Func<ItemInfo> headerTokenDelegate = () => getHeaderToken(accountID, userID, ClassNameConstants.PUT, ClassNameConstants.URL_BASE,
                null);
            JSONObject jsonData = new JSONObject();
            jsonData.Put(ClassNameConstants.BUILDING_LICENSE_AGREEMENT_ID, licenseKey);
            // The enum's name, not its numeric value, is sent as the accept-terms value.
            jsonData.Put(ClassNameConstants.ACCEPT_TERMS, status.ToString());
            var jsonResponse = await postJson(URL_APPROVE_LICENSE_AGGREMENT, jsonData, headerTokenDelegate, accountID, cancellationToken);
            var jsonObject = await extractData(jsonResponse, accountID, userID);
            return jsonObject != null && jsonObject.Has(ClassNameConstants.SUCCESS_RESPONSE);
        }

        /// <summary>
        /// Posts the building access key to the license-agreement path and parses the extracted
        /// object into a new LicenseAgreement. When extractData returns null, the method returns
        /// null rather than an empty agreement.
        /// </summary>
        public async Task<LicenseAgreement> RetrieveLicenseAgreementForBuildingAccess(long accountID, long userID, long buildingAccessKey, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            Func<ItemInfo> headerTokenDelegate = () => getHeaderToken(accountID, userID, ClassNameConstants.POST, ClassNameConstants.URL_BASE,
               null);
            generateEmptyPassword();

            JSONObject jsonData = new JSONObject();
            jsonData.Put(BuildingAccessesServices.ACCESS_KEY, buildingAccessKey);

            var jsonResponse = await postJson(ClassNameConstants.licenseAgreementRetrievePath, jsonData, headerTokenDelegate, accountID, cancellationToken);
            var jsonObject = await extractData(jsonResponse, accountID, userID);

            if (jsonObject != null)
            {
                LicenseAgreement obj = new LicenseAgreement();
                obj.Parse(jsonObject);
                return obj;
            }
            else return null;
        }

        /// <summary>
        /// An accountID of -1 returns an empty string without any request. Otherwise the URL is
        /// urlGet for the system plus a query string selecting the iBeacon type. The token is
        /// awaited up front, and the delegate returns it unchanged. The result stays empty when no
        /// data comes back or the key is absent.
        /// </summary>
        public async Task<string> GetiBeaconID(long accountID, long userID, long buildingSystemId)
        {
            string beaconID = string.Empty;

            if (accountID == -1)
                return beaconID;

            string URL_IBEICONT_ID = ClassNameConstants.IBEACON_LICENSE_KEY;

            string url = string.Concat(urlGet(accountID, userID, buildingSystemId), ClassNameConstants.QUESTION_MARK + ClassNameConstants.TYPE_EQUAL_IBEACON);

            var superToken = await getToken(accountID, userID, ClassNameConstants.GET, url);

            Func<ItemInfo> delegateMethod = () => superToken;

            var jsonResponse = await getJson(url, delegateMethod, accountID);
            var jsonObject = await extractData(jsonResponse, accountID, userID);

            if (jsonObject != null && jsonObject.Has(URL_IBEICONT_ID))
            {
                beaconID = jsonObject.GetString(URL_IBEICONT_ID);
            }
            return beaconID;
        }

        /// <summary>
        /// Filters on the activation field with an equality operator and the values 0 and 500,
        /// scoped to the given company.
        /// </summary>
        public async Task<IList<BuildingSystem>> List(long accountID, long userID, long companyId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            JSONObject json = new JSONObject();
            json.Put(ClassNameConstants.COMPANY_ID_KEY, companyId);

            return await doList(accountID, userID, fillDefaultFilter(json, ClassNameConstants.IS_ACTIVATED, ClassNameConstants.VALUE_EQUAL, 0, 500),
                cancellationToken);
        }

        /// <summary>
        /// Uses the same filter as List, but the body also carries an endpoint entry set to the
        /// others URL value.
        /// </summary>
        public async Task<IList<BuildingSystem>> ListByAnotherCompany(long accountID, long userID, long companyId)
        {
            JSONObject json = new JSONObject();
            json.Put(ClassNameConstants.COMPANY_ID_KEY, companyId);
            json.Put(ClassNameConstants.ENDPOINT_KEY, ClassNameConstants.URL_OTHERS);

            return await doList(accountID, userID, fillDefaultFilter(json, ClassNameConstants.IS_ACTIVATED, ClassNameConstants.VALUE_EQUAL, 0, 500));
        }
    }
}
