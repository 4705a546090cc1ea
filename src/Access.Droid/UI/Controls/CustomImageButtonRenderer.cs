/*
 * Image button renderer that adds nothing to the base behavior beyond its two constructors.
 */
using System;
using Android.Content;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class CustomImageButtonRenderer : ImageButtonRenderer
    {
        #region Constructor

        public CustomImageButtonRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// The JNI-handle constructor ignores both of its arguments and builds the renderer on the
        /// global Forms.Context instead.
        /// </summary>
        [Obsolete]
        public CustomImageButtonRenderer(IntPtr handle, JniHandleOwnership transfer) : base(Forms.Context)
        {
        }
        #endregion
    }
}
