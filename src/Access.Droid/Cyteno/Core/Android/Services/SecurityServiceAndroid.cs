using System;
using Android.Content;

namespace Cyteno.Core.Android.Services
{
    /// <summary>
    /// The platform's SecurityService on Android. Each entry is kept, as Base64 text, in a private
    /// preferences file of the app, so key material saved once is loaded again after a restart.
    /// A missing key loads as null.
    /// </summary>
    public class SecurityServiceAndroid : Cyteno.Core.Services.SecurityImpl
    {
        private const string PREFERENCES_NAME = "security";

        private static ISharedPreferences preferences()
        {
            var context = global::Android.App.Application.Context;
            return context.GetSharedPreferences(context.PackageName + "." + PREFERENCES_NAME, FileCreationMode.Private);
        }

        protected override byte[] doLoad(string key, bool synchronizable)
        {
            var value = preferences().GetString(key, null);
            return value == null ? null : Convert.FromBase64String(value);
        }

        protected override bool doSave(string key, byte[] data, bool synchronizable)
        {
            return preferences().Edit().PutString(key, Convert.ToBase64String(data)).Commit();
        }

        protected override bool doRemove(string key)
        {
            return preferences().Edit().Remove(key).Commit();
        }
    }
}
