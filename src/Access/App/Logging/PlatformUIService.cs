using System;
using Newtonsoft.Json.Linq;

namespace App.Logging
{
    public enum ShareAction
    {
        Email,
    }

    /// <summary>
    /// Hands a file to the platform's share sheet; the content names the title and the file
    /// ({"title": ..., "attachment_path": ...}).
    /// </summary>
    public class PlatformUIService
    {
        private static PlatformUIService instance;

        public static PlatformUIService GetInstance()
        {
            if (instance == null)
                instance = new PlatformUIService();
            return instance;
        }

        public async void Share(ShareAction action, string recipient, string content)
        {
            var json = JObject.Parse(content);
            var title = (string)json["title"];
            var path = (string)json["attachment_path"];
            await Xamarin.Essentials.Share.RequestAsync(new Xamarin.Essentials.ShareFileRequest
            {
                Title = title,
                File = new Xamarin.Essentials.ShareFile(path),
            });
        }
    }

    public enum LeashingInternalState
    {
        STARTED_LOW,
    }

    /// <summary>
    /// The SDK's scanning driver, handed on to the app's mode manager: whether it runs, and the
    /// low-power start.
    /// </summary>
    public class Driver
    {
        private static Driver instance;

        public static Driver GetInstance()
        {
            if (instance == null)
                instance = new Driver();
            return instance;
        }

        public bool IsAppActive()
        {
            return global::AccessControl.AppManager.GetInstance().IsAppActive;
        }

        public System.Threading.Tasks.Task ApplyState(LeashingInternalState state)
        {
            return global::AccessControl.AppManager.GetInstance().ApplyState(global::AccessControl.ConnectionState.CBeacon);
        }

        /// <summary>
        /// The mobile registration needs a server to register with.
        /// </summary>
        public System.Threading.Tasks.Task<bool> CheckUrlRegisterKeyMobile()
        {
            return System.Threading.Tasks.Task.FromResult(!string.IsNullOrEmpty(com.cyrodor.Access.Models.Configuration.Get().ServerUrl));
        }
    }
}
