// Stand-in for Xamarin.CommunityToolkit's MediaElement (the package is not served here). This host
// has no video player: a source that is set cannot be played, so the element reports MediaFailed.
using System;
using Xamarin.CommunityToolkit.Core;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class MediaElement : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(MediaSource), typeof(MediaElement), null,
                propertyChanged: (b, o, n) => ((MediaElement)b).OnSourceChanged());

        public static readonly BindableProperty ShowsPlaybackControlsProperty =
            BindableProperty.Create(nameof(ShowsPlaybackControls), typeof(bool), typeof(MediaElement), false);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(MediaElement), true);

        public event EventHandler MediaEnded;

        public event EventHandler MediaFailed;

        public MediaSource Source
        {
            get { return (MediaSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool ShowsPlaybackControls
        {
            get { return (bool)GetValue(ShowsPlaybackControlsProperty); }
            set { SetValue(ShowsPlaybackControlsProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        private void OnSourceChanged()
        {
            if (Source != null && AutoPlay)
                MediaFailed?.Invoke(this, EventArgs.Empty);
        }
    }
}
