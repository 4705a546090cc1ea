/*
 * Custom Android view that draws one passcode dot, centered in the view: a filled circle with an
 * optional stroke ring of fixed width around it. Changing color, stroke or radius through the
 * properties calls DrawableStateChanged. Fill grows the radius in steps from a background task
 * that posts each step to the UI thread. Wrong recolors the dot and plays a shake animation whose
 * end runs the Shaked callback. Empty and Wrong write the color field directly instead of going
 * through a property setter.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;

namespace com.cyrodor.Access.Droid.UI.Pages.Passcode
{
    public class Circle : View
    {
        #region Constants

        /// <summary>
        /// Pixels added to the radius per growth step.
        /// </summary>
        private const int BLOOM = 10;
        /// <summary>
        /// Width of the stroke ring: the inner circle's radius is this much smaller than Radius.
        /// </summary>
        private const int STROKE_LINE_WIDTH = 5;
        /// <summary>
        /// Milliseconds between growth steps.
        /// </summary>
        private const int TIME_BLOOM = 50;

        #endregion Constants

        #region Fields

        private Color iColor = Color.Transparent;
        private bool iHasStroke;
        private Paint iPaint;
        private int iRadius;
        private Color iStrokeColor = Color.Red;

        #endregion Fields

        public Circle(IntPtr javaRef, JniHandleOwnership transfer)
            : base(javaRef, transfer)
        {
        }

        #region Properties

        public Color ColorCircle
        {
            get { return iColor; }
            set
            {
                iColor = value;
                DrawableStateChanged();
            }
        }

        public bool Filled { get; set; }

        public new bool HasStroke
        {
            get { return iHasStroke; }
            set
            {
                iHasStroke = value;
                DrawableStateChanged();
            }
        }

        public int Radius
        {
            get { return iRadius; }
            set
            {
                iRadius = value;
                DrawableStateChanged();
            }
        }

        public Action Shaked { get; set; }

        public Color StrokeColor
        {
            get { return iStrokeColor; }
            set
            {
                iStrokeColor = value;
                DrawableStateChanged();
            }
        }

        public Color WrongColor { get; set; }

        #endregion Properties

        public Circle(Context context)
            : base(context)
        {
            init();
        }

        public Circle(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            init();
        }

        public Circle(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            init();
        }

        #region Public Methods

        /// <summary>
        /// Resets only fill state and color. The radius keeps its last value, so the dot is drawn
        /// transparent at its old size.
        /// </summary>
        public void Empty()
        {
            Filled = false;
            iColor = Color.Transparent;
        }

        public void Fill(int radius)
        {
            // Runs off the UI thread and returns at once, so Filled becomes true inside the task
            // rather than before Fill returns.
            System.Threading.Tasks.Task.Run(async () =>
            {
                var current = 0;
                Filled = true;

                // The radius grows by BLOOM every TIME_BLOOM ms starting from zero. A target of 20
                // gives steps of 10 and 20 over about 100 ms, and a target that is not a multiple
                // of 10 overshoots to the next multiple, so 25 ends at 30.
                while (current < radius)
                {
                    await System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(TIME_BLOOM));
                    current += BLOOM;
                    // Copied so each posted lambda keeps its own step value rather than the loop
                    // variable's latest one.
                    var step = current;
                    // Post moves the property change onto the UI thread, where the view may be
                    // touched.
                    Post(() => Radius = step);
                }
            });
        }

        #endregion Public Methods

        #region Methods

        private void init()
        {
            iPaint = new Paint();
            iColor = Color.Transparent;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            var cx = Width / 2;
            var cy = Height / 2;

            iPaint.Color = iColor;
            onDrawColor(canvas, cx, cy);
        }

        private void onDrawColor(Canvas canvas, int x, int y)
        {
            if (HasStroke)
            {
                iPaint.Color = StrokeColor;
                canvas.DrawCircle(x, y, iRadius, iPaint);
            }

            // With a stroke, the outer circle is drawn in StrokeColor and the fill 5 pixels
            // smaller on top of it, so a radius of 20 draws the fill at 15.
            var radius = HasStroke ? iRadius - STROKE_LINE_WIDTH : iRadius;
            iPaint.Color = iColor;
            canvas.DrawCircle(x, y, radius, iPaint);
            SetBackgroundResource(Resource.Drawable.circle);

            // Invalidate asks for another draw, so the view redraws again after each frame.
            Invalidate();
            DrawableStateChanged();
        }

        private void shaking()
        {
            var animation = AnimationUtils.LoadAnimation(Context, Resource.Animation.shake_circle);
            StartAnimation(animation);
            // Shaked is invoked each time this animation finishes.
            animation.AnimationEnd += (sender, e) => Shaked?.Invoke();
        }

        /// <summary>
        /// WrongColor should be set before this call; it replaces the fill color until Empty or
        /// ColorCircle changes it.
        /// </summary>
        public void Wrong()
        {
            SetBackgroundColor(Color.Transparent);
            iColor = WrongColor;
            shaking();
        }

        #endregion Methods
    }
}
