/*
 * Splits a row between a title area and an entry area by a width ratio that is bound from a
 * CellViewModel. When the binding context becomes a CellViewModel, the view stores it, listens to
 * lblValue's property changes and binds TitleWithRatio to the model. Each new positive ratio
 * recomputes the two bound rectangles on the main thread.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceInfoViewCell : ContentView
    {

        public static readonly BindableProperty TitleWithRatioProperty = BindableProperty.Create(
        propertyName: "TitleWithRatio",
            returnType: typeof(double),
            declaringType: typeof(DeviceInfoViewCell),
            defaultValue: 0.5,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (BindableObject bindable, object oldVal, object newval) =>
            {
                var entry = (DeviceInfoViewCell)bindable;
                var factor = (double)newval;

                // Only a positive ratio is applied; zero or a negative value keeps the previous
                // bounds.
                if (factor > 0)
                {
                    // The bounds are set on the main thread, so they may be set from a change that
                    // arrives on another thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // With a factor of 0.3, the title gets (0, 0, 0.3, 1) and the entry gets
                        // (1, 0, 0.7, 1), so the two widths always add up to 1.
                        entry.TitleLayoutBounds = new Rectangle(0, 0, factor, 1);
                        entry.EntryLayoutBounds = new Rectangle(1, 0, 1 - factor, 1);
                    });
                }
            });

        public double TitleWithRatio
        {
            get { return (double)GetValue(TitleWithRatioProperty); }
            set { SetValue(TitleWithRatioProperty, value); }
        }
        /// <summary>
        /// These defaults match a ratio of 0.5 and apply until the ratio callback first runs.
        /// </summary>
        private static readonly BindableProperty TitleLayoutBoundsProperty = BindableProperty.Create("TitleLayoutBounds", typeof(Rectangle), typeof(DeviceInfoViewCell), new Rectangle(0, 0, .5, 1), BindingMode.OneWay);
        private static readonly BindableProperty EntryLayoutBoundsProperty = BindableProperty.Create("EntryLayoutBounds", typeof(Rectangle), typeof(DeviceInfoViewCell), new Rectangle(1, 0, .5, 1), BindingMode.OneWay);

        /// <summary>
        /// The setters are private, so only the ratio callback changes these bounds.
        /// </summary>
        public Rectangle TitleLayoutBounds { get { return (Rectangle)GetValue(TitleLayoutBoundsProperty); } private set { SetValue(TitleLayoutBoundsProperty, value); } }
        public Rectangle EntryLayoutBounds { get { return (Rectangle)GetValue(EntryLayoutBoundsProperty); } private set { SetValue(EntryLayoutBoundsProperty, value); } }
        CellViewModel viewModel;
        static bool IsProcessingCommand = false;
        public DeviceInfoViewCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A binding context of any other type leaves the view model, the handler and the ratio
            // binding as they were.
            if (BindingContext is CellViewModel)
            {
                viewModel = (CellViewModel)BindingContext;

                lblValue.PropertyChanged += OnLabelPropertyChanged;

                // This binding sets TitleWithRatio from the model, which runs the callback that
                // lays out the two areas.
                this.SetBinding(TitleWithRatioProperty, nameof(viewModel.TitleWithRatio), BindingMode.Default);
            }
        }
    }
}
