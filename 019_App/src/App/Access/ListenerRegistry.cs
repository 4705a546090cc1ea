namespace App.Access
{
    /// <summary>
    /// The listener that takes SDK errors when a caller gives none; the headless DialogService
    /// until another is set.
    /// </summary>
    public static class ListenerRegistry
    {
        private static AccessUtilities.IExceptionListener listener;

        public static AccessUtilities.IExceptionListener GetListener()
        {
            return listener ?? (listener = new DialogService());
        }

        public static void SetListener(AccessUtilities.IExceptionListener value)
        {
            listener = value;
        }
    }
}
