/*
 * Relays the end of each window insets animation to an optional KeyboardAction, such as the
 * keyboard sliding in or out. Insets pass through OnProgress unchanged.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Views.Animations;
using Xamarin.Forms;

namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public class KeyboardCallback : WindowInsetsAnimation.Callback
    {
        public Action KeyboardAction { get; set; }

        public KeyboardCallback() :base(0)
        {
        }

        public override WindowInsets OnProgress(WindowInsets insets, IList<WindowInsetsAnimation> runningAnimations)
        {
            return insets;
        }

        public override void OnEnd(WindowInsetsAnimation animation)
        {
            base.OnEnd(animation);

            KeyboardAction?.Invoke();
        }
    }
}
