namespace com.cyrodor.Access.UI.Pages.Passcode
{
    public partial class PasscodePage
    {
        /// <summary>
        /// The step the passcode page is at: each target starts at its first step and the set-up
        /// targets then ask for the code again to confirm it.
        /// </summary>
        public enum State
        {
            Initialize,
            InitializeConfirm,
            Change,
            ChangeNew,
            ChangeConfirm,
            PinSetup,
            PinSetupConfirm,
            Validate,
        }
    }
}
