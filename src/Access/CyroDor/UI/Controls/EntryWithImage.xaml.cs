/*
 * A Xamarin.Forms content view that pairs a text entry with an optional left image and a
 * right-hand clear icon, exposing their settings as bindable properties so pages can bind to them.
 * When the image or clear-icon size properties change, static callbacks rebuild the ImageBound or
 * ClearImageBound rectangle and raise a change notification for it. Each text change trims leading
 * spaces if TrimText is on, shows or hides the clear icon, then runs TextChangedCommand. Tapping
 * the clear icon either hands control to ClearEventHandler or empties Text.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [DesignTimeVisible(true)]
    public partial class EntryWithImage : ContentView
    {

        // true if the clear icon is to be shown
        // on the right end of entry, so that this control can still be used without the icon
        public bool ShowRightICon { get; set; }

        // event to be raised when text entry is cleared
        public EventHandler ClearEventHandler { get; set; }

        // BIDABLE PROPERTIES
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(EntryWithImage), default(ImageSource), BindingMode.OneWay);
        /// <summary>
        /// Two-way, so typing flows back to the bound source; Entry_TextChanged both reads Text and
        /// may write a trimmed value into it.
        /// </summary>
        public static readonly BindableProperty TextProperty        = BindableProperty.Create(nameof(Text),        typeof(string),      typeof(EntryWithImage), default(string),      BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string),      typeof(EntryWithImage), default(string),      BindingMode.TwoWay);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(EntryWithImage), default(float), BindingMode.OneWay);
        public static readonly BindableProperty ImageIsVisibleProperty = BindableProperty.Create(nameof(ImageIsVisible), typeof(bool), typeof(EntryWithImage), default(bool), BindingMode.TwoWay);
        /// <summary>
        /// ImageHeight and ImageWidth share one callback, so changing either rebuilds the rectangle
        /// from the current values of both; with both starting at 0, setting only ImageWidth to 24
        /// gives a rectangle of width 24 and height 0 until ImageHeight is set.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(EntryWithImage), default(double), BindingMode.OneWay, propertyChanged: ImageSizeChanged);
        public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(nameof(ImageWidth), typeof(double), typeof(EntryWithImage), default(double), BindingMode.OneWay, propertyChanged: ImageSizeChanged);
        /// <summary>
        /// Unlike the other properties, the default here is Center rather than the enum's zero
        /// value.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(EntryWithImage), TextAlignment.Center, BindingMode.OneWay);
        /// <summary>
        /// These two are registered with string literals instead of nameof, so the strings must
        /// stay equal to the TextChangedCommand and TextChangedCommandParameter property names if
        /// those are renamed.
        /// </summary>
        public static readonly BindableProperty TextChangedCommandProperty = BindableProperty.Create("TextChangedCommand", typeof(System.Windows.Input.ICommand), typeof(EntryWithImage), null, BindingMode.OneWay);
        public static readonly BindableProperty TextChangedCommandParameterProperty = BindableProperty.Create("TextChangedCommandParameter", typeof(Object), typeof(EntryWithImage), null, BindingMode.OneWay);
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(EntryWithImage), default(Keyboard), BindingMode.OneWay);
        
        /// <summary>
        /// The default ImageSource is created once, when the static fields initialize, so every
        /// instance that sets no ClearImageSource shares this same object.
        /// </summary>
        public static readonly BindableProperty ClearImageSourceProperty = BindableProperty.Create(nameof(ClearImageSource), typeof(ImageSource), typeof(EntryWithImage), ImageSource.FromFile("clear_entry"), BindingMode.OneWay);
        public static readonly BindableProperty ClearImageIsVisibleProperty = BindableProperty.Create(nameof(ClearImageIsVisible), typeof(bool), typeof(EntryWithImage), default(bool), BindingMode.TwoWay);
        public static readonly BindableProperty ClearImageHeightProperty = BindableProperty.Create(nameof(ClearImageHeight), typeof(double), typeof(EntryWithImage), default(double), BindingMode.OneWay, propertyChanged: ClearImageSizeChanged);
        public static readonly BindableProperty ClearImageWidthProperty = BindableProperty.Create(nameof(ClearImageWidth), typeof(double), typeof(EntryWithImage), default(double), BindingMode.OneWay, propertyChanged: ClearImageSizeChanged);
        /// <summary>
        /// The default Entry is likewise created once and shared as the default value by every
        /// instance that never sets EntryElement.
        /// </summary>
        public static readonly BindableProperty EntryElementProperty = BindableProperty.Create(nameof(EntryElement), typeof(Entry), typeof(EntryWithImage), new Entry(), BindingMode.OneWay);

        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(System.Windows.Input.ICommand), typeof(EntryWithImage), null, BindingMode.OneWay);
        public static readonly BindableProperty ReturnCommandParameterProperty = BindableProperty.Create(nameof(ReturnCommandParameter), typeof(object), typeof(EntryWithImage), null, BindingMode.OneWay);
        public static readonly BindableProperty ReturnTypeTextProperty = BindableProperty.Create(nameof(ReturnTypeText), typeof(ReturnType), typeof(EntryWithImage), null, BindingMode.OneWay);
        
        // used to auto-trim leading spaces from the entry as it is typed
        public static readonly BindableProperty TrimTextProperty = BindableProperty.Create(nameof(TrimText), typeof(bool), typeof(EntryWithImage), default(bool), BindingMode.TwoWay);

        /// <summary>
        /// IsEditable and IsValidated default to true, while the other bool properties default to
        /// false.
        /// </summary>
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(EntryWithImage), true, BindingMode.TwoWay);
        public static readonly BindableProperty IsValidatedProperty = BindableProperty.Create(nameof(IsValidated), typeof(bool), typeof(EntryWithImage), true, BindingMode.TwoWay);
        // DEFAULT PROPERTIES
        private Rectangle imageBound = new Rectangle(0, 0.5, 30, 30);
        /// <summary>
        /// Both rectangles start at 30 by 30; their X and Y stay fixed at 0 and 0.5 for the image
        /// and at 1 and 0.5 for the clear icon, and only width and height change later through the
        /// size callbacks.
        /// </summary>
        private Rectangle clearImageBound = new Rectangle(1, 0.5, 30, 30);

        // constructor
        public EntryWithImage()
        {
            // Set before InitializeComponent so the flag is already true for any text change
            // raised while the view is built; callers that want no clear icon set it to false
            // after construction.
            ShowRightICon = true;
            InitializeComponent();
        }

        // event that raised when width or height of the image changed
        private static void ImageSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Callbacks are static and receive the object as BindableObject; the cast with a null
            // check skips any object that is not an EntryWithImage.
            var entryWithImage = bindable as EntryWithImage;
            if (entryWithImage == null)
                return;

            // ImageBound is not a bindable property, so assigning it through the setter is what
            // raises the notification that lets bindings on ImageBound pick up the new size.
            entryWithImage.ImageBound = new Rectangle(0, 0.5, entryWithImage.ImageWidth, entryWithImage.ImageHeight);

        }

        // event that raised when width or height of the clear image changed
        private static void ClearImageSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entryWithImage = bindable as EntryWithImage;
            if (entryWithImage == null)
                return;

            // X stays 1 and Y 0.5; only the size changes, for example ClearImageWidth 20 with
            // ClearImageHeight 0 gives a rectangle of width 20 and height 0.
            entryWithImage.ClearImageBound = new Rectangle(1, 0.5, entryWithImage.ClearImageWidth, entryWithImage.ClearImageHeight);
        }

        // Active PROPERTIES
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }
        public bool TrimText
        {
            get { return (bool)GetValue(TrimTextProperty); }
            set { SetValue(TrimTextProperty, value); }
        }

        public ReturnType ReturnTypeText
        {
            get { return (ReturnType)GetValue(ReturnTypeTextProperty); }
            set { SetValue(ReturnTypeTextProperty, value); }
        }
        public Object ReturnCommandParameter
        {
            get { return GetValue(ReturnCommandParameterProperty); }
            set { SetValue(ReturnCommandParameterProperty, value); }
        }
        
        public System.Windows.Input.ICommand  ReturnCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(ReturnCommandProperty); }
            set { SetValue(ReturnCommandProperty, value); }
        }

        public Entry EntryElement
        {
            get { return (Entry)GetValue(EntryElementProperty); }
            set { SetValue(EntryElementProperty, value); }
        }

        public bool IsValidated
        {
            get { return (bool)GetValue(IsValidatedProperty); }
            set { SetValue(IsValidatedProperty, value); }
        }

        public Keyboard Keyboard
        {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }
        public Object TextChangedCommandParameter
        {
            get { return GetValue(TextChangedCommandParameterProperty); }
            set { SetValue(TextChangedCommandParameterProperty, value); }
        }
        public System.Windows.Input.ICommand TextChangedCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(TextChangedCommandProperty); }
            set { SetValue(TextChangedCommandProperty, value); }
        }

        

        public TextAlignment HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }

        /// <summary>
        /// Backed by a plain field rather than a BindableProperty; the setter raises the
        /// notification itself and passes through the override of OnPropertyChanged below.
        /// </summary>
        public Rectangle ImageBound
        {
            get
            {
                return imageBound;
            }

            set
            {
                imageBound = value;
                OnPropertyChanged(nameof(ImageBound));
            }
        }

        public Rectangle ClearImageBound
        {
            get
            {
                return clearImageBound;
            }

            set
            {
                clearImageBound = value;
                // Same pattern as ImageBound: assigning the field alone would leave bindings on
                // ClearImageBound showing the old rectangle.
                OnPropertyChanged(nameof(ClearImageBound));
            }
        }

        /// <summary>
        /// Setting ImageWidth or ImageHeight is the only shown way ImageBound changes after
        /// construction.
        /// </summary>
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        public bool ImageIsVisible
        {
            get { return (bool)GetValue(ImageIsVisibleProperty); }
            set { SetValue(ImageIsVisibleProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        // PROPERTIES FOR THE CLEAR IMAGE

        public double ClearImageWidth
        {
            get { return (double)GetValue(ClearImageWidthProperty); }
            set { SetValue(ClearImageWidthProperty, value); }
        }

        public double ClearImageHeight
        {
            get { return (double)GetValue(ClearImageHeightProperty); }
            set { SetValue(ClearImageHeightProperty, value); }
        }

        /// <summary>
        /// Written by Entry_TextChanged on every text change, so a value set from outside lasts
        /// only until the next change.
        /// </summary>
        public bool ClearImageIsVisible
        {
            get { return (bool)GetValue(ClearImageIsVisibleProperty); }
            set { SetValue(ClearImageIsVisibleProperty, value); }
        }

        public ImageSource ClearImageSource
        {
            get { return (ImageSource)GetValue(ClearImageSourceProperty); }
            set { SetValue(ClearImageSourceProperty, value); }
        }

        // PROPERTIES FOR ENTRY
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        // PROPERTIES FOR BORDER
        public float CornerRadius
        {
            get { return (float)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        
        // METHODS
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The base call runs first, so notifications for all properties go out before the
            // disabled overlay is updated.
            base.OnPropertyChanged(propertyName);
            // Only IsEnabled changes are acted on here; every other property name, including
            // ImageBound and ClearImageBound, passes through unchanged.
            if (propertyName == VisualElement.IsEnabledProperty.PropertyName)
            {
                // The overlay is shown exactly when the control is disabled and hidden when it is
                // enabled.
                bxvBackgroundDisabled.IsVisible = IsEnabled ? false : true;
            }
        }

        /// <summary>
        /// Steps run in this order so the clear-icon visibility and the command both see the text
        /// after any trimming.
        /// </summary>
        private void Entry_TextChanged(object sender, EventArgs eventArgs)
        {
            // Trimming runs on every change, so only leading spaces are removed: a trailing space
            // may be the one between two words still being typed. TrimStart is idempotent, so if
            // this assignment raises TextChanged again, the repeated pass leaves Text unchanged
            // and stops there.
            if (TrimText && Text != null)
                Text = Text.TrimStart();

            // The icon shows only when ShowRightICon is true and Text is non-empty: "" or null
            // hides it, "a" shows it, and with ShowRightICon false it is always hidden.
            if (ShowRightICon)
                ClearImageIsVisible = !string.IsNullOrEmpty(Text);
            else
                ClearImageIsVisible = false;

            // The command runs with no CanExecute check; when no parameter is bound the control
            // passes itself, so the command always receives a non-null argument.
            TextChangedCommand?.Execute(TextChangedCommandParameter ?? this);
        }

        private void ClearImage_Tapped(object sender, EventArgs eventArgs)
        {
            // When a handler is attached the control does not clear Text itself, so the handler
            // must do it if clearing is wanted.
            if (ClearEventHandler != null)
                ClearEventHandler(this, eventArgs);
            else
                Text = string.Empty;
        }
        
        /// <summary>
        /// This void Focus hides the inherited VisualElement.Focus, so only calls made through an
        /// EntryWithImage reference forward focus to the inner entry; a call through a
        /// VisualElement reference runs the base method.
        /// </summary>
        public void Focus()
        {
            txtLocalEntry.Focus();
        }
    }
}
