/*
 * Turns an ImageEditorView page into a crop screen: the page's image bytes are decoded into a
 * square-ratio crop view that fills the page above a bar of two buttons. Rotate turns the image by
 * 90 degrees per press. Finished writes the cropped bitmap back to the page as bytes, sets DidCrop
 * and closes the modal page. Layout uses a Forms RelativeLayout whose constraints are measured
 * from the parent's size, and the built layout replaces the page content.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using Com.Theartofdev.Edmodo.Cropper;
using Cyteno.Core.Android.Utils;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class ImageEditorViewRenderer : PageRenderer
    {
        public ImageEditorViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);
            // Any other page type is rendered by the base renderer alone.
            if (Element is ImageEditorView page)
            {
                // An AspectRatio of 1 by 1 keeps the crop frame square.
                var cropView = new Com.Theartofdev.Edmodo.Cropper.CropImageView(this.Context)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.MatchParent),
                    AspectRatio =
                    {
                        First = 1,
                        Second = 1
                    }
                };
                // Devices newer than Android O get a rectangular crop shape, and Android O or
                // older get an oval one.
                cropView.SetCropShape(Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.O ? Com.Theartofdev.Edmodo.Cropper.CropImageView.CropShape.Rectangle : Com.Theartofdev.Edmodo.Cropper.CropImageView.CropShape.Oval);
                // The whole array is decoded, so Image must hold one complete encoded picture.
                var bitmap = BitmapFactory.DecodeByteArray(page.Image, 0, page.Image.Length);
                cropView.SetImageBitmap(bitmap);

                var mylayout = new RelativeLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The crop view spans the parent width and its height minus 58, for example 742 on
                // an 800-unit page, leaving room for the button bar.
                mylayout.Children.Add(cropView.ToView(), Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width;
                }), Constraint.RelativeToParent((parent) =>
                {
                    return parent.Height - 58;
                }));

                var rotateImage = new Button()
                {
                    Text = TranslationData.CROP_VIEW_ROTATE,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                rotateImage.Clicked += (sender, ex) =>
                {
                    // Each press adds a quarter turn, so four presses bring the image back to its
                    // start.
                    cropView.RotateImage(90);
                };

                var acceptCrop = new Button()
                {
                    Text = TranslationData.CROP_VIEW_FINISHED,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                acceptCrop.Clicked += (sender, ex) =>
                {
                    // The cropped bytes and DidCrop are set before the page is popped, so they are
                    // already in place when the modal closes.
                    page.CroppedImage = Cyteno.Core.Android.Utils.Utils.GetBytes(cropView.CroppedImage);
                    page.DidCrop = true;
                    page.Navigation.PopModalAsync();
                };

                mylayout.Children.Add(new StackLayout()
                {
                    HeightRequest = 48,
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        rotateImage,
                        acceptCrop
                    },
                    HorizontalOptions = LayoutOptions.FillAndExpand
                },
                 Constraint.Constant(0),
                 Constraint.RelativeToParent((parent) =>
                 {
                     // The 48-high bar starts 54 above the bottom: on an 800-unit page it runs
                     // from 746 to 794, 4 below the crop view's edge at 742 and 6 above the
                     // bottom.
                     return parent.Height - 54;
                 }),
                 Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width;
                }));

                page.Content = mylayout;
            }
        }
    }
}
