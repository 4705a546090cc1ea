// Stand-in for the Xam.Plugins.Settings package (not served): the app's legacy settings store, which
// the platform keeps; here it is held in memory for the life of the process.
using System;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> implementation = new Lazy<ISettings>(() => new SettingsImplementation());

        public static ISettings Current => implementation.Value;
    }
}
