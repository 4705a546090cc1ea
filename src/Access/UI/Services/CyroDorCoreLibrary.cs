namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The keys the core library puts in the message of the exceptions it raises
    /// (UIService.ExceptionHandled reads the disabled-biometrics one).
    /// </summary>
    public static class CyroDorCoreLibrary
    {
        public static class DataPromptKey
        {
            public const string BioDisabled = nameof(BioDisabled);
        }
    }
}
