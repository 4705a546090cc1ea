using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Security.Keystore;

namespace Enumerations
{
    /// <summary>
    /// Key-value storage for secrets, kept in the app's private preferences file. Initialize and
    /// ConfigureKeyGenParameters keep the settings for the Android keystore key; the values are
    /// stored as given.
    /// </summary>
    public static class KeyStoreBridge
    {
        const string PREFERENCES_NAME = "keystorebridge";

        static bool iAlwaysUseAsymmetricKey;
        static Action<KeyGenParameterSpec.Builder> iConfigure;

        public static void Initialize(bool alwaysUseAsymmetricKey)
        {
            iAlwaysUseAsymmetricKey = alwaysUseAsymmetricKey;
        }

        public static void ConfigureKeyGenParameters(Action<KeyGenParameterSpec.Builder> configure)
        {
            iConfigure = configure;
        }

        static ISharedPreferences preferences()
        {
            var context = Application.Context;
            return context.GetSharedPreferences(context.PackageName + "." + PREFERENCES_NAME, FileCreationMode.Private);
        }

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));
            return Task.FromResult(preferences().GetString(key, null));
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            preferences().Edit().PutString(key, value).Apply();
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            preferences().Edit().Remove(key).Apply();
            return true;
        }
    }
}
