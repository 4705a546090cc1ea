// Stand-in for the Xam.Plugins.Settings package (not served): the settings contract as LocalSettings calls it.
using System;
using System.Collections.Generic;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);

        bool Contains(string key);

        void Remove(string key);
    }

    class SettingsImplementation : ISettings
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public T GetValueOrDefault<T>(string key, T defaultValue)
        {
            lock (values)
            {
                object value;
                if (key != null && values.TryGetValue(key, out value) && value is T)
                    return (T)value;
                return defaultValue;
            }
        }

        public bool Contains(string key)
        {
            lock (values)
                return key != null && values.ContainsKey(key);
        }

        public void Remove(string key)
        {
            lock (values)
                if (key != null)
                    values.Remove(key);
        }
    }
}
