/*
 * Shows a modal splash page that plays a platform-specific startup video, and gives the caller a
 * task that finishes when the splash ends. StartSplashScreen builds the page, pushes it modally on
 * the main thread and returns its completion task. When the video finishes, the modal is popped
 * and the task is completed. The Disappearing handler completes the task if the page leaves some
 * other way.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Helper;
using Xamarin.CommunityToolkit.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Cyteno.Core.Services.Device;

namespace com.cyrodor.Access.UI.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SplashScreen : Xamarin.Forms.ContentPage
	{
		MediaSource mediaSourceUri;

		public MediaSource MediaSourceUri
		{
			get
			{
				// Built from the platform path on first read, so a source set earlier is kept.
				if(mediaSourceUri == null)
				{
					mediaSourceUri = MediaSource.FromUri(mediaSourceFile);
				}
				return mediaSourceUri;
			}
			set
			{
				mediaSourceUri = value;
				OnPropertyChanged("MediaSourceUri");
			}
		}		
		
		string mediaSourceFile = Info.Platform == TargetPlatform.Android ? "ms-appx:///starting_animation.mp4" : "ms-appx:///Videos/starting_animation.mp4";

		readonly TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
		
		SplashScreen()
		{
			InitializeComponent();

			// Completes the task if the page closes by any other path, so callers never wait
			// forever.
			Disappearing += (sender, e) =>
			{
				if(!tcs.Task.IsCompleted)
				{
					tcs.TrySetResult(false);
				}
			};
		}
		
		void finishVideo()
		{
			// The pop is not awaited, so the task completes without waiting for the page to close.
			_ = App.NavigationInstance.PopModalAsync(false);
			tcs.TrySetResult(false);
		}

		void VideoPlayer_PlayCompletion(object sender, EventArgs e)
		{
            finishVideo();
		}

	
		public static Task StartSplashScreen(INavigation navigation)
		{
			SplashScreen splashScreen;
			if (navigation is not null)
			{
				splashScreen = new SplashScreen();
				Device.BeginInvokeOnMainThread(() => navigation.PushModalAsync(splashScreen, false));
				return splashScreen.tcs.Task;
			}
			else
			{
				// Without navigation nothing is shown and callers continue at once.
				return Task.CompletedTask;
			}
		}
	}
}
