/*
 * Supplies Google Maps with a custom info window for markers, filling one reused InfoWindowView
 * with two fixed icons and the marker's snippet and title.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using com.cyrodor.Access.Droid.Utils;
using Cyteno.Core.Android;

namespace com.cyrodor.Access.Droid.UI.Controls.Map
{
    public class InfoWindowAdapter : Java.Lang.Object, GoogleMap.IInfoWindowAdapter
    {
        private InfoWindowView iInfoView;

        public InfoWindowAdapter(Context context)
        {
            iInfoView = new InfoWindowView(context);
        }

        public View GetInfoContents(Marker marker)
        {
            // This is not reached, because GetInfoWindow always returns a view and Google Maps
            // asks for contents only when that call returns null.
            return null;
        }

        public View GetInfoWindow(Marker marker)
        {
            // Both bitmaps are decoded again on every call, and the same view instance is refilled
            // for each marker.
            Bitmap icon = BitmapFactory.DecodeResource(CytenoActivity.GetContext().Resources, Resource.Drawable.MarkerIcon);
            iInfoView.SetImageIcon(icon);
            icon = BitmapFactory.DecodeResource(CytenoActivity.GetContext().Resources, global::Android.Resource.Drawable.IcDialogInfo);
            iInfoView.SetImageInfo(icon);
            iInfoView.SetSnippet(marker.Snippet);
            iInfoView.SetTitle(marker.Title);
            return iInfoView;
        }
    }
}
