/*
 * Wraps a navigation page so that each page change sets up the navigation bar again and gives the
 * new page a title view. It also offers helpers that pop or remove pages back to a page of a given
 * type. When CurrentPage changes, PageChanged runs first. Then, on the main thread, an
 * INavigationBar page sets up the bar, TriggerNavigationBar executes, and the title view is bound
 * to the page. Push and pop events are forwarded to the pages' OnPushed and OnPopped, and
 * exceptions go to the registered listener.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Draritia.Core.UI.Pages;

using com.cyrodor.Access.CyroDor.UI.Controls;

using Xamarin.Forms;
using App.Access;

namespace com.cyrodor.Access.UI.Pages
{
	public partial class CustomNavigationPage : Draritia.Core.UI.Pages.NavigationPage, AccessUtilities.IExceptionListener
	{
		public static readonly BindableProperty HasLogoProperty = BindableProperty.Create(nameof(HasLogo), typeof(bool), typeof(CustomNavigationPage), false);
		public static double BarHeight { get; set; }
		public Action<Action<bool>> HardwareBackBtnHandle { get; private set; }
		public bool HasLogo
		{
			get
			{
				return (bool)GetValue(HasLogoProperty);
			}
			set
			{
				SetValue(HasLogoProperty, value);
			}
		}
		public CustomNavigationPage(Page page) : base(page)
		{
			initialize(page);
			// The back press is consumed (true) only when more than two pages are stacked. For
			// example, a count of 3 pops one page, while a count of 2 reports false and leaves the
			// stack untouched.
			HardwareBackBtnHandle = async responseResult =>
			{
				if (Navigation.NavigationStack.Count > 2)
				{
					await PopAsync();
					responseResult(true);
				}
				else
				{
					responseResult(false);
				}
			};
		}
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			if (CurrentPageProperty.PropertyName.Equals(propertyName))
			{
				PageChanged?.Invoke();
				Device.InvokeOnMainThreadAsync(() =>
				{
					doInitializeNavigationPage();
					TriggerNavigationBar?.Execute(this);
					// A page with its own title view is only rebound. A page without one gets a
					// new instance of the navigation page's title view type, bound to that page.
					View titleView = GetTitleView(CurrentPage);
					if (titleView == null)
					{
						titleView = GetTitleView(this);
						if (titleView != null && titleView is NavigationBarTitleBaseView v)
						{
							titleView = (NavigationBarTitleBaseView)Activator.CreateInstance(v.GetType());
							titleView.BindingContext = CurrentPage;
							SetTitleView(CurrentPage, titleView);
						}
					}
					else if (titleView is NavigationBarTitleBaseView v)
					{
						titleView.BindingContext = CurrentPage;
					}
				});
			}
		}
		private void doInitializeNavigationPage()
		{
			if (CurrentPage is INavigationBar iNavigationBar)
			{
				iNavigationBar.InitializeNavigationBar(CurrentPage, this);
			}
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// The current page is routed before the bar is set up, the same way as on a page
			// change.
			PageRouter.GetInstance().Route(CurrentPage, this);
			doInitializeNavigationPage();
			TriggerNavigationBar?.Execute(this);
		}
		public Action PageChanged { get; set; }
		protected virtual Task<bool> doExceptionHandled(Exception error)
		{
			// With no registered listener the error counts as unhandled (false). The listener
			// always receives false for showUI.
			var handler = ListenerRegistry.GetListener();
			if (handler != null)
				return handler.ExceptionHandled(error, false);
			return Task.FromResult(false);
		}
		public Task<bool> ExceptionHandled(Exception error, bool showUI = false)
		{
			return doExceptionHandled(error);
		}
		private void initialize(Page page)
		{
			Title = " ";
			Popped += onPopped;
			Pushed += onPushed;
		}
		private void onPopped(object sender, NavigationEventArgs e)
		{
			if (e.Page is ContentPage content)
			{
				content.OnPopped();
			}
		}
		private void onPushed(object sender, NavigationEventArgs e)
		{
			if (e.Page is ContentPage content)
			{
				content.OnPushed();
			}
		}
		/// <summary>
		/// Pops one page per recursive call until the top page has pageType, then returns it. For
		/// example, [Root, A, B, C] with A pops C, then B, and returns A. A null type gives null,
		/// and a failed pop is retried by recursion.
		/// </summary>
		public async Task<Page> PopAsyncTo(Type pageType, bool isAnimated = true)
		{
			try
			{
				if (pageType != null)
				{
					if (CurrentPage != null && CurrentPage.GetType() != pageType)
					{
						// The root page cannot be popped, so the type is not on the stack.
						if (Navigation.NavigationStack.Count < 2)
							return null;
						await Navigation.PopAsync(isAnimated);
						return await PopAsyncTo(pageType, isAnimated);
					}
					return CurrentPage;
				}
			}
			catch (Exception)
			{
				return await PopAsyncTo(pageType, isAnimated);
			}
			return null;
		}
		public Page RemovePageTo(Type pageType, Action onComplete = null)
		{
			// A type that is not on the stack leaves the stack as it is.
			if (pageType != null && Navigation.NavigationStack.Any(s => s.GetType() == pageType))
			{
				var foundPage = Navigation.NavigationStack.LastOrDefault(s => s.GetType() == pageType);
				// A top page that is not this project's ContentPage gets a placeholder pushed
				// above it, and the search restarts.
				if (!(Navigation.NavigationStack.Last() is ContentPage))
				{
					Navigation.PushAsync(new ContentPage(false));
					return RemovePageTo(pageType, onComplete);
				}
				else
				{
					int count = Navigation.NavigationStack.Count;
					// When the target is the top page already, nothing below it is removed.
					if (count > 2 && foundPage != Navigation.NavigationStack.Last())
					{
						// Removes pages from just below the top down to the nearest pageType. For
						// example, [Root, A, X, Y, Top] with A removes Y and X, and the later pop
						// leaves [Root, A].
						for (int i = count - 2; i >= 0; i--)
						{
							foundPage = Navigation.NavigationStack[i];
							if (foundPage.GetType() == pageType)
								break;
							try
							{
								Navigation.RemovePage(foundPage);
							}
							catch (Exception)
							{
								return RemovePageTo(pageType, onComplete);
							}
						}
						// The pop is not awaited, so onComplete runs after the method has already
						// returned, back on the calling (main) thread; an error of the pop goes to
						// the exception handling first.
						Navigation.PopAsync(false).ContinueWith(t =>
						{
							if (t.IsFaulted)
								ExceptionHandled(t.Exception.GetBaseException());
							onComplete?.Invoke();
						}, TaskScheduler.FromCurrentSynchronizationContext());
					}
					else
					{
						onComplete?.Invoke();
					}
					// After the loop this is the page of pageType where the loop stopped.
					return foundPage;
				}
			}
			// A null or absent type still runs onComplete.
			onComplete?.Invoke();
			return null;
		}
	}

}
