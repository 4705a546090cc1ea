namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Resolves a platform service through Xamarin.Forms' DependencyService (null when none is
    /// registered).
    /// </summary>
    public static class IoCRegister
    {
        public static T Resolve<T>() where T : class
        {
            return Xamarin.Forms.DependencyService.Get<T>();
        }
    }
}
