/*
 * Backs the firmware page for one reader, held in Sensor. It keeps a bindable list of firmware
 * cells, a paging helper that tracks how far loading has got, and a busy flag for loading more.
 * Refresh and doLoadMoreFirmware both go through RefreshData, passing true for a full refresh and
 * false to fetch the next page. updateFirmwareByWifi asks the firmware manager to install a chosen
 * firmware on Sensor over Wi-Fi.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using CyroDorAceessNewtworkService = AccessUtilities.TaskRunner;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    public partial class FirmwarePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Log entries are tagged with the page type's full name, not this view model's.
        /// </summary>
        public static readonly string TAG = typeof(FirmwarePage).FullName;
        private const int TIMEOUT = 30;
        /// <summary>
        /// A single paging object lives as long as the view model, so its load position carries
        /// over between calls.
        /// </summary>
        private FirmwareViewerPaging viewerPaging = new FirmwareViewerPaging();
        private Reader sensor;
        public Reader Sensor
        {
            get
            {
                return sensor;
            }
            set
            {
                sensor = value;
                NotifyPropertyChanged(nameof(Sensor));
            }
        }
        private bool isLoadingMore;
        public bool IsLoadingMore
        {
            get
            {
                return isLoadingMore;
            }
            set
            {
                isLoadingMore = value;
                NotifyPropertyChanged(nameof(IsLoadingMore));
            }
        }
        public ObservableCollection<FirmwareCellViewModel> Firmwares
        {
            get
            {
                return firmwares;
            }
            set
            {
                firmwares = value;
                NotifyPropertyChanged(nameof(Firmwares));
            }
        }
        private ObservableCollection<FirmwareCellViewModel> firmwares = new ObservableCollection<FirmwareCellViewModel>();

        public async Task Refresh()
        {
            await RefreshData(true, new CancellationTokenSource().Token);
        }

        public async Task doLoadMoreFirmware()
        {
            // Returns early when the paging helper reports no further pages, so IsLoadingMore is
            // never raised for a request that is not made.
            if (!viewerPaging.isCanLoadMore())
            {
                return;
            }

            IsLoadingMore = true;
            try
            {
                await RefreshData(false, new CancellationTokenSource().Token);
            }
            finally
            {
                // Cleared in finally so the loading flag is reset even when RefreshData throws.
                IsLoadingMore = false;
            }
        }

        private void LogInfo(string message)
        {
            // The managed thread id is prefixed so interleaved async work can be told apart in the
            // debug log.
            Log.Debug(TAG, $" Thread {Thread.CurrentThread.ManagedThreadId} - {message}");
        }

        /// <summary>
        /// Sensor must be set first, because its ID is read inside the action. Returns false unless
        /// the manager call completes and assigns its result. The error callback logs the exception
        /// and shows a translated error toast.
        /// </summary>
        public async Task<bool> updateFirmwareByWifi(long firmwareId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var result = false;
            await CyroDorAceessNewtworkService.RunAndHandleError(async () =>
            {
                result = await FirmwareManager.Instance.updateFirewareUsingWifi(Sensor.ID, firmwareId, cancellationToken);
            }, async (ex) =>
            {
                Log.Exception(TAG, "updateFirmwareByWifi()", ex);

                await Toast.ErrorWithCode(745, TranslationData.ERROR, TranslationData.WIFI_UPDATE_FIRMWARE_FAILED, 3, ex);
                return true;
            }, null);

            return result;
        }
    }
}
