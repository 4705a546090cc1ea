/*
 * Base for the app's view models: it implements INotifyPropertyChanged for the subclasses' setters
 * and exposes the active user and the page shown in the main navigation. UpdateOrganization
 * resolves the active company's logo to a local file through GetPathFile, which uses a cached copy
 * or downloads one. It then sets the organization name and logo on the main thread. UploadImage
 * forwards a media file to the platform upload manager.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Platform;

namespace com.cyrodor.Access.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private string organizationName;
        private string displayUsername;
        private ImageSource organizationLogo;

        /// <summary>
        /// Queries the user manager on every read, so each use may see a different active user;
        /// UpdateOrganization reads it several times.
        /// </summary>
        protected User ActivedUser => (ManagerRegistry.Users.GetActiveUser(false));

        /// <summary>
        /// Casts the main page's Detail to CustomNavigationPage; if Detail has any other type, the
        /// cast throws InvalidCastException.
        /// </summary>
        public Page CurrentPage => ((CustomNavigationPage)(App.Instance.GetMainPage().Detail)).CurrentPage;


        /// <summary>
        /// The logo is loaded before the dispatched block runs, so the name and logo are assigned
        /// together. Both are reassigned inside App.RunOnMain.
        /// </summary>
        public virtual async Task UpdateOrganization()
        {
            // Stays null when the user, company or logo URL is missing, which leads to the bundled
            // empty logo below.
            ImageSource avatarLogo = null;
            if (this.ActivedUser?.Company?.LogoUrl != null)
            {
                string companyLogoName = ActivedUser.Company.LogoUrl;
                avatarLogo = await GetOrgImageSource(companyLogoName, null);
            }

            App.RunOnMain(() =>
            {
                OrganizationName = ActivedUser?.Company?.Name ?? string.Empty;

                // A missing or empty image source falls back to the bundled "empty_logo.png".
                OrganizationLogo = avatarLogo == null || avatarLogo.IsEmpty
                    ? ImageSource.FromFile("empty_logo.png")
                    : avatarLogo;
            });
        }

        public string OrganizationName
        {
            get => organizationName;
            set
            {
                // Setters in this class notify only when the value changes, unlike the subclass
                // setters, which notify on every assignment.
                if (value != organizationName)
                {
                    organizationName = value;
                    NotifyPropertyChanged(nameof(OrganizationName));
                }
            }
        }

        public string DisplayUsername
        {
            get => displayUsername;
            set
            {
                if (value != displayUsername)
                {
                    displayUsername = value;
                    NotifyPropertyChanged(nameof(DisplayUsername));
                }
            }
        }

        public ImageSource OrganizationLogo
        {
            get => organizationLogo;
            set
            {
                if (value != organizationLogo)
                {
                    organizationLogo = value;
                    NotifyPropertyChanged(nameof(OrganizationLogo));
                }
            }
        }

        #region Notifications

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name when no argument is given. The
        /// subclasses pass literal names, which must match their property names for bindings to
        /// update. With no subscribers, the null-conditional call does nothing.
        /// </summary>
        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Always resolves through the organization image store. When lookup and download both
        /// fail, the path is the bare image name, and FromFile receives that.
        /// </summary>
        private async Task<ImageSource> GetOrgImageSource(string imageName, string defaultImage, CancellationToken cancellationToken = default)
        {
            var path = await GetPathFile(imageName, defaultImage, cancellationToken, isOrgLogo: true);
            var fileImageSource = ImageSource.FromFile(path);
            return fileImageSource;
        }

        /// <summary>
        /// A blank name returns "empty_logo.png" at once. A file already in the store's folder is
        /// returned as the folder path joined with the name, with no download; for example, a
        /// cached "logo.png" becomes FolderPath/logo.png. Otherwise the file is downloaded, and its
        /// path is returned only when it exists on disk; failing that, the original name comes back
        /// unchanged.
        /// </summary>
        public virtual async Task<string> GetPathFile(string imageName, string defaultImage = "defaultavatar.jpg", CancellationToken cancellationToken = default, bool isOrgLogo = false)
        {
            if (string.IsNullOrWhiteSpace(imageName))
            {
                return "empty_logo.png";
            }

            var filesManager = FileManagerUtils.instance().fileManagerForPersonalProfileImage();
            // The personal profile store is the default; isOrgLogo swaps in the organization
            // store.
            if (isOrgLogo)
            {
                filesManager = FileManagerUtils.instance().fileManagerForOrganizationProfileImage();
            }
            
            var exists = filesManager.ExistFile(imageName);
            if (exists)
            {
                return Path.Combine(filesManager.FolderPath.FullPath, imageName);
            }

            var avatarFileName = await filesManager.downloadFileFromServer(imageName, cancellationToken, false);
            var pathFile = filesManager.GetFilePathByFileName(avatarFileName);
            if (!string.IsNullOrWhiteSpace(pathFile) && File.Exists(pathFile))
            {
                return pathFile;
            }

            return imageName;
        }

        /// <summary>
        /// Returns null without uploading when the file is null or has no path; errors from the
        /// upload reach the caller.
        /// </summary>
        public virtual async Task<string> UploadImage(MediaFile mediaFile, CancellationToken cancellationToken = default)
        {
            if (mediaFile != null && !string.IsNullOrWhiteSpace(mediaFile.GetFullPath()))
            {
                try
                {
                    return await ManagerRegistry.MediaFiles.Upload(mediaFile, cancellationToken);
                }
                catch
                {
                    throw;
                }
            }

            return null;
        }
    }
}
