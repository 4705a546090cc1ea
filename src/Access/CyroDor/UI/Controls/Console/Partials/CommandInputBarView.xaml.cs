/*
 * Console input bar with a text entry forced to lowercase and a send button. Commands are passed
 * on to the ConsolePageViewModel found two parents up. After a send, the bar locks itself: the
 * button reads SENDING and the entry is cleared and disabled. It stays locked until the view model
 * calls OnCommandProcessed, which restores it. That callback is registered on the first send, and
 * only if the view model has none yet.
 */
using com.cyrodor.Access.CyroDor.ViewModels.Console;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Console.Partials
{
    public partial class CommandInputBarView : ContentView
    {
        public static readonly BindableProperty CLIReturnCommandProperty =
            BindableProperty.Create("CLIReturnCommand", typeof(ICommand), typeof(CommandInputBarView), null, BindingMode.OneWay);

        public ICommand CLIReturnCommand
        {
            get { return (ICommand)GetValue(CLIReturnCommandProperty); }
            set { SetValue(CLIReturnCommandProperty, value); }
        }

        public CommandInputBarView()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS the bar's height request follows the entry's Height, so the bar resizes
                // with it.
                SetBinding(HeightRequestProperty, new Binding("Height", BindingMode.OneWay, null, null, null, commandTextInput));
            }

            CLIReturnCommand = new Command(
                (sender) =>
                {
                    // If the element two levels up does not have a ConsolePageViewModel as its
                    // binding context, nothing is sent and the bar stays enabled.
                    ConsolePageViewModel parent = Parent.Parent.BindingContext as ConsolePageViewModel;
                    if (parent != null)
                    {
                        parent.OnSendCommand.Execute(sender);
                        // The bar is locked only after the view model has been handed the command.
                        doHandleCompleted();
                    }
                }
                );

            commandTextInput.TextChanged += onForceLowerCaseTextChanged;
        }

        void onForceLowerCaseTextChanged(object sender, TextChangedEventArgs e)
        {
            string text = commandTextInput.Text.ToLower();
            commandTextInput.Text = text;
        }

        /// <summary>
        /// Locks the bar the same way a send does, but it does not call OnSendCommand itself.
        /// </summary>
        public void Handle_Completed(object sender, EventArgs e)
        {
            doHandleCompleted();
        }

        private void doHandleCompleted()
        {
            // The restore callback is registered before the controls are disabled, so the view
            // model has a way to re-enable them.
            registerSendBtn();

            //Disable input
            sendBtn.Text = TranslationData.SENDING;
            sendBtn.IsEnabled = false;
            commandTextInput.IsEnabled = false;
            commandTextInput.Text = "";
        }

        private void registerSendBtn()
        {
            ConsolePageViewModel parent = Parent.Parent.BindingContext as ConsolePageViewModel;
            // The null check keeps the first registered callback; later calls never replace it,
            // and that callback re-enables the controls of the view that registered it.
            if(parent != null && parent.OnCommandProcessed == null)
            {
                parent.OnCommandProcessed = () =>
                {
                    sendBtn.Text = TranslationData.SEND;
                    sendBtn.IsEnabled = true;
                    commandTextInput.IsEnabled = true;
                };
            }
        }

        public void UnFocusEntry()
        {
            //if keyboard is displayed
            commandTextInput?.Unfocus();
        }
    }
}
