/*
 * Holds bindable properties for a XAML-defined image button that can show a loading state.
 * ShowLoading, Source, AspectEnum and Command are stored here and read by the layout that
 * InitializeComponent loads. All four default to two-way binding, so changes made on the control
 * flow back to bound view-model properties.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls
{
    public partial class ImageButtonHasLoading : ContentView
    {
        /// <summary>
        /// Defaults to false, so the loading state is off until a binding or a caller turns it on.
        /// </summary>
        public static readonly BindableProperty ShowLoadingProperty =
            BindableProperty.Create(propertyName: "ShowLoading",
                returnType: typeof(bool),
                declaringType: typeof(ImageButtonHasLoading),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);


        public bool ShowLoading
        {
            get { return (bool)GetValue(ShowLoadingProperty); }
            set { SetValue(ShowLoadingProperty, value); }
        }

        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(propertyName: "Source",
                returnType: typeof(ImageSource),
                declaringType: typeof(ImageButtonHasLoading),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay);


        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// The registered property name is AspectEnum, matching the CLR property, because bindings
        /// and XAML resolve the property by that name.
        /// </summary>
        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(propertyName: "AspectEnum",
                returnType: typeof(Aspect),
                declaringType: typeof(ImageButtonHasLoading),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay);


        public Aspect AspectEnum
        {
            get { return (Aspect)GetValue(AspectProperty); }
            set { SetValue(AspectProperty, value); }
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(propertyName: "Command",
                returnType: typeof(ICommand),
                declaringType: typeof(ImageButtonHasLoading),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public ImageButtonHasLoading()
        {
            InitializeComponent();
        }
    }
}
