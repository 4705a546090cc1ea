using System;
using Models = com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    /// <summary>
    /// A ListView that exposes a callback for a check tap on one building access entry.
    /// </summary>
    public class AccountCredentialList : ListView
    {
        public Action<Models.BuildingAccess> TappedOnCheck { get; set; }

        /// <summary>
        /// Pulling the list down runs the task; the list stops refreshing when it ends.
        /// </summary>
        public AccountCredentialList addTask(Func<System.Threading.Tasks.Task> task)
        {
            IsPullToRefreshEnabled = true;
            RefreshCommand = new Command(async () =>
            {
                try
                {
                    await task();
                }
                finally
                {
                    IsRefreshing = false;
                }
            });
            return this;
        }

        /// <summary>
        /// A tapped credential goes to the handler, and the row is unselected again.
        /// </summary>
        public AccountCredentialList onItemSelected(Func<AccountCredentialList, Models.BuildingAccess, System.Threading.Tasks.Task> handler)
        {
            ItemSelected += async (sender, e) =>
            {
                var ba = e.SelectedItem as Models.BuildingAccess;
                if (ba == null) return;
                SelectedItem = null;
                await handler(this, ba);
            };
            return this;
        }
    }
}
