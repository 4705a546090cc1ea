/*
 * Reads company and tag data for an account and requests two-factor one-time passwords, built on
 * ApiResource. The buildURL overrides point base URLs at the StringTable.Ev() segment.
 * ListByAccount merges a main company list with an optional universal list. The tag,
 * universal-info and OTP methods follow one sequence: fetch a token, wrap it in a header builder,
 * call getJson or postJson, then unwrap the result with extractDataV3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using Resources;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using Models = com.cyrodor.Access.Models;

namespace App.Auth
{
    public class CompanyService : ApiResource<Models.Company>
    {
        protected const string CompanyPath = "company";
        private const string AccountPath = "account";
        private const string OtpPath = "v3/organization/otp";

        /**
   * Constructor for EndPoint
   * @param endPoint An EndPoint object
   */
        public CompanyService(PortalClient endPoint) : base(endPoint)
        {
        }

        /**
         * Make url to access network
         * @param accountID The account id which is logged
         * @param template The template for url
         * @return
         */
        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(StringTable.dV(), StringTable.Ev());
        }

        /**
         * Make url to access network
         * @param accountID The account id which is logged
         * @param userID The user id who is logged
         * @param template The template for url
         * @return
         */
        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringTable.dV(), StringTable.Ev());
        }

        protected Task<IList<Models.Company>> doListByAccount(string url, long accountId, JSONObject filter, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Calls base.buildURL instead of this class's override, so the dV() text becomes the
            // given url segment rather than Ev(); the list then comes from patch with the filter
            // and a 0 argument.
            string folder = base.buildURL(accountId, urlAccountTemplate()).Replace(StringTable.dV(), url);
            return this.patch(accountId, folder, filter, 0, cancellationToken);
        }

        public virtual async Task<IList<Models.Company>> ListByAccount(long accountId, CancellationToken cancellationToken = default(CancellationToken), bool includeUniversal = false)
        {
            var companies = new List<Models.Company>();

            // includeUniversal is sent with both requests under the GM() key; a null or empty
            // first result adds nothing.
            IList<Models.Company> temp = await doListByAccount(StringTable.Gl(), accountId, new JSONObject().Put(StringTable.GM(), includeUniversal), cancellationToken);

            if (temp != null && temp.Count() > 0)
            {
                companies = companies.Concat(temp).ToList();
            }

            IList<Models.Company> universalCompany = null;
            // Only UnsupportApiException is caught here, which leaves just the first list; any
            // other error from either request reaches the caller.
            try
            {
                universalCompany = await doListByAccount(StringTable.Gm(), accountId, new JSONObject().Put(StringTable.GN(), StringTable.Gn()).Put(StringTable.GM(), includeUniversal), cancellationToken);
            }
            catch (UnsupportApiException)
            {
                Log.Debug(StringTable.GO(), StringTable.Go());
            }

            // The lifted comparison is false when universalCompany is null, so a rejected second
            // call adds nothing and first-request results always come first.
            if(universalCompany?.Count() > 0){
                companies = companies.Concat(universalCompany).ToList();
            }

            return companies;
        }

        protected Task<IList<Models.Company>> ListByName(long accountID, long userID, string name)
        {
            JSONObject sort = new JSONObject();
            sort.Put(StringTable.Eb(), name);
            return doList(accountID, userID, sort);
        }

        public async Task<IList<Models.Tag>> GetAllUserTag(long accountId, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var url = StringTable.GP();
            var token = await getToken(accountId, userId, StringTable.FX(), url);
            // The lambda returns the token fetched above, so each header built during getJson
            // reuses it instead of requesting a new one.
            var headerTokenBuilder = new Func<ItemInfo>(() => token);

            var json = await getJson(url, headerTokenBuilder, accountId, cancellationToken);
            
            var data = await extractDataV3(json, accountId, userId, true);
            
            // The unwrapped data must be a JSONObject with an array under Ek(); each element
            // becomes a new Tag in array order, so an empty array gives an empty list.
            var tagArray = (data as JSONObject).GetJSONArray(StringTable.Ek());
            var length = tagArray.Length();
            IList<Models.Tag> tags = new List<Models.Tag>();
            for (int i = 0; i < length; i++)
            {
                Models.Tag tag = new Models.Tag();
                tag.Parse(tagArray.GetJSONObject(i));
                tags.Add(tag);
            }

            return tags;
        }

        public async Task<Models.UniversalInformation> FetchUniversalOrgInfo(long accountId, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var url = StringTable.Gp();
            var token = await getToken(accountId, userId, StringTable.FX(), url);
            var headerTokenBuilder = new Func<ItemInfo>(() => token);

            JSONObject root = await getJson(url, headerTokenBuilder, accountId, cancellationToken);

            var data = await extractDataV3(root, accountId, userId, true) as JSONObject;
            Models.UniversalInformation res = new Models.UniversalInformation();
            res.Parse(data);
            return res;
        }

        public async Task<bool> requestOtpFor2FA(long accountId, IList<long> organizationIds, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The token is requested with user id 0 and the Ey() and Fc() values, so no logged
            // user is involved.
            var token = await getToken(accountId, 0, StringTable.Ey(), StringTable.Fc());
            var headerTokenBuilder = new Func<ItemInfo>(() => token);

            var url = StringTable.Fa();

            JSONObject request = new JSONObject();
            // The body carries the organization ids under Fd() and the Fa() string under Fe(); url
            // is sent as data, while the request path is FR().
            request.Put(StringTable.Fd(), organizationIds);
            request.Put(StringTable.Fe(), url);

            // ConfigureAwait(true) resumes on the captured context after the post.
            var json = await this.postJson(StringTable.FR(),request, headerTokenBuilder, accountId).ConfigureAwait(true);
            var data = await extractDataV3(json, accountId, -1);
            // Any non-null unwrapped data counts as success; extractDataV3 receives -1 as the user
            // id here.
            if(data != null) {
                return true;
            }
            return false;
        }
    }
}
