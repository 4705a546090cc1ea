namespace App.Access
{
    /// <summary>
    /// The listener that takes SDK errors when a caller gives none; the headless AccessUiService
    /// until another is set.
    /// </summary>
    public static class ListenerRegistry
    {
        private static AccessUtilities.IExceptionListener listener;

        public static AccessUtilities.IExceptionListener GetListener()
        {
            return listener ?? (listener = new global::AuthV2Bridge.AccessUiService());
        }

        public static void SetListener(AccessUtilities.IExceptionListener value)
        {
            listener = value;
        }
    }
}
