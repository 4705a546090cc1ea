namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// The app's life cycle as the passcode page asks for it (used by PasscodePage): closing the app
    /// and whether it is in the foreground, both handed on to Platform.ApplicationService.
    /// </summary>
    public class Lifecycle
    {
        private static Lifecycle instance;

        public static Lifecycle GetInstance()
        {
            return instance ?? (instance = new Lifecycle());
        }

        public static void CloseApp()
        {
            global::Platform.ApplicationService.CloseApp();
        }

        public bool appIsActive()
        {
            return !global::Platform.ApplicationService.IsInBackground();
        }
    }
}
