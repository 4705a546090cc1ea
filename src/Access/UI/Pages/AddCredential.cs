/*
 * Runs a self-enrollment screen that starts when a scanned reader is close enough. The scan
 * handler picks the nearest reader and hands it to runEnrollment, which requests self-enrollment
 * and stores the returned library and workflow id in the persisted enrollment data. It then runs
 * device enrollment, passing each step event to handleSelfEnrollStep, which updates the image and
 * message label through the UI call queue. At the photo step that handler waits for the save label
 * to be tapped. The page reports true or false through SetResult, and an exception shows a toast
 * and reports false.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Const;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Enrollment;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.authV2.EventArgs;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.sdk.lib;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using com.cyrodor.Access.BL.Managers;
using SelfEnrollStep = com.cyrodor.wallet.sdk.lib.Models.SelfEnrollStep;
using Newtonsoft.Json;
using Cyteno.Core;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class AddCredential : Enrollment.EnrollmentBasePage, INavigationBar
    {

        public AddCredential()
        {
            // The image and message label are swapped as enrollment steps arrive, so this image
            // and error text are only the starting state.
            gif = new Gif(RES.IMG_SELF_ENROLLMENT, 320, 320);
            iError = Draritia.Core.UI.Utils.UI.Label(String.Empty, TranslationData.ERROR_SELF_ENROLL_START, "Label.Center.Large");
            iSave = Draritia.Core.UI.Utils.UI.Label("UPLOAD_CARD_IMAGE_SAVE", TranslationData.UPLOAD_CARD_IMAGE_SAVE, "Label.Enrollment.Save");
            iSave.Text = iSave.Text.ToUpper();
            iSave.HeightRequest = 50;
            iSave.WidthRequest = 100;
            var gSave = new TapGestureRecognizer();
            Events.BoundTapped(gSave, save, this);
            iSave.GestureRecognizers.Add(gSave);
            iSave.HorizontalOptions = LayoutOptions.Center;
            // The save label stays hidden until the UPLOAD_CARD_PHOTO_PROCEED step shows it;
            // tapping it then runs save.
            iSave.IsVisible = false;
            Content = new StackLayout
            {
                Padding = new Thickness(5, 10), Spacing = 10,
                Children = {gif, iError, iSave}
            };

        }

        /// <summary>
        /// Completes the pending photo-step wait with true. The null-conditional makes taps outside
        /// that step do nothing, because the field is null then.
        /// </summary>
        private async Task save(object sender, EventArgs e) {
            confirmUploadCard?.TrySetResult(true);
        }

        /// <summary>
        /// Returning true after showing the toast reports the exception as handled, and
        /// SetResult(false) ends the page with a failure result.
        /// </summary>
        protected override async Task<bool> doExceptionHandled(Exception error)
        {
            await Toast.Error(320, TranslationData.ERROR, TranslationData.ENROLLMENT_FAIL);
            SetResult(false);
            return true;
        }

        private void ScannerOnDeviceScannedEvent()
        {
            // Readers are sorted by ascending distance, so the first one strictly between 0 and
            // 0.4 is the closest in range. With distances 0, 0.2, 0.35 and 0.5, the 0 is rejected
            // and 0.2 is chosen.
            var i = WalletManager.GetInstance().getScanner().scannedPeripherals
                .OrderBy(arg => arg.data<Reader>().Distance).FirstOrDefault(x =>
                    x.data<Reader>().Distance < 0.4 && x.data<Reader>().Distance > 0); // Get the closest reader
            Reader rd = i?.data<Reader>(); // Get the reader data

            // Nothing happens until a reader with a non-empty uuid is found, so later scan events
            // can still start enrollment.
            if (rd != null && !rd.uuid.IsNullOrEmpty())
            {
                unRegisterScanEvent();
                WalletManager.GetInstance().getCommunicator()?.RunnerHelperAsync(async () => { await runEnrollment(rd, rd.uuid); }, this);
            }
        }


        private async Task runEnrollment(Reader rd, string uuid)
        {
            //Requesting self enrollment
            SelfEnrollRequest selfEnrollRequest = new SelfEnrollRequest(uuid, env: "qa");
            // The result is a pair: Item1 holds the response on success, and Item2 holds an error
            // whose humanMessage is shown when Item1 is null.
            var result = await selfEnrollment(selfEnrollRequest);
            // The debug log is written on a background task that is not awaited, so logging never
            // delays the enrollment flow.
            Task.Run(async () => {
                Logger.printDebugMessages("========== SELF ENROLL START ==========");
                Logger.printDebugMessages($"REQ: {JsonConvert.SerializeObject(selfEnrollRequest)} ");
                Logger.printDebugMessages($"RES: {JsonConvert.SerializeObject(result)} ");
                Logger.printDebugMessages($"HTTP-HEADER: logLevel=DEBUG  applicationId=access  page={this.GetType().Name} doAction=selfEnroll ");
                Logger.printDebugMessages("========== SELF ENROLL END ==========");
            });

            
            if (result.Item1 != null)
            {
                SelfEnrollResponse res = result.Item1;
                var selfEnrollData = 
                    (SelfEnrollData) PersistentData.GetInstance().enrollment.selfEnrollData;
                selfEnrollData.library = res.library;
                selfEnrollData.workflowId = res.workflow_id;

                // Only these four event names are subscribed for the device enrollment.
                var listenEventsSubscriptions =
                    new[] { "step:request-picture", "card:on-door-active", "done", "wiegand:timeout" };
                
                var errorMessage = TranslationData.ERROR_SELF_ENROLL_START;
                await WalletManager.GetInstance().getCredentialManager().UseDeviceForSelfEnrollment(createAuthListener(() => errorMessage = TranslationData.ERROR_SELF_ENROLL_CARD),
                    rd, selfEnrollData, 
                    async (s, obj) => { 
                        // Each event bumps a counter keyed by its name; a "done" event updates
                        // "SS_event_done". The step's handler result is returned as the callback's
                        // answer.
                        PersistentData.GetInstance().analytics.Update("SS_event_"+obj.data<SelfEnrollEvent>().eventName, "Count");
                        return await handleSelfEnrollStep(obj.data<SelfEnrollEvent>().step); }, 
                    listenEventsSubscriptions.ToImmutableHashSet());
                // Success is reported only after the whole device enrollment call has completed.
                SetResult(true);
            } else
            {
                await Toast.Error(320, TranslationData.ERROR, result.Item2.humanMessage, false, hideAfterSeconds: 5);
                // The three-second wait keeps the page open long enough for the error toast to be
                // read before the failure result ends it.
                await Task.Delay(TimeSpan.FromSeconds(3));
                SetResult(false);
            }
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            NavigationPage.SetHasBackButton(customNavigationPage, true);
        }

        /// <summary>
        /// Returns true for every recognised step and false for any other step. UI changes are
        /// queued rather than run inline, so this method returns without waiting for them, except
        /// at the photo-proceed step.
        /// </summary>
        private async Task<bool> handleSelfEnrollStep(SelfEnrollStep arg)
        { 
            if (arg == SelfEnrollStep.STARTING)
            {
                UICallQueue.GetInstance().addAction(() => { iError.Text = TranslationData.ERROR_SELF_ENROLL_START; }, this);

                return true;
            }
            else if (arg == SelfEnrollStep.LUUD_CARD)
            {
                UICallQueue.GetInstance().addAction(() =>
                {
                    gif.setImage(RES.IMG_SELF_ENROLLMENT_CARD, 320, 320);
                    iError.Text = TranslationData.CARD_SENSOR_DESC;
                }, this);
                return true;
            }
            else if (arg == SelfEnrollStep.LUUD_CARD_READ)
            {
                UICallQueue.GetInstance().addAction(async () =>
                {
                    iError.Text = TranslationData.GOT_IT;
                    await Loading.Show();

                }, this);
                
                return true;
            }
            else if (arg == SelfEnrollStep.UPLOAD_CARD)
            {
                UICallQueue.GetInstance().addAction(async () =>
                {
                    await Loading.Hide();
                    gif.setImage(RES.IMG_SELF_ENROLLMENT_CARD, 320, 320);
                    iError.Text = TranslationData.CARD_SENSOR_DESC2;
                }, this);
                
                return true;
            }
            else if (arg == SelfEnrollStep.UPLOAD_CARD_PHOTO_PROCEED)
            {
                UICallQueue.GetInstance().addAction(async () =>
                {
                    gif.setImage(RES.IMG_SELF_ENROLLMENT_CARD_TO_PHONE, 320, 320);
                    iSave.IsVisible = true;
                    iError.IsVisible = false;
                }, this);
                // A fresh completion source is created for each photo-proceed step, and this step
                // blocks until save completes it. The finally block clears the field, so a later
                // save tap cannot complete a finished wait.
                try
                {
                    confirmUploadCard = new TaskCompletionSource<bool>();
                    return await confirmUploadCard.Task;
                }
                finally
                {
                    confirmUploadCard = null;
                }
            }
            else if (arg == SelfEnrollStep.UPLOAD_CARD_PHOTO_PROCEED_LOADING)
            {
                UICallQueue.GetInstance().addAction(async () =>
                {
                    gif.setImage(RES.IMG_SELF_ENROLLMENT_CARD_TO_PHONE, 320, 320);
                    await Loading.Show();
                }, this);
                
                return true;
            }
            return false;
        }
    }
}
