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
        None,
        Success
    }
}
