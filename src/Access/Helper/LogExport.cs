using System.IO;
using System.Threading.Tasks;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.sdk.lib.Const;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The log export that LogUtils shares (used by LogUtils): the support log and the advanced
    /// testing log are zipped by UtilsHelper, each zip placed in the folder that holds its log
    /// folder, under the name UtilsHelper gives it.
    /// </summary>
    public static class SdkLogHelper
    {
        /// <summary>
        /// Zips the support log files; SUCCESS when the zip was made, FAIL when there was nothing
        /// to zip or zipping failed.
        /// </summary>
        public static Task<SWDKErrorCode> ExportLogAsync()
        {
            return Task.Run(() => UtilsHelper.ZipSupportLogFiles(false, StoragePaths.GetLogDirectory()) != null
                ? SWDKErrorCode.SUCCESS
                : SWDKErrorCode.FAIL);
        }
    }

    public static class LogFileNames
    {
        /// <summary>
        /// The name of the support log zip (UtilsHelper.ZipSupportLogFiles).
        /// </summary>
        public static string GetZipFileName()
        {
            return "login_log.zip";
        }
    }

    public static class StoragePaths
    {
        /// <summary>
        /// The folder the support log zip is placed in: the one holding the support log folder.
        /// </summary>
        public static string GetLogDirectory()
        {
            return Path.GetDirectoryName(Log.GetSupportLogPath());
        }
    }

    public static class FileShareHelper
    {
        /// <summary>
        /// The path another app is given for a file of this app: the file's own path (Xamarin.Essentials'
        /// Share hands the file on to the other app itself).
        /// </summary>
        public static string GetShareablePath(string path)
        {
            return path;
        }
    }

    /// <summary>
    /// The advanced testing log's export (LogUtils.ShareAdvancedLog, ClearLog).
    /// </summary>
    public static partial class LogManager
    {
        /// <summary>
        /// Zips the advanced testing log files; SUCCESS when the zip was made, else FAIL.
        /// </summary>
        public static Task<SWDKErrorCode> ExportAdvancedLogAsync()
        {
            return Task.Run(() => UtilsHelper.ZipAdvancedTestingLogFiles(false, GetLogDirectory()) != null
                ? SWDKErrorCode.SUCCESS
                : SWDKErrorCode.FAIL);
        }

        /// <summary>
        /// The name of the advanced testing log zip (UtilsHelper.ZipAdvancedTestingLogFiles).
        /// </summary>
        public static string GetAdvancedZipFileName()
        {
            return "test_log.zip";
        }

        /// <summary>
        /// The folder the advanced testing log zip is placed in: the one holding that log folder.
        /// </summary>
        public static string GetLogDirectory()
        {
            return Path.GetDirectoryName(Log.GetAdvancedTestingLogPath());
        }

        public static string GetShareablePath(string path)
        {
            return FileShareHelper.GetShareablePath(path);
        }

        /// <summary>
        /// Deletes the log files (UtilsHelper.ClearLogFiles).
        /// </summary>
        public static Task ClearLogsAsync()
        {
            return Task.Run(() => UtilsHelper.ClearLogFiles());
        }
    }
}
