/*
 * Immutable data holder for one guide entry: the title, description text and image reference are
 * set once by the constructor and exposed read-only.
 */
using com.cyrodor.Access.ViewModels;
using Xamarin.CommunityToolkit.Core;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
	public class GuideItem : BaseViewModel
	{
		public string Title { get; }
		public string Descriptions { get; }
		public string Image { get; }

		public GuideItem(string title, string descriptions, string image)
		{
			Title = title;
			Descriptions = descriptions;
			Image = image;
		}
	}
}
