/*
 * Defines the card self-enrollment outcomes and steps, plus a second set of step names aliasing
 * the first.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public enum SelfEnrollResult
    {
        Success,
        Fail,
        NotSupport,
        InvalidWiegand,
        CardNotMatch,
        Timeout,
        Cancel
    }
    public enum SelfEnrollStep
    {
        Start,
        TapCard,
        VerifyCard,
        ConfirmCard,
        ConfirmSaveCard,
        UploadingCard,
        /// <summary>
        /// None has value 6, after UploadingCard (5) and before Success (7).
        /// </summary>
        None,
        Success,
        // The enrolment page's names for the steps (AddCredential)
        STARTING = Start,
        LUUD_CARD = TapCard,
        LUUD_CARD_READ = VerifyCard,
        UPLOAD_CARD = ConfirmSaveCard,
        UPLOAD_CARD_PHOTO_PROCEED = ConfirmCard,
        UPLOAD_CARD_PHOTO_PROCEED_LOADING = UploadingCard
    }
}
