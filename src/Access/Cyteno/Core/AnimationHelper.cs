using System;
using Xamarin.Forms;

namespace Cyteno.Core
{
    /// <summary>
    /// Animates a colour from one value to another on a view, as the wallet page fades its
    /// background: a Xamarin.Forms Animation that hands each step's colour to the callback.
    /// </summary>
    public static class AnimationHelper
    {
        public static void ValueAnimation(IAnimatable owner, Color from, Color to, Action<Color> callback, uint length, Easing easing)
        {
            var animation = new Animation(v => callback(new Color(
                from.R + (to.R - from.R) * v,
                from.G + (to.G - from.G) * v,
                from.B + (to.B - from.B) * v,
                from.A + (to.A - from.A) * v)), 0, 1, easing);

            animation.Commit(owner, nameof(ValueAnimation), 16, length);
        }
    }
}
