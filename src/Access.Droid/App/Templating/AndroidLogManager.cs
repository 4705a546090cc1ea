/*
 * Creates loggers named after the calling source file and wrapped in AppLogService, and reports
 * log-directory creation as successful without acting on the directory.
 */
using System.Runtime.CompilerServices;

using Cyteno.Core.Services;

namespace App.Templating
{
    public class AndroidLogManager : Cyteno.Core.NLog.NLogManagerImpl
    {
        public override LogService GetLogger([CallerFilePath] string callerFilePath = "")
        {
            var cF = callerFilePath;
            if (cF.Contains(Texts.TextTable.GetFirstText()))
            {
                // Keeps the text from one character past the start of the last match onward; this
                // search ignores case, though the Contains check above does not.
                cF = cF.Substring(cF.LastIndexOf(Texts.TextTable.GetFirstText(),
                                      System.StringComparison.CurrentCultureIgnoreCase) +
                                  1);
            }

            LogService log = new AccessUtilities.AppLogService(NLog.LogManager.GetLogger(
                cF));
            return log;
        }

        public override bool ForceCreateLogDir(string logDir)
        {
            return true;
        }
    }
}
