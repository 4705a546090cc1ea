/*
 * Wraps a text entry, named entry, that can mask and unmask its text, and exposes its settings as
 * bindable properties. EntryTextChanged screens each edit and passes accepted ones to the
 * TextChanged command. Completing the entry runs ReturnCommand. Tapping the show-password control
 * flips the masking and swaps the icon to match.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
	public partial class PassWordEntry : ContentView
	{
        /// <summary>
        /// Every bindable property here defaults to TwoWay binding mode, so changes made through
        /// the control also flow back to a bound source.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(PassWordEntry), null, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create("Placeholder", typeof(string), typeof(PassWordEntry), null, BindingMode.TwoWay);
        /// <summary>
        /// Defaults to int.MaxValue, so no length limit applies unless a caller sets one.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(PassWordEntry), int.MaxValue, BindingMode.TwoWay);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create("IsReadOnly", typeof(bool), typeof(PassWordEntry), false, BindingMode.TwoWay);
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create("Keyboard", typeof(Keyboard), typeof(PassWordEntry), Keyboard.Default, BindingMode.TwoWay);
        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create("ReturnCommand", typeof(ICommand), typeof(PassWordEntry), null, BindingMode.TwoWay);
        /// <summary>
        /// This is a command, not an event: EntryTextChanged runs it with the TextChangedEventArgs
        /// as its parameter, and only for accepted edits.
        /// </summary>
        public static readonly BindableProperty TextChangedProperty = BindableProperty.Create("TextChanged", typeof(ICommand), typeof(PassWordEntry), null, BindingMode.TwoWay);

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

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public Keyboard Keyboard
        {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }

        public ICommand ReturnCommand
        {
            get { return (ICommand)GetValue(ReturnCommandProperty); }
            set { SetValue(ReturnCommandProperty, value); }
        }

        public ICommand TextChanged
        {
            get { return (ICommand)GetValue(TextChangedProperty); }
            set { SetValue(TextChangedProperty, value); }
        }

        public PassWordEntry()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// Rejects edits whose new text contains any separator string by putting the previous text
        /// back; other edits go to the TextChanged command.
        /// </summary>
        private void EntryTextChanged(object sender, EventArgs e)
        {
            var entryObj = sender as Entry;
            if (entryObj == null)
                return;

            var textChangedArgs = e as TextChangedEventArgs;
            if (textChangedArgs == null)
                return;

            var oldValue = textChangedArgs.OldTextValue;
            var newValue = textChangedArgs.NewTextValue;

            // Skips notifications where the text did not actually change, so the command does not
            // run for a no-op update.
            if (string.Equals(oldValue, newValue))
                return;

            // These are a single space and the two-character sequences of a backslash followed by
            // t, n or r.
            string[] stringSeparators = new string[] { "\\t", "\\n", "\\r", " " };
            // Null or empty new text counts as acceptable, so clearing the field still reaches the
            // TextChanged command.
            var result = !string.IsNullOrEmpty(newValue) && stringSeparators.Any(c => newValue.Contains(c));

            if (!result)
            {
                TextChanged?.Execute(e);
                return;
            }

            // Restores the text from before the rejected edit; the command is not run for the edit
            // that was rolled back.
            entryObj.Text = oldValue;
        }

        /// <summary>
        /// Runs ReturnCommand with the event args as its parameter; nothing happens when no command
        /// is bound.
        /// </summary>
        private void EntryEditCompleted(object sender, EventArgs e)
        {
            ReturnCommand?.Execute(e);
        }

        void ShowPassword_Tapped(System.Object sender, System.EventArgs e)
        {
            // The icon follows the new state: show_pass.png while the text is masked,
            // hide_pass.png while it is visible.
            entry.IsPassword = !entry.IsPassword;

            image.Source = ImageSource.FromFile(entry.IsPassword ? "show_pass.png" : "hide_pass.png");
        }
    }
}
