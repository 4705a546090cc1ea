// Stand-in for the Android image cropper library (Com.Theartofdev.Edmodo.Cropper) that the app head's
// image editor (ImageEditorViewRenderer) uses: a view that shows a bitmap with a crop window of a
// fixed aspect ratio, rotates it, and gives the bitmap inside the window.
using System;
using Android.Content;
using Android.Graphics;

namespace Com.Theartofdev.Edmodo.Cropper
{
    public class CropImageView : Android.Widget.ImageView
    {
        Bitmap image;

        public CropImageView(Context context) : base(context) { }

        /// <summary>The width:height ratio of the crop window (First:Second).</summary>
        public Ratio AspectRatio { get; } = new Ratio();

        public CropShape Shape { get; private set; } = CropShape.Rectangle;

        public int RotatedDegrees { get; private set; }

        public void SetCropShape(CropShape cropShape) => Shape = cropShape;

        public new void SetImageBitmap(Bitmap bitmap)
        {
            image = bitmap;
            RotatedDegrees = 0;
            base.SetImageBitmap(bitmap);
        }

        /// <summary>Turns the image clockwise by the degrees (a multiple of 90 swaps its sides when odd).</summary>
        public void RotateImage(int degrees)
        {
            if (image == null) return;
            RotatedDegrees = ((RotatedDegrees + degrees) % 360 + 360) % 360;
            if (degrees / 90 % 2 != 0)
            {
                image = Bitmap.CreateScaledBitmap(image, image.Height, image.Width, false);
                base.SetImageBitmap(image);
            }
        }

        /// <summary>The part of the image inside the crop window: the largest window of the aspect ratio that fits; null with no image.</summary>
        public Bitmap CroppedImage
        {
            get
            {
                if (image == null) return null;
                double ratio = AspectRatio.First > 0 && AspectRatio.Second > 0 ? (double)AspectRatio.First / AspectRatio.Second : (double)image.Width / image.Height;
                int width = image.Width, height = (int)Math.Round(image.Width / ratio);
                if (height > image.Height)
                {
                    height = image.Height;
                    width = (int)Math.Round(image.Height * ratio);
                }
                return Bitmap.CreateScaledBitmap(image, width, height, false);
            }
        }

        public enum CropShape
        {
            Rectangle = 0,
            Oval = 1,
        }

        public class Ratio
        {
            public int First { get; set; }
            public int Second { get; set; }
        }
    }
}
