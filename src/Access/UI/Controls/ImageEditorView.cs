/*
 * Page that holds an image's bytes for editing. When the page disappears, it passes the cropped
 * bytes to the caller's refresh action, but only if DidCrop was set.
 */
using System;

using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class ImageEditorView : ContentPage
    {
        public byte[] Image { get; set; }

        public Action<byte[]> RefreshAction { get; set; }

        public bool DidCrop { get; set; }

        public byte[] CroppedImage { get; set; }

        public ImageEditorView(byte[] imageAsByte, Action<byte[]> refreshAction)
        {
            NavigationPage.SetHasNavigationBar(this, false);

            this.BackgroundColor = Color.Black;

            this.Image = imageAsByte;
            this.RefreshAction = refreshAction;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Outside code must set DidCrop and CroppedImage before the page leaves; otherwise the
            // refresh action is not called.
            if (this.DidCrop)
            {
                RefreshAction(this.CroppedImage);
            }
        }
    }
}
