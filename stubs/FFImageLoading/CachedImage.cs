// Stand-in for FFImageLoading.Forms' CachedImage (the Xamarin.FFImageLoading.Forms package is not
// served here): a view that shows its source through a Xamarin.Forms Image.
using System;
using System.Collections.Generic;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : ContentView
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), null,
                propertyChanged: (b, o, n) => ((CachedImage)b).UpdateSource());

        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit,
                propertyChanged: (b, o, n) => ((CachedImage)b).iImage.Aspect = (Aspect)n);

        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage), null,
                propertyChanged: (b, o, n) => ((CachedImage)b).UpdateSource());

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty TransformationsProperty =
            BindableProperty.Create(nameof(Transformations), typeof(List<ITransformation>), typeof(CachedImage), null,
                defaultValueCreator: b => new List<ITransformation>());

        private readonly Image iImage;

        public CachedImage()
        {
            iImage = new Image { Aspect = Aspect };
            iImage.PropertyChanged += (sender, e) =>
            {
                // The image has finished loading once IsLoading falls back to false with a source set.
                if (e.PropertyName == Image.IsLoadingProperty.PropertyName && !iImage.IsLoading && iImage.Source != null && iImage.Source == Source)
                    Success?.Invoke(this, new CachedImageEvents.SuccessEventArgs());
            };
            Content = iImage;
        }

        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public Aspect Aspect
        {
            get { return (Aspect)GetValue(AspectProperty); }
            set { SetValue(AspectProperty, value); }
        }

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource LoadingPlaceholder
        {
            get { return (ImageSource)GetValue(LoadingPlaceholderProperty); }
            set { SetValue(LoadingPlaceholderProperty, value); }
        }

        public bool DownsampleToViewSize
        {
            get { return (bool)GetValue(DownsampleToViewSizeProperty); }
            set { SetValue(DownsampleToViewSizeProperty, value); }
        }

        public List<ITransformation> Transformations
        {
            get { return (List<ITransformation>)GetValue(TransformationsProperty); }
            set { SetValue(TransformationsProperty, value); }
        }

        /// <summary>The placeholder stands until a source is set.</summary>
        private void UpdateSource()
        {
            iImage.Source = Source ?? LoadingPlaceholder;
        }
    }

    public static class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
        }
    }
}
