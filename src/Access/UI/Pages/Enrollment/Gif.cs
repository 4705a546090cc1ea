/*
 * Shows a spinner while an enrollment image is downloaded, then replaces the spinner with the
 * image at the requested size. Each setImage call runs on a background task and takes locker
 * first, so overlapping calls are handled one at a time, in the order they acquire it. Changes to
 * Children are posted to the main thread. If the download fails, the exception goes to the debug
 * output and the spinner is removed, leaving the layout empty.
 */
using FFImageLoading.Forms;
using FFImageLoading;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;


namespace com.cyrodor.Access.UI.Pages.Enrollment
{
    internal class Gif : StackLayout
    {
        private SemaphoreSlim locker = new SemaphoreSlim(1, 1);

        public Gif( int width = 320, int height = 320)
        {
           

        }

        public Gif(string image ,int width = 320, int height = 320)
        {
            setImage(image, width, height);
        }

        public void setImage(string image, int width = 320, int height = 320)
        {
            var progress = new ActivityIndicator();
            progress.IsEnabled = true;
            progress.IsRunning = true;
            progress.VerticalOptions = LayoutOptions.Center;
            progress.HorizontalOptions = LayoutOptions.Center;
            
            Task.Run(async () =>
            {
                await locker.WaitAsync();
                try
                {
                    Device.InvokeOnMainThreadAsync(() => {
                        // Clearing first drops the image from any earlier call, so only the latest
                        // image is shown.
                        Children.Clear();
                        Children.Add(progress);
                    });
                    var imageContent = await new Service.Downloader().downloadSelfEnrollmentImage(image);

                    // AspectFit keeps the downloaded image's proportions inside the requested
                    // width and height.
                    var img =  new CachedImage()
                    {
                        Source = imageContent,
                        Aspect = Aspect.AspectFit,
                        WidthRequest = width,
                        HeightRequest = height,
                    };
                    Device.InvokeOnMainThreadAsync(() => {
                        Children.Remove(progress);
                        Children.Add(img);
                    });
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex);
                    Device.InvokeOnMainThreadAsync(() => {
                        progress.IsRunning = false;
                        Children.Remove(progress);
                    });
                }
                finally
                {
                    // The lock is released even when the download throws, so later setImage calls
                    // are not blocked. In that case the spinner is stopped and removed.
                    locker.Release();
                }
            });
        }
    }
}
