/*
 * Shows one modal waiting page with a spinning progress view and keeps it current. A static field
 * holds the page that is open. The show method runs on the main thread under a lock: it updates
 * the open page, or creates and pushes a new one. The hide method closes the page only if it is on
 * top of the modal stack. It clears the shared field and stops the spin loop.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProcessWaitingPage : ContentPage
    {
        /// <summary>
        /// The page currently shown, shared by all callers; null means none is open, so the next
        /// show call pushes a new page.
        /// </summary>
        private static ProcessWaitingPage processWaitingPage = null;
        private static readonly object balanceLock = new object();
        /// <summary>
        /// Set by hide so the spin loop ends after its current turn; volatile because the loop's
        /// continuation may read it from another thread.
        /// </summary>
        private volatile bool isStopped = false;

        private string _actionNameTitle; public string ActionNameTitle { get => _actionNameTitle; set { _actionNameTitle = value; OnPropertyChanged(nameof(ActionNameTitle)); } }
        private string _actionName; public string ActionName { get => _actionName; set { _actionName = value; OnPropertyChanged(nameof(ActionName)); } }
        private string _message; public string Message { get => _message; set { _message = value; OnPropertyChanged(nameof(Message)); } }
        
        public static async Task<bool> showProcessWaitingPage(INavigation navigation, string title, string description)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                lock (balanceLock)
                {
                    if (processWaitingPage != null)
                    {
                        processWaitingPage.update(title, description);
                    }
                    else
                    {
                        processWaitingPage = new ProcessWaitingPage(title, description);
                        // The push is started but not awaited, so show returns before the page has
                        // appeared.
                        navigation.PushModalAsync(processWaitingPage);
                    }
                }
                return Task.CompletedTask;
            });
            return true;
        }

        public static async Task<bool> hideProcessWaitingPage(INavigation navigation)
        {
            // Only a waiting page on top of the modal stack is popped; with another modal above
            // it, nothing closes and false is returned.
            var currentPage = navigation.ModalStack.LastOrDefault();
            if (currentPage is ProcessWaitingPage waitingPage)
            {
                processWaitingPage = null;
                waitingPage.isStopped = true;
                await Device.InvokeOnMainThreadAsync(() => navigation.PopModalAsync(true));
                return true;
            }
            return false;
        }

        public ProcessWaitingPage(string actionName, string message)
        {
            InitializeComponent();

            this.BindingContext = this;

            updateActionName(actionName);
            this.Message = message;

            RotateLoop(); //! Run the Loop for Progress 
        }

        public void update(string actionName, string message)
        {
            updateActionName(actionName);
            this.Message = message;
        }

        private void updateActionName(string title)
        {
            // For example, "Sync:Users" sets title "Sync" and name "Users", and "A:B:C" keeps only
            // "A" and "B". Without a colon only ActionName changes, so an earlier title stays.
            var actionNameRawArray = title.Split(':');
            if (actionNameRawArray.Count() > 1)
            {
                this.ActionNameTitle = actionNameRawArray[0];
                this.ActionName = actionNameRawArray[1];
            }
            else
            {
                this.ActionName = title;
            }
        }

        private void RotateLoop()
        {
            // Each call spins one full turn in 800 ms. It then resets Rotation to 0 on the main
            // thread so the next turn again animates 0 to 360, and recurses unless stopped.
            ProgressView.RotateTo(360, 800, Easing.Linear).ContinueWith(p =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.ProgressView.Rotation = 0;
                    if (isStopped) return;
                    RotateLoop();
                });
            });
        }
    }
}
