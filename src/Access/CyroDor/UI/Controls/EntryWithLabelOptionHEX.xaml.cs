/*
 * Keeps one number in two forms and shows it in a Xamarin.Forms entry: DecValue holds the decimal
 * string, and DisplayText holds what is shown, either that decimal or its uppercase hexadecimal.
 * Setting DecValue rewrites DisplayText, and changing DisplayText runs
 * UpdateDecValueFromDisplayText, with the previous text put back when that returns false. The
 * private IsToogledHex flag picks the base through switchInputMode; HexButtonCommand flips it, and
 * IsSupportHex forces it through UpdateToogle. RangeType turns delimited bounds such as "10-200"
 * into an inclusive long range.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class EntryWithLabelOptionHEX : ContentView
    {
        /// <summary>
        /// A closed interval of longs, filled by Parse or by setting Min and Max directly.
        /// </summary>
        public class RangeType
        {
            public long Min { get; set; }
            public long Max { get; set; }

            /// <summary>
            /// Both ends count as inside: with Min 10 and Max 200, the values 10 and 200 return
            /// true and 201 returns false. Min is not compared with Max, so a range built from
            /// "9-1" matches no value.
            /// </summary>
            public bool InRange(long val)
            {
                return val >= Min && val <= Max;
            }

            /// <summary>
            /// Splits on the delimiter and drops empty pieces, then reads the first piece as Min
            /// and the last as Max. So "10-200" gives 10..200, and "1-5-9" gives 1..9 with the
            /// middle piece ignored. Input with fewer than two pieces, such as "7" or "-", returns
            /// null, so callers must check for null. A non-numeric piece makes long.Parse throw.
            /// </summary>
            public static RangeType Parse(string str, char delimiter = '-')
            {
                var splitVals = str.Split(new string[] { $"{delimiter}" }, StringSplitOptions.RemoveEmptyEntries);
                if (splitVals.Length > 1)
                {
                    return new RangeType()
                    {
                        Max = long.Parse(splitVals.Last()),
                        Min = long.Parse(splitVals.First())
                    };
                }
                return null;
            }
        }

        #region Public Properties

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                propertyName: nameof(Title),
                returnType: typeof(string),
                declaringType: typeof(EntryWithLabelOptionHEX));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
            propertyName: nameof(Placeholder),
            returnType: typeof(string),
            declaringType: typeof(EntryWithLabelOptionHEX),
            defaultBindingMode: BindingMode.TwoWay);

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public static readonly BindableProperty RangeTextProperty = 
            BindableProperty.Create(
                propertyName: nameof(RangeText),
                returnType: typeof(string),
                declaringType: typeof(EntryWithLabelOptionHEX),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
            {
                var instance = bindable as EntryWithLabelOptionHEX;
                // On every RangeText change, ParseRangeText runs before UpdateRangeText.
                instance.ParseRangeText();
                instance.UpdateRangeText();
            });

        public string RangeText
        {
            get => (string)GetValue(RangeTextProperty);
            set => SetValue(RangeTextProperty, value);
        }

        /// <summary>
        /// The real decimal value 
        /// </summary>
        public static readonly BindableProperty DecValueProperty = BindableProperty.Create(
            propertyName: nameof(DecValue),
            returnType: typeof(string),
            declaringType: typeof(EntryWithLabelOptionHEX),
            defaultValue: "",
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldVal, newVal) =>
            {
                var instance = bindable as EntryWithLabelOptionHEX;

                // Each DecValue change rewrites DisplayText in the current base. That assignment
                // fires DisplayText's own handler, which feeds the text back through
                // UpdateDecValueFromDisplayText.
                instance.UpdateDisplaytext();
            });

        public string DecValue
        {
            get => (string)GetValue(DecValueProperty);
            set => SetValue(DecValueProperty, value);
        }

        public static readonly BindableProperty DisplayTextProperty =
            BindableProperty.Create(
                propertyName: nameof(DisplayText),
                returnType: typeof(string),
                declaringType: typeof(EntryWithLabelOptionHEX),
                defaultValue: "",
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                    var instance = bindable as EntryWithLabelOptionHEX;
                    // When the new text is rejected, the old text is written back. That write
                    // enters this handler again, this time with the old text as the new value.
                    if (!instance.UpdateDecValueFromDisplayText())
                    {
                        instance.DisplayText = (string)oldVal;
                    }
                });

        /// <summary>
        /// The display value in UI
        /// </summary>
        public string DisplayText
        {
            get => (string)GetValue(DisplayTextProperty);
            set => SetValue(DisplayTextProperty, value);
        }

        /// <summary>
        /// Bound command that runs with the EventArgs of each text change, through
        /// EntryCredentialTextChanged.
        /// </summary>
        public static readonly BindableProperty TextChangedProperty = BindableProperty.Create(
            propertyName: nameof(TextChanged),
            returnType: typeof(ICommand),
            declaringType: typeof(EntryWithLabelOptionHEX),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public ICommand TextChanged
        {
            get => (ICommand)GetValue(TextChangedProperty);
            set => SetValue(TextChangedProperty, value);
        }


        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(
            propertyName: nameof(IsReadOnly),
            returnType: typeof(bool),
            declaringType: typeof(EntryWithLabelOptionHEX),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// ReadOnly of the Entry
        /// </summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// The Numeric default matches decimal mode, which HexTitle's DEC default also announces.
        /// switchInputMode swaps this to Text in hex mode so the letters A to F can be typed.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
            propertyName: nameof(Keyboard),
            returnType: typeof(Keyboard),
            declaringType: typeof(EntryWithLabelOptionHEX),
            defaultValue: Keyboard.Numeric);

        /// <summary>
        /// Keyboard of the Entry 
        /// </summary>
        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        /// <summary>
        /// The int.MaxValue default leaves the length unbounded in practice.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(
            propertyName: nameof(MaxLength),
            returnType: typeof(int),
            declaringType: typeof(EntryWithLabelOptionHEX),
            defaultValue: int.MaxValue);


        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        #endregion


        #region Hex Button
        private const String TITLE_OPTION_DEC = "DEC";
        private const String TITLE_OPTION_HEX = "HEX";

        List<RangeType> RangeTypes;

        public static readonly BindableProperty HexTitleProperty =
            BindableProperty.Create(
                propertyName: nameof(HexTitle),
                returnType: typeof(string),
                declaringType: typeof(EntryWithLabelOptionHEX),
                defaultValue: TITLE_OPTION_DEC);

        public string HexTitle
        {
            get => (string)GetValue(HexTitleProperty);
            set => SetValue(HexTitleProperty, value);
        }

        public static readonly BindableProperty IsSupportHexProperty = 
            BindableProperty.Create(
                propertyName: nameof(IsSupportHex),
                returnType: typeof(bool),
                declaringType: typeof(EntryWithLabelOptionHEX),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                    var instance = bindable as EntryWithLabelOptionHEX;

                    instance.UpdateToogle();
                });

        public bool IsSupportHex
        {
            get => (bool)GetValue(IsSupportHexProperty);
            set => SetValue(IsSupportHexProperty, value);
        }

        public static readonly BindableProperty HexButtonCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(HexButtonCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(EntryWithLabelOptionHEX),
                defaultValue: null);

        public ICommand HexButtonCommand
        {
            get => (ICommand)GetValue(HexButtonCommandProperty);

            // The setter is private and only the constructor assigns it, so bindings can read the
            // command but cannot replace it.
            private set => SetValue(HexButtonCommandProperty, value);
        }

        /// <summary>
        /// Copies IsSupportHex onto both IsEnableToggle and IsToogledHex. Turning hex support on
        /// therefore switches straight into hex mode, and turning it off greys the label and
        /// returns to decimal. A bindable property's changed handler runs only when the stored
        /// value actually differs, so repeating the same IsSupportHex value does nothing.
        /// </summary>
        private void UpdateToogle()
        {
            if (IsSupportHex)
            {
                IsEnableToggle = true;
                IsToogledHex = true;
            }
            else
            {
                IsEnableToggle = false;
                IsToogledHex = false;
            }
        }

        public static readonly BindableProperty IsEnableToggleProperty =
            BindableProperty.Create(
                propertyName: nameof(IsEnableToggle),
                returnType: typeof(Boolean),
                declaringType: typeof(EntryWithLabelOptionHEX),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                    var instance = bindable as EntryWithLabelOptionHEX;
                    // Only hexLabel's look changes: white on the blue toggle colour when enabled,
                    // gray on the grey one when disabled.
                    if (instance.IsEnableToggle)
                    {
                        instance.hexLabel.TextColor = Xamarin.Forms.Color.White;
                        instance.hexLabel.BackgroundColor = Color.BlueToggle;
                    }
                    else
                    {
                        instance.hexLabel.TextColor = Xamarin.Forms.Color.Gray;
                        instance.hexLabel.BackgroundColor = Color.GreyToggle;
                    }
                });

        public bool IsEnableToggle
        {
            get => (bool)GetValue(IsEnableToggleProperty);
            set => SetValue(IsEnableToggleProperty, value);
        }

        /// <summary>
        /// The state of toggle 
        /// </summary>
        static readonly BindableProperty IsToogledHexProperty = BindableProperty.Create(
            propertyName: nameof(IsToogledHex),
            returnType: typeof(bool),
            declaringType: typeof(EntryWithLabelOptionHEX),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldVal, newVal) =>
            {
                var instance = bindable as EntryWithLabelOptionHEX;
                instance.switchInputMode();
            });

        /// <summary>
        /// True means the text is shown in hex, false means decimal. Every change, whether from the
        /// button command or from UpdateToogle, reaches switchInputMode through the property's
        /// handler.
        /// </summary>
        bool IsToogledHex
        {
            get => (bool)GetValue(IsToogledHexProperty);
            set => SetValue(IsToogledHexProperty, value);
        }

        /// <summary>
        /// Sets the title and keyboard first, then rebuilds DisplayText from DecValue and refreshes
        /// the range text, so both follow the new base. For example, with DecValue "255", switching
        /// to hex shows "FF", and switching back shows "255".
        /// </summary>
        void switchInputMode()
        {
            if (IsToogledHex)
            {
                HexTitle = TITLE_OPTION_HEX;
                Keyboard = Keyboard.Text;
            }
            else
            {
                HexTitle = TITLE_OPTION_DEC;
                Keyboard = Keyboard.Numeric;
            }

            UpdateDisplaytext();
            UpdateRangeText();
        }

        #endregion

        /// <summary>
        /// Update every time DecValue changed
        /// </summary>
        void UpdateDisplaytext()
        {
            if (IsToogledHex)
            {
                // A null DecValue is turned into "" before conversion. ConvertToHexFrom returns
                // text it cannot parse unchanged, so an empty value stays empty. In decimal mode
                // the value is passed through as it is.
                DisplayText = ConvertToHexFrom(DecValue ?? "");
            }
            else
            {
                DisplayText = DecValue;
            }
        }

        

        public EntryWithLabelOptionHEX()
        {
            // The command is created before InitializeComponent, so it already exists when the
            // XAML views are built. Each run flips the hex flag, and any exception from the
            // handler chain that follows is traced instead of reaching the caller.
            HexButtonCommand =
                new Command(
            execute: () =>
            {
                try
                {
                    IsToogledHex = !IsToogledHex;
                }
                catch (Exception e)
                {
                    Trace.TraceError(e.ToString());
                }
            });

            InitializeComponent();
        }

        #region Utilities

        /// <summary>
        /// Parses a decimal long and formats it as uppercase hex without padding: "255" gives "FF",
        /// and "-1" gives "FFFFFFFFFFFFFFFF" (two's complement). Any parse failure, including empty
        /// text or a value outside the long range, returns the input unchanged.
        /// </summary>
        private string ConvertToHexFrom(string decString)
        {
            try
            {
                var val = Int64.Parse(decString);
                return val.ToString("X");
            }
            catch
            {
                return decString;
            }
        }

        /// <summary>
        /// Reverses ConvertToHexFrom: "FF" gives "255", and "FFFFFFFFFFFFFFFF" gives "-1". Unlike
        /// ConvertToHexFrom, it throws on invalid hex or overflow instead of falling back, so
        /// callers must check the input first or catch the exception.
        /// </summary>
        private string ConvertToDecStringFrom(string hex)
        {
            return Convert.ToInt64(hex, 16).ToString();
        }

        /// <summary>
        /// True only for one or more hex digits, in either case, with nothing else in the string:
        /// "1aF" passes, while "", "0x1A" and "1 A" fail. Because of \Z, a single trailing newline
        /// is also accepted. A null argument makes Regex.IsMatch throw, and the catch turns that
        /// into false.
        /// </summary>
        private bool OnlyHexInString(string hexString)
        {
            bool isHex = true;
            try
            {
                isHex = Regex.IsMatch(hexString, @"\A\b[0-9a-fA-F]+\b\Z");
            }
            catch (Exception)
            {
                isHex = false;
            }
            return isHex;
        }

        #endregion

        #region View Event

        /// <summary>
        /// Passes each text change to the bound TextChanged command along with the raw EventArgs,
        /// without checking CanExecute. A null command is skipped, and exceptions from the command
        /// are traced, not rethrown.
        /// </summary>
        private void EntryCredentialTextChanged(object sender, EventArgs e)
        {
            try
            {
                TextChanged?.Execute(e);
            }
            catch (Exception ex2)
            {
                Trace.TraceError(ex2.ToString());
            }
        }
        #endregion

  
    }
}
