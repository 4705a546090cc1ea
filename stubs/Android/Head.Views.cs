// Stand-in for Android.R (Android.Resource: the platform's own resource ids), ViewTreeObserver and
// Java.Lang.SecurityException, as the app head uses them.
using System;

namespace Android
{
    /// <summary>The platform's resource ids (android.R), with the values Android gives them.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;
        }

        public sealed class Drawable
        {
            public const int IcDialogInfo = 17301659;
            public const int IcMediaPause = 17301539;
        }
    }
}

namespace Android.Views
{
    /// <summary>Tells listeners when the view tree was laid out.</summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;

        /// <summary>Raised after a layout pass of the tree.</summary>
        public void DispatchOnGlobalLayout() => GlobalLayout?.Invoke(this, EventArgs.Empty);
    }
}

namespace Java.Lang
{
    public class SecurityException : RuntimeException
    {
        public SecurityException() { }
        public SecurityException(string message) : base(message) { }
    }
}

namespace Android.Views.Animations
{
    /// <summary>An animation loaded from the app's resources; with no frames to show, it runs to its end at once.</summary>
    public class Animation : Java.Lang.Object
    {
        public Animation(int resourceId) { ResourceId = resourceId; }

        public int ResourceId { get; }

        public bool HasEnded { get; private set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        internal void Run()
        {
            HasEnded = false;
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            HasEnded = true;
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
    }

    public static class AnimationUtils
    {
        /// <summary>The animation resource of the app with this id; an id the app does not hold throws as on Android.</summary>
        public static Animation LoadAnimation(Android.Content.Context context, int id)
        {
            context.Resources.GetResourceEntryName(id);
            return new Animation(id);
        }
    }
}

namespace Android.Views
{
    public sealed class WindowInsets : Java.Lang.Object
    {
    }

    public sealed class WindowInsetsAnimation : Java.Lang.Object
    {
        public abstract class Callback : Java.Lang.Object
        {
            public const int DispatchModeStop = 0;
            public const int DispatchModeContinueOnSubtree = 1;

            protected Callback(int dispatchMode) { DispatchMode = dispatchMode; }

            public int DispatchMode { get; }

            public virtual void OnPrepare(WindowInsetsAnimation animation) { }

            public abstract WindowInsets OnProgress(WindowInsets insets, System.Collections.Generic.IList<WindowInsetsAnimation> runningAnimations);

            public virtual void OnEnd(WindowInsetsAnimation animation) { }
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A drawable of a shape with its own paint.</summary>
    public class ShapeDrawable : Drawable
    {
        public Paint Paint { get; } = new Paint();

        public Rect Padding { get; } = new Rect();

        public void SetPadding(int left, int top, int right, int bottom) => Padding.Set(left, top, right, bottom);
    }
}
