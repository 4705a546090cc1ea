/*
 * Xamarin.Forms animation helpers that expose colour, height and width transitions as awaitable
 * Task<bool>. Each helper creates a TaskCompletionSource and completes it from the animation's
 * finished callback, passing on that callback's bool, which Xamarin.Forms sets to whether the
 * animation was cancelled. Colour transitions are registered under the Constants.COLOR name, so
 * CancelTransitionColor can abort them. Both size transitions use the name "Animation".
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.Extentions
{
    public static class AnimationExtensions
    {
        public static Task<bool> TransitionColor(this VisualElement element, Color fromColor, Color toColor, Action<Color> callback, uint length = 250, Easing easing = null)
        {
            // The eased progress c runs from 0 to 1 and interpolates each RGBA channel linearly.
            // For example, with fromColor.R 0.2, toColor.R 1.0 and c 0.5, R = 0.2 + 0.5 × 0.8 =
            // 0.6. The callback receives each intermediate colour.
            return TransitionColor(element, Constants.COLOR, c => Color.FromRgba(fromColor.R + (c * (toColor.R - fromColor.R)), fromColor.G + (c * (toColor.G - fromColor.G)), fromColor.B + (c * (toColor.B - fromColor.B)), fromColor.A + (c * (toColor.A - fromColor.A))), callback, length, easing);
        }

        public static void CancelTransitionColor(this VisualElement element)
        {
            // Aborting by the shared name runs the finished callback with cancelled set to true,
            // so an awaiting caller's task completes with true.
            element.AbortAnimation(Constants.COLOR);
        }

        private static Task<bool> TransitionColor(IAnimatable animatable, string name, Func<double, Color> transform, Action<Color> callback, uint length, Easing easing)
        {
            // A null easing becomes Linear, so c grows in proportion to elapsed time.
            easing = easing ?? Easing.Linear;
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // The animation ticks every 16 ms for length ms, which is about 15 frames for the
            // default 250.
            animatable.Animate<Color>(name, transform, callback, 16, length, easing, (v, a) => taskCompletionSource.SetResult(a));

            return taskCompletionSource.Task;
        }

        public static async Task<bool> TransitionToHeight(this View element, double height, uint length = 250, Easing easing = null)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // The animation starts from the element's current rendered Height, not its
            // HeightRequest, and writes HeightRequest on every tick until it reaches the target.
            var animation = new Animation(v => element.HeightRequest = v, element.Height, height);
            var rate = 10u;
            animation.Commit(element, "Animation", rate, length, easing, (v, c) => taskCompletionSource.SetResult(c));
            return await taskCompletionSource.Task;
        }

        public static async Task<bool> TransitionToWidth(this View element, double height, uint length = 250, Easing easing = null)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            var animation = new Animation(v => element.WidthRequest = v, element.Width, height);
            var rate = 10u;
            // The width animation ticks every 10 ms and, like TransitionToHeight, is registered on
            // the element under the name "Animation". Here the parameter named height is the
            // target width.
            animation.Commit(element, "Animation", rate, length, easing, (v, c) => taskCompletionSource.SetResult(c));
            return await taskCompletionSource.Task;
        }
    }
}
