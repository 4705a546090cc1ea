using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using Xamarin.Essentials;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The base of the observers that keep a view model's properties and a stored model in step
    /// (used by its subclass WalletCardItemDetailPagePartial): the subclass names the view model
    /// type it observes and the map of model property to view model property; the base refreshes
    /// the wallet's data and subscribes to the events that refresh it again.
    /// </summary>
    public abstract class ObserverPage
    {
        /// <summary>
        /// The view model type whose property changes are handled.
        /// </summary>
        protected abstract Type GetObserverType();

        /// <summary>
        /// Keys are model property names, values view model property names.
        /// </summary>
        protected abstract IDictionary<string, string> GetObservableModelPropertyKeyByViewModelProperty();

        /// <summary>
        /// Refreshes the wallet data again whenever the network comes back; removing before
        /// adding keeps one handler however often this is called.
        /// </summary>
        public void SubscribeToEvent()
        {
            Connectivity.ConnectivityChanged -= onConnectivityChanged;
            Connectivity.ConnectivityChanged += onConnectivityChanged;
        }

        private async void onConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (e.NetworkAccess == NetworkAccess.None) return;
            try
            {
                await RefreshAsync(false);
            }
            catch (Exception exception)
            {
                Cyteno.Core.Services.Log.Exception(nameof(ObserverPage), "RefreshAsync failed", exception);
            }
        }

        /// <summary>
        /// Syncs the active user's wallet data (WalletManager.SyncAll); with showLoading the sync
        /// runs behind the loading popup.
        /// </summary>
        protected async Task RefreshAsync(bool showLoading)
        {
            if (showLoading)
            {
                await LoadingRunner.RunWithLoadingText(WalletManager.GetInstance().SyncAll());
            }
            else
            {
                await WalletManager.GetInstance().SyncAll();
            }
        }
    }
}
