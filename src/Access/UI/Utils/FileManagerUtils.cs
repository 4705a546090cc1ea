using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Platform;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// The file managers of the profile images: one folder for the users' own pictures and one
    /// for the organisations' logos, both under the pictures folder.
    /// </summary>
    public class FileManagerUtils
    {
        private const string PERSONAL_PROFILE_IMAGE_FOLDER = "ProfileImages";
        private const string ORGANIZATION_PROFILE_IMAGE_FOLDER = "OrganizationImages";

        private static FileManagerUtils iInstance;

        private readonly FileManager iPersonalProfileImages = new FileManager(PERSONAL_PROFILE_IMAGE_FOLDER);
        private readonly FileManager iOrganizationProfileImages = new FileManager(ORGANIZATION_PROFILE_IMAGE_FOLDER);

        public static FileManagerUtils instance()
        {
            return iInstance ?? (iInstance = new FileManagerUtils());
        }

        public FileManager fileManagerForPersonalProfileImage()
        {
            return iPersonalProfileImages;
        }

        public FileManager fileManagerForOrganizationProfileImage()
        {
            return iOrganizationProfileImages;
        }
    }

    /// <summary>
    /// A folder of downloaded files, each kept under the name it has on the server.
    /// </summary>
    public class FileManager
    {
        private readonly string iFolderName;

        public FileManager(string folderName)
        {
            iFolderName = folderName;
            FolderPath = new FolderPath(Device.Path(DeviceFolder.MyPictures, folderName));
        }

        public FolderPath FolderPath { get; private set; }

        public bool ExistFile(string fileName)
        {
            return File.Exists(GetFilePathByFileName(fileName));
        }

        public string GetFilePathByFileName(string fileName)
        {
            return string.IsNullOrEmpty(fileName) ? null : Path.Combine(FolderPath.FullPath, fileName);
        }

        /// <summary>
        /// Downloads the server's media of that name into this folder (the server client's media
        /// download, signed for the active user) and returns the name it is kept under, or null
        /// when the download failed. sized asks the server for a copy fitted to the screen.
        /// </summary>
        public async Task<string> downloadFileFromServer(string fileName, CancellationToken cancellationToken, bool sized)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var user = ManagerRegistry.Users.GetActiveUser(false);
            var context = new global::App.Auth.LicenseSettings
            {
                AccountId = user?.AccountID ?? -1L,
                UserId = user?.ID ?? -1L,
                IsEnabled = sized,
                IsTrial = true,
                ProductName = fileName,
                Version = Path.Combine(iFolderName, fileName),
                Notes = "image/jpeg"
            };
            var media = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNavigator().Download(context);
            return media == null ? null : fileName;
        }
    }

    /// <summary>
    /// The full path of a FileManager's folder.
    /// </summary>
    public class FolderPath
    {
        public FolderPath(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; private set; }
    }
}
