/*
 * Base page that tells subclasses implementing IContentPage when they have loaded, once per
 * appearance, and when they unload on disappearing. On Android the first load waits for the first
 * layout pass, while iOS fires it from OnAppearing. Both paths share the isFirstTimeInstance flag
 * to decide which event does the loading. It also copies its detail-root flag onto the navigation
 * page before subclass navigation bar setup.
 */
using System;
using System.Windows.Input;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace com.cyrodor.Access.CyroDor.UI.Pages.Base
{
	public abstract class BaseContentPage : Xamarin.Forms.ContentPage, INavigationBar
	{
		public static readonly BindableProperty UnloadedPageCommandProperty = BindableProperty.Create(
			propertyName: nameof(UnloadedPageCommand),
			returnType: typeof(ICommand),
			declaringType: typeof(BaseContentPage),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay
		);
		public ICommand UnloadedPageCommand
		{
			get => (ICommand) GetValue( UnloadedPageCommandProperty ) ;
			set => SetValue( UnloadedPageCommandProperty, value ) ;
		}
		
		public bool IsDetailRootPage { get; set; }
		
		protected BaseContentPage()
		{
			_isAndroid = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android;
			isFirstTimeInstance = true;

			// Only pages that implement IContentPage get load and unload callbacks; otherwise
			// _contentPage stays null and those calls are skipped.
			if ( this is IContentPage p )
			{
				_contentPage = p; 
			}			
			
			//LayoutChanged event handler
			this.LayoutChanged += BaseContentPage_LayoutChanged;			
			this.On< iOS >().SetUseSafeArea(true);
		}

		private void BaseContentPage_LayoutChanged( object sender, EventArgs e )
		{
			if( !_isAndroid || !isFirstTimeInstance ) return;

			OnLoadedPageProxy();
			isFirstTimeInstance = false;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			var className = GetType().FullName;
			Log.Debug( className, $"{className} OnAppearing");

			// On Android's first showing, OnAppearing skips because the flag is still set. The
			// first LayoutChanged then loads and clears the flag, and every later appearance loads
			// here.
			if (_isAndroid) {
				if (!isFirstTimeInstance) {
					OnLoadedPageProxy();	
				}
			} else { // ios
				OnLoadedPageProxy();
				if (isFirstTimeInstance) {
					isFirstTimeInstance = false;
				}
			}
			
		}

		protected virtual void NotifyTitleView() {}
		
		private void OnLoadedPageProxy ()
		{
			// The title view hook runs before the page's own load hook.
			NotifyTitleView();
			
			_contentPage?.OnLoadedPage();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			var className = GetType().FullName;
			Log.Debug( className, $"{className} OnDisappearing" );
			
			_contentPage?.OnUnloadedPage();

			// Runs after OnUnloadedPage and passes the current BindingContext as the command
			// parameter.
			UnloadedPageCommand?.Execute( BindingContext );
		}

		protected virtual void DoInitializeNavigationBar( Xamarin.Forms.Page page, CustomNavigationPage customNavigationPage )
		{
		}

		public void InitializeNavigationBar( Xamarin.Forms.Page page, CustomNavigationPage customNavigationPage )
		{
			// Set first so an overriding DoInitializeNavigationBar already sees the flag.
			customNavigationPage.IsDetailsRootPage = IsDetailRootPage;
			DoInitializeNavigationBar( page, customNavigationPage );
		}

		private IContentPage _contentPage;
		private bool _isAndroid;
		protected bool isFirstTimeInstance;
	}
}
