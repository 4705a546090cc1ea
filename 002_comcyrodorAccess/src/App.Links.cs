using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The sign-ins the deep links hand on to (AccessApp's ProcessDeepLinkData; missing from the
    /// first commit, written from that caller): the account a reset-credential link holds, and the
    /// activation PIN an activation link holds.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Signs in to the target companies with the account the link's data holds (LoginFromJson
        /// with the companies; Login registers no account).
        /// </summary>
        public async Task<User> LoginFromLink(JSONObject json, IList<long> targetCompanies)
        {
            return await Login(await CreateAccount(json), targetCompanies);
        }

        /// <summary>
        /// Signs in with the activation PIN the link's data holds (LoginWithActivation).
        /// </summary>
        public Task<User> LoginWithActivationLink(JSONObject json)
        {
            return LoginWithActivation(json);
        }
    }
}
