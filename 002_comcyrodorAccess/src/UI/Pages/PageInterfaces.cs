namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Small page contracts for gestures, loading indicators and pages that return a result.
    /// </summary>
    public interface GestureDetector
    {
        bool HandleGesture { get; }
    }

    public interface ILoadingIndicatorFactory
    {
        Xamarin.Forms.View GetIndicatorView();
    }

    public interface ResultPage
    {
        void CompleteByDefault();
        void SetCanceled();
    }

    /// <summary>
    /// A page that sets up the navigation bar of the CustomNavigationPage showing it.
    /// </summary>
    public interface INavigationBar
    {
        void InitializeNavigationBar(Xamarin.Forms.Page page, CustomNavigationPage customNavigationPage);
    }

    /// <summary>
    /// Marks a page that listens to the app's events.
    /// </summary>
    public interface IListener
    {
    }
}
