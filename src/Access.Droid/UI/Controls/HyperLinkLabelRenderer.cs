/*
 * Replaces a HyperLinkLabel's native view with a TextView that auto-links all recognized patterns
 * in the app's blue link color, and opens its whole text as a URI when touched. Text changes on
 * the element are copied to that TextView. The renderer itself is the touch listener, and the
 * current field marks that an open is in progress.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using com.cyrodor.Access.Droid.UI.Controls;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.UI.Controls;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class HyperLinkLabelRenderer : LabelRenderer, global::Android.Views.View.IOnTouchListener
    {
        #region Fields

        private TextView textView;
        private readonly Context context;
        /// <summary>
        /// long.MinValue means no URI open is running; any other value is the tick count when one
        /// started.
        /// </summary>
        private long current = long.MinValue;

        #endregion Fields

        #region Constructor

        public HyperLinkLabelRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        #endregion Constructor

        #region Methods

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            HyperLinkLabel element = (HyperLinkLabel)Element;
            // Null while the renderer is being detached; no TextView is built then.
            if (element == null)
                return;
            textView = new TextView(context);
            textView.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            textView.SetTextColor(element.TextColor.ToAndroid());
            textView.SetLinkTextColor(com.cyrodor.Access.CyroDor.Color.BlueText.ToAndroid());
            textView.AutoLinkMask = Android.Text.Util.MatchOptions.All;
            textView.SetOnTouchListener(this);
            textView.LinksClickable = true;
            textView.Text = element.Text;
            // Font size is taken as device-independent pixels, so a FontSize of 14 becomes 14 dip
            // on any screen density.
            textView.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)element.FontSize);
            SetNativeControl(textView);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(Element.Text))
            {
                textView.Text = Element.Text;
            }
        }

        public bool OnTouch(global::Android.Views.View v, MotionEvent e)
        {
            // Only the initial down event opens the link; moves and releases are ignored.
            if (e.Action != MotionEventActions.Down)
            {
                return false;
            }
            try
            {
                // A down event that arrives while an open is still marked in progress is ignored.
                if (current != long.MinValue)
                {
                    return false;
                }
                current = DateTime.Now.Ticks;
                // The whole TextView text, not just a matched link, is parsed as the URI. Text
                // that is not an absolute URI throws, and the catch below swallows it.
                Device.OpenUri(new Uri(((TextView)v).Text));
                current = long.MinValue;
                System.Diagnostics.Debug.WriteLine("Clicked");
            }
            catch (Exception)
            {
                return false;
            }
            // Returns false on every path, so the touch is never consumed here and the TextView's
            // own handling still sees it.
            return false;
        }

        #endregion Methods
    }
}
