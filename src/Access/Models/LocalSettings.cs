/*
 * Persists settings as JSON in a local database (the new store) and reads older values from the
 * Plugin.Settings store, with a per-instance in-memory cache in front of the database. Get hands
 * out two shared instances, one for configuration and one for passcode data. Clear and Backup walk
 * the public properties that a BindableObject's own class declares and turn each one into a key of
 * the form prefix.field. Backup fills the cache with the current property values, and Restore then
 * writes every cached entry back to the database. Cache reads and writes are serialized on one
 * lock shared by both instances.
 */
using AccessControl;
using AccessUtilities;
using com.cyrodor.Access.Helper.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// This is the Settings class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public partial class LocalSettings
    {
        private const string TAG = "LocalSettings";
        /// <summary>
        /// Lazily created by Get(false) and set back to null by ClearAll, so the next Get builds a
        /// fresh instance with an empty cache.
        /// </summary>
        private static LocalSettings SettingsForConfig = null;
        /// <summary>
        /// Counterpart for Get(true), keeping passcode settings and their cache apart from
        /// configuration.
        /// </summary>
        private static LocalSettings SettingsForPasscode = null;

        /// <summary>
        /// Maps full keys such as "Configuration.LeashingMode" to values; it is filled by writes,
        /// by reads that miss and by Backup, and emptied key by key by Clear.
        /// </summary>
        private Dictionary<string, object> iSettingCaching;
        /// <summary>
        /// Static, so the config and passcode instances share one lock even though each has its own
        /// cache.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>
        /// The older key-value store, read by the scalar getters when UseNewSettingStoring is false
        /// and removed from by Clear.
        /// </summary>
        private ISettings Settings => CrossSettings.Current;

        /// <summary>
        /// Selects the store that the string, int, bool, long and double getters read;
        /// AddOrUpdateValue writes only to the database whatever this says.
        /// </summary>
        public bool UseNewSettingStoring { get; set; } = false;

        public LocalSettings()
        {
            if (iSettingCaching == null)
            {
                iSettingCaching = new Dictionary<string, object>();
            }
        }

        /// <summary>
        /// Writes the JSON form to the database and keeps the object itself in the cache, so later
        /// reads of the key return it without deserializing.
        /// </summary>
        public void AddOrUpdateValue(string key, object value, bool isRestore = false)
        {
            lock (Locker)
            {
                string jsonValue = value.ToJson();

                AccessUtilities.LocalDatabase.Write(key, jsonValue);

                // Restore passes true because it calls this while enumerating the cache, so the
                // cache stays unchanged during that loop.
                if (!isRestore)
                {
                    //add to cache list of v2 settings (exclude restoring)
                    if (iSettingCaching.Keys.Contains(key))
                    {
                        iSettingCaching[key] = value;
                    }
                    else
                    {
                        iSettingCaching.Add(key, value);
                    }
                }
            }
        }
        public void Restore()
        {
            // Each AddOrUpdateValue call re-enters this lock; C# lock is reentrant on the same
            // thread, so the nested call does not block.
            lock (Locker)
            {
                foreach (var pair in iSettingCaching)
                {
                    AddOrUpdateValue(pair.Key, pair.Value, true);
                }
            }
        }

        /// <summary>
        /// Deletes each property's key from the store or stores that type selects. The cache entry
        /// is removed for every type. Fields named in exceptConfig keep every copy. A null instance
        /// yields no fields, so nothing is cleared.
        /// </summary>
        public void Clear(BindableObject configOrPasscode, string prefix, SettingType type, IList<string> exceptConfig = null)
        {
            lock (Locker)
            {
                var fields = getKeyList(configOrPasscode);
                int count = fields.Count();
                for (int i = 0; i < count; i++)
                {
                    var field = fields[i].Name;
                    if (string.IsNullOrEmpty(field)) continue;

                    if (exceptConfig != null && exceptConfig.Contains(field)) continue;

                    string key = Key(prefix, field);

                    if (type == SettingType.New || type == SettingType.Both)
                    {
                        //v2
                        AccessUtilities.LocalDatabase.Delete(key);
                    }

                    if (type == SettingType.Old || type == SettingType.Both)
                    {
                        //v1
                        if (Settings.Contains(key))
                        {
                            Settings.Remove(key);
                        }
                    }

                    //cache
                    if (iSettingCaching.Keys.Contains(key))
                    {
                        // Removed whatever type says, so a later read cannot return the cleared
                        // value from memory.
                        iSettingCaching.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the current value of every setting of the instance into the cache, so Restore
        /// writes them back; the fields in exceptConfig are dropped from the cache instead.
        /// </summary>
        public void Backup(BindableObject configOrPasscode, string prefix, IList<string> exceptConfig = null)
        {
            lock (Locker)
            {
                var fields = getKeyList(configOrPasscode);
                for (int i = 0; i < fields.Length; i++)
                {
                    var field = fields[i].Name;
                    string key = Key(prefix, field);

                    if (exceptConfig != null && exceptConfig.Contains(field))
                    {
                        iSettingCaching.Remove(key);
                        continue;
                    }

                    // Stores the property's current value; nothing reaches the database until
                    // Restore runs, and a later Clear of the same key removes it from the cache
                    // again.
                    iSettingCaching[key] = fields[i].GetValue(configOrPasscode);
                }
            }
        }

        /// <summary>
        /// The settings are the readable and writable properties that the instance's own class
        /// declares; none for a null instance.
        /// </summary>
        private PropertyInfo[] getKeyList(BindableObject configOrPasscode)
        {
            if (configOrPasscode == null)
            {
                return new PropertyInfo[0];
            }
            return configOrPasscode.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .ToArray();
        }

        /// <summary>
        /// Calls Clear on the Configuration and Passcode objects, then nulls both instances so
        /// their caches go with them and Get builds new ones.
        /// </summary>
        public static void ClearAll(bool keepNotificationToken = false)
        {
            Configuration.Get().Clear(true, keepNotificationToken);
            SettingsForConfig = null;
            Passcode.Get().Clear();
            SettingsForPasscode = null;
        }

        /// <summary>
        /// Example: prefix "Configuration" and property LeashingMode give
        /// "Configuration.LeashingMode".
        /// </summary>
        public string Key(string prefix, string field)
        {
            return prefix + "." + field;
        }

        /// <summary>
        /// Returns the same instance on every call with a given flag until ClearAll resets it.
        /// </summary>
        public static LocalSettings Get(bool isPasscode = false)
        {
            if (isPasscode)
            {
                if (SettingsForPasscode == null)
                {
                    SettingsForPasscode = new LocalSettings();
                }
                return SettingsForPasscode;
            }
            else
            {
                if (SettingsForConfig == null)
                {
                    SettingsForConfig = new LocalSettings();
                }
                return SettingsForConfig;
            }

        }

        /// <summary>
        /// Looks in the cache first, then in the database; a database hit is deserialized with
        /// TypeNameHandling.All, so type names in the JSON decide the resulting object's type.
        /// </summary>
        public object getValueOrDefault(string key, object defaultVal = null)
        {
            lock (Locker)
            {
                object returnValue = defaultVal;

                try
                {
                    //search cache first
                    if (iSettingCaching.Keys.Contains(key))
                    {
                        returnValue = iSettingCaching[key];
                    }
                    else
                    {
                        string str = AccessUtilities.LocalDatabase.Read(key);
                        if (!string.IsNullOrEmpty(str))
                        {
                            returnValue = JsonConvert.DeserializeObject(str, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All });
                        }
                        // A miss caches this call's result, even its default, so later reads of
                        // the key return that value from memory until the key is written or
                        // cleared.
                        iSettingCaching.Add(key, returnValue);
                    }
                }
                catch (Exception e)
                {
                    // On a read or deserialization error the Add is skipped, so nothing is cached
                    // and the default is returned.
                    Log.Exception(TAG, "", e);
                }

                // A cached or stored null also falls back to the default.
                return returnValue ?? defaultVal;
            }
        }

        public bool ExistNewSetting(string key)
        {
            // Passes no default, so null means the key is in neither cache nor database; this
            // lookup also caches the miss as null, which later reads turn into their own default
            // through the ?? fallback.
            var ret = getValueOrDefault(key);
            return ret != null;
        }

        public bool ExistOldSetting(string key)
        {
            // A missing key and an empty string both count as absent.
            return !string.IsNullOrEmpty(Settings.GetValueOrDefault(key, string.Empty));
        }

        public string GetValueOrDefault(string key, string defaultVal)
        {
            return Convert.ToString(UseNewSettingStoring
                ? getValueOrDefault(key, defaultVal)
                : Settings.GetValueOrDefault(key, defaultVal));
        }

        public IList<RememberSession> GetValueOrDefault(string key, IList<RememberSession> defaultVal)
        {
            // Reads only the cache and database, whatever UseNewSettingStoring says; a stored
            // object of another type makes the cast throw InvalidCastException.
            return (IList<RememberSession>)getValueOrDefault(key, defaultVal);
        }

        public IList<long> GetValueOrDefault(string key, IList<long> defaultVal)
        {
            return (IList<long>)getValueOrDefault(key, defaultVal);
        }

        public int GetValueOrDefault(string key, int defaultVal)
        {
            // Convert.ToInt32 accepts the boxed number from either store; a value outside int
            // range throws OverflowException.
            return Convert.ToInt32(UseNewSettingStoring
                    ? getValueOrDefault(key, defaultVal) : Settings.GetValueOrDefault(key, defaultVal));
        }

        public bool GetValueOrDefault(string key, bool defaultVal)
        {
            bool bDefaultVal = defaultVal;
            // These two keys override the caller's default only on the older store path, because
            // the database path still receives defaultVal. Example:
            // "Configuration.ShakeBackground" with default false and no old-store entry returns
            // true.
            if ("Configuration.ShakeBackground".Equals(key))
            {
                bDefaultVal = true;
            }
            else if ("Configuration.LeashingMode".Equals(key))
            {
                bDefaultVal = false;
            }
            return Convert.ToBoolean(UseNewSettingStoring
                    ? getValueOrDefault(key, defaultVal) : Settings.GetValueOrDefault(key, bDefaultVal));
        }

        public long GetValueOrDefault(string key, long defaultVal)
        {
            return Convert.ToInt64(UseNewSettingStoring
                    ? getValueOrDefault(key, defaultVal) : Settings.GetValueOrDefault(key, defaultVal));
        }

        public double GetValueOrDefault(string key, double defaultVal)
        {
            // InvariantCulture matters when the value arrives as a string, so "1.5" parses the
            // same under any device locale.
            return Convert.ToDouble(UseNewSettingStoring
                    ? getValueOrDefault(key, defaultVal) : Settings.GetValueOrDefault(key, defaultVal),
                        CultureInfo.InvariantCulture);
        }
    }
}
