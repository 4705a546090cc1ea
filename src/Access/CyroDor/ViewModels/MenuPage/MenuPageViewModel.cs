/*
 * Builds and maintains the side menu for the active user: the menu list, the selected entry, and
 * the avatar, name and organization shown above it. RefreshMenus is the central step. It runs at
 * construction, whenever the active user changes, and on each timer tick, pulling user data,
 * rebuilding Menus through InitializeMenuList and rescheduling the timer. Menu cells are cached
 * per page type, so rebuilding reuses the same cell objects and their cached pages.
 * NotifyPropertyChanged spreads a SelectedMenuIndex change to the cells' IsSelected flags, and
 * spreads avatar changes to the dependent visibility flags.
 */
namespace com.cyrodor.Access.CyroDor.ViewModels.MenuPage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Diagnostics;

    using Xamarin.Forms;

    using com.cyrodor.Access.ViewModels;

    using com.cyrodor.Access.Helper;
    using com.cyrodor.Access.Models;
    using com.cyrodor.Access.Models.ModelsExtension;
    using com.cyrodor.Access.CyroDor.UI.Pages.Base;
    using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller;
    using com.cyrodor.Access.UI.Pages;
    using com.cyrodor.Access.CyroDor.UI.Pages;
    using global::Access.Sdk;
    using global::Platform;
    using System.Runtime.CompilerServices;

    public class MenuPageViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Kept in a field so the finalizer can detach the same delegate that was attached.
        /// </summary>
        private readonly EventHandler actiUserChanged;

        /// <summary>
        /// Ticks when the user's remaining time to a role change elapses; null whenever no such
        /// deadline is pending.
        /// </summary>
        private Timer updateMenuTimer;

        /// <summary>
        /// One cell per page type; entries are created on first request and never removed, so a
        /// cell survives menu rebuilds even while it is left out of the current list.
        /// </summary>
        protected IDictionary<Type, BaseMenuCellViewModel> iMenuItemCached;

        private string menuLogo = "launcher_logo_blue.png";
        private string userAvatar;
        private string userAvatarText;
        private bool userAvatarIsVisible;
        private bool userAvatarTextIsVisible = true;

        private FullName fullName;

        private IList<BaseMenuCellViewModel> menus;
        /// <summary>
        /// Starts at 0; RefreshMenus reassigns it after each rebuild, which marks the first entry
        /// selected on the first successful refresh.
        /// </summary>
        private int selectedMenuIndex;
        /// <summary>
        /// -1 means no deselected entry, and DeselectedMenu then returns null.
        /// </summary>
        private int deselectedMenuIndex = -1;

        #endregion

        #region Constructors

        public MenuPageViewModel()
        {
            this.iMenuItemCached = new Dictionary<Type, BaseMenuCellViewModel>();

            /*
             * Listen ActiveUser changed
             */
            this.actiUserChanged = com.cyrodor.Access.UI.Events.Bound(new Func<object, EventArgs, Task>(async(sender, e) =>
                {
                    // An active-user change re-runs the full refresh.
                    this.RefreshMenus();
                }));
            ManagerRegistry.Users.ActivateUserChanged += this.actiUserChanged;
            // With no active user yet, this returns early and Menus stays null until the
            // user-changed event fires.
            this.RefreshMenus();
        }
        ~MenuPageViewModel()
        {
            /*
             * Unsubscribe Events. Just in case
             */
            ManagerRegistry.Users.ActivateUserChanged -= this.actiUserChanged;
        }

        #endregion

        #region Indexers

        public BaseMenuCellViewModel this[int index] => this.Menus[index];
        /// <summary>
        /// Reads the cache rather than the current list, so it also finds cells left out of Menus;
        /// a type that was never requested throws KeyNotFoundException.
        /// </summary>
        public BaseMenuCellViewModel this[Type pageType] => this.iMenuItemCached[pageType];

        /// <summary>
        /// Linear search by PageType that returns -1 when no entry matches. PageType starts as the
        /// cache key but is overwritten with the root page's type whenever the cell's PageNav is
        /// read.
        /// </summary>
        public int GetMenuIndex(Type pageType)
        {
            for(var idx = 0; idx < this.Menus.Count; idx ++)
            {
                if(this.Menus[idx].PageType == pageType)
                    return idx;
            }

            return -1;
        }

        /// <summary>
        /// Any index of -1 or less yields null; other indexes must be within Menus.
        /// </summary>
        public BaseMenuCellViewModel DeselectedMenu => this.DeselectedMenuIndex <= -1 ? null : this.Menus[this.DeselectedMenuIndex];
        public BaseMenuCellViewModel SelectedMenu => this.SelectedMenuIndex <= -1 ? null : this.Menus[this.SelectedMenuIndex];

        #endregion

        #region Methods

        public void RefreshMenus()
        {
            // With no active user nothing changes: the previous menu, avatar and timer state stay
            // as they were.
            var user = this.ActivedUser;
            if(null == user)
                return;
         
            /*
             * Apply User's Avatar
             */
            ServiceLocator.get<IUserService>().syncUserAvatar(user, (absPath)=>
                {
                    this.UserAvatar = absPath;
                });

            this.FullName = user.FullName;
            // Takes the first character of the first name and upper-cases it, so "anna" gives "A";
            // a missing or empty first name gives an empty string.
            this.UserAvatarText = string.IsNullOrEmpty(user.FullName?.First) ? string.Empty : user.FullName.First.First().ToString().ToUpper();
            this.OrganizationName = user.Company?.Name ?? string.Empty;

            // Cells come from the cache, so their IsSelected flags carry over until
            // SelectedMenuIndex is reassigned below.
            this.Menus = this.InitializeMenuList();

            // When the list shrank below the old selection, the prefix decrement steps the index
            // back through the setter, and the setter keeps stepping down while the index is still
            // out of range. Reassigning an in-range index re-applies the selection to the rebuilt
            // list. Example: 5 entries shrink to 4 with index 4 selected, giving 3.
            this.SelectedMenuIndex = this.SelectedMenuIndex >= this.Menus.Count ? --this.SelectedMenuIndex : this.SelectedMenuIndex;
            // Runs on every refresh, so the countdown restarts from the user's latest remaining
            // time.
            this.startUpdateTimer();
        }
        private void startUpdateTimer()
        {
            var user = this.ActivedUser;
            // Without a user or sensor support there is no deadline to wait for, so any running
            // timer is stopped and released.
            if(null == user || !user.IsSensorSupport()) // If User is null or Device is not be supported segquence events.
            {
                if(null != this.updateMenuTimer)
                {
                    // -1 is Timeout.Infinite for both due time and period, which halts further
                    // callbacks before disposal.
                    this.updateMenuTimer.Change(-1, -1); // Stop
                    this.updateMenuTimer.Dispose();
                    this.updateMenuTimer = null;
                }
                return;
            }

            // Used as both the first delay and the repeat period, in milliseconds as Timer takes
            // them; a value below 1 means no pending change, and the timer is torn down as above.
            var time = user.getRemainingTimeToEffectToRole();
            if(time < 1)
            {
                if(null != this.updateMenuTimer)
                {
                    this.updateMenuTimer.Change(-1, -1); // Stop
                    this.updateMenuTimer.Dispose();
                    this.updateMenuTimer = null;
                }
                return;
            }

            if(null == this.updateMenuTimer)
                this.updateMenuTimer = new Timer((state) => Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                                {
                                    // Skips a tick that was already queued when the timer was
                                    // stopped and nulled.
                                    if(null == this.updateMenuTimer)
                                        return;

                                    // Captures the state before refreshing: whether index 1 was
                                    // selected, which is the AdminInstaller entry whenever that
                                    // entry is present, and how many entries there were.
                                    var flag = this.SelectedMenuIndex == 1;
                                    var c = this.Menus.Count;
                                    this.RefreshMenus();

                                    // Active Wallet Tab
                                    if(flag && c > this.Menus.Count)// Lost Sensor / Role
                                        Xamarin.Forms.Device.InvokeOnMainThreadAsync(async() =>
                                            {
                                                // Application.Current must be an App instance here;
                                                // the as-cast yields null otherwise.
                                                var appVM = (Xamarin.Forms.Application.Current as App);

                                                await appVM.RefreshLocalDbAsync();
                                                await appVM.ProcessEventsAsync();
                                            }
                                        );
                                }),
                                null,
                                time,
                                time);
            else this.updateMenuTimer.Change(time,
                                        time);
        } 

        protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.NotifyPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(this.SelectedMenuIndex):
                    // The selected index marks its cell selected and every other cell unselected;
                    // -1 unselects all. An index at or past Count is decremented instead, and the
                    // decrement re-enters this method until the index fits. Example: 6 with 4
                    // entries goes to 5, then 4, then 3.
                    if(this.SelectedMenuIndex < this.Menus.Count)
                    {
                        // Up to five workers update cells in parallel; each iteration touches only
                        // the cell at its own index.
                        Parallel.For(0, this.Menus.Count, new ParallelOptions { MaxDegreeOfParallelism = 5 }, (index)=>
                            {
                                if(index != this.SelectedMenuIndex)
                                    this.Menus[index].IsSelected = false;
                                else
                                {
                                    if(this.SelectedMenuIndex > -1)
                                        this.Menus[this.SelectedMenuIndex].IsSelected = true;
                                }
                            });
                    }
                    else this.SelectedMenuIndex--;
                    break;

                case nameof(this.UserAvatar):
                    // A non-empty avatar path shows the image, which in turn hides the initial
                    // letter through the next case.
                    this.UserAvatarIsVisible = !string.IsNullOrEmpty(this.UserAvatar);
                    break;
                case nameof(this.UserAvatarIsVisible):
                    this.UserAvatarTextIsVisible = !this.UserAvatarIsVisible;
                    break;
            }
        }
        /// <summary>
        /// Returns the cached cell for key and creates it only on the first call. Later calls
        /// ignore every other argument, so a changed title, icon or factory has no effect on an
        /// existing cell. A new cell starts unselected with its disabled icon showing.
        /// </summary>
        protected BaseMenuCellViewModel menuItemCached<TBaseMenuCellViewModel>(Type key, string title, string enabledIcon, string disabledIcon, Func<bool> alwaysCreateNewPage, Func<Page> createPage) where TBaseMenuCellViewModel : BaseMenuCellViewModel, new()
        {
            if(!this.iMenuItemCached.ContainsKey(key))
                this.iMenuItemCached[key] = new TBaseMenuCellViewModel()
                                            {
                                                Title = title,
                                                PageType = key,
                                                Icon = disabledIcon,
                                                DisabledIcon = disabledIcon,
                                                EnabledIcon = enabledIcon,
                                                CreatePage = createPage,
                                                AlwaysCreateNewPage = alwaysCreateNewPage
                                            };

            return this.iMenuItemCached[key];
        }

        /// <summary>
        /// HasFlag with a combined value is true only when the role holds every flag in it. The
        /// user therefore needs all of Admin, Installer, HubManager and ManagerDevices, or all of
        /// Owner, Supervisor, Installer, HubManager and ManagerDevices. A null user gives false.
        /// </summary>
        protected bool hasNotificationManageRule(User user)
        {
            if(null == user)
                return false;
            // ---------------------------------------------
            return user.Role.HasFlag(UserRole.Admin | UserRole.Installer | UserRole.HubManager | UserRole.ManagerDevices) || user.Role.HasFlag(UserRole.Owner | UserRole.Supervisor | UserRole.Installer | UserRole.HubManager | UserRole.ManagerDevices);
        }
        /// <summary>
        /// Builds the list in a fixed order: Wallet, then AdminInstaller and EventLog when their
        /// conditions hold, then Settings, About and Account last. Because AdminInstaller and
        /// EventLog come and go, the indexes of later entries shift between rebuilds. Every entry's
        /// AlwaysCreateNewPage returns false, so CreateNewPage never replaces their pages.
        /// </summary>
        protected virtual IList<BaseMenuCellViewModel> InitializeMenuList()
        {
            IList<BaseMenuCellViewModel> menuList = new List<BaseMenuCellViewModel>();
            var ActiveUser = this.ActivedUser;

            #region Wallet
            menuList.Add(menuItemCached<MenuCellViewModel>(typeof(WalletPage),
                                                        TranslatorUtils.Resources.TranslationData.WALLET_TITLE,
                                                        "menu_home.png",
                                                        "menu_home.png",
                                                        () => false,
                                                        () => new WalletPage()));
            #endregion

            // ========================================================================
            if(null != ActiveUser)
            {
                #region AdminInstaller page
                // Always shown to admins. Other users see it only with sensor support while inside
                // their working time, so it can disappear on a later refresh once either condition
                // stops holding.
                if( ActiveUser.Role.HasFlag(UserRole.Admin) ||
                    (ActiveUser.IsSensorSupport() && ActiveUser.IsInWorkingTime()) )
                    menuList.Add(menuItemCached<MenuCellViewModel>(typeof(AdminInstallerPage),
                                                                TranslatorUtils.Resources.TranslationData.DB_TITLE, 
                                                                "menu_dashboard.png",
                                                                "menu_dashboard.png",
                                                                () => false,
                                                                () => new AdminInstallerPage()));
                #endregion 
            }

            // Requires a company: a CompanyID of 0 or below leaves the event log out.
            if(null != ActiveUser && ActiveUser.CompanyID > 0)
            {
                #region EventLog page
                menuList.Add(menuItemCached<MenuCellViewModel>(typeof(EventLogPage),
                                                            TranslatorUtils.Resources.TranslationData.LP_TITLE, 
                                                            "menu_event_log.png",
                                                            "menu_event_log.png",
                                                            () => false,
                                                            () => new EventLogPage(null)
                                                            {
                                                                PageTitle = TranslatorUtils.Resources.TranslationData.REPORT
                                                            }));
                #endregion
            }
            #region Setting page
            menuList.Add(menuItemCached<MenuCellViewModel>(typeof(SettingPage),
                                                        TranslatorUtils.Resources.TranslationData.SETTING_TITLE, 
                                                        "menu_setting.png",
                                                        "menu_setting.png",
                                                        () => false,
                                                        () => new SettingPage(false)));
            #endregion Setting page

            #region About page
            menuList.Add(menuItemCached<MenuCellViewModel>(typeof(AboutPage),
                                                        TranslatorUtils.Resources.TranslationData.ABOUT_TITLE, 
                                                        "menu_about.png",
                                                        "menu_about.png",
                                                        () => false,
                                                        () => new AboutPage(false)));
            #endregion About page

            // Account is always in the list, but IsVisible is reset to false on every rebuild, so
            // it can be looked up by index or type while flagged hidden.
            var accPage = menuItemCached<MenuCellViewModel>(typeof(AccountPage),
                                                        TranslatorUtils.Resources.TranslationData.ACCOUNT_TITLE, 
                                                        "account.png",
                                                        "account.png",
                                                        () => false,
                                                        () => new AccountPage());

            accPage.IsVisible = false;
            menuList.Add(accPage);

            return menuList;
        }

        #endregion

        #region Properties

        #region MenuLogo
        public string MenuLogo
        {
            get => this.menuLogo;

            set
            {
                this.menuLogo = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion MenuLogo

        #region UserAvatar
        /// <summary>
        /// Setting it also updates UserAvatarIsVisible and UserAvatarTextIsVisible through
        /// NotifyPropertyChanged.
        /// </summary>
        public string UserAvatar
        {
            get => this.userAvatar;

            set
            {
                this.userAvatar = value;
                this.NotifyPropertyChanged();
            }
        }

        public string UserAvatarText
        {
            get => this.userAvatarText;

            set
            {
                this.userAvatarText = value;
                this.NotifyPropertyChanged();
            }
        }

        public bool UserAvatarIsVisible
        {
            get => this.userAvatarIsVisible;
            set
            {
                this.userAvatarIsVisible = value;
                this.NotifyPropertyChanged();
            }
        }

        public bool UserAvatarTextIsVisible
        {
            get => this.userAvatarTextIsVisible;
            set
            {
                this.userAvatarTextIsVisible = value;
                this.NotifyPropertyChanged();
            }
        }

        public FullName FullName
        {
            get => this.fullName;
            set
            {
                this.fullName = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion UserAvatar

        #region Menus
        public IList<BaseMenuCellViewModel> Menus
        {
            get => this.menus;

            set
            {
                this.menus = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Setting it runs the selection logic in NotifyPropertyChanged, which reads Menus.Count,
        /// so Menus must already be assigned.
        /// </summary>
        public int SelectedMenuIndex
        {
            get => this.selectedMenuIndex;

            set
            {
                this.selectedMenuIndex = value;
                this.NotifyPropertyChanged();

            }
        }

        /// <summary>
        /// Only stores and notifies; no selection logic in this class reacts to it.
        /// </summary>
        public int DeselectedMenuIndex
        {
            get => this.deselectedMenuIndex;
            set
            {
                this.deselectedMenuIndex = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion Menus

        #endregion
    }
}
