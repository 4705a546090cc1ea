/*
 * Forwards calls to shared engines and keeps no state of its own: the LF and exchanger calls go to
 * the engine held by the SessionState singleton, and stopService goes to the IAuthV2Scanning entry
 * in AuthEngineRegistry.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services;
using com.cyrodor.wallet.authV2.Services.Contracts;
using AccessUtilities;
using Platform;

namespace AuthV2Bridge
{
    public class AuthV2Gateway : IAuthV2Exchanger, IAuthV2
    {

        public async Task<bool> BeginLF(LfRequestContext lfContext, Action<bool> onUpdateSupportUniversal)
        {
            return await SessionState.GetInstance().GetPelririoEngine().BeginLF(lfContext, onUpdateSupportUniversal);
        }
        /// <summary>
        /// When forLocalManagement is omitted it is passed on as false.
        /// </summary>
        public async Task<string> InitPelririoExchanger(Reader reader, string identifier, bool forLocalManagement = false)
        {
            return await SessionState.GetInstance().GetPelririoEngine().InitPelririoExchanger(reader, identifier, forLocalManagement);
        }
        /// <summary>
        /// The scanning service is looked up in the registry on every call, not cached.
        /// </summary>
        public async Task<ErrorDetailV2> stopService(string uuid)
        {
            return await AuthEngineRegistry.get<IAuthV2Scanning>().stopService(uuid);
        }
    }
}
