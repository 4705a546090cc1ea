/*
 * Declares logger setup, debug-log switching and version lookup, and logLevelName may be null in
 * both logging calls.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.wallet.authV2.Services.Contracts;

public interface IAuthV2Config : IAuthV2
{
    Task<ErrorDetailV2> initLogger(bool forceSet, bool enableDebug, string? logLevelName, Action<string> onLogger);
    Task<ErrorDetailV2> enableDebugLog(bool enabled, string? logLevelName);
    string getVersion();
}
