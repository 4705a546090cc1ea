namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// A page that sets up the navigation bar of the CustomNavigationPage showing it.
    /// </summary>
    public interface INavigationBar
    {
        void InitializeNavigationBar(Xamarin.Forms.Page page, CustomNavigationPage customNavigationPage);
    }

    /// <summary>
    /// A page that takes the errors of the work it starts (ContentPage.ExceptionHandled).
    /// </summary>
    public interface IListener : AccessUtilities.IExceptionListener
    {
    }
}
