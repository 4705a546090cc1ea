using System;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Enrollment;
using com.cyrodor.wallet.sdk.lib;
using Platform;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// What AddCredential uses and does not declare: its views, the request that starts a
    /// self-enrolment, the listener of the reader connection, and the scan-updated handler that
    /// finds the reader to enrol at.
    /// </summary>
    public partial class AddCredential
    {
        private Gif gif;
        private Label iError;
        private Label iSave;
        private TaskCompletionSource<bool> confirmUploadCard;

        /// <summary>
        /// Asks the server whether the card system of the scanned reader with the request's uuid
        /// takes self-enrolled cards; accepted, the answer names that card system and the reader's
        /// serial, else the error tells the user that the enrolment cannot start.
        /// </summary>
        private async Task<(SelfEnrollResponse, SelfEnrollError)> selfEnrollment(SelfEnrollRequest request)
        {
            Reader reader = WalletManager.GetInstance().getScanner().scannedPeripherals
                .Select(x => x.data<Reader>())
                .FirstOrDefault(x => x != null && x.uuid == request.uuid);
            if (reader == null)
                return (null, new SelfEnrollError(TranslationData.ERROR_SELF_ENROLL_START));

            SelfEnrollmentContext context = await ManagerRegistry.CardSystems.CheckSelfEnroll(reader.CardSystemID, reader.Serial);
            if (context == null || !context.SelfEnrollable)
                return (null, new SelfEnrollError(TranslationData.ERROR_SELF_ENROLL_START));

            return (new SelfEnrollResponse { library = reader.CardSystemID.ToString(), workflow_id = reader.Serial }, null);
        }

        private SelfEnrollAuthListener createAuthListener(Action onAuthenticated)
        {
            return new SelfEnrollAuthListener(onAuthenticated);
        }

        /// <summary>
        /// The page looks for the reader to enrol at from its first appearance on.
        /// </summary>
        protected override async Task doOneTime()
        {
            await base.doOneTime();
            WalletManager.GetInstance().getScanner().AddScanUpdatedHandler(ScannerOnDeviceScannedEvent);
        }

        private void unRegisterScanEvent()
        {
            WalletManager.GetInstance().getScanner().RemoveScanUpdatedHandler(ScannerOnDeviceScannedEvent);
        }

        protected override void doOnPopped()
        {
            unRegisterScanEvent();
            base.doOnPopped();
        }
    }
}
