/*
 * A content view that exposes Title, TitlePadding and TitleAlignment as bindable properties, with
 * the visual layout built by InitializeComponent. Each CLR property only reads or writes its
 * BindableProperty, so values set in code, in markup or through bindings all land in the same
 * storage.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class HeaderTitle : ContentView
    {
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public Thickness TitlePadding { get { return (Thickness)GetValue(TitlePaddingProperty); } set { SetValue(TitlePaddingProperty, value); } }
        public TextAlignment TitleAlignment { get { return (TextAlignment)GetValue(TitleAlignmentProperty); } set { SetValue(TitleAlignmentProperty, value); } }
		
        /// <summary>
        /// Title defaults to an empty string rather than null. It binds two-way, so edits made on
        /// the control flow back to a bound source.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(HeaderTitle), "", BindingMode.TwoWay);
        /// <summary>
        /// Thickness(10, 0) gives 10 on the left and right and 0 on the top and bottom.
        /// </summary>
        public static readonly BindableProperty TitlePaddingProperty = BindableProperty.Create(nameof(TitlePadding), typeof(Thickness), typeof(HeaderTitle), new Thickness(10, 0), BindingMode.OneWay);
        public static readonly BindableProperty TitleAlignmentProperty = BindableProperty.Create(nameof(TitleAlignment), typeof(TextAlignment), typeof(HeaderTitle), TextAlignment.Start, BindingMode.OneWay);

        public HeaderTitle()
        {
            InitializeComponent();
        }
    }
}
