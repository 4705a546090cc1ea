using com.cyrodor.Access.Models;

namespace com.cyrodor.Access
{
    /// <summary>
    /// What only the App's obfuscated twin (A/dc.cs, left out of the build) holds of the shake to
    /// open: starting the motion service, which the App's start runs (OnLockScreenStart).
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Starts the motion service when shaking in background is enabled.
        /// </summary>
        protected virtual void StartMotionService()
        {
            if (Configuration.Get().ShakeBackground)
            {
                com.cyrodor.access.Motion.Services.Motion.Start();
            }
        }
    }
}
