/*
 * Code-behind for a console page tied to a Reader. It binds a view model built from that reader
 * and clears focus from the command input when the list is tapped. ScrollTap moves queued messages
 * into the visible list and scrolls to the first item. Cancel completes the page with a null
 * result.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.CyroDor.UI.Controls.Console;
using com.cyrodor.Access.CyroDor.UI.Controls.Console.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.ViewModels.Console;
using com.cyrodor.Access.UI.Pages;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsolePage : ContentPageAsync<Reader>
    {
        /// <summary>
        /// The reader goes only to the view model; the base class receives null.
        /// </summary>
        public ConsolePage(Reader reader):base(null)
        {
            InitializeComponent();
            BindingContext = new ConsolePageViewModel(reader);
            // Tapping empty list space also takes focus off the command input.
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            commandAndResultList.GestureRecognizers.Add(tapGestureRecognizer);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            
            this.commandInput.UnFocusEntry();
        }

        public void ScrollTap(object sender, EventArgs e)
        {
            lock (new object())
            {
                if (this.BindingContext != null )
                {
                    ConsolePageViewModel vm = this.BindingContext as ConsolePageViewModel;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Each dequeued message is inserted at index 0, so queued A then B ends as
                        // B, A: the newest message comes first.
                        while (vm.DelayedMessages.Count > 0)
                        {
                            vm.Messages.Insert(0, vm.DelayedMessages.Dequeue());
                        }
                        // With the queue empty, the indicator and pending count are reset.
                        vm.ShowScrollTap = false;
                        vm.LastMessageVisible = true;
                        vm.PendingMessageCount = 0;
                        commandAndResultList?.ScrollToFirst();
                    });
                }              
            }
        }

        public void CancelClicked(object sender,EventArgs e)
        {
            // Cancelling supplies null as the page result.
            SetResult(null);
        }

        public void OnListTapped(object sender,ItemTappedEventArgs e)
        {
            this.commandInput.UnFocusEntry();
        }
    }
}
