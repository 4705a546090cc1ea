/*
 * Builds a carousel with one tutorial page per image, each given its index and the last index
 * (three images: 0 to 2, last 2); null or empty input gives no pages.
 */
using System.Linq;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages.Tutorial
{
    public class TutorialMainPage : CarouselPageAsync<bool>
    {
        public TutorialMainPage(string[] imgSource, string title)
            : base(false)
        {
            if (imgSource != null && imgSource.Any())
                for (int i = 0, ii = imgSource.Length; i < ii; i++)
            {
                var page = new TutorialPage(title, imgSource[i], i, ii-1);
                    Children.Add(page);
            }
        }
    }
}
