/*
 * A content view pairing a Title with a Text value, with its layout built by InitializeComponent.
 * Tapping the value shows Text and Title in an alert through Loading.AlertAsync, with a translated
 * OK label. The bindable properties are the shared state that both the layout and the tap handler
 * read.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.UI;
using static com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class LabelWithTitle : ContentView
    {
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }

        public AbsoluteLayoutFlags TitleLayoutFlags { get { return (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty); } set { SetValue(TitleLayoutFlagsProperty, value); } }

        public FontAttributes TitleFontAttributes { get { return (FontAttributes)GetValue(TitleFontAttributesProperty); } set { SetValue(TitleFontAttributesProperty, value); } }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(LabelWithTitle), null, BindingMode.OneWay);
        /// <summary>
        /// Text binds two-way, so a change made on the control is pushed back to a bound source.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabelWithTitle), null, BindingMode.TwoWay);
        /// <summary>
        /// The title's AbsoluteLayout flags default to All and also bind two-way.
        /// </summary>
        public static readonly BindableProperty TitleLayoutFlagsProperty = BindableProperty.Create(nameof(TitleLayoutFlags), typeof(AbsoluteLayoutFlags), typeof(LabelWithTitle), AbsoluteLayoutFlags.All, BindingMode.TwoWay);
        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(nameof(TitleFontAttributes), typeof(FontAttributes), typeof(LabelWithTitle), null, BindingMode.OneWay);

        public LabelWithTitle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tap handler reads OK into a local before dispatching, so the value is taken when the
        /// tap happens. It then passes Text, Title, that label and the ic_info.png icon name to
        /// Loading.AlertAsync inside an async delegate. Whatever App.GuiThread returns is
        /// discarded, so the handler returns without waiting for the alert to close.
        /// </summary>
        void Value_Tapped(object sender, EventArgs e)
        {
            string
                strOk = OK;
            _ =
                App.GuiThread(async delegate
                {
                    await com.cyrodor.Access.UI.Loading.AlertAsync(Text, Title, strOk, false, true, "ic_info.png");
                });
        }
    }
}
