/*
 * Exports diagnostic logs to a zip and hands the zip to the platform share sheet. Each share
 * method awaits an export and stops unless it returns SUCCESS. It then, on the main thread, builds
 * the zip path in the log directory, converts it to a shareable path and awaits the share request
 * with a localized title. Share and ShareSupportLog use SdkLogHelper, LogFileNames, StoragePaths
 * and FileShareHelper. ShareAdvancedLog uses LogManager for every step. ClearLog hands
 * LogManager.ClearLogsAsync to a task runner without waiting.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.wallet.sdk.lib.Const;
using System;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using com.cyrodor.Access.CoreUtils;

namespace com.cyrodor.Access.UI.Pages
{
    public static class LogUtils
    {
        /// <summary>
        /// Because this is async void, callers cannot await it or catch its exceptions. Control
        /// returns to the caller at the first await, and a failure is raised on the synchronization
        /// context.
        /// </summary>
        public static async void Share(bool clearLogFiles)
        {
            var fileIsGenerateSuccess = await SdkLogHelper.ExportLogAsync();
            // Any result other than SUCCESS ends the method with no share sheet and no message.
            if (fileIsGenerateSuccess != SWDKErrorCode.SUCCESS)
                return;
            // The outer await finishes once sharing ends, because the async lambda runs on the
            // main thread and its task is awaited.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                var zipFileName = LogFileNames.GetZipFileName();
                var zipPath = System.IO.Path.Combine(StoragePaths.GetLogDirectory(), zipFileName);
                // ShareFile receives the path returned by GetShareablePath, not zipPath itself.
                var securePath = FileShareHelper.GetShareablePath(zipPath);
                var shareFile = new ShareFile(securePath);
                await Xamarin.Essentials.Share
                .RequestAsync(new ShareFileRequest
                {
                    Title = TranslationData.ACCOUNT_SUPPORT_DESC,
                    File = shareFile
                });
            });
        }

        /// <summary>
        /// Runs the same export, helpers and title as Share.
        /// </summary>
        public static async void ShareSupportLog(bool clearLogFiles)
        {
            var fileIsGenerateSuccess = await SdkLogHelper.ExportLogAsync();
            if (fileIsGenerateSuccess != SWDKErrorCode.SUCCESS)
                return;
            // The share request runs on the main thread and is awaited before the method returns.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                var zipFileName = LogFileNames.GetZipFileName();
                var zipPath = System.IO.Path.Combine(StoragePaths.GetLogDirectory(), zipFileName);
                var securePath = FileShareHelper.GetShareablePath(zipPath);
                var shareFile = new ShareFile(securePath);
                await Xamarin.Essentials.Share
               .RequestAsync(new ShareFileRequest
               {
                   Title = TranslationData.ACCOUNT_SUPPORT_DESC,
                   File = shareFile
               });
            });
        }

        /// <summary>
        /// The export, zip name, directory and shareable path all come from LogManager. The title
        /// is the same one the other two methods use.
        /// </summary>
        public static async void ShareAdvancedLog(bool clearLogFiles)
        {
            var fileIsGenerateSuccess = await LogManager.ExportAdvancedLogAsync();
            if (fileIsGenerateSuccess != SWDKErrorCode.SUCCESS)
                return;
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                var zipFileName = LogManager.GetAdvancedZipFileName();
                var zipPath = System.IO.Path.Combine(LogManager.GetLogDirectory(), zipFileName);
                var securePath = LogManager.GetShareablePath(zipPath);
                var shareFile = new ShareFile(securePath);
                await Xamarin.Essentials.Share
                .RequestAsync(new ShareFileRequest
                {
                    Title = TranslationData.ACCOUNT_SUPPORT_DESC,
                    File = shareFile
                });
            });
        }

        public static void ClearLog()
        {
            // Returns at once, so the caller cannot tell when the clearing finishes or whether it
            // succeeded.
            AccessUtilities.TaskRunner.RunAndSuppressError(async () =>
            {
                await LogManager.ClearLogsAsync();
            });
        }
    }
}
