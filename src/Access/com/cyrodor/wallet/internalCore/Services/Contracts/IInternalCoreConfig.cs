using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.internalCore.Models;

namespace com.cyrodor.wallet.internalCore.Services.Contracts
{
    public interface IInternalCoreConfig : IInternalCore
    {
        Task<ErrorDetailV2> initLogger(bool forceSet, bool enableDebug, string logLevelName, Action<string> onLogger);

        Task<ErrorDetailV2> enableDebugLog(bool enabled, string logLevelName);

        string getVersion();
    }
}
