/*
 * Lists and deletes certificate records through the ApiResource base class. Both buildURL
 * overrides let the base build the URL and then swap the StringTable.dV() text for the
 * StringTable.ET() segment. The two List overloads gather their filters into one JSONObject that
 * goes to doList. Delete sends a JSON body with putJson and turns any failure into false.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace App.Auth
{
    public class CertificateService : ApiResource<Certificate>
    {
        protected const string CertificatesPath = "certificates";

        /**
    * Constructor for EndPoint
    * @param endPoint An EndPoint object
    */
        public CertificateService(PortalClient endPoint) : base(endPoint)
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
            return base.buildURL(accountID, template).Replace(StringTable.dV(), StringTable.ET());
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
            return base.buildURL(accountID, userID, template).Replace(StringTable.dV(), StringTable.ET());
        }

        /// <summary>
        /// The default baID of -1 and the empty pass strings are still written into the filter, so
        /// all five keys are always sent; no user id key is added here.
        /// </summary>
        public Task<IList<Certificate>> List(long accountID, long userID, long baID = -1, string aPass = "", string cPass = "", string ePass = "", string sPass = ""){
            JSONObject sort = new JSONObject();
            sort.Put(StringTable.dy(), baID);
            sort.Put(StringTable.Et(), aPass);
            sort.Put(StringTable.EU(), cPass);
            sort.Put(StringTable.Eu(), ePass);
            sort.Put(StringTable.EV(), sPass);
            return doList(accountID, userID, sort);
        }

        /// <summary>
        /// Builds the same filter as the shorter overload and adds the target user under
        /// StringTable.Ea(), which defaults to 0, while the logged ids go to doList.
        /// </summary>
        public Task<IList<Certificate>> List(long loggedAccountID, long loggedUserID, long userID = 0, long baID = -1 , string aPass = "", string cPass = "", string ePass = "", string sPass = "")
        {
            JSONObject sort = new JSONObject();
            sort.Put(StringTable.dy(), baID);
            sort.Put(StringTable.Ea(), userID);
            sort.Put(StringTable.Et(), aPass);
            sort.Put(StringTable.EU(), cPass);
            sort.Put(StringTable.Eu(), ePass);
            sort.Put(StringTable.EV(), sPass);
            return doList(loggedAccountID, loggedUserID, sort);
        }
        public async Task<bool> Delete(long loggedAccountID, long loggedUserID, long certificateId = 0, long baID = -1, string certificateType = "", CancellationToken cancellationToken = default(CancellationToken))
        {
            try{
                JSONObject data = new JSONObject();
                data.Put(StringTable.dy(),baID);
                data.Put(StringTable.GK(), certificateId);
                data.Put(StringTable.Eo(), certificateType);
                // The header builder is a lambda, so getHeaderToken runs only when putJson invokes
                // it, for the ET() segment of the logged account and user.
                var r = await putJson(StringTable.Gk(), data, () => getHeaderToken(loggedAccountID, loggedUserID, StringTable.ET(), StringTable.r(), null), loggedAccountID, cancellationToken);
                r = getData(r);
                // Success means the unwrapped response holds the same key the request used for the
                // certificate id; a null response gives false.
                return r != null && r.Has(StringTable.GK());
            }
            catch (Exception e)
            {
                // Any exception, including a cancellation through cancellationToken, is logged at
                // debug level and ends in the false below rather than propagating.
                Log.Debug(StringTable.GL() + e.Message, e.StackTrace);
            }
            return false;
        }
    }
}
