using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages.Tutorial
{
    public class BaseCarouselPage<T>: ContentPageAsync<T>
    {
        /// <summary>
        /// Passes default(T), which is null for reference types, as the initial model.
        /// </summary>
        public BaseCarouselPage() : base(default(T))
        {
        }
    }
}
