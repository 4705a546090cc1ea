/*
 * Runs two startup steps: bringing stored data up to date, and waiting for splash and account
 * navigation to settle. MigrateApp ends through CompleteMigration(true) when nothing is pending,
 * after a reset, or after a successful database migration; only a failed migration reaches the
 * update check.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System.Threading;
using System.Threading.Tasks;

namespace com.cyrodor.Access.Common
{
    public partial class Application : Draritia.Core.Application
    {
        #region Methods
        private async Task<bool> MigrateApp()
        {
            if (!this.IsMigrationPending() && !this.IsUpdatePending())
                return this.CompleteMigration(true);

            if (this.IsResetRequired())
            {
                await this.ResetApplication(true);
                // Local settings are cleared after the reset, and this path skips database
                // migration.
                LocalSettings.ClearAll(false);
                return this.CompleteMigration(true);
            }

            bool migrationCompleted = await global::Platform.DatabaseMigrator.Migrate();
            if (migrationCompleted)
                return this.CompleteMigration(true);

            // The callback given to RunWithLoadingText cancels this token, which stops the update
            // check.
            CancellationTokenSource safeCancelToken = new CancellationTokenSource();
            return await this.IsUpdateRequired(safeCancelToken.Token).RunWithLoadingText(TranslationData.ERROR_VERSION_NEED_TO_UPDATE, () =>
            {
                safeCancelToken.Cancel();
            });
        }

        private async Task WaitSplashScreenTransition()
        {
            // The splash flag is awaited only when local settings exist; each loop polls every 200
            // ms with no timeout, one after another.
            if (this.GetLocalSettings() != null)
            {
                while (this._isSplashTransitionPending)
                    await Task.Delay(200);
            }

            while (this._isAccountPageNavigating)
                await Task.Delay(200);

            while (!Configuration.Get().SplashScreenHasShowed)
                await Task.Delay(200);
        }
        #endregion
    }
}
