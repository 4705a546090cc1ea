using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;
using Plugin.Settings;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The settings a sign-up is sent with: the device's serial and its certificate's serial
    /// (stored settings; null when none was stored) and the server the app uses.
    /// </summary>
    public static class AccessSetting
    {
        private const string SERIAL_KEY = "AccessSetting.Serial";
        private const string X509_SERIAL_KEY = "AccessSetting.X509SerialNumber";

        public static string Serial => CrossSettings.Current.GetValueOrDefault<string>(SERIAL_KEY, null);
        public static string X509SerialNumber => CrossSettings.Current.GetValueOrDefault<string>(X509_SERIAL_KEY, null);
        public static string ServerUrl => Configuration.Get().ServerUrl;
    }

    /// <summary>
    /// Runs a step and keeps its failure from the caller: it is logged and the result is the
    /// default.
    /// </summary>
    public static class TryCatch
    {
        private static readonly string TAG = typeof(TryCatch).FullName;

        public static async Task<T> ExecuteAsync<T>(Func<Task<T>> action)
        {
            try
            {
                return await action();
            }
            catch (Exception e)
            {
                Log.Error(TAG, e.ToString());
                return default(T);
            }
        }
    }

    /// <summary>
    /// Work that runs in the background, its failure logged.
    /// </summary>
    public static class InitializedHelper
    {
        private static readonly string TAG = typeof(InitializedHelper).FullName;

        public static Task RunBackgroundTask(Func<Task> action)
        {
            return Task.Run(async () =>
            {
                try
                {
                    await action();
                }
                catch (Exception e)
                {
                    Log.Error(TAG, e.ToString());
                }
            });
        }
    }

    /// <summary>
    /// Shows an error to the user of the page it happened on.
    /// </summary>
    public class ExceptionHandle
    {
        public void Handle(Page caller, Exception exception)
        {
            Device.BeginInvokeOnMainThread(async () =>
                await Utils.Toast.Error(TranslatorUtils.Resources.TranslationData.ERROR, exception?.Message, false));
        }
    }

    public static class PageExtension
    {
        /// <summary>
        /// The page lets go of its binding context once it is gone.
        /// </summary>
        public static T AutoDispose<T>(this T page) where T : Page
        {
            page.Disappearing += (sender, e) => page.BindingContext = null;
            return page;
        }
    }
}
