using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
	public abstract partial class ContentPage<T> : ContentPage
	{
		// The value the caller's task gets when the page is popped without a result.
		public T DefaultValue { get; private set; }
		// Completes the caller's task; set by BaseResultPage or by a PageAsync wrapper.
		public System.Action<T> ResultHandle { get; set; }

		/// <summary>
		/// Pages with a result pass false to the base constructor; what that flag controls lives in
		/// the base class.
		/// </summary>
		protected ContentPage(T defaultValue = default(T)) : base(false)
		{
			DefaultValue = defaultValue;
		}

		protected override void doOnPopped()
		{
			// Popping without an explicit result completes the caller's task with the default
			// value.
			ResultHandle?.Invoke(DefaultValue);
		}
	}

	public abstract partial class BaseResultPage<T> : ContentPage<T>, ResultPage
	{
		private TaskPage<T> iTask;

		protected BaseResultPage(T defaultValue = default(T)) : base(defaultValue)
		{
			iTask = new TaskPage<T>();
			// Routes the pop-time default through SetResult, so overrides of SetResult also see
			// it.
			ResultHandle = SetResult;
		}

		public Task<T> Result => iTask.Result;

		public void CompleteByDefault()
		{
			SetResult(DefaultValue);
		}

		public virtual void SetResult(T value)
		{
			iTask.SetResult(value);
		}

		public void SetCanceled()
		{
			iTask.SetCanceled();
		}
	}

	public abstract class ContentPageAsync<T> : BaseResultPage<T>
	{
		// The progress popup a page shows while it configures or updates a reader (Loading.Progress
		// opens it, Loading.StopProgress closes it).
		protected LoadingPopupPage iProgressDialog;

		protected ContentPageAsync(T defaultValue = default(T)) : base(defaultValue)
		{
		}
	}

	public partial class PageAsync<TResult, TPage> : ResultPage where TPage : ContentPage<TResult>
	{
		private TaskPage<TResult> iTask;
		public TPage Page { get; private set; }

		public Task<TResult> Result => iTask.Result;

		public PageAsync(TPage page)
		{
			iTask = new TaskPage<TResult>();
			Page = page;
			// The page resolves this wrapper's task when popped, not one of its own.
			Page.ResultHandle = iTask.SetResult;
		}

		public void CompleteByDefault()
		{
			SetResult(Page.DefaultValue);
		}

		public void SetResult(TResult value)
		{
			iTask.SetResult(value);
		}

		public void SetCanceled()
		{
			iTask.SetCanceled();
		}
	}
}
