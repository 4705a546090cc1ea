/*
 * A reusable input view for an email address or phone number. Its bindable properties carry values
 * between a page's bindings and the inner entry txtPhone, and that entry's events are relayed
 * outward as commands. EmailPhoneTextChangedCommand forwards to TextChangedCommand, and the
 * entry's clear event runs ReturnCommand. ShowCountryCode pushes a country list page and waits for
 * its result. It then reparses Text with the chosen region, rewrites Text, CodeText and PhoneCode,
 * and pops the page. HasPhoneCode, ClearImageIconSource and IsValidated are plain properties that
 * raise change notices but are not bindable properties.
 */
using com.cyrodor.Access.UI.Pages;
using PhoneNumbers;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class EmailPhoneEntry : ContentView
    {
        /// <summary>
        /// Registered against this type so XAML and bindings can set them. Those created with
        /// BindingMode.TwoWay, such as Text and CodeText, also write the control's own changes back
        /// to the bound source by default.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(EmailPhoneEntry));
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(EmailPhoneEntry), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(EmailPhoneEntry), defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// Starts at "+1" together with CodeImage's US.png, matching the "US" region used when
        /// ShowCountryCode gets no page. ShowCountryCode overwrites it only when the parsed number
        /// carries a country code.
        /// </summary>
        public static readonly BindableProperty CodeTextProperty = BindableProperty.Create(nameof(CodeText), typeof(string), typeof(EmailPhoneEntry), "+1", BindingMode.TwoWay);
        public static readonly BindableProperty CodeImageProperty = BindableProperty.Create(nameof(CodeImage), typeof(ImageSource), typeof(EmailPhoneEntry), Xamarin.Forms.ImageSource.FromFile("US.png"), BindingMode.TwoWay);
        /// <summary>
        /// Holds the last item chosen from the country list. ShowCountryCode sets it whenever the
        /// page returns a non-null result, even when Text fails to parse.
        /// </summary>
        public static readonly BindableProperty PhoneCodeProperty = BindableProperty.Create(nameof(PhoneCode), typeof(PhoneExt), typeof(EmailPhoneEntry), defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// Both commands default to null, and every call site uses ?., so an unset command is
        /// simply skipped.
        /// </summary>
        public static readonly BindableProperty TextChangedCommandProperty = BindableProperty.Create(nameof(TextChangedCommand), typeof(ICommand), typeof(EmailPhoneEntry), default(ICommand));
        public static readonly BindableProperty TextChangedCommandParameterProperty = BindableProperty.Create(nameof(TextChangedCommandParameter), typeof(object), typeof(EmailPhoneEntry), default(object));
        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(EmailPhoneEntry), default(ICommand));
        public static readonly BindableProperty ReturnCommandParameterProperty = BindableProperty.Create(nameof(ReturnCommandParameter), typeof(object), typeof(EmailPhoneEntry), default(object));
        public static readonly BindableProperty ReturnTypeTextProperty = BindableProperty.Create(nameof(ReturnTypeText), typeof(ReturnType), typeof(EmailPhoneEntry));
        public static readonly BindableProperty IsPhoneNumberProperty = BindableProperty.Create(nameof(IsPhoneNumber), typeof(bool), typeof(EmailPhoneEntry), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty IsEmailProperty = BindableProperty.Create(nameof(IsEmail), typeof(bool), typeof(EmailPhoneEntry), false, BindingMode.TwoWay);
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(EmailPhoneEntry), true, BindingMode.TwoWay);
        public static readonly BindableProperty ClearImageIconSourceDisabledProperty = BindableProperty.Create(nameof(ClearImageIconSourceDisabled), typeof(string), typeof(EmailPhoneEntry), string.Empty);

        public static readonly BindableProperty ClearImageIconSourceActiveProperty = BindableProperty.Create(nameof(ClearImageIconSourceActive), typeof(string), typeof(EmailPhoneEntry), "stick_bluebg");

        /// <summary>
        /// Not a bindable property: it starts as "next.png", and its setter raises PropertyChanged
        /// so XAML bound to it refreshes.
        /// </summary>
        private string _clearImageIconSource = "next.png";
        private bool isValidated;

        public EmailPhoneEntry()
        {
            this.InitializeComponent();
            // The inner entry's clear event runs ReturnCommand with the inner entry itself as
            // argument, not ReturnCommandParameter. CanExecute is not consulted first.
            this.txtPhone.ClearEventHandler += (a, d) =>
            {
                ReturnCommand?.Execute(this.txtPhone);
            };
        }


        /// <summary>
        /// Set only by ShowCountryCode. It is true when Text, parsed for the chosen region, yields
        /// a number with a country code, and false after a failed parse.
        /// </summary>
        public bool HasPhoneCode { get; private set; }

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public ReturnType ReturnTypeText
        {
            get { return (ReturnType)GetValue(ReturnTypeTextProperty); }
            set { SetValue(ReturnTypeTextProperty, value); }
        }

        public string ClearImageIconSource
        {
            get { return _clearImageIconSource; }
            set
            {
                _clearImageIconSource = value;
                OnPropertyChanged(nameof(ClearImageIconSource));
            }
        }

        public object ReturnCommandParameter {
            get { return GetValue(ReturnCommandParameterProperty); }
            set { SetValue(ReturnCommandParameterProperty, value); } }

        public ICommand ReturnCommand
        {
            get { return (ICommand)GetValue(ReturnCommandProperty); }
            set { SetValue(ReturnCommandProperty, value); }
        }

        public object TextChangedCommandParameter {
            get { return GetValue(TextChangedCommandParameterProperty); }
            set { SetValue(TextChangedCommandParameterProperty, value); } }

        public ICommand TextChangedCommand
        {
            get { return (ICommand)GetValue(TextChangedCommandProperty); }
            set { SetValue(TextChangedCommandProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string CodeText
        {
            get { return (string)GetValue(CodeTextProperty); }
            set { SetValue(CodeTextProperty, value); }
        }

        public ImageSource CodeImage
        {
            get { return (ImageSource)GetValue(CodeImageProperty); }
            set { SetValue(CodeImageProperty, value); }
        }

        public PhoneExt PhoneCode
        {
            get { return (PhoneExt)GetValue(PhoneCodeProperty); }
            set { SetValue(PhoneCodeProperty, value); }
        }

        /// <summary>
        /// Each read builds a new Command. It ignores its own argument and passes
        /// TextChangedCommandParameter to TextChangedCommand, or passes this control when that
        /// parameter is null.
        /// </summary>
        public ICommand EmailPhoneTextChangedCommand {
            get
            {
                return new Command(unused =>
                {
                    TextChangedCommand?.Execute(TextChangedCommandParameter ?? this);
                });
            }
        }


        public string ClearImageIconSourceDisabled
        {
            get { return (string)GetValue(ClearImageIconSourceDisabledProperty); }
            set { SetValue(ClearImageIconSourceDisabledProperty, value); }
        }

        public string ClearImageIconSourceActive
        {
            get { return (string)GetValue(ClearImageIconSourceActiveProperty); }
            set { SetValue(ClearImageIconSourceActiveProperty, value); }
        }


        public bool IsPhoneNumber
        {
            get { return (bool)GetValue(IsPhoneNumberProperty); }
            set { SetValue(IsPhoneNumberProperty, value); }
        }
        public bool IsEmail
        {
            get { return (bool)GetValue(IsEmailProperty); }
            set { SetValue(IsEmailProperty, value); }
        }
        /// <summary>
        /// Backed by a field rather than a BindableProperty, so it has no binding mode. The setter
        /// raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsValidated
        {
            get { return isValidated; }
            set
            {
                isValidated = value;
                OnPropertyChanged(nameof(IsValidated));
            }
        }

        /// <summary>
        /// afterSelectedCountryCode receives the parsed number. It receives null when the page
        /// returns no result or when parsing fails.
        /// </summary>
        public void ShowCountryCode(ListPhoneExtPage page, Action<PhoneNumber> afterSelectedCountryCode = null)
        {
            if (page == null)
                page = new ListPhoneExtPage(true, "US");
            // The continuation runs after the push finishes, back on the calling (main) thread, so
            // Text, PhoneCode and CodeText are set there.
            Navigation.PushAsync(page).ContinueWith(async unused =>
            {
                // page.Result is awaited only after the push has completed, so the list page is
                // already on screen when the wait begins.
                var result = await page.Result;
                if (result != null)
                {
                    PhoneNumberUtil phoneUtil = PhoneNumberUtil.GetInstance();
                    // Parse throws NumberParseException when Text cannot be read as a number for
                    // that region, for example when it is empty or holds an email address. The
                    // number is then null: the text and code stay, and the callback gets null.
                    PhoneNumber phoneNumber = null;
                    try
                    {
                        // result.Value is passed as the default region, which lets the parser read
                        // a number typed without a leading "+".
                        phoneNumber = phoneUtil.Parse(this.Text, result.Value);
                    }
                    catch (NumberParseException)
                    {
                    }
                    this.HasPhoneCode = phoneNumber?.HasCountryCode == true;
                    this.PhoneCode = result;
                    // Example: Text "2015550123" with region "US" parses to country code 1 and
                    // national number 2015550123. Text then becomes "+12015550123" and CodeText
                    // "+1". Without a country code, both keep their previous values.
                    this.Text = this.HasPhoneCode && phoneNumber.HasNationalNumber
                    ? $"+{phoneNumber.CountryCode}{phoneNumber.NationalNumber}"
                    : this.Text;
                    this.CodeText = this.HasPhoneCode ? $"+{phoneNumber.CountryCode}" : this.CodeText;

                    // The callback and the pop are queued to the main thread, and the callback
                    // runs before the list page is popped. The null-result branch below invokes
                    // the callback but pops nothing.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        afterSelectedCountryCode?.Invoke(phoneNumber);
                        this.Navigation.PopAsync();
                    });
                }
                else
                    Device.BeginInvokeOnMainThread(() => afterSelectedCountryCode?.Invoke(null));
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Returns without change when the inner entry is absent. Otherwise it turns off both its
        /// right icon and its clear image.
        /// </summary>
        public void HideIcon()
        {
            if (this.txtPhone == null)
                return;          

            this.txtPhone.ShowRightICon = false;
            this.txtPhone.ClearImageIsVisible = false;
        }

        /// <summary>
        /// Calls Focus on the inner entry and drops its bool result. It returns an already finished
        /// task, so awaiting it waits for nothing.
        /// </summary>
        public System.Threading.Tasks.Task Focus()
        {
            this.txtPhone.Focus();
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
