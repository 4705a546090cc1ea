using System;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Services;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration
{
    /// <summary>
    /// The members of the sensor-parameter base page that BaseParamsPage.xaml.cs and the pages
    /// deriving from it use and do not declare: the reader being configured, the managers it
    /// reads through (Core), the sending spinner, the crash report and the page's services.
    /// </summary>
    public partial class BaseParamsPage
    {
        // The log tag; each derived page sets its own name from its constructor.
        protected string TAG = nameof(BaseParamsPage);

        // The reader as the caller handed it in (left as it is until SetResult).
        protected Reader iOriginalReader;
        // The shallow clone the page edits, writes to the sensor and hands back.
        protected Reader iReader;
        // Whether the reader was new (not yet configured) when the page opened.
        protected bool isNewReader;

        /// <summary>
        /// The managers the page reads and syncs its data through: the card systems, the contacts
        /// (identity users), the building (identity) systems and the reader manager's one-command
        /// debug log.
        /// </summary>
        protected static class Core
        {
            public static CardSystemManager CardSystemManager => global::Platform.ManagerRegistry.CardSystems;

            public static ContactManager ContactManager => global::Platform.ManagerRegistry.Contacts;

            public static BuildingSystemManager BuildingSystemManager => global::Platform.ManagerRegistry.BuildingSystems;

            public static ReaderManager SensorDebugLog => global::Platform.ManagerRegistry.Readers;
        }

        /// <summary>
        /// A spinner (not yet shown) whose message is set before Show.
        /// </summary>
        protected SpinnerDialog Loading()
        {
            return new SpinnerDialog();
        }

        /// <summary>
        /// Reports the exception to the crash service (CrashReporter) under the page's tag: as a
        /// crash when isCrash, else as information.
        /// </summary>
        protected void SendException(Exception exception, bool isCrash)
        {
            global::Platform.CrashReporter.SendReport(TAG, exception, isCrash ? ErrorLevel.Crash : ErrorLevel.Info);
        }

        /// <summary>
        /// The page service of the type (PageServices), or null when none is registered.
        /// </summary>
        protected T GetService<T>() where T : class
        {
            return PageServices.Resolve<T>(this);
        }

        /// <summary>
        /// The loading popup with a message: Show opens it, Dismiss closes it (Loading.ShowLoading
        /// and Loading.StopProgress).
        /// </summary>
        protected class SpinnerDialog
        {
            private LoadingPopupPage iPopup;

            public string message { get; set; }

            public void Show()
            {
                iPopup = com.cyrodor.Access.UI.Loading.ShowLoading(message, false);
            }

            public void Dismiss()
            {
                var popup = iPopup;
                iPopup = null;
                _ = com.cyrodor.Access.UI.Loading.StopProgress(popup);
            }
        }
    }
}
