// Stand-in for Xamarin.CommunityToolkit's MediaElement (the package is not served here). This host
// has no video player: once the element is shown (its page appears) with a source, the source cannot
// be played, so the element reports MediaFailed.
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

        private Page page;

        private bool shown;

        private void OnSourceChanged()
        {
            if (shown && Source != null && AutoPlay)
                MediaFailed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            watch(this);
        }

        /// <summary>Finds the page the element is on; until it is on one, the topmost parent is watched.</summary>
        private void watch(Element element)
        {
            while (element.Parent != null && !(element is Page))
                element = element.Parent;
            if (element is Page found)
            {
                if (page != null) page.Appearing -= onAppearing;
                page = found;
                page.Appearing += onAppearing;
            }
            else if (element != this)
            {
                element.PropertyChanged += onParentChanged;
            }
        }

        private void onParentChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Parent)) return;
            ((Element)sender).PropertyChanged -= onParentChanged;
            watch(this);
        }

        private void onAppearing(object sender, EventArgs e)
        {
            shown = true;
            OnSourceChanged();
        }
    }
}
