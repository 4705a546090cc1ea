/*
 * Keeps a stored wallet credential setting and a WalletCardItemDetailViewModel in step by
 * reflection, using a fixed table that pairs model property names with view-model property names.
 * OnPropertyNameChanged copies the stored setting into the view model, then hooks the view model's
 * PropertyChanged so that later edits are written back, saved and synced for the owning user. A
 * separate connectivity handler re-syncs every stored setting when the network returns. The shared
 * instance comes from getInstance, and both directions of the copy read the same name table
 * through GetObservableModelPropertyKeyByViewModelProperty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.BL.Managers;
using System.ComponentModel;
using com.cyrodor.Access.ViewModels;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using WalletCredentialSettingManager = AccessUtilities.CredentialSettingManager;
using TaskRunnerManager = AccessUtilities.SessionState;

namespace com.cyrodor.Access {
    public class WalletCardItemDetailPagePartial: ObserverPage {
        #region Singleton

        private static WalletCardItemDetailPagePartial iWalletCardItemDetailPagePartial;

        /// <summary>
        /// Singleton method.
        /// </summary>
        /// <returns>the unique instance of the Class</returns>
        public static WalletCardItemDetailPagePartial getInstance() {
            if (iWalletCardItemDetailPagePartial == null) {
                iWalletCardItemDetailPagePartial = new WalletCardItemDetailPagePartial();
            }
            return iWalletCardItemDetailPagePartial;
        }
        #endregion Singleton

        public void OnPropertyNameChanged( long walletSettingKey, object vmObject) {
            // GetType is compared for exact equality, so a null object or a subclass of the
            // observer type stops here.
            if (this.GetObserverType() != vmObject?.GetType()) return;

            if (!(vmObject is INotifyPropertyChanged observable)) return;

            var walletCredentialSetting = WalletCredentialSettingManager.getInstance().Get(walletSettingKey);
            
            var propertyToSet = vmObject.GetType().GetProperty(nameof(WalletCardItemDetailViewModel.PushNotification));
            // This runs before the null check, so PushNotification becomes false when no setting
            // exists for the key and true when one does.
            propertyToSet?.SetValue(vmObject, walletCredentialSetting != null);

            if (walletCredentialSetting == null) return;
            var observableModelProperties = GetObservableModelPropertyKeyByViewModelProperty();
            
            // Each pair maps a model property name to a view-model property name, for example
            // Coordinate to Cry. A pair is skipped when either property is not found.
            foreach (var item in observableModelProperties)
            {
                var observableModelProperty = walletCredentialSetting.GetType().GetProperty(item.Key);
                var viewModelProperty = vmObject.GetType().GetProperty(item.Value);
                if (viewModelProperty == null || observableModelProperty == null) continue;
                viewModelProperty.SetValue(vmObject, observableModelProperty.GetValue(walletCredentialSetting));
            }
            // Each call adds a new handler that captures this setting instance, so calling twice
            // for the same view model attaches two handlers. The lambda is async void, so its
            // exceptions are caught and logged here because no caller awaits it.
            observable.PropertyChanged += async (object sender, PropertyChangedEventArgs e) =>
            {
                try
                {
                    await UpdateWalletCredentialSettings(sender, e, walletCredentialSetting);
                }
                catch (Exception exception)
                {
                    Log.Exception(_logTag, "UpdateWalletCredentialSettings failed", exception);
                }
            };
        }
        private async Task UpdateWalletCredentialSettings(object vmObject, PropertyChangedEventArgs e, WalletCredentialSetting walletCredentialSetting)
        {
            if (this.GetObserverType() != vmObject.GetType()) return;

            // Inverts the table so that lookups go by view-model name, for example "Fio" gives
            // "VisualIdentification". ToDictionary throws on duplicate keys; the current table has
            // distinct values.
            var observableModelPropertyKeyByViewModelProperty = GetObservableModelPropertyKeyByViewModelProperty().ToDictionary(x => x.Value, x => x.Key);
            if (!observableModelPropertyKeyByViewModelProperty.ContainsKey(e.PropertyName)) return;
            var viewModelProperty = vmObject.GetType().GetProperty(e.PropertyName);
            if (viewModelProperty == null) return;
            var newValue = viewModelProperty.GetValue(vmObject);
            // A view-model property cleared to null is ignored and never clears the model value.
            if (newValue == null) return;
            var observableModelProperty = walletCredentialSetting.GetType().GetProperty(observableModelPropertyKeyByViewModelProperty[e.PropertyName]);
            
            if (observableModelProperty == null) return;

            // The new value goes onto the captured instance first. If
            // WalletCredentialSetting.Equals then finds it equal to the record read by ID, nothing
            // is saved or synced.
            observableModelProperty.SetValue(walletCredentialSetting, newValue);
            var entityFromDB = WalletCredentialSettingManager.getInstance().Get(walletCredentialSetting.ID);
            if (walletCredentialSetting.Equals(entityFromDB))
                return;

            // Set only after a difference was found, just before the setting is stored.
            walletCredentialSetting.NeedSaveModifiedTime = true;
            await WalletCredentialSettingManager.getInstance().Set(walletCredentialSetting);
            // After saving, a Cars change reloads the page with RefreshAsync(false), and a
            // Notifications change calls the base class's SubscribeToEvent rather than the
            // connectivity one below.
            switch (e.PropertyName)
            {
                case nameof(WalletCardItemDetailViewModel.Cars):
                    await RefreshAsync(false);
                    break;
                case nameof(WalletCardItemDetailViewModel.Notifications):
                    base.SubscribeToEvent();
                    break;
            }
            // The owning user is found through the building access record, then only this one
            // setting is sent to syncCredentialSetting.
            var buildingAccess = BuildingAccessManager.getInstance().Get(walletCredentialSetting.BuildingAccessKey);

            var user = await UserManager.getInstance().GetAsync(buildingAccess.UserID);

            await WalletCredentialSettingManager.getInstance().syncCredentialSetting(user, new List<WalletCredentialSetting>() { walletCredentialSetting }, true);
        }

        public void SubscribeToEvent() {
        // Removing before adding keeps a single subscription however many times this is called.
        Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
        Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            Log.Debug(_logTag, $"Setting$Wallet$Card$ConnectivityChanged :{e.NetworkAccess}");
            // The work runs through the session-state runner, and nothing runs if GetRunner
            // returns null. When offline (NetworkAccess.None) it returns at once. Otherwise it
            // syncs every stored setting one at a time and skips those with no building access
            // record or no user.
            TaskRunnerManager.GetInstance().GetRunner()?.RunnerHelper( async () =>
            {
                if (e.NetworkAccess == NetworkAccess.None) return;
                var walletCredentialSettings = WalletCredentialSettingManager.getInstance().GetAll();
                foreach (var walletCredentialSetting in walletCredentialSettings)
                {
                    var buildingAccess = BuildingAccessManager.getInstance().Get(walletCredentialSetting.BuildingAccessKey);
                    if (buildingAccess == null) continue;
                    var user = UserManager.getInstance().Get(buildingAccess.UserID);
                    if (user == null) continue;
                    await WalletCredentialSettingManager.getInstance().syncCredentialSetting(user, new List<WalletCredentialSetting>() { walletCredentialSetting }, true);

                }
            }, null);
        }

        private readonly string _logTag = nameof(WalletCardItemDetailPagePartial);
        /// <summary>
        /// Keys are WalletCredentialSetting property names and values are
        /// WalletCardItemDetailViewModel property names. Both copy directions use this table.
        /// </summary>
        private readonly IDictionary<string, string> _observableModelPropertyKeyByViewModelProperty =
            new Dictionary<string, string>
                {
                    {nameof(WalletCredentialSetting.Cars), nameof(WalletCardItemDetailViewModel.Cars)},
                    {nameof(WalletCredentialSetting.Coordinate), nameof(WalletCardItemDetailViewModel.Cry)},
                    {nameof(WalletCredentialSetting.VisualIdentification), nameof(WalletCardItemDetailViewModel.Fio)},
                    {nameof(WalletCredentialSetting.Monitoring), nameof(WalletCardItemDetailViewModel.Mids)},
                    {nameof(WalletCredentialSetting.Socials), nameof(WalletCardItemDetailViewModel.Socials)},
                    {nameof(WalletCredentialSetting.Recovery), nameof(WalletCardItemDetailViewModel.Recovery)},
                    {nameof(WalletCredentialSetting.PushNotification),nameof(WalletCardItemDetailViewModel.PushNotification) },
                    {nameof(WalletCredentialSetting.Notifications),nameof(WalletCardItemDetailViewModel.Notifications) }
                };
           
        #region Properties

        /// <summary>
        /// OnPropertyNameChanged and UpdateWalletCredentialSettings both compare against this type
        /// before doing anything.
        /// </summary>
        protected override Type GetObserverType() {
            return typeof(WalletCardItemDetailViewModel);
        }
        protected override IDictionary<string, string> GetObservableModelPropertyKeyByViewModelProperty() {
            return _observableModelPropertyKeyByViewModelProperty;
        }
        #endregion Properties
    }
}
