/*
 * A Xamarin.Forms content view that collects either an email address or a phone number, with a
 * region-code prefix shown only in phone mode. Its state lives in bindable properties, and
 * RegionCodeIsVisible acts as the mode flag; SwitchEmailPhone flips that flag and restyles the
 * entry to match. The constructor picks a default country from the current culture on a background
 * task and posts the matching dialing prefix back to the UI thread. OnPropertyChanged reacts to a
 * few properties: it fixes the mode from EntryType, tracks the chosen region code, and splices
 * caller-supplied layouts into the XAML tree in place of the built-in entry and region button.
 * GetEmailPhoneTextWithRegionCode joins prefix and text for callers.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using PhoneNumbers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using App.Security;
using ValidateValueDelegate = Xamarin.Forms.BindableProperty.ValidateValueDelegate;
using BindingPropertyChangedDelegate = Xamarin.Forms.BindableProperty.BindingPropertyChangedDelegate;
using BindingPropertyChangingDelegate = Xamarin.Forms.BindableProperty.BindingPropertyChangingDelegate;
using CoerceValueDelegate = Xamarin.Forms.BindableProperty.CoerceValueDelegate;
using CreateDefaultValueDelegate = Xamarin.Forms.BindableProperty.CreateDefaultValueDelegate;

namespace com.cyrodor.Access.UI.Controls
{
    public partial class UserNameEntry : ContentView
    {
        /// <summary>
        /// Owner type passed to every BindableProperty.Create call below.
        /// </summary>
        private static readonly Type DeclaredType = typeof(UserNameEntry);

        /// <summary>
        /// Every property below is registered with OneWay default binding mode and with no
        /// validation, coercion or change callbacks. Changes are handled in the OnPropertyChanged
        /// override instead. The phone placeholder reaches the entry only while RegionCodeIsVisible
        /// is true.
        /// </summary>
        public static readonly BindableProperty PlaceHolderPhoneProperty = BindableProperty.Create(nameof(PlaceHolderPhone), typeof(string), DeclaredType,
            TranslationData.LOGIN_PHONE_HOLDER, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        public static readonly BindableProperty PlaceHolderEmailProperty = BindableProperty.Create(nameof(PlaceHolderEmail), typeof(string), DeclaredType,
            TranslationData.LOGIN_EMAIL_HOLDER, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// A caller-supplied layout that, once assigned, replaces the child at index 1 of the
        /// entry's StackLayout; see the EmailPhoneEntry branch of OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty EmailPhoneEntryProperty = BindableProperty.Create(nameof(EmailPhoneEntry), typeof(Xamarin.Forms.Layout), DeclaredType,
            default(Xamarin.Forms.Layout), BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// A caller-supplied layout that, once assigned, replaces the child at index 0 of the
        /// region button's StackLayout and is shown only in phone mode.
        /// </summary>
        public static readonly BindableProperty RegionLabelButtonProperty = BindableProperty.Create(nameof(RegionLabelButton), typeof(Xamarin.Forms.Layout), DeclaredType,
            default(Xamarin.Forms.Layout), BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// Defaults to Both. SetValue raises no change for an equal value, so the EntryType branch
        /// of OnPropertyChanged runs only after a different value is assigned.
        /// </summary>
        public static readonly BindableProperty EntryTypeProperty = BindableProperty.Create(nameof(EntryType), typeof(UserNameEntryType), DeclaredType,
            UserNameEntryType.Both, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// When set to a non-null value, its Key prefixed with '+' becomes RegionCodeButtonText.
        /// </summary>
        public static readonly BindableProperty RegionCodeProperty = BindableProperty.Create(nameof(RegionCode), typeof(PhoneExt), DeclaredType,
            default(PhoneExt), BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// Mode flag: true means phone mode, with the region prefix shown and a numeric keyboard;
        /// false means email mode.
        /// </summary>
        public static readonly BindableProperty RegionCodeIsVisibleProperty = BindableProperty.Create(nameof(RegionCodeIsVisible), typeof(bool), DeclaredType,
            default(bool), BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// Turning this off also clears RegionCodeCommand, and turning it back on does not restore
        /// the command.
        /// </summary>
        public static readonly BindableProperty EmailPhoneTextIsEnabledProperty = BindableProperty.Create(nameof(EmailPhoneTextIsEnabled), typeof(bool), DeclaredType,
            true, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// Holds the '+' dialing prefix, e.g. "+1", which GetEmailPhoneTextWithRegionCode also
        /// prepends to the text.
        /// </summary>
        public static readonly BindableProperty RegionCodeButtonTextProperty = BindableProperty.Create(nameof(RegionCodeButtonText), typeof(string), DeclaredType,
            default(string), BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        public static readonly BindableProperty EmailPhoneTextProperty = BindableProperty.Create(nameof(EmailPhoneText), typeof(string), DeclaredType,
            default(string), BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        public static readonly BindableProperty SwitchEmailPhoneIsVisibleProperty = BindableProperty.Create(nameof(SwitchEmailPhoneIsVisible), typeof(bool), DeclaredType,
           true, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
           default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// The default ImageSource is created once in the static initializer and shared by every
        /// instance until SwitchEmailPhone assigns a new one.
        /// </summary>
        public static readonly BindableProperty EmailPhoneImageProperty = BindableProperty.Create(nameof(EmailPhoneImage), typeof(ImageSource), DeclaredType,
            ImageSource.FromFile("phone_icon.png"), BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        public static readonly BindableProperty SwitchEmailPhoneButtonTextProperty = BindableProperty.Create(nameof(SwitchEmailPhoneButtonText), typeof(string), DeclaredType,
            TranslationData.REGISTER_USE_EMAIL, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        public static readonly BindableProperty RegionCodeCommandProperty = BindableProperty.Create(nameof(RegionCodeCommand), typeof(ICommand), DeclaredType,
            null, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// Executed by the switch button before the mode flips, with
        /// SwitchEmailPhoneCommandParameter as its argument. A null command is skipped, but the
        /// switch still happens.
        /// </summary>
        public static readonly BindableProperty SwitchEmailPhoneCommandProperty = BindableProperty.Create(nameof(SwitchEmailPhoneCommand), typeof(ICommand), DeclaredType,
            null, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        public static readonly BindableProperty SwitchEmailPhoneCommandParameterProperty = BindableProperty.Create(nameof(SwitchEmailPhoneCommandParameter), typeof(object), DeclaredType,
            null, BindingMode.OneWay, default(ValidateValueDelegate), default(BindingPropertyChangedDelegate),
            default(BindingPropertyChangingDelegate), default(CoerceValueDelegate), default(CreateDefaultValueDelegate));

        /// <summary>
        /// Two-letter region code. It starts as "US", and the constructor's background task may
        /// replace it with the culture's region.
        /// </summary>
        public string DefaultCountry { get; private set; }

        /// <summary>
        /// Both is 3, the sum of Email and Phone, but the code compares only whole values in a
        /// switch. None has no case there, so assigning it changes nothing.
        /// </summary>
        public enum UserNameEntryType
        {
            None = 0,

            Email = 1,

            Phone = 2,

            Both = 3
        }

        /// <summary>
        /// Regions the culture lookup may select; the first entry is the fallback.
        /// </summary>
        private readonly string[] SupportCountries;
        /// <summary>
        /// Text of the mode that is not currently shown. Each switch click swaps it with
        /// EmailPhoneText, so each mode keeps its own input.
        /// </summary>
        private string cachedEmailPhoneText;

        public UserNameEntry()
        {
            SupportCountries = new[] { "US", "FR", "DE", "ZH", "PT", "VN", "KO", "JP" };
            cachedEmailPhoneText = string.Empty;

            InitializeComponent();
            // Binding the image to EmailPhoneImage lets SwitchEmailPhone change the icon just by
            // assigning that property.
            imgEmailPhone.SetBinding(Image.SourceProperty, new Binding(nameof(EmailPhoneImage), source: this));

            DefaultCountry = SupportCountries.First();


            // Runs off the constructor thread, so DefaultCountry may change after the constructor
            // returns. RegionCodeButtonText stays null until the callback passed to UIHelper.RunOnUIThread sets it.
            Task.Factory.StartNew(() =>
            {
                // Keeps the last two characters of the culture name, so "fr-FR" gives "FR". A name
                // shorter than two characters, such as the invariant culture's empty name, is left
                // whole and matches no entry, so DefaultCountry stays "US".
                var systemLocale = CultureInfo.CurrentCulture?.Name;
                var systemLocaleLastIndex = systemLocale?.Length ?? 0;
                if (systemLocaleLastIndex > 1)
                {
                    systemLocale = systemLocale?.Substring(systemLocaleLastIndex - 2, 2);
                }

                if (SupportCountries.Contains(systemLocale))
                {
                    DefaultCountry = systemLocale;
                }

                // libphonenumber maps the region to its calling code, e.g. "US" to 1 and "FR" to
                // 33, which gives "+1" or "+33" below.
                var countryCode = PhoneNumberUtil.GetInstance().GetCountryCodeForRegion(DefaultCountry).ToString();
                UIHelper.RunOnUIThread(() =>
                {
                    RegionCodeButtonText = "+" + countryCode;
                    // Raising the RegionCode change after writing the prefix lets a RegionCode
                    // that is already set override the culture-based prefix, because that branch
                    // rewrites RegionCodeButtonText from RegionCode.Key.
                    OnPropertyChanged(RegionCodeProperty.PropertyName);
                });
            });

            // The control starts in email mode, which matches the default RegionCodeIsVisible of
            // false.
            txtEmailPhone.Placeholder = PlaceHolderEmail;
        }

        /// <summary>
        /// Flips the mode and restyles the entry to match. In phone mode the icon is
        /// email_icon.png, the button text is REGISTER_USE_PHONE, the placeholder is
        /// PlaceHolderPhone and the keyboard is numeric; email mode uses the opposite of each. It
        /// writes to txtEmailPhone, so after EmailPhoneEntry replaces that field the supplied entry
        /// is restyled instead.
        /// </summary>
        private void SwitchEmailPhone()
        {
            RegionCodeIsVisible = !RegionCodeIsVisible;
            EmailPhoneImage = ImageSource.FromFile(RegionCodeIsVisible ? "email_icon.png" : "phone_icon.png");
            SwitchEmailPhoneButtonText = RegionCodeIsVisible ? TranslationData.REGISTER_USE_PHONE : TranslationData.REGISTER_USE_EMAIL;
            txtEmailPhone.Placeholder = RegionCodeIsVisible ? PlaceHolderPhone : PlaceHolderEmail;
            txtEmailPhone.Keyboard = RegionCodeIsVisible ? Keyboard.Numeric : Keyboard.Email;
        }

        private void SwitchEmailPhone_Clicked(object sender, EventArgs e)
        {
            SwitchEmailPhoneCommand?.Execute(SwitchEmailPhoneCommandParameter);
            SwitchEmailPhone();
            var newEmailPhoneText = EmailPhoneText;
            EmailPhoneText = cachedEmailPhoneText;
            cachedEmailPhoneText = newEmailPhoneText;
        }

        /// <summary>
        /// In phone mode returns the prefix plus the text, so "+33" and "612345678" give
        /// "+33612345678"; in email mode returns the text unchanged. A null RegionCodeButtonText
        /// adds nothing to the concatenation.
        /// </summary>
        public string GetEmailPhoneTextWithRegionCode()
        {
            if (!RegionCodeIsVisible)
                return EmailPhoneText;

            return RegionCodeButtonText + EmailPhoneText;
        }
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The base call comes first, so bindings see the change before the branches below
            // trigger further property sets.
            base.OnPropertyChanged(propertyName);

            if (propertyName == RegionCodeProperty.PropertyName)
            {
                if (RegionCode != null)
                {
                    RegionCodeButtonText = "+" + RegionCode.Key;
                }
            }
            else if (propertyName == EntryTypeProperty.PropertyName)
            {
                // Each case presets RegionCodeIsVisible to the opposite of the wanted mode and
                // lets SwitchEmailPhone flip it, so the icon, button text, placeholder and
                // keyboard are updated too. Email ends in email mode, while Phone and Both end in
                // phone mode. Only Both leaves the switch button visible.
                switch (EntryType)
                {
                    case UserNameEntryType.Email:
                        RegionCodeIsVisible = true;
                        SwitchEmailPhone();
                        SwitchEmailPhoneIsVisible = false;
                        break;
                    case UserNameEntryType.Phone:
                        RegionCodeIsVisible = false;
                        SwitchEmailPhone();
                        SwitchEmailPhoneIsVisible = false;

                        // If parsing succeeds, its country code moves to the button and the field
                        // keeps only the national number. If it throws, the message is logged and
                        // the text is left unchanged.
                        if (!string.IsNullOrWhiteSpace(EmailPhoneText))
                        {
                            try
                            {
                                // With no default region, the text must begin with '+' and a
                                // country code: "+33612345678" gives CountryCode 33 and
                                // NationalNumber 612345678. NationalNumber is numeric, so its text
                                // carries no leading zero.
                                var mobilePhoneAddress = PhoneNumberUtil.GetInstance().Parse(EmailPhoneText, null);
                                RegionCodeButtonText = "+" + mobilePhoneAddress.CountryCode.ToString();
                                EmailPhoneText = mobilePhoneAddress.NationalNumber.ToString();
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine(e.Message);
                            }
                        }

                        break;
                    case UserNameEntryType.Both:
                        RegionCodeIsVisible = false;
                        SwitchEmailPhone();
                        SwitchEmailPhoneIsVisible = true;
                        break;
                }

            }
            else if (propertyName == EmailPhoneTextIsEnabledProperty.PropertyName)
            {
                if (!EmailPhoneTextIsEnabled)
                {
                    RegionCodeCommand = null;
                }
            }
            else if (propertyName == nameof(EmailPhoneEntry))
            {
                if (EmailPhoneEntry != null)
                {
                    // Resolved before txtEmailPhone is reassigned. It is the StackLayout that
                    // holds the entry's Frame, and the casts throw if the XAML nesting differs.
                    // Index 1 of that StackLayout is taken to be the entry's slot.
                    var layout = (Xamarin.Forms.StackLayout)((Xamarin.Forms.Frame)txtEmailPhone.Parent).Parent;
                    // Only a layout with exactly one child, and that child an Entry, gets wired
                    // up. Any other layout is still inserted but stays unbound.
                    if (EmailPhoneEntry.Children.Count == 1)
                    {
                        var entry = EmailPhoneEntry.Children.First() as Entry;
                        if (entry != null)
                        {
                            // These bindings run OneWay from this control, so text typed into the
                            // supplied entry does not reach EmailPhoneText through them.
                            entry.SetBinding(IsEnabledProperty, new Binding("EmailPhoneTextIsEnabled", BindingMode.OneWay, null, null, null, this));
                            entry.SetBinding(Entry.TextProperty, new Binding("EmailPhoneText", BindingMode.OneWay, null, null, null, this));
                            entry.Placeholder = txtEmailPhone.Placeholder;
                            entry.PlaceholderColor = txtEmailPhone.PlaceholderColor;
                            entry.Keyboard = txtEmailPhone.Keyboard;
                            // From here on, SwitchEmailPhone and any later replacement act on the
                            // supplied entry, because the built-in one is removed from the tree
                            // just below.
                            txtEmailPhone = entry;
                        }
                    }
                    layout.Children.RemoveAt(1);
                    layout.Children.Insert(1, EmailPhoneEntry);
                }
            }
            else if (propertyName == nameof(RegionLabelButton))
            {
                if (RegionLabelButton != null)
                {
                    // The StackLayout that holds the region button's Frame; index 0 is taken to be
                    // the button's slot.
                    var layout = (Xamarin.Forms.StackLayout)((Xamarin.Forms.Frame)btnRegionCode.Parent).Parent;
                    // Shows the supplied layout only in phone mode.
                    RegionLabelButton.SetBinding(IsVisibleProperty, new Binding("RegionCodeIsVisible", BindingMode.OneWay, null, null, null, this));

                    if (RegionLabelButton.Children.Count == 1)
                    {
                        var label = RegionLabelButton.Children.First() as Label;
                        if (label != null)
                        {
                            // The label shows the same '+' prefix the built-in button displayed.
                            label.SetBinding(Label.TextProperty, new Binding("RegionCodeButtonText", BindingMode.OneWay, null, null, null, this));
                            // Reuses the built-in button's first gesture recognizer, so tapping
                            // the label does what tapping the button did. First throws if the
                            // button has no recognizers.
                            label.GestureRecognizers.Add(btnRegionCode.GestureRecognizers.First());
                            // Later replacements resolve their StackLayout through btnRegionCode,
                            // which now points at the label.
                            btnRegionCode = label;
                        }
                    }
                    layout.Children.RemoveAt(0);
                    layout.Children.Insert(0, RegionLabelButton);
                }
            }
        }

        public string PlaceHolderPhone
        {
            set => SetValue(PlaceHolderPhoneProperty, value);
            get => (string)GetValue(PlaceHolderPhoneProperty);
        }

        public string PlaceHolderEmail
        {
            set => SetValue(PlaceHolderEmailProperty, value);
            get => (string)GetValue(PlaceHolderEmailProperty);
        }

        public Xamarin.Forms.Layout EmailPhoneEntry
        {
            set => SetValue(EmailPhoneEntryProperty, value);
            get => (Xamarin.Forms.Layout)GetValue(EmailPhoneEntryProperty);
        }

        public Xamarin.Forms.Layout RegionLabelButton
        {
            set => SetValue(RegionLabelButtonProperty, value);
            get => (Xamarin.Forms.Layout)GetValue(RegionLabelButtonProperty);
        }

        public UserNameEntryType EntryType
        {
            set => SetValue(EntryTypeProperty, value);
            get => (UserNameEntryType)GetValue(EntryTypeProperty);
        }

        public PhoneExt RegionCode
        {
            set => SetValue(RegionCodeProperty, value);
            get => (PhoneExt)GetValue(RegionCodeProperty);
        }

        public bool RegionCodeIsVisible
        {
            set => SetValue(RegionCodeIsVisibleProperty, value);
            get => (bool)GetValue(RegionCodeIsVisibleProperty);
        }

        public bool EmailPhoneTextIsEnabled
        {
            set => SetValue(EmailPhoneTextIsEnabledProperty, value);
            get => (bool)GetValue(EmailPhoneTextIsEnabledProperty);
        }

        public string RegionCodeButtonText
        {
            set => SetValue(RegionCodeButtonTextProperty, value);
            get => (string)GetValue(RegionCodeButtonTextProperty);
        }

        /// <summary>
        /// Setting this raises OnPropertyChanged, but no branch handles it, so the write inside the
        /// Phone case does not recurse.
        /// </summary>
        public string EmailPhoneText
        {
            set => SetValue(EmailPhoneTextProperty, value);
            get => (string)GetValue(EmailPhoneTextProperty);
        }

        public bool SwitchEmailPhoneIsVisible
        {
            set => SetValue(SwitchEmailPhoneIsVisibleProperty, value);
            get => (bool)GetValue(SwitchEmailPhoneIsVisibleProperty);
        }

        public ImageSource EmailPhoneImage
        {
            set => SetValue(EmailPhoneImageProperty, value);
            get => (ImageSource)GetValue(EmailPhoneImageProperty);
        }

        public string SwitchEmailPhoneButtonText
        {
            set => SetValue(SwitchEmailPhoneButtonTextProperty, value);
            get => (string)GetValue(SwitchEmailPhoneButtonTextProperty);
        }

        public ICommand RegionCodeCommand
        {
            set => SetValue(RegionCodeCommandProperty, value);
            get => (ICommand)GetValue(RegionCodeCommandProperty);
        }

        public ICommand SwitchEmailPhoneCommand
        {
            set => SetValue(SwitchEmailPhoneCommandProperty, value);
            get => (ICommand)GetValue(SwitchEmailPhoneCommandProperty);
        }

        /// <summary>
        /// Passed unchanged to SwitchEmailPhoneCommand, and may be null.
        /// </summary>
        public object SwitchEmailPhoneCommandParameter
        {
            set => SetValue(SwitchEmailPhoneCommandParameterProperty, value);
            get => GetValue(SwitchEmailPhoneCommandParameterProperty);
        }
    }
}
