namespace App.Access
{
    public static class SecureStorage
    {
        private const string Login = "LOGIN";
        private const string Organization = "ORGANIZATION";
        private const string RegisterDevice = "REGISTER_DEVICE";
        private const string RegisterAccount = "REGISTER_ACCOUNT";
        private const string BuildingAccessList = "BUILDING_ACCESS_LIST";
        private const string PasscodeValid = "PASSCODE_VALID";
        private const string StartSessionSuccess = "START_SESSION_SUCCESS";
        private const string LeashingUuidChanged = "LEASHING_UUID_CHANGED";
        private const string Mode = "MODE";
        private const string OfflineDataChecksum = "OFFLINE_DATA_CHECKSUM";
        private const string SwdkCertificate = "SWDK_CERTIFICATE";
        private const string CredentialKeyPair = "CREDENTIAL_KEY_PAIR";
        private const string RootCert = "ROOT_CERT";
        private const string SdkKeyList = "SDK_KEY_LIST";
        private const string ScanningMode = "SCANNING_MODE";
        private const string KeyTwoFa = "KEY_TWO_FA";

        /// <summary>
        /// The cache is used under cacheLock in GetValue, SetValue, RemoveValue and ClearAll.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, object> cache = new System.Collections.Generic.Dictionary<string, object>();
        private static object cacheLock = new object();

        public static string GetPlatformKey()
        {
            return Resources.StringTable.GetString31();
        }

        public static string BuildScopedKey(string suffix)
        {
            return Resources.StringTable.GetString32() + suffix;
        }

        public static string BuildAccountKey(string suffix)
        {
            return Resources.StringTable.GetString33() + suffix;
        }

        public static string BuildDeviceKey(string suffix)
        {
            return Resources.StringTable.GetString34() + suffix;
        }

        public static string BuildSessionKey(string suffix)
        {
            return Resources.StringTable.GetString35() + suffix;
        }

        public static string GetLoginKey()
        {
            return Resources.StringTable.GetString36();
        }

        public static string GetOrganizationKey()
        {
            return Resources.StringTable.GetString37();
        }

        public static string GetRegisterDeviceKey()
        {
            return Resources.StringTable.GetString38();
        }

        public static string GetRegisterAccountKey()
        {
            return Resources.StringTable.GetString39();
        }

        public static string GetBuildingAccessKey()
        {
            return Resources.StringTable.GetString40();
        }

        public static string GetPasscodeKey()
        {
            return Resources.StringTable.GetString41();
        }

        public static string GetCertificateKey()
        {
            return Resources.StringTable.GetString42();
        }

        public static string GetRootCertKey()
        {
            return Resources.StringTable.GetString43();
        }

        public static string GetKeyListKey()
        {
            return Resources.StringTable.GetString44();
        }

        public static string GetScanningModeKey()
        {
            return Resources.StringTable.GetString45();
        }

        /// <summary>
        /// Keeps a persisted list of every key written, so ClearAll can delete them from persistent
        /// storage. The list is saved only when it is non-null after the update.
        /// </summary>
        private static void TrackKey(string key, bool add)
        {
            var keysHistory = global::Credentials.PersistentStore.Get(Resources.StringTable.GetString46(), true) as System.Collections.Generic.IList<string>;
            if (add)
            {
                if (keysHistory == null)
                {
                    keysHistory = new System.Collections.Generic.List<string>();
                }
                if (!keysHistory.Contains(key))
                {
                    keysHistory.Add(key);
                }
            }
            else
            {
                if (keysHistory != null && keysHistory.Contains(key))
                {
                    keysHistory.Remove(key);
                }
            }
            if (keysHistory != null)
            {
                global::Credentials.PersistentStore.Set(Resources.StringTable.GetString46(), keysHistory, true);
            }
        }

        /// <summary>
        /// Writes to the cache first, then records the key, then persists the value.
        /// </summary>
        public static void SetValue(string key, object value)
        {
            lock (cacheLock)
            {
                if (cache.ContainsKey(key))
                {
                    cache[key] = value;
                }
                else
                {
                    cache.Add(key, value);
                }
                TrackKey(key, true);
                global::Credentials.PersistentStore.Set(key, value, true);
            }
        }

        /// <summary>
        /// A cache miss loads from persistent storage and caches only non-null values, so a missing
        /// key is looked up again on each call.
        /// </summary>
        public static object GetValue(string key)
        {
            object result = null;
            lock (cacheLock)
            {
                if (cache.ContainsKey(key))
                {
                    result = cache[key];
                }
                else
                {
                    var savedItem = global::Credentials.PersistentStore.Get(key, true);
                    if (savedItem != null)
                    {
                        cache.Add(key, savedItem);
                        result = savedItem;
                    }
                }
            }
            return result;
        }

        public static void RemoveValue(string key)
        {
            lock (cacheLock)
            {
                if (cache.ContainsKey(key))
                {
                    cache.Remove(key);
                }
                TrackKey(key, false);
                global::Credentials.PersistentStore.Delete(key, true);
            }
        }

        /// <summary>
        /// Deletes the tracked keys from persistent storage and empties the cache, but the tracking
        /// list itself stays stored.
        /// </summary>
        public static void ClearAll()
        {
            lock (cacheLock)
            {
                var keysHistory = global::Credentials.PersistentStore.Get(Resources.StringTable.GetString46(), true) as System.Collections.Generic.IList<string>;
                if (keysHistory != null && keysHistory.Count > 0)
                {
                    global::Credentials.PersistentStore.DeleteItems(keysHistory);
                }
                cache.Clear();
            }
        }
    }
}
