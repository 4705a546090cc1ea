/*
 * Sends license-status requests to a portal through the ApiResource base. Each request posts a
 * JSON body holding the license key and a header token built from the account and user IDs. The
 * reply is unwrapped with getData and then checked for one field. Both buildURL overrides swap one
 * StringTable string for another in the base URL.
 */
using com.cyrodor.Access.Models;
using System.Threading.Tasks;
using System;
using Cyteno.Core.JSON;
using Accounts;
using Resources;

namespace App.Auth
{
    public class LicenseClient : ApiResource<LicenseAgreement>
    {
        private const string LICENSE_AGREEMENT_ENDPOINT = "license-agreement";
        public LicenseClient(PortalClient endPoint) : base(endPoint) { }

        protected override string buildURL(long accountID, string template) { return base.buildURL(accountID, template).Replace(StringTable.dV(), StringTable.EZ()); }
        protected override string buildURL(long accountID, long userID, string template) { return base.buildURL(accountID, userID, template).Replace(StringTable.dV(), StringTable.EZ()); }

        public async Task<bool> UpdateLicenseStatus(long accountID, long userID, long licenseKey, LicenseStatus status)
        {
            string str = StringTable.gG();
            JSONObject jSONObject = new JSONObject();
            jSONObject.Put(StringTable.fq(), licenseKey);
            jSONObject.Put(StringTable.Ew(), status.ToString());
            // The header token is passed as a lambda, so postJson builds it only when it needs it;
            // the default CancellationToken means this call can't be cancelled.
            JSONObject root = await postJson(str, jSONObject, () => getHeaderToken(accountID, userID, StringTable.EZ(), StringTable.FY(), null), accountID, default(System.Threading.CancellationToken)).ConfigureAwait(continueOnCapturedContext: false);
            root = getData(root);
            // Success means only that the field is present, whatever its value; a null result from
            // getData gives false.
            return root != null && root.Has(StringTable.fr());
        }

        public async Task<LicenseStatus> GetLicenseStatus(long accountID, long userID, long licenseKey)
        {
            string str = StringTable.gG();
            JSONObject jSONObject = new JSONObject();
            jSONObject.Put(StringTable.fq(), licenseKey);
            JSONObject root = await postJson(str, jSONObject, () => getHeaderToken(accountID, userID, StringTable.EZ(), StringTable.FY(), null), accountID, default(System.Threading.CancellationToken)).ConfigureAwait(continueOnCapturedContext: false);
            root = getData(root);
            // Missing data or a missing status field gives UNKNOW; a value that names no
            // LicenseStatus member makes Enum.Parse throw.
            return root != null && root.Has(StringTable.Ew()) ? (LicenseStatus)Enum.Parse(typeof(LicenseStatus), root.GetString(StringTable.Ew())) : LicenseStatus.UNKNOW;
        }
    }
}
