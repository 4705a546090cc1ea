/*
 * Keeps one app-wide state record under the fixed key 9999, loaded lazily into a shared instance
 * that each Set replaces with what the store returns. It stores the active user's ID and caches
 * the loaded User object until that ID changes. The busy state and the user whose cards were last
 * loaded live in static fields, so they outlive Delete and Set.
 */
namespace com.cyrodor.Access.BL.Models {
    using System;
    using System.Threading.Tasks;
    using com.cyrodor.Access.Models;
    using Newtonsoft.Json;
    using AccessUtilities;
    using Platform;
    using Task = System.Threading.Tasks.Task;

    public class AppState : Identity {
        private const long PK_UNIQUE = 9999L;
        private static volatile AppState AppStateInstance;
        private static readonly object Locker = new object();
        private static ObjectStore<AppState> AppStateStores = new ObjectStore<AppState>();
        private long iLastUser;
        public long ID { get; private set; } = PK_UNIQUE;
        public long ActiveUserID { get; set; }
        public long LocalStoreId() {
            return this.ID;
        }
        [JsonIgnore] public bool NeedCleanUpOnDbV2 { get; set; }
        [IgnoreComparision] public DateTime? LastModifiedTime { get; set; }
        [IgnoreComparision] [JsonIgnore] public bool NeedSaveModifiedTime { get; set; }
        private User iUser;
        public string CacheId() {
            return ID.ToString();
        }
        public AppState ChangeActiveUser(User user) {
            var ID = user.ID;
            var appState = AppState.Get();
            appState.ActiveUserID = ID;
            // Set swaps the shared instance for the stored result, which is what this method
            // returns.
            var state = AppState.Set(appState);
            iUser = user;
            return state;
        }
        public static void Delete() {
            // Clearing the instance first makes the next Get rebuild it; if the store then has no
            // row, that gives a fresh state whose ActiveUserID is 0.
            AppStateInstance = null;
            AppStateStores.Delete(PK_UNIQUE);
        }
        public static Task DeleteAsync() {
            return Task.Run(delegate { Delete();});
        }
        public static AppState Get() {
            // Double-checked locking: the outer test skips the lock once loaded, and the inner one
            // stops two threads loading at once; a newly built state is not stored until Set.
            if (AppStateInstance == null) {
                lock (Locker) {
                    if (AppStateInstance == null) {
                        var AppState = AppStateStores.Get(PK_UNIQUE);
                        if (AppState == null) {
                            AppState = new AppState();
                        }
                        AppStateInstance = AppState;
                    }
                }
            }
            return AppStateInstance;
        }
        public User GetActiveUser(bool ignoreCaching = false) {
            // Reloads when forced, when the active ID differs from the one last served, or when
            // nothing is cached; serving user 5 and then setting 7 reloads once.
            if (ignoreCaching 
                || this.iLastUser != this.ActiveUserID
                || iUser == null) {
                this.iUser = ManagerRegistry.Users.Get(ActiveUserID);
            }
            this.iLastUser = this.ActiveUserID;
            return iUser;
        }
        public static AppState Set(AppState state) {
            return AppStateInstance = AppStateStores.Set(state);
        }
        /// <summary>
        /// What the app is busy with; held in memory only.
        /// </summary>
        public enum STATE_ENUM {
            IDLE,
            LOADING_CARD,
            SIGNING_OUT
        }
        private static STATE_ENUM iState = STATE_ENUM.IDLE;
        private static long iCardsLoadedForUserID;
        [JsonIgnore] public STATE_ENUM State => iState;
        [JsonIgnore] public long CurrentUserID => ActiveUserID;
        [JsonIgnore] public User CurrentUser => GetActiveUser(false);
        /// <summary>
        /// Loading the cards marks them loaded for the active user.
        /// </summary>
        public void ChangeState(STATE_ENUM state) {
            iState = state;
            if (state == STATE_ENUM.LOADING_CARD) {
                // Loading while ActiveUserID is 0 leaves IsAppFirstStep true.
                iCardsLoadedForUserID = ActiveUserID;
            }
        }
        public bool IsSigningOut() {
            return iState == STATE_ENUM.SIGNING_OUT;
        }
        /// <summary>
        /// True until the cards were loaded once since the app started.
        /// </summary>
        public bool IsAppFirstStep() {
            return iCardsLoadedForUserID == 0;
        }
        /// <summary>
        /// True when the active user changed since the cards were last loaded.
        /// </summary>
        public bool IsJustSetNewActiveAccount() {
            // With cards loaded for user 5 and the active user now 7, this gives true.
            return iCardsLoadedForUserID != ActiveUserID;
        }
    }
}
