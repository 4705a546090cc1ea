// Stand-in for Xamarin.CommunityToolkit's MediaSource (the package is not served here).
using System;

namespace Xamarin.CommunityToolkit.Core
{
    public abstract class MediaSource : Xamarin.Forms.Element
    {
        public static MediaSource FromUri(string uri)
        {
            return string.IsNullOrEmpty(uri) ? null : new UriMediaSource { Uri = new Uri(uri, UriKind.RelativeOrAbsolute) };
        }
    }

    public sealed class UriMediaSource : MediaSource
    {
        public Uri Uri { get; set; }
    }
}
