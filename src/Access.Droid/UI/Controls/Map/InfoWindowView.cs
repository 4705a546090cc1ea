/*
 * Lays out the info window as one horizontal row: an icon on the left, a vertical column with the
 * snippet above the title, and an info image on the right. Both constructors share init, which
 * creates the child views in that order; the Set methods only change their contents.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.cyrodor.Access.Droid.Utils;
using Cyteno.Core.Android;


namespace com.cyrodor.Access.Droid.UI.Controls.Map
{
    public class InfoWindowView : LinearLayout
    {
        private ImageView iIcon;
        private ImageView iInfo;
        private TextView iSnippet;
        private TextView iTitle;

        public InfoWindowView(Context context)
            : base(context)
        {
            init();
        }

        public InfoWindowView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            init();
        }

        private void init()
        {
            SetGravity(GravityFlags.CenterVertical);
            this.SetBackgroundColor(Color.FloralWhite);
            // Child order decides on-screen order in a horizontal LinearLayout, so the add calls
            // below must stay in this sequence.
            Orientation = Orientation.Horizontal;

            iIcon = new ImageView(Context);
            ExtensionMethods.AddViewSafe(this, iIcon);

            iSnippet = new TextView(Context);

            var lInfo = new LinearLayout(Context)
            {
                Orientation = Orientation.Vertical,
                WeightSum = 2
            };

            // The snippet is added to the column before the title, so it sits on top.
            ExtensionMethods.AddViewSafe(lInfo, iSnippet);

            iTitle = new TextView(Context);
            ExtensionMethods.AddViewSafe(lInfo, iTitle);
            ExtensionMethods.AddViewSafe(this, lInfo);

            iInfo = new ImageView(Context);
            ExtensionMethods.AddViewSafe(this, iInfo);
        }

        /// <summary>
        /// The setters rely on init having created the views, which both constructors ensure.
        /// </summary>
        public void SetImageIcon(Bitmap icon)
        {
            iIcon.SetImageBitmap(icon);
        }

        public void SetImageInfo(Bitmap info)
        {
            iInfo.SetImageBitmap(info);
        }

        public void SetSnippet(string snippet)
        {
            iSnippet.Text = snippet;
        }

        public void SetTitle(string title)
        {
            iTitle.Text = title;
        }
    }
}
