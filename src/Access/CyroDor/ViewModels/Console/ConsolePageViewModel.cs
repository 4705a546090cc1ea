using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls.Console.Models;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Access.Sdk;

namespace com.cyrodor.Access.CyroDor.ViewModels.Console
{
    /// <summary>
    /// Console view model.
    /// </summary>
    public class ConsolePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Logging tag
        /// </summary>
        private const string TAG = nameof(ConsolePageViewModel);
        /// <summary>
        /// The reader
        /// </summary>
        private Reader iReader;
        /// <summary>
        /// The reader service that sends the console commands
        /// </summary>
        private IReaderService serverAPI => ServiceLocator.get<IReaderService>();

        /// <summary>
        /// Gets or sets a value indicating whether this
        /// <see cref="T:com.cyrodor.Access.CyroDor.ViewModels.Console.ConsolePageViewModel"/> show scroll tap.
        /// </summary>
        /// <value><c>true</c> if show scroll tap; otherwise, <c>false</c>.</value>
        public bool ShowScrollTap { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether this
        /// <see cref="T:com.cyrodor.Access.CyroDor.ViewModels.Console.ConsolePageViewModel"/> has last
        /// message
        /// </summary>
        /// <value><c>true</c> if last message visible; otherwise, <c>false</c>.</value>
        public bool LastMessageVisible { get; set; } = true;
        /// <summary>
        /// Gets or sets the delayed messages.
        /// </summary>
        /// <value>The delayed messages.</value>
        public Queue<CLICommand> DelayedMessages { get; set; } =
            new Queue<CLICommand>();
        /// <summary>
        /// Gets or sets the pending message count.
        /// </summary>
        /// <value>The pending message count.</value>
        public int PendingMessageCount { get; set; }
        /// <summary>
        /// Gets a value indicating whether this
        /// <see cref="T:com.cyrodor.Access.CyroDor.ViewModels.Console.ConsolePageViewModel"/> pending
        /// message count visible.
        /// </summary>
        /// <value><c>true</c> if pending message count visible; otherwise, <c>false</c>.</value>
        public bool PendingMessageCountVisible {
            // The badge is visible only while at least one reply is held back.
            get {
                return PendingMessageCount > 0;
            }
        }
        /// <summary>
        /// Gets or sets the messages.
        /// </summary>
        /// <value>The messages.</value>
        public ObservableCollection<CLICommand> Messages { get; set; } = 
            new ObservableCollection<CLICommand>();
        /// <summary>
        /// Gets or sets the text to send.
        /// </summary>
        /// <value>The text to send.</value>
        public string TextToSend { get; set; }
        /// <summary>
        /// Gets or sets the on command processed.
        /// </summary>
        /// <value>The on command processed.</value>
        public Action OnCommandProcessed { get; set; }
        /// <summary>
        /// Gets or sets the on send command.
        /// </summary>
        /// <value>The on send command.</value>
        public ICommand OnSendCommand { get; set; }
        /// <summary>
        /// Gets or sets the message appearing command.
        /// </summary>
        /// <value>The message appearing command.</value>
        public ICommand MessageAppearingCommand { get; set; }
        /// <summary>
        /// Gets or sets the message disappearing command.
        /// </summary>
        /// <value>The message disappearing command.</value>
        public ICommand MessageDisappearingCommand { get; set; }
        /// <summary>
        /// Gets or sets the page title.
        /// </summary>
        /// <value>The page title.</value>
        public string PageTitle { get; set; }
        /// <summary>
        /// Send command
        /// </summary>
        private async Task doSendCommand()
        {
            // Null or empty input sends nothing and adds no chat entry. Text made only of
            // whitespace still passes this check and is sent trimmed.
            if (String.IsNullOrEmpty(TextToSend))
            {
                return;
            }

            try
            {
                // The reader gets the trimmed text, but the chat entry below shows the text
                // exactly as typed.
                iReader.CLICommand = TextToSend.Trim();

                // The user's own line always goes in immediately, even when replies are being held
                // back, so it can appear above replies that came in earlier but are still queued.
                Messages.Insert(0, new CLICommand()
                {
                    Text = TextToSend,
                    Sender = CommandSender.User
                });

                com.cyrodor.Access.BL.Models.PelririoTransportContext<string> result = 
                    await this.serverAPI.sendCLICommand(
                        iReader, (context) =>
                        {
                            Log.Debug(TAG, $"doSendCommand - context.isOverDesfire: {context.isOverDesfire} - context.state: {context.state}");
                        });

                Log.Debug(TAG, $"doSendCommand - result.isSuccess: {result.isSuccess} - result.data: {result.data}");

                if (result.isSuccess)
                {
                    String outputResult = result.data;
                    Log.Debug(TAG, $"doSendCommand - outputResult: {outputResult}");

                    enqueueResult(outputResult);
                }
                else
                {
                    // A send that fails without throwing shows the translated failure text as a
                    // Failed entry, held back or shown like any other reply.
                    enqueueResult(TranslationData.SENT_FAILED,
                                        CommandSender.Failed);
                }
            }
            catch (Exception ex)
            {
                // Any exception during the send becomes a Failed entry carrying the exception
                // message, so the awaiting command handler gets no exception.
                Log.Exception(TAG, "doSendCommand exception", ex);
                enqueueResult($"{TranslationData.SENT_FAILED} - {ex.Message}",
                                    CommandSender.Failed);
            }
        }

        /// <summary>
        /// Enqueues the result.
        /// </summary>
        /// <param name="result">Result.</param>
        /// <param name="commandSender">Command sender.</param>
        private void enqueueResult(String result, 
                                   CommandSender commandSender = CommandSender.Sensor)
        {
            // While the newest messages are in view, a reply goes straight to the top. Otherwise
            // it waits in DelayedMessages until OnMessageAppearing releases the whole queue at
            // once.
            if (LastMessageVisible)
            {
                Messages.Insert(0, new CLICommand()
                {
                    Text = result,
                    Sender = commandSender
                });
            }
            else
            {
                DelayedMessages.Enqueue(new CLICommand()
                {
                    Text = result,
                    Sender = commandSender
                });
                // Counts held replies for the badge. It returns to 0 only when the queue is
                // drained in OnMessageAppearing.
                PendingMessageCount++;
            }
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:com.cyrodor.Access.CyroDor.ViewModels.Console.ConsolePageViewModel"/> class.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public ConsolePageViewModel(Reader reader)
        {
            // Example: a reader named "Door A" gives "Door A - " followed by the translated
            // console label.
            this.PageTitle = $"{reader.Name + " - " + TranslationData.CONSOLE}";
            this.iReader = reader;

            MessageAppearingCommand =
                new Command<CLICommand>(OnMessageAppearing);
            MessageDisappearingCommand =
                new Command<CLICommand>(OnMessageDisappearing);

            OnSendCommand = new Command(

            execute: (object sender) =>
            {
                com.cyrodor.Access.UI.Events.Bound(

                async (object s, EventArgs ev) =>
                {
                    // OnCommandProcessed runs only after the send and its reply or failure entry
                    // have been handled.
                    await doSendCommand();
                    OnCommandProcessed?.Invoke();
                }).Invoke(sender, EventArgs.Empty);
            });
        }

        #region Method to handle message appearing/disappearing

        /// <summary>
        /// Raises the message appearing event.
        /// </summary>
        /// <param name="message">Message.</param>
        void OnMessageAppearing(CLICommand message)
        {
            // Index 0 is the newest message. When any of the seven newest (indexes 0 to 6) comes
            // into view, the user is back at the latest replies, so the held replies are released.
            if (this.Messages.IndexOf(message) <= 6)
            {
                // The queue is drained and the flags reset together in one main-thread callback,
                // so Messages changes on the UI thread and no reply is left out of the count.
                Device.BeginInvokeOnMainThread(() =>
                {
                    while (DelayedMessages.Count > 0)
                    {
                        // Each delayed reply goes to index 0 in turn, oldest first, so the newest
                        // ends up at the top of Messages, the same order it would have had if it
                        // had been inserted when it arrived.
                        Messages.Insert(0, DelayedMessages.Dequeue());
                    }

                    ShowScrollTap = false;
                    LastMessageVisible = true;
                    PendingMessageCount = 0;
                });
            }
        }
        /// <summary>
        /// Raises the message disappearing event.
        /// </summary>
        /// <param name="message">Message.</param>
        void OnMessageDisappearing(CLICommand message)
        {
            // Once a message at index 6 or deeper leaves the view, new replies are held back
            // instead of inserted. Index 6 itself passes both this test and the appearing test, so
            // its appear and disappear events move the view between the two states.
            if (this.Messages.IndexOf(message) >= 6)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    ShowScrollTap = true;
                    LastMessageVisible = false;
                });
            }
        }

        #endregion

        #region Implement INotifyPropertyChanged interface

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
