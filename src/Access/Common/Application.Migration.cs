using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Common
{
    /// <summary>
    /// The start-up checks MigrateApp and WaitSplashScreenTransition make (used by
    /// Common/Application.cs): whether the stored data predates this build, the reset of data
    /// that can't be migrated, and the server's minimum app version.
    /// </summary>
    public partial class Application
    {
        // Set while the splash screen hands over to the first page, and while the account page
        // is being opened; the start waits for both to clear.
        private bool _isSplashTransitionPending;
        private bool _isAccountPageNavigating;

        private LocalSettings GetLocalSettings()
        {
            return LocalSettings.Get();
        }

        // The database was written by an older schema than this build migrates to.
        private bool IsMigrationPending()
        {
            return !string.Equals(Configuration.Get().DBVersion, global::Platform.DatabaseMigrator.CurrentVersion);
        }

        // The app was updated since it last ran.
        private bool IsUpdatePending()
        {
            return !string.Equals(Configuration.Get().AppVersion, Cyteno.Core.Services.Device.Info?.AppVersion);
        }

        /// <summary>
        /// Data older than the first schema (1.0.0), or with an unreadable version, can't be
        /// migrated (DatabaseMigrator refuses it): the app is reset instead.
        /// </summary>
        private bool IsResetRequired()
        {
            try
            {
                return new Version(Configuration.Get().DBVersion).CompareTo(new Version("1.0.0")) < 0;
            }
            catch (Exception)
            {
                return true;
            }
        }

        // Clears the database (and, with clearSettings, the settings) and shows the first page.
        private Task ResetApplication(bool clearSettings)
        {
            return AppStateManager.GetInstance().ResetAppAsync(true, clearSettings, true);
        }

        // A completed migration records the app version it was done for.
        private bool CompleteMigration(bool completed)
        {
            if (completed)
            {
                Configuration.Get().AppVersion = Cyteno.Core.Services.Device.Info?.AppVersion;
            }
            return completed;
        }

        /// <summary>
        /// True when the server's minimum app version is above this build's version.
        /// </summary>
        private async Task<bool> IsUpdateRequired(CancellationToken cancellationToken)
        {
            bool required = false;
            await global::App.Auth.ClientRegistry.GetOrRegisterMain().VerifyVersion(cancellationToken, minVersion =>
            {
                Version min, current;
                if (Version.TryParse(minVersion, out min) && Version.TryParse(Cyteno.Core.Services.Device.Info?.AppVersion, out current))
                {
                    required = current.CompareTo(min) < 0;
                }
            });
            return required;
        }
    }
}
