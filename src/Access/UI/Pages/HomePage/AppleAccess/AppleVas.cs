using System;
using System.IO;
using System.Threading.Tasks;
using Platform;
using Xamarin.Essentials;

namespace com.cyrodor.Access.UI.Pages.HomePage.AppleAccess
{
    /// <summary>
    /// The wallet (VAS) pass files of the cards (used by WalletCardDetailPage): one file per
    /// credential in the app's data folder, and the cards whose pass the platform's wallet
    /// took.
    /// </summary>
    public static class AppleVasServiceHelper
    {
        private const string INSTALLED_KEY = "AppleVasInstalled_";

        public static string getAppleVasFile(long credentialId)
        {
            return Path.Combine(FileSystem.AppDataDirectory, "vas", credentialId + ".pkpass");
        }

        /// <summary>
        /// The card's pass was handed to the wallet and taken.
        /// </summary>
        public static bool didInstall(long credentialId)
        {
            return Preferences.Get(INSTALLED_KEY + credentialId, false);
        }

        public static void setInstalled(long credentialId, bool installed)
        {
            Preferences.Set(INSTALLED_KEY + credentialId, installed);
        }

        /// <summary>
        /// A pass file was written for the card.
        /// </summary>
        public static Task<bool> IsCreatedSuccessful(long credentialId)
        {
            return Task.FromResult(File.Exists(getAppleVasFile(credentialId)));
        }

        /// <summary>
        /// Writes the server's pass content (Base64) as the card's pass file.
        /// </summary>
        public static async Task<string> savePass(long credentialId, string base64Content)
        {
            var path = getAppleVasFile(credentialId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            await Task.Run(() => File.WriteAllBytes(path, Convert.FromBase64String(base64Content)));
            return path;
        }
    }

    /// <summary>
    /// Hands a card's pass file to the platform's wallet (ApplicationService).
    /// </summary>
    public static class IosAppleVasService
    {
        public static async void addCredentialAppleVas(string passFile, Action onSuccess, Action<Exception> onError)
        {
            try
            {
                var content = Convert.ToBase64String(File.ReadAllBytes(passFile));
                await ApplicationService.AddCredentialToExternalWallet(content);
                onSuccess?.Invoke();
            }
            catch (Exception ex)
            {
                Cyteno.Core.Services.Log.Exception(nameof(IosAppleVasService), "addCredentialAppleVas", ex);
                onError?.Invoke(ex);
            }
        }
    }
}
