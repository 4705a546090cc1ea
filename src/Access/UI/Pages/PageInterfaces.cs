/*
 * Declares small page capabilities: a gesture flag, a loading indicator factory, and completing or
 * cancelling a result page.
 */
namespace com.cyrodor.Access.UI.Pages
{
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
}
