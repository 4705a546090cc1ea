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

        /// <summary>
        /// Set by the carousel that holds the page; the page calls it with its result when it is done.
        /// </summary>
        public System.Action<T> Done { get; set; }
    }
}
