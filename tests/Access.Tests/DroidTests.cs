using System;
using System.Threading;
using Android.Graphics.Drawables;
using Android.Hardware;
using Android.Text;
using Android.Text.Method;
using App.Resources;
using com.cyrodor.access.Motion.Services;
using Draritia.Core.Android.UI.Extensions;
using Draritia.Core.Android.UI.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Activity = Android.App.Activity;
using Color = Xamarin.Forms.Color;
using Context = Android.Content.Context;
using GravityFlags = Android.Views.GravityFlags;
using TypefaceStyle = Android.Graphics.TypefaceStyle;

namespace Access.Tests
{
    /// <summary>The Android code of Access.Droid's Draritia/Core/Android, Cyteno/Core/Android,
    /// App/Templating, App/Resources and com/cyrodor/access/Motion on the Android stand-in, with
    /// Forms started on it.</summary>
    [Collection("Forms")]
    public class DroidTests
    {
        static readonly Activity activity = StartForms();

        static Activity StartForms()
        {
            var main = new Activity();
            Forms.Init(main, null);
            if (Xamarin.Forms.Application.Current == null)
                new Xamarin.Forms.Application();
            return main;
        }

        [Fact]
        public void DpToPixel_truncates_density_times_dp()
        {
            activity.Resources.DisplayMetrics.Density = 2.625f;

            Assert.Equal(26, DisplayMetricsUtil.DpToPixel(activity, 10));
            Assert.Equal(27, DisplayMetricsUtil.DpToPixel(activity, 10.5));
        }

        [Theory]
        [InlineData(FontAttributes.None, TypefaceStyle.Normal)]
        [InlineData(FontAttributes.Bold, TypefaceStyle.Bold)]
        [InlineData(FontAttributes.Italic, TypefaceStyle.Italic)]
        [InlineData(FontAttributes.Bold | FontAttributes.Italic, TypefaceStyle.BoldItalic)]
        public void FontAttributes_map_to_the_Android_style(FontAttributes attributes, TypefaceStyle expected)
        {
            Assert.Equal(expected, attributes.ToAndroid());
        }

        [Fact]
        public void EntryRenderer_draws_the_border_in_pixels_reuses_it_and_drops_it_at_zero_width()
        {
            activity.Resources.DisplayMetrics.Density = 2f;
            var entry = new Draritia.Core.UI.Controls.Entry { BorderWidth = 1.5, CornerRadius = 4, BorderColor = Color.Red, BackgroundColor = Color.Blue };
            var renderer = new Draritia.Core.Android.UI.Controls.EntryRenderer();

            renderer.SetElement(entry);

            var layers = Assert.IsType<LayerDrawable>(renderer.Control.Background);
            var border = Assert.IsType<GradientDrawable>(layers.FindDrawableByLayerId(1));
            Assert.Equal(8f, border.CornerRadius);
            Assert.Equal(Color.Blue.ToAndroid().ToArgb(), border.Color.DefaultColor);

            entry.CornerRadius = 6;
            Assert.Same(border, ((LayerDrawable)renderer.Control.Background).FindDrawableByLayerId(1));
            Assert.Equal(12f, border.CornerRadius);

            entry.BorderWidth = 0;
            Assert.Null(renderer.Control.Background);
        }

        [Fact]
        public void A_style_background_colour_fills_the_border_of_core_table_views_and_entries()
        {
            activity.Resources.DisplayMetrics.Density = 2f;
            var table = new Draritia.Core.UI.Controls.TableView { Style = new Style(typeof(Draritia.Core.UI.Controls.TableView)) { Setters = {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                new Setter { Property = Draritia.Core.UI.Controls.TableView.BorderWidthProperty, Value = 1d } } } };
            var entry = new Draritia.Core.UI.Controls.Entry { Style = new Style(typeof(Draritia.Core.UI.Controls.Entry)) { Setters = {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                new Setter { Property = Draritia.Core.UI.Controls.Entry.BorderWidthProperty, Value = 1d } } } };
            var tableRenderer = new Draritia.Core.Android.UI.Controls.TableViewRenderer();
            var entryRenderer = new Draritia.Core.Android.UI.Controls.EntryRenderer();

            tableRenderer.SetElement(table);
            entryRenderer.SetElement(entry);

            var white = Color.White.ToAndroid().ToArgb();
            Assert.Equal(white, ((GradientDrawable)((LayerDrawable)tableRenderer.Control.Background).FindDrawableByLayerId(1)).Color.DefaultColor);
            Assert.Equal(white, ((GradientDrawable)((LayerDrawable)entryRenderer.Control.Background).FindDrawableByLayerId(1)).Color.DefaultColor);
        }

        [Fact]
        public void A_font_family_can_be_set_again_after_it_was_cleared()
        {
            activity.Resources.DisplayMetrics.Density = 2f;
            var picker = new Draritia.Core.UI.Controls.TimePicker { FontFamily = "serif" };
            var renderer = new Draritia.Core.Android.UI.Controls.TimePickerRenderer();
            renderer.SetElement(picker);

            picker.FontFamily = null;

            Assert.Null(Record.Exception(() => picker.FontFamily = "monospace"));
        }

        [Theory]
        [InlineData(Xamarin.Forms.TextAlignment.End, Xamarin.Forms.TextAlignment.Center, GravityFlags.Right | GravityFlags.CenterVertical)]
        [InlineData(Xamarin.Forms.TextAlignment.Center, Xamarin.Forms.TextAlignment.Center, GravityFlags.CenterHorizontal | GravityFlags.CenterVertical)]
        [InlineData(Xamarin.Forms.TextAlignment.Start, Xamarin.Forms.TextAlignment.End, GravityFlags.Left | GravityFlags.Bottom)]
        public void TimePickerRenderer_maps_alignment_to_gravity_and_font_size_in_dp_and_0_back_to_the_native_size(Xamarin.Forms.TextAlignment x, Xamarin.Forms.TextAlignment y, GravityFlags expected)
        {
            activity.Resources.DisplayMetrics.Density = 2f;
            var nativeSize = new Android.Widget.EditText(activity).TextSize;
            var picker = new Draritia.Core.UI.Controls.TimePicker { XAlign = x, YAlign = y, FontSize = 20 };
            var renderer = new Draritia.Core.Android.UI.Controls.TimePickerRenderer();

            renderer.SetElement(picker);

            Assert.Equal(expected, renderer.Control.Gravity);
            Assert.Equal(40f, renderer.Control.TextSize);

            picker.FontSize = 0;
            Assert.Equal(nativeSize, renderer.Control.TextSize);
        }

        [Theory]
        [InlineData(Draritia.Core.UI.Controls.PickerTextAligment.Right, GravityFlags.Right)]
        [InlineData(Draritia.Core.UI.Controls.PickerTextAligment.Center, GravityFlags.CenterHorizontal)]
        [InlineData(Draritia.Core.UI.Controls.PickerTextAligment.Left, GravityFlags.Left)]
        public void PickerRenderer_maps_the_alignment_to_gravity_and_takes_no_focus(Draritia.Core.UI.Controls.PickerTextAligment aligment, GravityFlags expected)
        {
            var renderer = new Draritia.Core.Android.UI.Controls.PickerRenderer();

            renderer.SetElement(new Draritia.Core.UI.Controls.Picker { TextAligment = aligment });

            Assert.Equal(expected, renderer.Control.Gravity);
            Assert.False(renderer.Control.Focusable);
        }

        [Fact]
        public void EntryCellRenderer_applies_password_length_number_and_end_alignment_to_core_cells_only()
        {
            var renderer = new Draritia.Core.Android.UI.Controls.EntryCellRenderer();
            var cell = new Draritia.Core.UI.Cells.EntryCell { IsPassword = true, MaxLength = 8, IsInputNumber = true, HorizontalTextAlignment = Xamarin.Forms.TextAlignment.End };

            var view = Assert.IsType<EntryCellView>(renderer.GetCell(cell, null, null, activity));

            Assert.Same(PasswordTransformationMethod.Instance, view.EditText.TransformationMethod);
            Assert.Equal(8, Assert.IsType<InputFilterLengthFilter>(Assert.Single(view.EditText.GetFilters())).Max);
            Assert.Equal(InputTypes.ClassNumber, view.EditText.InputType);
            Assert.Equal(GravityFlags.Right, view.EditText.Gravity);
            Assert.Null(renderer.GetCell(new Xamarin.Forms.EntryCell(), null, null, activity));
        }

        [Theory]
        [InlineData(true, 576)]
        [InlineData(false, 648)]
        public void NavigationRenderer_gives_the_title_view_the_bar_width_less_a_bar_height_per_button(bool menuIcon, int expectedWidth)
        {
            var metrics = activity.Resources.DisplayMetrics;
            metrics.Density = 3f;
            metrics.ScaledDensity = 3f;
            metrics.WidthPixels = 1080;
            activity.ActionBar.Height = 168;
            var page = new Xamarin.Forms.ContentPage();
            page.ToolbarItems.Add(new ToolbarItem());
            page.ToolbarItems.Add(new ToolbarItem());
            var titleView = new Xamarin.Forms.Label();
            Xamarin.Forms.NavigationPage.SetTitleView(page, titleView);
            var navigationPage = new Draritia.Core.UI.Pages.NavigationPage(page);
            if (menuIcon)
                Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(navigationPage, "menu.png");
            var renderer = new Draritia.Core.Android.UI.Pages.NavigationRenderer(activity);
            renderer.SetElement(navigationPage);

            navigationPage.TriggerNavigationBar.Execute(null);

            for (int i = 0; i < 500 && (Xamarin.Forms.Platform.Android.Platform.GetRenderer(titleView) == null || activity.ActionBar.CustomView == null || Xamarin.Forms.Platform.Android.Platform.GetRenderer(titleView).View.Width == 0); i++)
                Thread.Sleep(20);
            Assert.Equal(expectedWidth, Xamarin.Forms.Platform.Android.Platform.GetRenderer(titleView).View.Width);
            Assert.Same(Xamarin.Forms.Platform.Android.Platform.GetRenderer(titleView).View, activity.ActionBar.CustomView);
            Assert.Equal(expectedWidth / 3.0, titleView.Width, 3);
        }

        [Fact]
        public void Two_shakes_past_the_slop_time_reach_Motion_and_the_count_starts_over_after_the_reset_time()
        {
            ActivityHolder.Initialize(activity);
            com.cyrodor.access.Motion.Assembly.Init();
            int shakes = 0;
            Motion.Shaked handler = () => shakes++;
            Motion.RegisterOnShaked += handler;
            try
            {
                Motion.Start();
                var sensors = (SensorManager)activity.GetSystemService(Context.SensorService);
                var sensor = sensors.GetDefaultSensor(SensorType.Accelerometer);
                var listener = Assert.Single(sensors.GetListeners(sensor));
                var strong = new SensorEvent(sensor, new[] { 0f, 0f, 2f * SensorManager.GravityEarth });
                var weak = new SensorEvent(sensor, new[] { 0f, 0f, SensorManager.GravityEarth });

                listener.OnSensorChanged(strong);
                listener.OnSensorChanged(strong);
                listener.OnSensorChanged(weak);
                Assert.Equal(0, shakes);

                Thread.Sleep(600);
                listener.OnSensorChanged(strong);
                Assert.Equal(1, shakes);

                Thread.Sleep(1600);
                listener.OnSensorChanged(strong);
                Assert.Equal(1, shakes);

                Motion.Stop();
                Assert.Empty(sensors.GetListeners(sensor));
            }
            finally
            {
                Motion.RegisterOnShaked -= handler;
            }
        }

        class CameraDeniedActivity : Activity
        {
            public override Android.Content.PM.Permission CheckSelfPermission(string permission) =>
                permission == Android.Manifest.Permission.Camera ? Android.Content.PM.Permission.Denied : base.CheckSelfPermission(permission);
        }

        [Fact]
        public void PermissionDroid_request_keeps_the_granted_statuses_when_another_needs_a_prompt()
        {
            var previous = Forms.Context;
            Forms.Init(new CameraDeniedActivity(), null);
            try
            {
                var results = new com.cyrodor.Access.Droid.Services.PermissionDroid().Request(Platform.PermissionType.Location, Platform.PermissionType.Camera);

                Assert.Equal(Platform.PermissionResult.Granted, results[Platform.PermissionType.Location]);
            }
            finally
            {
                Forms.Init(previous, null);
            }
        }

        class InputPage : App.Templating.TemplateBase
        {
            public override void Execute()
            {
                WriteLiteral("<input");
                WriteAttribute("checked", " checked=\"", "\"", Tuple.Create("", (object)true, false));
                WriteAttribute("disabled", " disabled=\"", "\"", Tuple.Create("", (object)false, false));
                WriteAttribute("value", " value=\"", "\"", Tuple.Create("", (object)"a<b", false), Tuple.Create(" ", (object)"<i>", true));
                WriteLiteral(">");
                Write("x&y");
            }
        }

        [Fact]
        public void Template_writes_true_as_the_name_skips_false_and_encodes_all_but_literals()
        {
            Assert.Equal("<input checked=\"checked\" value=\"a&lt;b <i>\">x&amp;y", new InputPage().RenderToString());
        }
    }
}
