// Stand-in for Android.Views and Android.Widget (Mono.Android): views and windows keep the state
// they are given and lay out where they are told; with no screen nothing is drawn, and a toast goes
// to the log and to the list the host's screen prints.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        FillHorizontal = 7,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        FillVertical = 112,
        Fill = 119,
        Start = 8388611,
        End = 8388613,
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6,
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, Android.Util.IAttributeSet attrs) : this(context) { }
        public View(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : this(context) { }
        /// <summary>The constructor Android calls to re-create a managed peer: the view takes the application context.</summary>
        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : this(Android.App.Application.Context) { }

        public bool Enabled { get; set; } = true;

        /// <summary>Draws the view; with no surface, a draw happens only when called.</summary>
        protected virtual void OnDraw(Canvas canvas) { }

        /// <summary>The number of redraws asked for since the view was made.</summary>
        public int InvalidateCount { get; private set; }

        public void Invalidate() => InvalidateCount++;

        /// <summary>Runs the action on the main thread's looper.</summary>
        public bool Post(Action action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action);

        protected virtual void DrawableStateChanged() { }

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Context.Resources.GetDrawable(resid);

        public void SetBackground(Drawable background) => Background = background;

        public void SetBackgroundDrawable(Drawable background) => Background = background;

        public Android.Views.Animations.Animation Animation { get; private set; }

        /// <summary>Runs the animation: with no frames to show, it starts and ends at once.</summary>
        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation?.Run();
        }

        public WindowInsetsAnimation.Callback WindowInsetsAnimationCallback { get; private set; }

        public void SetWindowInsetsAnimationCallback(WindowInsetsAnimation.Callback callback) => WindowInsetsAnimationCallback = callback;

        public Color OutlineSpotShadowColor { get; private set; }
        public Color OutlineAmbientShadowColor { get; private set; }
        public void SetOutlineSpotShadowColor(int color) => OutlineSpotShadowColor = new Color(color);
        public void SetOutlineAmbientShadowColor(int color) => OutlineAmbientShadowColor = new Color(color);

        public virtual bool DispatchKeyEvent(KeyEvent e) => false;

        /// <summary>The view's position on the screen: its offset within its parents.</summary>
        public void GetLocationOnScreen(int[] outLocation)
        {
            int x = 0, y = 0;
            for (View view = this; view != null; view = view.Parent) { x += view.Left; y += view.Top; }
            outLocation[0] = x;
            outLocation[1] = y;
        }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        public View RootView
        {
            get
            {
                View view = this;
                while (view.Parent != null) view = view.Parent;
                return view;
            }
        }

        IOnTouchListener touchListener;

        public event EventHandler<TouchEventArgs> Touch;

        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        /// <summary>Hands a touch to the listener, then to the Touch event; true when one handled it.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && touchListener.OnTouch(this, e)) return true;
            var args = new TouchEventArgs(true, e);
            if (Touch == null) return false;
            Touch(this, args);
            return args.Handled;
        }

        /// <summary>The view's own handling of a touch; a plain view does not take it.</summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public interface IOnTouchListener : Android.Runtime.IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }

        public Context Context { get; }
        public int Id { get; set; } = -1;
        public virtual Drawable Background { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public ViewGroup Parent { get; internal set; }
        public bool Focusable { get; set; } = true;
        public ViewStates Visibility { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Gravity;
        public string ContentDescription { get; set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;

        public Resources Resources => Context.Resources;

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l; Top = t; Right = r; Bottom = b;
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public virtual T FindViewById<T>(int id) where T : View => Id == id ? this as T : null;

        public View FindViewById(int id) => FindViewById<View>(id);

        ViewTreeObserver viewTreeObserver;

        /// <summary>The observer of this view's tree (the root view's one).</summary>
        public ViewTreeObserver ViewTreeObserver => Parent != null ? RootView.ViewTreeObserver : viewTreeObserver ??= new ViewTreeObserver();

        /// <summary>The part of the display this view's window can show: the whole display here.</summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
            var metrics = Context.Resources.DisplayMetrics;
            outRect.Set(0, 0, metrics.WidthPixels, metrics.HeightPixels);
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public class MotionEvent : Java.Lang.Object
    {
        MotionEvent(MotionEventActions action, float x, float y) { Action = action; RawX = x; RawY = y; }
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);
        public MotionEventActions Action { get; }
        public float RawX { get; }
        public float RawY { get; }
        public float GetX() => RawX;
        public float GetY() => RawY;
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    public enum Keycode
    {
        Back = 4,
        Enter = 66,
        Del = 67,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    /// <summary>A contextual action mode; this machine shows no action bar for it.</summary>
    public class ActionMode : Java.Lang.Object
    {
        readonly ICallback callback;
        internal ActionMode(ICallback callback) { this.callback = callback; }

        public void Finish() => callback?.OnDestroyActionMode(this);

        public interface ICallback : Android.Runtime.IJavaObject
        {
            void OnDestroyActionMode(ActionMode mode);
        }
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
    }

    /// <summary>An activity's window: its decor view holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        readonly ViewGroup content;

        internal Window(Context context)
        {
            var decor = new ViewGroup(context);
            content = new ViewGroup(context) { Id = Android.Resource.Id.Content };
            decor.AddView(content);
            DecorView = decor;
        }

        public View DecorView { get; }

        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);

        public View FindViewById(int id) => DecorView.FindViewById<View>(id);

        internal void SetContent(View view)
        {
            while (content.ChildCount > 0) content.RemoveView(content.GetChildAt(0));
            if (view != null) content.AddView(view);
        }
    }

    public class Display : Java.Lang.Object
    {
        readonly Context context;
        internal Display(Context context) { this.context = context; }

        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            var metrics = context.Resources.DisplayMetrics;
            outMetrics.Density = metrics.Density;
            outMetrics.ScaledDensity = metrics.ScaledDensity;
            outMetrics.DensityDpi = metrics.DensityDpi;
            outMetrics.Xdpi = metrics.Xdpi;
            outMetrics.Ydpi = metrics.Ydpi;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
        }
    }

    public interface IWindowManager : Android.Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public WindowManager(Context context) { DefaultDisplay = new Display(context); }
        public Display DefaultDisplay { get; }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        /// <summary>A child with no layout parameters gets wrap_content on both sides.</summary>
        public virtual void AddView(View child)
        {
            if (child.Parent != null) throw new Java.Lang.RuntimeException("The specified child already has a parent.");
            child.LayoutParameters ??= new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            child.Parent = this;
            children.Add(child);
        }

        public virtual void AddView(View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child);
        }

        /// <summary>Whether a child asked this group and its parents not to intercept its touches.</summary>
        public bool DisallowInterceptTouchEvent { get; private set; }

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            DisallowInterceptTouchEvent = disallowIntercept;
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }

        public virtual void RemoveView(View child)
        {
            if (children.Remove(child)) child.Parent = null;
        }

        /// <summary>Draws one child on the canvas; with no surface nothing needs redrawing.</summary>
        protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime) => false;

        public override T FindViewById<T>(int id)
        {
            var self = base.FindViewById<T>(id);
            if (self != null) return self;
            foreach (var child in children)
            {
                var found = child.FindViewById<T>(id);
                if (found != null) return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source.Width, source.Height) { }
            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}

namespace Android.Widget
{
    using Android.Views;

    /// <summary>Text and its styling; sizes are kept in pixels and converted with the display metrics.</summary>
    public class TextView : View
    {
        public bool AllCaps { get; private set; }

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        const float DefaultTextSizeSp = 14f;
        IInputFilter[] filters = new IInputFilter[0];
        readonly Drawable[] compoundDrawables = new Drawable[4];
        float textSize;

        public TextView(Context context) : base(context)
        {
            TextColors = ColorStateList.ValueOf(Color.Black);
            textSize = DefaultTextSizeSp * context.Resources.DisplayMetrics.ScaledDensity;
            Paint = new Paint { TextSize = textSize };
        }

        public string Text { get; set; } = string.Empty;
        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public ColorStateList TextColors { get; private set; }
        public ColorStateList HintTextColors { get; private set; }
        public int CurrentTextColor => TextColors.DefaultColor;
        public Typeface Typeface { get; set; }
        public Paint Paint { get; }
        public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public int MaxLines { get; private set; } = int.MaxValue;
        public bool LinksClickable { get; set; }
        public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }
        public ColorStateList LinkTextColors { get; private set; }
        public void SetLinkTextColor(Color color) => LinkTextColors = ColorStateList.ValueOf(color);

        /// <summary>Line height in pixels: 1.2 times the text size.</summary>
        public int LineHeight => (int)Math.Round(textSize * 1.2f);

        /// <summary>The text size in pixels; setting it takes scaled pixels (sp).</summary>
        public float TextSize
        {
            get => textSize;
            set => SetTextSize(ComplexUnitType.Sp, value);
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            textSize = TypedValue.ApplyDimension(unit, size, Context.Resources.DisplayMetrics);
            Paint.TextSize = textSize;
        }

        public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);

        public void SetTextColor(ColorStateList colors) => TextColors = colors ?? throw new Java.Lang.RuntimeException("colors is null");

        public void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        /// <summary>A style the typeface lacks is kept as the requested style of the new typeface.</summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            if (style > 0)
                tf = tf == null ? Typeface.DefaultFromStyle(style) : Typeface.Create(tf, style);
            Typeface = tf;
            Paint.SetTypeface(tf);
        }

        public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? throw new ArgumentNullException(nameof(filters));

        public IInputFilter[] GetFilters() => filters;

        public void SetCompoundDrawablesRelative(Drawable start, Drawable top, Drawable end, Drawable bottom)
        {
            compoundDrawables[0] = start;
            compoundDrawables[1] = top;
            compoundDrawables[2] = end;
            compoundDrawables[3] = bottom;
        }

        public Drawable[] GetCompoundDrawablesRelative() => (Drawable[])compoundDrawables.Clone();
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        public bool SelectAllOnFocus { get; private set; }

        public void SetSelectAllOnFocus(bool selectAllOnFocus) => SelectAllOnFocus = selectAllOnFocus;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context) { }
        public bool Checked { get; set; }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Drawable Drawable { get; private set; }
        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;
        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(Context.Resources, bm);
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public Orientation Orientation { get; set; }
        public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        /// <summary>Replaces the horizontal part of the gravity, keeping the vertical part.</summary>
        public void SetHorizontalGravity(GravityFlags horizontalGravity)
        {
            var vertical = Gravity & (GravityFlags.Top | GravityFlags.Bottom | GravityFlags.CenterVertical);
            Gravity = vertical | horizontalGravity;
        }

        public float WeightSum { get; set; }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public float Weight { get; set; }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>A short message: each one shown is kept, in order, for the host's screen.</summary>
    public class Toast : Java.Lang.Object
    {
        static readonly List<string> shown = new List<string>();
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        /// <summary>The texts of the toasts shown, in order.</summary>
        public static IReadOnlyList<string> Shown { get { lock (shown) return shown.ToArray(); } }

        public void Show()
        {
            Android.Util.Log.Info("Toast", text);
            lock (shown) shown.Add(text);
        }

        /// <summary>Takes the toast down; the host printed it once when shown, so nothing is left to clear.</summary>
        public void Cancel() { }
    }

    public class ListView : ViewGroup
    {
        public ListView(Context context) : base(context) { }
    }

    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context) { }
        public string Query { get; private set; } = string.Empty;
        public string QueryHint { get; set; }
        public void SetQuery(string query, bool submit) => Query = query ?? string.Empty;
    }
}
