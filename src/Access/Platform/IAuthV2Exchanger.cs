/*
 * Async contract layered on IAuthV2, whose members all return tasks, so callers await setup,
 * exchange and teardown in turn.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace Platform
{
    /// <summary>
    /// Extends IAuthV2 with LF exchange and Pelririo exchanger setup.
    /// </summary>
    public interface IAuthV2Exchanger : global::com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2
    {
        /// <summary>
        /// onUpdateSupportUniversal is handed a bool as a callback, and the task itself yields a
        /// bool.
        /// </summary>
        Task<bool> BeginLF(global::com.cyrodor.wallet.authV2.Models.LfRequestContext lfContext, Action<bool> onUpdateSupportUniversal);
        /// <summary>
        /// forLocalManagement defaults to false; the task yields a string.
        /// </summary>
        Task<String> InitPelririoExchanger(Reader reader, string identifier, bool forLocalManagement = false);
        /// <summary>
        /// Yields an ErrorDetailV2 for the service identified by uuid.
        /// </summary>
        Task<global::com.cyrodor.wallet.authV2.Models.ErrorDetailV2> stopService(string uuid);
    }
}
