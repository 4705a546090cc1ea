/*
 * Wi-Fi profile record parsed from server JSON through the base field map, plus a static list of
 * profiles shared by the whole process. keepAll replaces that list. findAll fetches from the
 * reader manager when the list is empty and hands back a copy. findByKey searches the list without
 * fetching. Every access to the list except findAll's emptiness test takes a lock on the list.
 */
using Cyteno.Core.JSON;
using Cyteno.Core.Extensions;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class WifiProfileModel : Base
    {
        public const string WIFI_PROFILE_NAME_API = "WIFI_PROFILE_NAME";

        public long WifiProfileKey { set; get; }
        public string WifiProfileName { set; get; }
        public string WifiProfileDecription { set; get; }
        public long WifiProfileModified { set; get; }

        /// <summary>
        /// These are instance fields rather than constants, but they are initialized before any
        /// constructor body runs, so Parse in the JSON constructor sees them set.
        /// </summary>
        protected string WIFI_PROFILE_KEY_API = "WIFI_PROFILE_KEY";
        protected string WIFI_PROFILE_DESCRIPTION_API = "WIFI_PROFILE_DESCRIPTION";
        protected string UPDATED_TIME_API = "UPDATED_TIME";

        public WifiProfileModel() { }
        public WifiProfileModel(JSONObject json) {
            Parse(json);
        }
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[WIFI_PROFILE_KEY_API] = nameof(WifiProfileKey);
            map[WIFI_PROFILE_NAME_API] = nameof(WifiProfileName);
            map[WIFI_PROFILE_DESCRIPTION_API] = nameof(WifiProfileDecription);
            map[UPDATED_TIME_API] = nameof(WifiProfileModified);
            return map;
        }

        #region The local set of Wi-Fi profiles (ReaderService; filled from ReaderManager's server calls)

        /// <summary>
        /// Shared by all instances and used as its own lock object.
        /// </summary>
        private static readonly List<WifiProfileModel> kept = new List<WifiProfileModel>();

        public static void keepAll(IList<WifiProfileModel> profiles)
        {
            lock (kept)
            {
                kept.Clear();
                // A null argument leaves the list empty.
                kept.AddRange(profiles ?? new List<WifiProfileModel>());
            }
        }

        /// <summary>
        /// The local set; when it is empty it is first fetched for the active user.
        /// </summary>
        public static async System.Threading.Tasks.Task<IList<WifiProfileModel>> findAll()
        {
            // The emptiness test is outside the lock, so concurrent first calls may each fetch,
            // and the last keepAll wins. An empty fetch result leaves the list empty, so the next
            // call fetches again.
            if (kept.Count == 0)
            {
                keepAll(await Platform.ManagerRegistry.Readers.GetWifiProfiles());
            }
            lock (kept)
            {
                // Returns a copy so callers can't change the shared list.
                return new List<WifiProfileModel>(kept);
            }
        }

        public static WifiProfileModel findByKey(long wifiProfileKey)
        {
            lock (kept)
            {
                // Searches only what is kept and never fetches. Gives null when no profile has the
                // key or nothing has been loaded yet.
                return kept.Find(p => p.WifiProfileKey == wifiProfileKey);
            }
        }

        #endregion
    }
}
