using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages;
using Cyteno.Core.Extensions;
using Xamarin.Essentials;

namespace c
{
    public class w : com.cyrodor.Access.ObserverPage
    {
        private readonly string identifier;
        private static w instance = null;
        private readonly EventHandler walletSettingUpdatedHandler;
        private readonly EventHandler activeUserChangedHandler;
        private EventHandler settingApplied;

        private static bool HasUserSetting { get; set; } = true;

        private Access.Sdk.IAccessControlService Wallet => global::A.K.A<Access.Sdk.IAccessControlService>(this);

        protected override Type GetObserverType()
        {
            return typeof(SettingPage);
        }

        protected override IDictionary<string, string> GetObservableModelPropertyKeyByViewModelProperty() // Key = WalletSettings , Value = Settings
        {
            return new Dictionary<string, string>
            {
                { da.blt.ck(), da.blt.cL() },
                { da.blt.cl(), da.blt.cM() },
                { da.blt.cC(), da.blt.cm() },
                { da.blt.cN(), da.blt.cN() },
                { da.blt.cn(), da.blt.cO() },
                { da.blt.co(), da.blt.cP() },
                { da.blt.cp(), da.blt.cQ() },
            };
        }

        private async Task OnPagePropertyChanged(object sender, PropertyChangedEventArgs args, WalletSetting walletSetting)
        {
            // Only the page type returned by GetObserverType() is handled; events from any other
            // sender are ignored.
            if (this.GetObserverType() != sender.GetType()) return;
            // GetObservableModelPropertyKeyByViewModelProperty() maps setting property to page
            // property, so it is inverted here to look up the
            // setting property from the page property that changed. Duplicate page property names
            // would make ToDictionary throw.
            Dictionary<string, string> settingNames = this.GetObservableModelPropertyKeyByViewModelProperty().ToDictionary(pair => pair.Value, pair => pair.Key);
            if (!settingNames.ContainsKey(args.PropertyName))
            {
                return;
            }
            PropertyInfo property = sender.GetType().GetProperty(args.PropertyName);
            if (property == null) return;
            object value = property.GetValue(sender);
            // A null page value is never written, so a setting cannot be cleared from the page.
            if (value == null) return;
            User activeUser = Platform.ManagerRegistry.Users.GetActiveUser(false);
            if (activeUser == null) return;
            // Non-universal owners of the setting only accept edits made while they are the active
            // user; a setting owned by a universal user accepts edits from any active user.
            if (activeUser.ID != walletSetting.UserId && !(Platform.ManagerRegistry.Users.Get(walletSetting.UserId)?.IsUniversalUser ?? false)) return;
            PropertyInfo property2 = walletSetting.GetType().GetProperty(settingNames[args.PropertyName]);
            if (!(property2 != null))
            {
                return;
            }
            // The value is copied as is, so the page property and the setting property must have
            // the same type or SetValue throws.
            property2.SetValue(walletSetting, value);
            await Platform.ManagerRegistry.WalletSettings.Set(walletSetting);
        }

        private static async Task UploadDeviceSettings()
        {
            await AccessControl.AccessManager2.GetInstance().GetDeviceSettingsHandler().UploadDeviceSettings(false, default(CancellationToken));
        }

        private static async Task UploadDeviceSettingsIfUserSetting()
        {
            if (HasUserSetting)
            {
                await UploadDeviceSettings();
            }
        }

        /// <summary>
        /// Lock-free add: the retry loop repeats until no other thread has replaced the delegate
        /// between the read and the swap.
        /// </summary>
        public void A(EventHandler handler)
        {
            EventHandler eventHandler = this.settingApplied;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref this.settingApplied, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void a(EventHandler handler)
        {
            EventHandler eventHandler = this.settingApplied;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref this.settingApplied, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public static w C()
        {
            // This lazy creation has no lock, so two threads calling it at once could each create
            // an instance.
            if (w.instance == null)
            {
                w.instance = new w();
            }
            return w.instance;
        }

        private w()
        {
            this.identifier = da.blt.ci();
            this.walletSettingUpdatedHandler = com.cyrodor.Access.UI.Events.Bound(new Func<object, EventArgs, Task>(this.OnWalletSettingUpdated), null, null, true);
            this.activeUserChangedHandler = com.cyrodor.Access.UI.Events.Bound(new Func<object, EventArgs, Task>(this.OnActiveUserChanged), null, null, true);
        }

        /// <summary>
        /// This only unsubscribes handlers that are still registered; the connectivity handler is
        /// not removed here.
        /// </summary>
        ~w()
        {
            Platform.ManagerRegistry.Users.ActivateUserChanged -= this.activeUserChangedHandler;
            Platform.ManagerRegistry.BuildingAccesses.OnUpdateWalletSetting -= this.walletSettingUpdatedHandler;
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this more than once never leaves
        /// duplicate subscriptions.
        /// </summary>
        public void c()
        {
            Platform.ManagerRegistry.Users.ActivateUserChanged -= this.activeUserChangedHandler;
            Platform.ManagerRegistry.BuildingAccesses.OnUpdateWalletSetting -= this.walletSettingUpdatedHandler;
            Platform.ManagerRegistry.Users.ActivateUserChanged += this.activeUserChangedHandler;
            Platform.ManagerRegistry.BuildingAccesses.OnUpdateWalletSetting += this.walletSettingUpdatedHandler;
            Connectivity.ConnectivityChanged -= this.OnConnectivityChanged;
            Connectivity.ConnectivityChanged += this.OnConnectivityChanged;
        }

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs args)
        {
            // Only a change that regains network access starts an upload. The upload is skipped if
            // no runner is available.
            if (args.NetworkAccess == NetworkAccess.None)
            {
                return;
            }
            AccessUtilities.SessionState.GetInstance().GetSecondaryCredentials()?.RunnerHelper(UploadDeviceSettings, null);
        }

        public void A(object page)
        {
            if (this.GetObserverType() != page.GetType()) return;
            INotifyPropertyChanged inotifyPropertyChanged = page as INotifyPropertyChanged;
            if (inotifyPropertyChanged == null)
            {
                return;
            }
            WalletSetting walletSetting = this.GetWalletSetting();
            PropertyInfo property = page.GetType().GetProperty(da.blt.cJ());
            if (property != null)
            {
                property.SetValue(page, this.D());
            }
            PropertyInfo property2 = page.GetType().GetProperty(da.blt.cj());
            if (property2 != null)
            {
                // The page flag is the inverse of the editable flag, so the page receives true
                // when auto-start cannot be edited.
                property2.SetValue(page, !walletSetting.IsAutoStartWalletNearSensorEditAble);
                PropertyInfo property3 = page.GetType().GetProperty(da.blt.cK());
                if (property3 != null)
                {
                    property3.SetValue(page, walletSetting.IsAutoStartWalletNearSensor);
                }
            }
            // The page's auto-start value is set first, then overwritten by this loop if
            // GetObservableModelPropertyKeyByViewModelProperty() also
            // lists that property.
            foreach (KeyValuePair<string, string> keyValuePair in this.GetObservableModelPropertyKeyByViewModelProperty())
            {
                PropertyInfo property4 = page.GetType().GetProperty(keyValuePair.Value);
                PropertyInfo property5 = walletSetting.GetType().GetProperty(keyValuePair.Key);
                if (property4 != null && property5 != null)
                {
                    property4.SetValue(page, property5.GetValue(walletSetting));
                }
            }
            // The handler captures this walletSetting instance, so later edits keep writing to it
            // even if the stored setting changes. Each call adds another subscription, so calling
            // this twice for one page saves every change twice.
            inotifyPropertyChanged.PropertyChanged += async (sender, args) => await this.OnPagePropertyChanged(sender, args, walletSetting);
        }

        /// <summary>
        /// True when any building access credential uses proximity or shake auto-authentication.
        /// </summary>
        public bool D()
        {
            IList<BuildingAccess> all = Platform.ManagerRegistry.BuildingAccesses.GetAll(null);
            foreach (BuildingAccess buildingAccess in all)
            {
                WalletCredentialSetting walletCredentialSetting = Platform.ManagerRegistry.WalletCredentialSettings.Get(buildingAccess.ID);
                if (walletCredentialSetting != null)
                {
                    AutoAuthMode autoAuthenticateStatusValue = walletCredentialSetting.AutoAuthenticateStatusValue;
                    if (autoAuthenticateStatusValue == AutoAuthMode.Proximity || autoAuthenticateStatusValue == AutoAuthMode.Shake)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private WalletSetting GetWalletSetting()
        {
            User user = Platform.ManagerRegistry.Users.GetActiveUser(false);
            WalletSetting walletSetting = null;

            if (user?.Company != null)
            {
                walletSetting = Platform.ManagerRegistry.WalletSettings.Get(user.ID);

                if (walletSetting == null)
                {
                    walletSetting = AccessUtilities.WalletSettingHelper.GetDefaultSetting();
                    // Upload is skipped while the active user has no stored setting, so default
                    // values are not sent as device settings.
                    HasUserSetting = false;
                }
                else
                {
                    HasUserSetting = true;
                }
                // Auto-start values are merged across all non-universal users, so they replace
                // whatever the active user's own setting or the default holds.
                MergeUserAutoStart(walletSetting);
            }
            else
            {
                // Without an active user or company, the first universal user's setting is used.
                // HasUserSetting keeps its previous value on this path.
                var user2 = Platform.ManagerRegistry.Users.GetAll(null).Where(u => u.IsUniversalUser).ToList().FirstOrDefault();
                if (user2 != null)
                {
                    walletSetting = Platform.ManagerRegistry.WalletSettings.Get(user2.ID);
                }
            }

            // The result is never null: a default setting is returned when nothing is stored.
            return walletSetting ?? AccessUtilities.WalletSettingHelper.GetDefaultSetting();
        }

        /// <summary>
        /// Each flag is true when at least one non-universal user has it set. Example: one user
        /// with auto-start on and two with it off gives true; with no stored settings both flags
        /// become false.
        /// </summary>
        private void MergeUserAutoStart(WalletSetting target)
        {
            IList<User> all = Platform.ManagerRegistry.Users.GetAll(u => !u.IsUniversalUser);
            bool flag = false;
            bool flag2 = false;
            foreach (User user in all)
            {
                WalletSetting walletSetting = Platform.ManagerRegistry.WalletSettings.Get(user.ID);
                if (walletSetting != null)
                {
                    if (walletSetting.IsAutoStartWalletNearSensor)
                    {
                        flag = true;
                    }
                    if (walletSetting.IsAutoStartWalletNearSensorEditAble)
                    {
                        flag2 = true;
                    }
                }
            }
            target.IsAutoStartWalletNearSensor = flag;
            target.IsAutoStartWalletNearSensorEditAble = flag2;
        }

        private async Task ApplySettingAsync(WalletSetting setting, bool isUserChanged)
        {
            if (setting != null)
            {
                // Base preparation runs before any value is pushed to the wallet engine.
                await base.RefreshAsync(false);
                base.SubscribeToEvent();
                this.Wallet.accessFeedback((int)setting.AccessFeedback);
                this.Wallet.updateAntiPassback(setting.AntiPassbackValue);
                // The engine is only called when the value differs from the cached config, and the
                // config is then updated to match, so repeated applies do not reissue the call.
                if (this.Wallet.getConfig().LeashingModePower != (int)setting.LeashingPower)
                {
                    this.Wallet.changeLeashingPower((int)setting.LeashingPower);
                    this.Wallet.getConfig().LeashingModePower = (int)setting.LeashingPower;
                }
                if (this.Wallet.getConfig().AutoStartBaseOnLocation != setting.IsAutoStartWalletNearSensor)
                {
                    this.Wallet.enableBeaconAutoStart(setting.IsAutoStartWalletNearSensor);
                    this.Wallet.getConfig().AutoStartBaseOnLocation = setting.IsAutoStartWalletNearSensor;
                }
                // isUserChanged is true only when this apply was started by an active-user change.
                this.Wallet.enableUniversalCredential(setting.IsAddUniversalCredential, isUserChanged, result => { }, false);
                // The upload runs in the background without being awaited, so settingApplied can
                // fire before it finishes and upload errors do not stop this method.
                Task.Run(UploadDeviceSettingsIfUserSetting).Forget(null, null);
                this.settingApplied?.Invoke(this, EventArgs.Empty);
            }
        }

        private async Task OnWalletSettingUpdated(object sender, EventArgs args)
        {
            await this.ApplySettingAsync(this.GetWalletSetting(), false);
        }

        private async Task OnActiveUserChanged(object sender, EventArgs args)
        {
            await this.ApplySettingAsync(this.GetWalletSetting(), true);
        }
    }
}
