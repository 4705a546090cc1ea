/*
 * Runs firmware updates of a reader over BLE from a list page. Tapping a firmware row asks for
 * confirmation and downloads the file through the view model. StartDfu then resolves the reader
 * with FindMainSensor, creates a new cancellation source, and runs StartDfuService, which wires a
 * DFU binding on the main thread and polls until an outcome is written. State and progress
 * callbacks share the iProgressDialog field and the cts/cancellationToken fields: a cancelled
 * token makes them ignore events, and closing the dialog nulls the field so later callbacks skip
 * it. HandleError turns failure states into localized error toasts, while the refresh, load-more
 * and cancel handlers pass work to the view model or complete the page with false.
 */
using Draritia.Core;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using com.cyrodor.Access;
using com.cyrodor.Access.Models;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI;
using ICSharpCode.SharpZipLib.Zip;
using Debug = Cyteno.Core.Services.Log;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller;
using System.Net.Http;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using System.Threading.Tasks;
using com.cyrodor.Access.Models.BLE;
using Device = Xamarin.Forms.Device;
using LoadingHelper = AccessUtilities.LoadingExtensions;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class FirmwarePage : ContentPageAsync<bool>, INavigationBar
    {
        /// <summary>
        /// Both command setters raise OnPropertyChanged, so bindings pick up a replaced command
        /// object and not only its first value.
        /// </summary>
        public ICommand DoLoadMoreCommand { get => doLoadMoreCommand; set { doLoadMoreCommand = value; OnPropertyChanged(); } }
        public ICommand DoRefreshCommand { get => doRefreshCommand; set { doRefreshCommand = value; OnPropertyChanged(); } }

        /// <summary>
        /// The static constructor runs once, before the type is first used, so every page instance
        /// shares the same BLESecureParams value.
        /// </summary>
        static FirmwarePage()
        {
            BLESecureParams = new BLEParams("FCCF1623-4E1C-11E6-BEB8-9E71128CAE77",
                "7a420001-3285-3812-84f2-4524897cdcba",
                "7a420003-3285-3812-84f2-4524897cdcba",
                "7a420002-3285-3812-84f2-4524897cdcba",
                "7a420004-3285-3812-84f2-4524897cdcba");
        }

        #region BLE Connection
        /// <summary>
        /// Returns true only when exactly one stored reader has the current serial but a different
        /// identifier. That reader becomes viewModel.Sensor, may receive firmware first, and is
        /// connected if there is no live connection. Zero or several matches show an alert and
        /// complete the page with false, unless the current sensor passes
        /// ReaderExtensions.IsAlibaba, in which case false is returned silently.
        /// </summary>
        private async Task<bool> FindMainSensor()
        {
            // These values are captured before viewModel.Sensor may be replaced below; the
            // null-conditionals yield null when no sensor is set.
            var name = viewModel.Sensor?.Name;
            var Serial = viewModel.Sensor?.Serial;
            var identifier = viewModel.Sensor?.Identifier;

            // Where is deferred, so ssReader.read() and this filter run again at each Count() and
            // First() below and see any save made in between.
            var sensors = ssReader.read().Where(arg => string.Equals(Serial, arg.Serial) && !string.Equals(identifier, arg.Identifier));

            // Replace by new Sensor with the same name, serial
            var newSensors = ssReader.read().Where(arg => name.Equals(arg.Name) && string.Equals(Serial, arg.Serial) && !string.Equals(identifier, arg.Identifier));
            var plutoSensors = newSensors.Where(arg => arg.IsNewReader());
            if (plutoSensors != null)
            {
                // For each new-type candidate, the first one whose identifier is already a key in
                // globalVar.samCards takes that entry's Identifier and Data, becomes the connected
                // reader and is saved. The loop then stops.
                foreach (var sensor in plutoSensors)
                {
                    Reader sensorExisting;
                    if (globalVar.samCards.TryGetValue(sensor.Identifier, out sensorExisting))
                    {
                        sensor.Identifier = sensorExisting.Identifier;
                        sensor.Data = sensorExisting.Data;

                        // Disconnecting first makes the controller drop the current link before it
                        // connects to the replacement reader.
                        await Controller.disconnect();
                        await Controller.connect(sensor);
                        ssReader.save(sensor);
                        break;
                    }
                }
            }

            // Check & Update today has Hybrid
            var reader = viewModel.Sensor;
            // This fallback runs only when no sensor is set. A ReaderException is logged and
            // leaves reader null, which skips the vendor and camera steps below.
            if (viewModel.Sensor == null)
            {
                try
                {
                    reader = ssReader.read(identifier);
                }
                catch (ReaderException ex)
                {
                    Debug.Error("FindMainSensor", ex.ToString());
                }
            }

            // Here reader is the same object as viewModel.Sensor, because the lookup above runs
            // only when the sensor is null. The vendor is decoded and stored only once: only while
            // Vendor is null and only when the decoded value differs from CURRENT_PRIVATE. It is
            // then saved and handed to the HybridSdk admin settings.
            if (viewModel.Sensor != null && reader.IsSketch())
            {
                if (viewModel.Sensor.Vendor is null && !reader.DecodePrivate(globalVar.appcid).Equals(reader.CURRENT_PRIVATE))
                {
                    var vendor = reader.DecodePrivate(globalVar.appcid);
                    viewModel.Sensor.Vendor = vendor;
                    ssReader.save(viewModel.Sensor);
                    GlobalVar.getInstance().HybridSdk.setAdminInfo(HybridSdk.SETTING, vendor);
                }
            }

            // trackSensorVendor runs for any resolved reader. Juners readers also replace the
            // global AdminCam with a new JunersCam.
            if (reader is not null)
            {
                trackSensorVendor();

                if (reader.IsJuners())
                {
                    GlobalVar.getInstance().AdminCam = new JunersCam();
                }
            }

            if (sensors != null && sensors.Count() == 1)
            {
                var foundIns = sensors.First();
                // From here on, StartDfuService calls without a sensor argument target this
                // reader's Name and UUID.
                viewModel.Sensor = foundIns;

                // Load firmware on reader
                if (foundIns.SerialNumber == null || (foundIns.Firmware == null && App.EnableBLeFwCmb))
                {
                    // A fresh token is taken here, because StartDfu replaces it only after
                    // FindMainSensor returns.
                    cts = new CancellationTokenSource();
                    cancellationToken = cts.Token;
                    // This uses the page's file and zFile fields with no stream and treats only
                    // COMPLETED as firmware being present.
                    bool isFwOnReader = await StartDfuService(file, null, zFile, cancellationToken) == DfuState.COMPLETED;
                    if (isFwOnReader)
                    {
                        // After a successful transfer the firmware info is read back from the
                        // device. If the response or its Data is null, SerialNumber, Serial and
                        // Firmware become null, and the reader is saved anyway.
                        var fwOnReader = await viewModel.GetFwOnDeviceWav();
                        foundIns.SerialNumber = foundIns.Serial = fwOnReader?.Data?.SerialNumber;
                        foundIns.Firmware = fwOnReader?.Data?.Firmware;

                        ssReader.save(foundIns);
                    }
                }

                // Connect's result is returned only when there is no connection or the current one
                // is not connected. Otherwise the existing link is kept and true is returned.
                if (App.Connection == null || !App.Connection.IsConnection)
                {
                    return await Controller.connect(foundIns);
                }

                return true;
            }
            else if (!ReaderExtensions.IsAlibaba(viewModel.Sensor))
            {
                // The no-sensor text names the current sensor. If the shared token was already
                // cancelled, the cancel text is shown instead, and SetResult(false) completes the
                // page's result.
                string msg = string.Format(TranslationData.FW_NO_SENSOR, viewModel.Sensor.Name);
                if (cancellationToken.IsCancellationRequested)
                {
                    msg = TranslationData.FW_UPGRADE_CANCEL;
                }
                await DisplayAlert(TranslationData.GLOBAL_ERROR, msg, TranslationData.OK);
                SetResult(false);
                return false;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// On Android the 500 ms delay uses the shared cancellationToken, so an already cancelled
        /// token makes Task.Delay throw here. The delegate built by Events.BoundSync is invoked at
        /// once by the trailing call, and it runs the view model refresh under a loading text.
        /// </summary>
        protected async override Task doAppearing()
        {
            await base.doAppearing();

            if (Device.RuntimePlatform == Device.Android)
            {
                await Task.Delay(500, cancellationToken);
            }

            // Use this for cancellation event when refreshing page
            var refreshCts = new CancellationTokenSource();
            Events.BoundSync(async delegate ()
            {
                await LoadingHelper.RunWithLoadingText(viewModel.Refresh(), TranslationData.FW_STATE_CHECKING_HARDWARE, delegate ()
                {
                    refreshCts.Cancel();
                });
            }, this)();
        }

        /// <summary>
        /// The viewModel field changes only for a FirmwarePageViewModel context; any other context
        /// keeps the previous value.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is FirmwarePageViewModel viewModel)
            {
                this.viewModel = viewModel;
            }
        }

        /// <summary>
        /// The page is marked as the details root and its back button is hidden, so leaving it goes
        /// through the cancel handlers, which set the result.
        /// </summary>
        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            base.InitializeNavigationBar(page, customNavigationPage);
            customNavigationPage.IsDetailsRootPage = true;

            // don't show back button
            NavigationPage.SetHasBackButton(customNavigationPage, false);
        }

        /// <summary>
        /// Once the shared token is cancelled, every state is ignored. Otherwise the state is
        /// mapped to a message, and the UI work is posted to the main thread so callers on any
        /// thread can use this handler.
        /// </summary>
        private void OnStateChangedHandle(DfuState state)
        {
            LogInfo($"OnStateChangedHandle called - {state}");

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // errCode stays -1 except for Failed. Failed gives a toast with 66 and the failed
            // text, while OutOfRange gives -1 with the aborted text.
            int errCode = -1;
            string msg;
            switch (state)
            {
                case DfuState.CONNECTING:
                    msg = TranslationData.FW_STATE_CONNECTING;
                    break;
                case DfuState.STARTING:
                    msg = TranslationData.FW_STATE_STARTING;
                    break;
                case DfuState.ENABLING_DFU_MODE:
                    msg = TranslationData.FW_STATE_DFU_MODE;
                    break;
                case DfuState.UPLOADING:
                    msg = TranslationData.FW_STATE_UPLOADING;
                    break;
                case DfuState.VALIDATING:
                    msg = TranslationData.FW_STATE_VALIDATING;
                    break;
                case DfuState.DISCONNECTING:
                    msg = TranslationData.FW_STATE_DISCONNECTING;
                    break;
                case DfuState.COMPLETED:
                    msg = TranslationData.FW_STATE_COMPLETED;
                    break;
                case DfuState.Abort:
                    msg = TranslationData.FW_STATE_ABORTED;
                    break;
                case DfuState.OutOfRange:
                    msg = TranslationData.FW_STATE_ABORTED;
                    break;
                case DfuState.CheckingHardware:
                    msg = TranslationData.FW_STATE_CHECKING_HARDWARE;
                    break;
                case DfuState.HardWareUncompatible:
                    msg = TranslationData.FW_STATE_HARDWARE_UNCOMPATIBLE;
                    break;
                case DfuState.Failed:
                    errCode = 66;
                    msg = TranslationData.FW_STATE_FAILED;
                    break;
                // Any state not listed, such as the ERROR_* values, reuses the uploading text;
                // those errors get their own toast through HandleError in StartDfuService.
                default:
                    msg = TranslationData.FW_STATE_UPLOADING;
                    break;
            }


            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Abort closes the dialog and shows a warning; OutOfRange, HardWareUncompatible
                // and Failed close it and show an error. Every other state only retitles the
                // dialog when one is open.
                switch (state)
                {
                    case DfuState.Abort:
                        DismissProgressDialog();
                        await Toast.Warning(TranslationData.WARNING, msg);
                        break;

                    case DfuState.OutOfRange:
                    case DfuState.HardWareUncompatible:
                    case DfuState.Failed:
                        DismissProgressDialog();
                        await Toast.Error(errCode, TranslationData.ERROR, msg);
                        break;

                    default:
                        if (iProgressDialog != null)
                        {
                            iProgressDialog.LoadingTitle = msg;
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// Only 0 &lt; percent &lt; 100 is tracked, so 0 and 100 are ignored. When updateIdx is 1,
        /// only the uploading event is sent; on later calls a summary with packageLength is sent
        /// first, and the counter then advances.
        /// </summary>
        private void trackEvent(int percent, int packageLength)
        {
            if ((percent > 0 && percent < 100))
            {
                if (updateIdx == 1)
                {
                    TrackingService.getInstance().trackBleEvent(viewModel.Sensor, ApduCmd.SAC_STATE_UPLOADING.ToString());
                }
                else
                {
                    TrackingService.getInstance().summaryBleEvent(packageLength, viewModel.Sensor);
                    TrackingService.getInstance().trackBleEvent(viewModel.Sensor, ApduCmd.SAC_STATE_UPLOADING.ToString());
                }
                updateIdx++;
            }
        }

        /// <summary>
        /// Progress is dropped after cancellation or once the dialog has been closed. A percent of
        /// 2 or less only sets the title, so 2 leaves the bar as it was and 3 sets it to 3.
        /// </summary>
        private void OnUploadProgressHandle(int percent, int packageLength)
        {

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            if (iProgressDialog == null)
            {
                return;
            }

            trackEvent(percent, packageLength);

            string title = $"{TranslationData.FW_STATE_UPLOADING}";
            iProgressDialog.LoadingTitle = title;
            if (percent > 2)
            {
                iProgressDialog.PercentComplete = percent;
            }
        }

        /// <summary>
        /// Clearing SelectedItem removes the highlight from the row that was just handled.
        /// </summary>
        private void ClearSelectedRow()
        {
            lsvFirmware.SelectedItem = null;
        }

        /// <summary>
        /// StopProgress is not awaited here. The field is nulled at once, so later callbacks see no
        /// dialog, and repeated calls do nothing.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (iProgressDialog == null)
            {
                return;
            }
            Loading.StopProgress(iProgressDialog);
            iProgressDialog = null;
        }

        /// <summary>
        /// Unlike DismissProgressDialog, this awaits StopProgress before clearing the field.
        /// </summary>
        private async Task HideProgressDialog()
        {
            if (iProgressDialog != null)
            {
                await Loading.StopProgress(iProgressDialog);
                iProgressDialog = null;
            }
        }

        /// <summary>
        /// This is async void, so an exception would not reach any caller; it is caught and logged
        /// with TAG instead.
        /// </summary>
        protected async virtual void OnCancelEvent()
        {
            try
            {
                // set result to trigger OnDisappearing event for Sheet
                // using base.SetResult() is not triggered when Sheet is forcely closed
                SetResult(false);
            }
            catch (Exception ex)
            {
                LogEvent.doError(TAG, "OnCancelClick " + ex.ToString());
            }
        }

        /**
        Select the reader that we want to DFU
        */
        private async Task<DfuState> StartDfuService(MediaFile file, Stream stfStream, ZipFile zFile,
                CancellationToken cancelToken, Reader sensor = null)
        {
            // UPLOADING is the initial value until Done, StateChanged or an exception from
            // manager.Start() writes the outcome that is returned.
            DfuState result = DfuState.UPLOADING;
            // stopService is set by COMPLETED, ABORTED, the ERROR_* states and the cancel
            // callback. Done does not set it, but changing result alone ends the wait loop.
            bool stopService = false;

            // The device name comes from viewModel.Sensor.Name or, when sensor is given,
            // sensor.Identifier. The address is the matching UUID. Foreground service and packet
            // receipt notifications are turned off.
            var manager = new CyrodorDfuServiceInitiator(file, zFile, stfStream, repo)
                    .setForegroundService(false)
                    .setDeviceName(sensor == null ? viewModel.Sensor.Name : sensor.Identifier)
                    .setDeviceAddress(sensor == null ? viewModel.Sensor.UUID : sensor.UUID)
                    .setPacketsReceiptNotificationsEnabled(false);

            var binding = new DfuManagerBinding();

            // isConfigDone is set in finally, so the wait ends even when Start throws. If the
            // token is cancelled before the main-thread block runs, the block returns without
            // setting it, and the wait loop ends only when Task.Delay throws.
            var isConfigDone = false;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (cancelToken.IsCancellationRequested)
                {
                    return;
                }

                binding.OnStateChangedHandler = (state) =>
                {
                    OnStateChangedHandle(state);
                };

                // If percent is fractional, Convert.ToInt32 rounds it, with halves going to even,
                // rather than truncating it.
                binding.OnUploadProgressHandler = (percent, datalength) =>
                {
                    LogInfo($"percent{percent}");
                    OnUploadProgressHandle(Convert.ToInt32(percent), datalength);
                };

                // Done records the outcome and closes the progress dialog; error toasts come from
                // the state handlers and the caller.
                binding.GetController().Done += async (bool isSuccess) =>
                {
                    // Success records COMPLETED and failure records Failed with logs. The dialog
                    // is closed in both cases.
                    if (isSuccess)
                    {
                        result = DfuState.COMPLETED;
                    }
                    else
                    {
                        result = DfuState.Failed;
                        LogEvent.doError(EventID.FW_UPLOAD_FAILED, "", stopService);
                        LogEvent.doError(TAG, "DFU onError Done");
                        LogEvent.doError(TAG, result.ToString());
                    }

                    // close the progress dialog
                    DismissProgressDialog();
                };

                binding.GetController().StateChanged += async (DfuState state) =>
                {
                    OnStateChangedHandle(state);
                    // Failed and HardWareUncompatible record the state without setting
                    // stopService. Progress states, Abort and OutOfRange are not listed, so they
                    // leave result at UPLOADING and the wait goes on. Whichever of Done or
                    // StateChanged writes first ends the loop.
                    switch (state)
                    {
                        case DfuState.Failed:
                        case DfuState.HardWareUncompatible:
                            result = state;
                            await HandleError(state);
                            break;

                        // COMPLETED only closes the progress dialog; no error toast is shown.
                        case DfuState.COMPLETED:
                            result = state;
                            stopService = true;
                            DismissProgressDialog();
                            break;

                        case DfuState.ABORTED:
                            result = state;
                            stopService = true;
                            LogEvent.doError(EventID.FW_UPLOAD_FAILED, "", stopService);
                            await HandleError(state);
                            break;
                        case DfuState.ERROR_RESET:
                        case DfuState.ERROR_PREPARE_DATA_TIMEOUT_EXCEEDED:
                        case DfuState.ERROR_REMOTE:
                        case DfuState.ERROR_FILE:
                        case DfuState.ERROR_FILE_NOT_FOUND:
                        case DfuState.ERROR_DEVICE_DISCONNECTED:
                        case DfuState.ERROR_INVALID_PARAM:
                        case DfuState.ERROR_FILE_TYPE_UNSUPPORTED:
                        case DfuState.ERROR_FILE_SIZE_INVALID:
                        case DfuState.ERROR_FILE_CRC_ERROR:
                        case DfuState.ERROR_HARDWARE:
                        case DfuState.ERROR_MEMORY:
                        case DfuState.ERROR_CCCD:
                            result = state;
                            stopService = true;
                            LogEvent.doError(EventID.FW_UPLOAD_FAILED, "", stopService);
                            await HandleError(state);
                            break;
                    }
                };

                // Cancelling asks the controller to abort, and the abort callback sets stopService
                // and logs. Even if that callback never runs, the wait loop still stops on
                // IsCancellationRequested.
                cancelToken.Register(() =>
                {
                    binding.GetController().Controller.Abort(() =>
                    {
                        stopService = true;
                        LogInfo("FirmwarePage.ST#OnCancelEvent");
                        LogEvent.doError(EventID.FW_UPLOAD_FAILED, "", stopService);
                    });
                });

                // The binding and the MD5 hasher are passed to Init before Start is called.
                manager.Init(binding, new FilesHash_MD5());


                try
                {
                    manager.Start();
                }
                catch (Exception ex)
                {
                    // stop service
                    cts?.Cancel();
                    LogEvent.doError(EventID.FW_UPLOAD_FAILED, "", stopService);
                    LogEvent.doError(TAG, ex.ToString());
                    result = DfuState.Failed;
                }
                finally
                {
                    isConfigDone = true;
                }
            });

            // Task.Delay with cancelToken throws once the token is cancelled, so a cancelled setup
            // wait ends in an exception rather than a returned state.
            while (!isConfigDone)
            {
                LogEvent.doInfo(TAG, $"Waiting for DFU initialize done");
                await Task.Delay(500, cancelToken);
            }

            // Waits for Done or StateChanged to write the final outcome, or for cancellation,
            // which is reported as Abort when no outcome was written.
            while (result == DfuState.UPLOADING && !stopService && !cancelToken.IsCancellationRequested)
            {
                // No token is passed, so this delay never throws; a cancellation is noticed at the
                // next check, up to 500 ms later.
                await Task.Delay(500);
            }

            // If the token is cancelled while result is still UPLOADING, Abort is returned. If
            // Done already wrote COMPLETED before the cancellation, COMPLETED is returned.
            return (result == DfuState.UPLOADING && cancelToken.IsCancellationRequested) ? DfuState.Abort : result;
        }

        // this file exported from manifest.json -> wavelynx stock
        private Cyteno.Core.JSON.JSONObject tryGetApplication(Cyteno.Core.JSON.JSONObject manifest)
        {
            // The result falls back to an empty object when manifest is null or has none of the
            // applicationType keys. When it has several, the first key in applicationType order
            // wins.
            var result = new Cyteno.Core.JSON.JSONObject();
            if (manifest is null)
            {
                return result;
            }

            foreach (var application in applicationType)
            {
                if (manifest.Has(application))
                {
                    result = manifest.GetJSONObject(application);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// read device type from manifest.json
        /// `unzip -p firmware.zip manifest.json`
        /// </summary>
        private long GetDeviceType(ZipFile zFile, string fileName)
        {
            // Any missing step along manifest, application, init_packet_data and device_type
            // yields -1. If an applicationType key holds init_packet_data with device_type 52, the
            // result is 52.
            var entry = zFile.GetEntry(fileName);
            var result = -1L;
            if (entry is null)
            {
                return result;
            }

            // The using block disposes the entry stream on every return path inside it.
            using (var inStream = zFile.GetInputStream(entry))
            {
                if (inStream is null)
                {
                    return result;
                }

                var objManifest = new Cyteno.Core.JSON.JSONObject(new StreamReader(inStream).ReadToEnd());
                if (!objManifest.Has("manifest"))
                {
                    return result;
                }

                // read manifest
                var manifest = objManifest.GetJSONObject("manifest");
                if (manifest is null)
                {
                    return result;
                }

                // read application inside manifest
                var application = tryGetApplication(manifest);
                if (application is null || !application.Has("init_packet_data"))
                {
                    return result;
                }

                // get device type inside init_packet_data
                var initPacketData = application.GetJSONObject("init_packet_data");
                if (initPacketData is not null && initPacketData.Has("device_type"))
                {
                    result = initPacketData.GetLong("device_type");
                }

                return result;
            }
        }

        private async Task HandleError(DfuState errorCode)
        {
            // Only the listed codes get specific texts. Every other state, including Failed,
            // HardWareUncompatible and ABORTED, gets the generic FW_ERROR, and the dialog is
            // closed before the toast with code -1.
            var msg = errorCode switch
            {
                DfuState.ERROR_REMOTE_CRC => TranslationData.FW_ERROR_REMOTE_CRC,
                DfuState.ERROR_ZIP_NO_MANIFEST => TranslationData.FW_ERROR_ZIP_NO_MANIFEST,
                DfuState.ERROR_INVALID_MANIFEST => TranslationData.FW_ERROR_ZIP_INVALID_MANIFEST,
                DfuState.ERROR_UNSPORT_ZIP_TYPE => TranslationData.FW_ERROR_ZIP_TYPE_NOT_FOUND,
                DfuState.ERROR_ZIP_TYPE_NOT_FOUND => TranslationData.FW_ERROR_ZIP_TYPE_NOT_FOUND,
                DfuState.DOWNLOAD_BINARY_TIMEOUT => TranslationData.FW_ERROR_TIMEOUT,
                _ => TranslationData.FW_ERROR,
            };

            DismissProgressDialog();
            await Toast.Error(-1, TranslationData.ERROR, msg);
        }

        private void LogInfo(string message)
        {
            // The managed thread id is added so that log lines show which thread each DFU callback
            // ran on.
            Debug.Debug(FirmwarePageViewModel.TAG, $" Thread {Thread.CurrentThread.ManagedThreadId} - {message}");
        }

        /// <summary>
        /// The same zip is run through StartDfuService twice with the shared cancellationToken. For
        /// example, COMPLETED then Abort returns true, and COMPLETED then OutOfRange returns false
        /// with no toast. A first-run Abort returns false silently, while a first-run OutOfRange
        /// goes through HandleError.
        /// </summary>
        public async Task<bool> DfuWavelynxStock(ZipFile file, byte[] pin)
        {
            // For wavelynx firmware, if received an pin with no data, 
            // it will consider finish patching and start reset
            DfuState isDownloaded = await StartDfuService(null, null, file, cancellationToken);
            if (isDownloaded == DfuState.COMPLETED)
            {
                DfuState isStarted = await StartDfuService(null, null, file, cancellationToken);
                if (isStarted == DfuState.COMPLETED || isStarted == DfuState.Abort)
                {
                    return true;
                }
                else if (isStarted != DfuState.OutOfRange)   // service could not find the device
                {
                    await HandleError(isStarted);
                }
            }
            else if (isDownloaded != DfuState.Abort)     // service could not found the device
            {
                await HandleError(isDownloaded);
            }
            return false;
        }

        #region Resolve for device support wifi upgrade
        private bool isAllowUpdateByWifi(Models.Firmware firmware)
        {
            // Both the firmware flag and a configured reader are required; new and PelririoBl readers
            // are excluded.
            bool isAllowUpdateViaWifi = firmware.AllowUpdateViaWifi;
            // viewModel.Sensor is dereferenced here, so a sensor must be set before this check
            // runs.
            bool isSensorConfigured = !viewModel.Sensor.IsNewReader() && !viewModel.Sensor.IsPelririoBl();

            LogInfo($"isAllowUpdateViaWifi: {isAllowUpdateViaWifi} - isSensorConfigured: {isSensorConfigured}");
            return isAllowUpdateViaWifi && isSensorConfigured;
        }

        private async Task<MediaFile> downloadFirmwareFileFromCM(Reader currentReader, Models.Firmware firmware)
        {
            return await viewModel.DownloadFile(currentReader, firmware);
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Taps on items that are not firmware are ignored. An invalid firmware shows a popup and
        /// returns without clearing the selection. IsNew is cleared before the confirmation, so
        /// declining still marks the row as seen.
        /// </summary>
        private async Task OnFirmwareItemClicked(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is Models.Firmware firmware)
            {
                if (!firmware.IsValid())
                {
                    await Error.ShowAsync(-1, TranslationData.FW_MSG_POP_UP_UPDATE_01);
                    return;
                }

                firmware.IsNew = false;

                bool result = await DisplayAlert(TranslationData.FW_TITLE_POP_UP_UPDATE,
                    TranslationData.FW_MSG_POP_UP_UPDATE_UPDATE_BY_WIFI, TranslationData.YES, TranslationData.NO);
                if (result)
                {
                    #region Update via Wifi
                    // The downloaded MediaFile is handed to StartDfu only when IsSuccess holds.
                    var download = await viewModel.DownloadFile(viewModel.Sensor, firmware);
                    if (download.IsSuccess())
                    {
                        system.writeLog("FW_DOWNLOAD_FROM_CM_SUCCESS");
                        trackingFwEvent(firmware, EventID.FW_DOWNLOAD_FROM_CM_SUCCESS);

                        // result is reused here and now holds the outcome of the update rather
                        // than the user's answer.
                        result = await StartDfu(download);


                        if (!result)
                        {
                            system.writeLog("FW_UPLOAD_FROM_CM_FAILED");
                            trackingFwEvent(firmware, EventID.FW_UPLOAD_FROM_CM_FAILED);
                        }
                        else
                        {
                            system.writeLog("FW_UPLOAD_FROM_CM_SUCCESS");
                            trackingFwEvent(firmware, EventID.FW_UPLOAD_FROM_CM_SUCCESS);
                        }
                    }
                    else
                    {
                        // A failed download is logged with the same upload-failed event as a
                        // failed transfer.
                        system.writeLog("FW_UPLOAD_FROM_CM_FAILED");
                        trackingFwEvent(firmware, EventID.FW_UPLOAD_FROM_CM_FAILED);
                    }
                    #endregion

                }

                // clear selected row
                ClearSelectedRow();
            }
        }

        /**
        Upload firmware to reader
        */
        private async Task<bool> StartDfu(MediaFile file, Stream stream = null, ZipFile zFile = null, Reader sensor = null)
        {
            // When no matching reader is resolved, nothing is sent. FindMainSensor shows its own
            // alert for most of these cases.
            if (!await FindMainSensor())
            {
                return false;
            }

            var result = false;

            // A new source is made for each attempt, so a cancellation left over from earlier
            // attempts does not abort this one.
            cts = new CancellationTokenSource();
            cancellationToken = cts.Token;

            // Abort is treated as a user cancel and raises no error. Any other state besides
            // COMPLETED goes through HandleError.
            DfuState state = await StartDfuService(file, stream, zFile, cancellationToken, sensor);
            if (state == DfuState.COMPLETED)
            {
                result = true;
            }
            else if (state != DfuState.Abort)
            {
                await HandleError(state);
            }

            return result;
        }

        private void OnPullToRequestFunc(object sender)
        {
            // The delegate built by Events.Bound is invoked at once with the sender and
            // EventArgs.Empty, and it loads more firmware entries.
            Events.Bound(async delegate (object s, EventArgs e)
            {
                await viewModel.doLoadMoreFirmware();
            })(sender, EventArgs.Empty);
        }

        private void OnRefreshFunc(object sender)
        {
            Events.Bound(async delegate (object s, EventArgs e)
            {
                await viewModel.Refresh();
                // EndRefresh runs after Refresh completes and stops the list's pull-to-refresh
                // indicator.
                lsvFirmware.EndRefresh();
            })(sender, EventArgs.Empty);

        }

        private async Task OnRefreshBtnClickedHandle(object sender, EventArgs e)
        {
            // This refresh leaves the list's refresh indicator untouched.
            await viewModel.Refresh();
        }

        private async Task OnCancelBtnClickedHandle(object sender, EventArgs e)
        {
            // set result to trigger OnDisappearing event for Sheet
            // using base.SetResult() is not triggered when Sheet is forcely closed
            SetResult(false);
        }

        #endregion // Event Handlers

    }
}
