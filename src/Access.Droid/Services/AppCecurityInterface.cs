using Android.Content;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// Clears the app's cached data when Android is about to end the process for memory.
    /// </summary>
    public static class AppCecurityInterface
    {
        public static void SensativeApplicationDataPurge(TrimMemory level)
        {
            if (level == TrimMemory.Complete)
            {
                Utils.Utils.ClearGlideCache();
            }
        }
    }
}
