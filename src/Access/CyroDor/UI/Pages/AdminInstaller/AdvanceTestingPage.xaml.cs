/*
 * Runs repeated timing tests against one reader: each of two commands loops a user-entered number
 * of times, either reading hardware info or authenticating to open the door. Durations reach the
 * page through the BleEventManager callback set in the constructor and collect in shared fields.
 * prepairRunTestCase clears those fields before a batch, and calculateAverageTime logs one summary
 * after it. Advanced-testing logging is switched on when the page is built. Cancel switches it off
 * and detaches the callback, and submit offers to share the resulting log.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.Events;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Utils;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using com.cyrodor.Access.TranslatorUtils.Resources;
using UiEvents = com.cyrodor.Access.UI.Events;
using EventType = com.cyrodor.Access.Models.Events.EventType;
using Authenticator = AccessUtilities.DoorAccessService;
using AccessUtilities;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class AdvanceTestingPage : BaseServicePage
    {
        public AdvanceTestingPage(Reader sensor) : base(sensor)
        {
            totalTimes = new List<long>();
            currentTitle = "";
            isReadHardwareInfo = true;
            InitializeComponent();
            iSensor = sensor;
            ReadHardwareInfoCount = "";
            AuthenByScanningCount = "";
            // Advanced-testing logging starts at DEBUG level as soon as the page opens;
            // CancelClicked switches it off with LogLevel.OFF.
            enableAdvancedTestingFile(LogLevel.DEBUG);
            // The callback records every duration reported while it stays attached, whichever
            // batch is running; CancelClicked sets it back to null.
            BleEventManager.onTotalTime = (title, totalTime) =>
            {
                saveTimes(title, totalTime);
            };
        }
        private void enableAdvancedTestingFile(LogLevel logLevel)
        {
            Log.SetLevel(logLevel);
            Log.EnableAdvancedTesting(logLevel);
        }
        private void prepairRunTestCase (bool _isReadHardwareInfo)
        {
            currentTitle = "";
            totalTimes.Clear();
            // The flag chooses the log tag that calculateAverageTime uses for this batch's
            // summary.
            isReadHardwareInfo = _isReadHardwareInfo;
        }
        private void saveTimes(string title, long totalTime)
        {
            currentTitle = title;
            totalTimes.Add(totalTime);
        }
        private void calculateAverageTime ()
        {
            long sumTime = 0;
            foreach(var item in totalTimes)
            {
                sumTime = sumTime + item;
            }
            // Integer division truncates: durations 120, 130 and 135 sum to 385 and give an
            // average of 128 ms. With no recorded durations the average is 0, so the count is
            // never used as a zero divisor.
            var averageTime = totalTimes.Count > 0 ? sumTime / totalTimes.Count : 0;
            var tap = "";
            if(isReadHardwareInfo)
            {
                tap = TranslationData.ADVANCE_TESTING_TAG_GET_HARDWARE_INFO_SUMMARY;
            }
            else
            {
                tap = TranslationData.ADVANCE_TESTING_TAG_PUSH_TO_OPEN_SUMMARY;
            }
            Log.Info(tap, string.Format("{0}: Summary: average time (ms): {1}", currentTitle, averageTime));
        }
        #region command
        /// <summary>
        /// ReadHardwareInfoCommand
        /// </summary>
        public ICommand ReadHardwareInfoCommand => new Command(UiEvents.BoundSync(readHardwareInfoCommand, this));
        private void readHardwareInfoCommand()
        {
            _ = readHardwareInfoBtn.TrustBlockUiCalling(async () =>
            {
                var cts = new CancellationTokenSource();
                prepairRunTestCase(true);
                // An empty count runs nothing. int.Parse throws on text that is not a whole
                // number, so the bound field must hold digits.
                var testcasesCount = !ReadHardwareInfoCount.IsNullOrEmpty() ? int.Parse(ReadHardwareInfoCount.ToString()) : 0;
                for (int i = 0; i < testcasesCount; i++)
                {
                    // cts is cancelled only from the loading display's cancel callback; this check
                    // stops the batch before the next test case starts.
                    if (cts.IsCancellationRequested)
                    {
                        break;
                    }
                    // For i = 0 with a count of 5, the progress part of the tag reads "1/5".
                    var _tag = string.Format(TranslationData.ADVANCE_TESTING_TAG_GET_HARDWARE_INFO, string.Format("{0}/{1}", (i + 1), testcasesCount));
                    // set delay = 1s between test case
                    await Task.Delay(1000).ShowLoadingText(_tag, () => { cts.Cancel(); }, cts.Token);
                    // The result is discarded; the summary is built only from the durations
                    // collected by saveTimes.
                    _ = await Loading.ReadSensorInfo(iSensor, cts, _tag);
                }
                calculateAverageTime();
            });
        }
        public ICommand AuthenByScanningCommand => new Command(UiEvents.BoundSync(authenByScanningCommand, this));

        private void authenByScanningCommand()
        {
            _ = authenByScanningBtn.TrustBlockUiCalling(async () =>
            {
                var cts = new CancellationTokenSource();
                // The current block-UI helper is captured before the button-style loader replaces
                // it, and the finally block passes it back to Close even if a run throws.
                var currentUiHelper = CoreLoading.GetInstance().BlockUiHelper();
                try
                {
                    CoreLoading.GetInstance().Show(new BtnLoadingUiHelper());

                    prepairRunTestCase(false);
                    var testcasesCount = !AuthenByScanningCount.IsNullOrEmpty() ? int.Parse(AuthenByScanningCount.ToString()) : 0;
                    for (int i = 0; i < testcasesCount; i++)
                    {
                        if (cts.IsCancellationRequested)
                        {
                            break;
                        }
                        var _tag = string.Format(TranslationData.ADVANCE_TESTING_TAG_PUSH_TO_OPEN, string.Format("{0}/{1}", (i + 1), testcasesCount));
                        // startTag and endTag bracket each authentication so the stats entry
                        // carries this test-case tag and the AdvancedTesting log type; neither
                        // returned task is awaited.
                        _ = StatsManager.startTag(new StatsManager.StatsTagData {
                            reader = iSensor,
                            tag =  _tag,
                            eventType = EventType.WALLET_BLE,
                            statsLogType = StatsLogType.AdvancedTesting
                        }) ;
                        var jResult = await Authenticator.FilterCredentialsAndAuthenticate(iSensor, OpenDoorType.Manual, null).ShowLoadingText(_tag, () => { cts.Cancel(); }, cts.Token);
                        _ = StatsManager.endTag(new StatsManager.StatsTagPostData {
                            reader = iSensor,
                            eventResult = jResult.OpenDoorResult.Result == OpenResult.Success ? EventResult.SUCCESS : EventResult.FAIL
                        });
                    }
                    calculateAverageTime();
                }
                finally
                {
                    CoreLoading.GetInstance().Close(currentUiHelper);
                }
            });
        }
        #endregion Command
        #region get/set
        /// <summary>
        /// get/set ReadHardwareInfoCount
        /// </summary>
        public string ReadHardwareInfoCount
        {
            get
            {
                return readHardwareInfoCount;
            }
            set
            {
                readHardwareInfoCount = value;
                OnPropertyChanged("ReadHardwareInfoCount");
            }
        }
        /// <summary>
        /// get/set AuthenByScanningCount
        /// </summary>
        public string AuthenByScanningCount
        {
            get
            {
                return authenByScanningCount;
            }
            set
            {
                authenByScanningCount = value;
                OnPropertyChanged("AuthenByScanningCount");
            }
        }
        #endregion get/set
        #region button
        /// <summary>
        /// Turns logging off and detaches the timing callback before SetResult completes the page
        /// with a null result.
        /// </summary>
        public void CancelClicked(object sender, EventArgs e)
        {
            enableAdvancedTestingFile(LogLevel.OFF);
            BleEventManager.onTotalTime = null;
            SetResult(null);
        }
        /// <summary>
        /// Submit Command
        /// </summary>
        public ICommand SubmitCommand => new Command(async (object sender) =>
        {
            try
            {
                // The log is shared only when the user accepts. Declining skips sharing, and
                // EndClicked runs either way, even if the dialog throws.
                if (await Loading.ConfirmAsync(TranslationData.SHARE_ADVANCE_TESTING_LOG_FILE_CONFIRMATION, null, TranslationData.ACCEPT, TranslationData.LATER, typeIcon: "advanced_testing_run_testcases.png"))
                {
                    LogUtils.ShareAdvancedLog(false);
                }
            }
            finally
            {
                btnSubmit.EndClicked();
            }
        });
        #endregion button
    }
}
