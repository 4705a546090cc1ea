/*
 * Menu side of a master-detail layout: it picks the first detail page, keeps the selected and
 * previously selected menu indexes in its view model, and asks the assigned MainPage to navigate.
 * MainPage and a MenuPageViewModel binding context must be set before menus are selected, since
 * those paths use them without null checks.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller;
using com.cyrodor.Access.CyroDor.ViewModels.MenuPage;
using com.cyrodor.Access.UI.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Pages.MenuPage
{
	[XamlFilePath("CyroDor/UI/Pages/MenuPage/MenuPage.xaml")]
	public class MenuPage : Xamarin.Forms.ContentPage
	{
		private StackLayout stlContentMenu;
		private Image imgLogo;
		private Xamarin.Forms.ListView lsvMenus;
		private FFImageLoading.Forms.CachedImage imgUserAvatar;
		private Xamarin.Forms.Label lblUserAvatar;

		public MenuPage()
		{
			InitializeComponent();
			
			UIHelper.ApplyLogo( imgLogo );
		}

		/// <summary>
		/// Pops only when the detail is a navigation page currently showing AdminInstallerPage;
		/// otherwise it does nothing.
		/// </summary>
		public async Task CloseInstallerPage()
		{
			if ( ( MainPage.Detail as Xamarin.Forms.NavigationPage )?.CurrentPage is AdminInstallerPage installerPage )
			{
				await NavigationHelper.PopPageAsync( installerPage.Navigation, MainPage );
			}
		}

		public MenuPageViewModel ViewModel { get; private set; }

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			if ( BindingContext is MenuPageViewModel viewModel )
			{
				ViewModel = viewModel;
			}
		}

		/// <summary>
		/// Returns the first menu by default. When the installer page should be the default and a
		/// menu for it exists, it returns that menu and also moves SelectedMenuIndex, so reading
		/// FirstMenu has that side effect.
		/// </summary>
		private BaseMenuCellViewModel doGetFirstMenu()
		{
			var menu = ViewModel?.Menus?.FirstOrDefault();
			
			if ( global::Platform.ManagerRegistry.Users.showInstallerPageAsDefault() )
			{
				var installerPageType = typeof(AdminInstallerPage);
				var installerMenu = ViewModel?.Menus?.FirstOrDefault( m => m.PageType == installerPageType );

				if ( installerMenu != null )
				{
					menu = installerMenu;
					ViewModel.SelectedMenuIndex = ViewModel.GetMenuIndex( installerPageType );
				}
			}

			return menu;
		}

		public MainPage MainPage { private get; set; }

		public Xamarin.Forms.Page FirstMenu => doGetFirstMenu()?.PageNav;

		protected override void OnAppearing()
		{
			base.OnAppearing();

			if ( Device.RuntimePlatform == Device.iOS )
			{
				// Uses the safe area insets as padding but zeroes the bottom inset, so no bottom
				// padding is added.
				var inset = On<iOS>().SafeAreaInsets();
				inset.Bottom = 0;
				Padding = inset;
			}

			ViewModel.RefreshMenus();
		}

		public async Task SelectMenu( int indexMenu, bool forceUpdateBleState = false )
		{
			// Example: with 2 selected, tapping 5 stores 2 as DeselectedMenuIndex; tapping 5 again
			// leaves it unchanged.
			if ( indexMenu != ViewModel.SelectedMenuIndex )
			{
				ViewModel.DeselectedMenuIndex = ViewModel.SelectedMenuIndex;
			}

			ViewModel.SelectedMenuIndex = indexMenu;

			// The callback runs before the navigation is awaited.
			MainPage.ItemSelected?.Invoke();

			await MainPage.NavigationTo( ViewModel[indexMenu], forceUpdateBleState );
		}

		public async Task SelectMenu( Type pageType )
		{
			await SelectMenu( indexMenu: ViewModel.GetMenuIndex( pageType ) );
		}

		protected async void Menus_ItemTapped( object sender, ItemTappedEventArgs e )
		{
			await SelectMenu( e.ItemIndex );
		}

		private async void Account_Tapped( object sender, EventArgs e )
		{
			// Finds the account item, then its position, and reuses the index-based selection
			// path.
			var indexMenu = ViewModel.Menus.IndexOf( ViewModel[typeof(AccountPage)] );
			await SelectMenu( indexMenu );
		}

		private void InitializeComponent()
		{
			Extensions.LoadFromXaml( this, typeof(MenuPage) );

			stlContentMenu = this.FindByName<StackLayout>( nameof(stlContentMenu) );
			imgLogo = this.FindByName<Image>( nameof(imgLogo) );
			lsvMenus = this.FindByName<Xamarin.Forms.ListView>( nameof(lsvMenus) );
			imgUserAvatar = this.FindByName<FFImageLoading.Forms.CachedImage>( nameof(imgUserAvatar) );
			lblUserAvatar = this.FindByName<Xamarin.Forms.Label>( nameof(lblUserAvatar) );
		}
	}
}
