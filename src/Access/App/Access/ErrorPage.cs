using Xamarin.Forms;

namespace App.Access
{
    /// <summary>
    /// The page shown when a tracked task fails and no callback takes the error: the category as
    /// title and the message below it.
    /// </summary>
    public class ErrorPage : ContentPage
    {
        public ErrorPage(string category, string message)
        {
            Title = category;
            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = category },
                    new Label { Text = message },
                }
            };
        }
    }
}
