/*
 * Backs a filterable list of installing readers. It loads readers from the reader manager in the
 * background, keeps the unfiltered result, and rebuilds the bound Sensors collection on the main
 * thread whenever a filter property changes. Filter setters notify through the overridden
 * NotifyPropertyChanged, which reruns the filter; selecting a sensor recomputes CanUpdate and
 * IsEdit. Refresh restarts the scanner, which first clears the list and selection, then syncs all
 * data and updates the organization, each step behind a loading text. A shared
 * TaskCompletionSource keeps reader loads from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using Cyteno.Core;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using Platform;
using AccessUtilities;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    public partial class AdminInstallerViewModel : BaseViewModel
    {
        private bool filterConfiguredSensor = true;
        private bool filterNonConfigureSensor = true;
        /// <summary>
        /// Treated as a distance below zero dBm: with 100, readers down to -100 RSSI pass the
        /// filter.
        /// </summary>
        private double filterRssiValue = 100;
        private string filterSensorNameValue;
        /// <summary>
        /// Shows "0/0" until the list has been built.
        /// </summary>
        private string filterConfigStateDisplayValue = String.Format(TranslationData.FILTER_SENSOR_ACTIVE, "0/0");
        private ObservableCollection<InstallerCellViewModel> sensors = new ObservableCollection<InstallerCellViewModel>();
        private InstallerCellViewModel selectedSensor;
        private bool isEdit;
        private bool canUpdate;

        private int refreshCount = 0;
        private const int CLEAR_SENSOR_TIMES = 15;
		/// <summary>
		/// Stays incomplete while a load runs; GetInstallingReaders and doGetInstallingReaders
		/// check it to avoid starting a second load.
		/// </summary>
		private TaskCompletionSource<IList<Reader>> loadReaderTask;
		/// <summary>
		/// Unfiltered result of the last load, kept so each filter change can rebuild the list from
		/// the full set.
		/// </summary>
		private IList<Reader> originalReaders;
        private const double TAP_AREA_DISTANCE = 0.3;


		public bool FilterConfiguredSensor
        {
            get => filterConfiguredSensor;
            set
            {
                if (filterConfiguredSensor == value) return;
                filterConfiguredSensor = value;
                NotifyPropertyChanged(nameof(FilterConfiguredSensor));
            }
        }

        public bool FilterNonConfigureSensor
        {
            get => filterNonConfigureSensor;
            set
            {
                if (filterNonConfigureSensor == value) return;
                filterNonConfigureSensor = value;
                NotifyPropertyChanged(nameof(FilterNonConfigureSensor));
            }
        }

        public double FilterRssiValue
        {
            get => filterRssiValue;
            set
            {
                // Equality is checked before rounding, so 72.6 is stored as 73, and setting 72.6
                // again still notifies and refilters.
                if (filterRssiValue == value) return;
                filterRssiValue = Math.Round(value, 0);
                NotifyPropertyChanged(nameof(FilterRssiValue));
            }
        }

        public string FilterSensorNameValue
        {
            get => filterSensorNameValue;
            set
            {
                if (String.Equals(filterSensorNameValue, value)) return;
                filterSensorNameValue = value;
                NotifyPropertyChanged(nameof(FilterSensorNameValue));
            }
        }

        public string FilterConfigStateDisplayValue
        {
            get => filterConfigStateDisplayValue;
            set
            {
                filterConfigStateDisplayValue = value;
                NotifyPropertyChanged(nameof(FilterConfigStateDisplayValue));
            }
        }

        public ObservableCollection<InstallerCellViewModel> Sensors
        {
            get => sensors;
            set
            {
                sensors = value;
                NotifyPropertyChanged(nameof(Sensors));
            }
        }

        public InstallerCellViewModel SelectedSensor
        {
            get => selectedSensor;
            set
            {
                selectedSensor = value;
                NotifyPropertyChanged(nameof(SelectedSensor));
            }
        }

        public bool IsEdit
        {
            get => isEdit;
            set
            {
                isEdit = value;
                NotifyPropertyChanged(nameof(IsEdit));
            }
        }

        public bool CanUpdate
        {
            get => canUpdate;
            set
            {
                canUpdate = value;
                NotifyPropertyChanged(nameof(CanUpdate));
            }
        }

        protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.NotifyPropertyChanged(propertyName);
            // Only these properties have side effects; any other name, such as Sensors or IsEdit,
            // just raises the base notification.
            switch (propertyName)
            {
                case nameof(SelectedSensor):
					var selectedsensor = SelectedSensor;
					// Clearing the selection sets both CanUpdate and IsEdit to false.
					CanUpdate = (selectedsensor != null && selectedsensor.IsActive);
					selectedsensor = SelectedSensor;
                    if (selectedsensor != null && selectedsensor.IsActive)
                        IsEdit = !string.IsNullOrEmpty(SelectedSensor.Reader.Serial) && !ReaderManagerHelper.IsETHS(SelectedSensor.Reader);
                    else IsEdit = false;
                    break;
                case nameof(FilterRssiValue):
                case nameof(FilterSensorNameValue):
                case nameof(FilterConfiguredSensor):
                case nameof(FilterNonConfigureSensor):
                    // Each filter change rebuilds the visible list from originalReaders.
                    applyFilter();
					break;
			}

		}

        private bool isInFilter(Reader reader)
        {
            // The checks run in order and the first failing check returns false. With both
            // configuration filters off, no reader passes: the first check keeps only new readers
            // and the second then rejects them.
            var inFilter = true;

            if (!string.IsNullOrEmpty(FilterSensorNameValue))
            {
                var pattern = FilterSensorNameValue.ToLower();
                // Case-insensitive substring match on any one of the three names; null names never
                // match.
                inFilter = reader.Name != null && reader.Name.ToLower().Contains(pattern)
                    || reader.FullAdvertisedName != null && reader.FullAdvertisedName.ToLower().Contains(pattern)
                    || reader.FriendlyName != null && reader.FriendlyName.ToLower().Contains(pattern);
            }
            if (!inFilter) return false;

            if (FilterRssiValue >= 0)
                inFilter = reader.RSSI >= -1 * FilterRssiValue;
            if (!inFilter) return false;

            if (!FilterConfiguredSensor)
                inFilter = reader.IsNewReader();
            if (!inFilter) return false;

            if (!FilterNonConfigureSensor)
                inFilter = !reader.IsNewReader();
            return inFilter;
        }

        /// <summary>
        /// The rebuild runs on the main thread because it touches the bound Sensors collection.
        /// </summary>
        private void applyFilter()
        {
            Device.BeginInvokeOnMainThread(() =>
			{
				RefeshSource(originalReaders);
			});
		}

		public void GetInstallingReaders()
		{
			// Nothing is loaded when this check returns true.
			if (NetworkConnections.CheckBluetoothAndLocation())
				return;
			// A new background load starts only when none is running; otherwise the call does
			// nothing.
			if (loadReaderTask == null || loadReaderTask.Task.IsCompleted)
			{ 
                // Fire-and-forget: the caller is not awaited, exceptions go to the listener, and
                // the list is rebuilt on the main thread.
                Task.Run(async () =>
				{
					try
					{
						originalReaders = await doGetInstallingReaders();
						Device.BeginInvokeOnMainThread(() =>
						{
							RefeshSource(originalReaders);
						});
					}
					catch (Exception ex) { await Di.I.GetListener().ExceptionHandled(ex); }
				}).Forget();
			}
		}
		/// <summary>
		/// Called from inside doGetInstallingReaders with the tap-mode reader, if one is found.
		/// </summary>
		public Action<Reader> touchModeSensorAction { get; set; }
		protected virtual async Task<IList<Reader>> doGetInstallingReaders()
        {
			if (loadReaderTask != null && !loadReaderTask.Task.IsCompleted)
				return loadReaderTask.Task.Result;

			// Each new load creates a fresh completion source that concurrent callers can wait on.
			loadReaderTask = new TaskCompletionSource<IList<Reader>>();
            IList<Reader> result = null;
            try
            {
                // Drops universal sensors that already have a normal configuration; a null manager
                // result stays null.
                result = (await ManagerRegistry.Readers.GetInstallingReaders())
                    ?.Where(arg => !arg.IsUniversalSensor || !arg.HasNormalConfig)
                    .ToList();

                //don't call touchModeSensorAction out of this method (this function will be call synchronous)
				if (touchModeSensorAction != null)
				{
					var tapReader = findTapModeReader(result);
					if (tapReader != null)
                        touchModeSensorAction?.Invoke(tapReader);
				}
			}
			finally
            {
                // Completes the source even when the load throws, so later calls can start a new
                // load; the exception still propagates to the caller.
                loadReaderTask.TrySetResult(result);
            }
            return loadReaderTask.Task.Result;

        }

        public async Task RestartScanner()
        {
			// Empties the list and selection before the scanner restarts.
			ClearSensor();
			await Di.I.GetScanManager().RestartScanner(true);
		}

        public async Task Refresh(CancellationToken cancelToken = default(CancellationToken), Action onCancel = null)
        {
            try
            {
                // A token that is already cancelled sends control straight to the catch, so
                // nothing runs except the listener call and the cleanup.
                cancelToken.ThrowIfCancellationRequested();

                RefreshState.SetRefreshing(true);
                // The steps run in sequence; cancellation or failure in any step skips the
                // remaining steps and goes to the listener.
                await RestartScanner().ShowLoadingText(TranslationData.RESTART_SCANNING, onCancel, cancelToken);
                await Di.I.GetSyncManager().SyncAll(cancelToken: cancelToken).ShowLoadingText(TranslationData.LOADING_DATA, onCancel,
                    cancelToken);

                await UpdateOrganization().ShowLoadingText(TranslationData.LOADING_DATA, onCancel, cancelToken);
            }
            catch (Exception ex)
            {
                await Di.I.GetListener().ExceptionHandled(ex);
            }
            finally
            {
                RefreshState.SetRefreshing(false);
                // After the refreshing flag clears, the method waits three more seconds before
                // completing.
                await Task.Delay(3000);
            }
        }

        public void ClearSensor()
        {
            // Resets the counter to its starting value of 15.
            refreshCount = CLEAR_SENSOR_TIMES;
            Sensors.Clear();
            // Through NotifyPropertyChanged this also sets CanUpdate and IsEdit to false.
            SelectedSensor = null;
            FilterConfigStateDisplayValue = String.Format(TranslationData.FILTER_SENSOR_ACTIVE, "0/0");
        }
    }
}
