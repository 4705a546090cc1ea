/*
 * A static facade over a platform IMediaService for picking, scaling, saving, loading, uploading
 * and deleting images. Paths come from PhotoPathProvider, and the byte-level work (resizing,
 * rotating, reading, writing) is delegated to the platform service, which is resolved through
 * DependencyService or set with SetMediaService. Saving runs in two steps: SaveMediaBytes scales
 * by the chosen mode, then SaveScalingMediaBytes writes into the cache folder and returns the
 * validated file name. The Clean methods delete image folders along with the production and demo
 * app folders, then clear the application cache.
 */
using System.Threading;
using System.Threading.Tasks;
using App.Auth;
using Polly;
using Xamarin.Forms;
using System.IO;
using System.IO.Compression;
using System;
using System.Linq;
using com.cyrodor.Access.Models;
using ICSharpCode.SharpZipLib.Zip;
using Cyteno.Core.Services;
using Cyteno.Core.Extensions;
using Device = Cyteno.Core.Services.Device;

namespace Platform
{
    public class MediaService
    {
        const string DEMO_FOLDER = "_Demo";
        const string PRODUCTION_FOLDER = "_Production";

        const int SMALL_IMAGE_SIZE = 200;

        static IMediaService _mediaService;
        /// <summary>
        /// Cached after the first successful lookup. If DependencyService returns null, the
        /// exception message is just the class name.
        /// </summary>
        public static IMediaService Instance
        {
            get
            {
                if (_mediaService == null)
                {
                    _mediaService = DependencyService.Get<IMediaService>();
                }

                if (_mediaService == null)
                {
                    throw new System.Exception(nameof(MediaService));
                }

                return _mediaService;
            }
        }

        /// <summary>
        /// Replaces the cached service. Passing null makes Instance resolve through
        /// DependencyService again on its next access.
        /// </summary>
        public static void SetMediaService(IMediaService mediaServices)
        {
            _mediaService = mediaServices;
        }

        /// <summary>
        /// Removes the whole photo root, not just the server cache subfolder that CleanServerMedia
        /// targets.
        /// </summary>
        public static void CleanAllMedia()
        {
            var rootPath = new PhotoPathProvider().getRootPath();
            CleanMedia(rootPath);
        }

        public static void CleanServerMedia()
        {
            var serverPath = new PhotoPathProvider().buildServerPath(FolderCst.PREF_CACHE);
            CleanMedia(serverPath);
        }

        /// <summary>
        /// Deletes only the user's folder. Unlike the other Clean methods, it leaves the demo and
        /// production folders and the app cache untouched.
        /// </summary>
        public static void CleanUserMedia(string userPre)
        {
            var userPath = new PhotoPathProvider().buildServerPath(userPre);
            TryToDeleteFolder(userPath);
        }

        static void TryToDeleteFolder(string path)
        {
            // Null or empty paths and missing folders are skipped, so cleaning a location that is
            // already gone does nothing.
            if (!string.IsNullOrEmpty(path) && Device.DirectoryExists(path)) ApplicationService.DeleteDirectory(path);
        }

        static void CleanMedia(string path)
        {
            // The app child folders and the cache are cleared even when the given path did not
            // exist.
            TryToDeleteFolder(path);

            /// Clean demo and production medias
            CleanAppChildMedia(FolderCst.PRODUCTION);
            CleanAppChildMedia(FolderCst.DEMO);

            ApplicationService.ClearCache();
        }

        /// <summary>
        /// Deletes the directory or the file at the path; a path to neither returns false. Nothing
        /// is awaited, so this completes synchronously.
        /// </summary>
        public static async Task<bool> Delete(string filePath)
        {
            var result = false;
            if (Device.DirectoryExists(filePath))
            {
                ApplicationService.DeleteDirectory(filePath);
                result = true;
            }
            else if (Device.FileExists(filePath))
            {
                // For a file, the result is whatever FileDelete reports, whereas a deleted
                // directory always counts as true.
                result = Device.FileDelete(filePath);
            }
            return result;
        }

        /// <summary>
        /// The child folder name is PRODUCTION_FOLDER prefixed to the given name for the production
        /// call, and DEMO_FOLDER prefixed otherwise; e.g. "_Production" + FolderCst.PRODUCTION.
        /// </summary>
        static void CleanAppChildMedia(string mediaFolder)
        {
            // Any name other than FolderCst.PRODUCTION, including FolderCst.DEMO, gets the demo
            // prefix.
            var appFolder = (mediaFolder == FolderCst.PRODUCTION ? PRODUCTION_FOLDER : DEMO_FOLDER) + mediaFolder;
            var appFolderPath = Device.Path(DeviceFolder.ApplicationData, appFolder);

            TryToDeleteFolder(appFolderPath);
        }

        public static async Task<string> GetImageType(string fileName)
        {
            return await Instance.GetImageType(fileName);
        }

        public static async Task<MediaFile> GetMediaFile(string fileName, string userPre = "")
        {
            if (string.IsNullOrEmpty(fileName)) return null;

            // The name is first reduced to its key by getKey, then resolved to a full path under
            // the user's folder. A missing file gives null rather than an exception.
            fileName = new PhotoPathProvider().getKey(fileName);
            var fullPath = new PhotoPathProvider().GetSavingPath(fileName, userPre);

            if (Device.FileExists(fullPath))
            {
                // The image type is looked up from the key name, not from the full path.
                var type = await Instance.GetImageType(fileName);
                var iMediaFile = new MediaFile(fullPath, type)
                {
                    Local = true
                };
                return iMediaFile;
            }
            else
            {
                return null;
            }
        }

        public static async Task<MediaFile> RotatePicture(MediaFile md, int angle)
        {
            return await Instance.RotatePicture(md, angle);
        }

        /// <summary>
        /// Scaling the picture as large scale to be used inside screens
        /// or small scaling to be used inside the list
        /// </summary>
        /// <param name="fileAsBytes"></param>
        /// <param name="scale">A: screen size scale, B: original bytes, otherwise small scale 200x200</param>
        /// <returns></returns>
        public static async Task<byte[]> ScalingMediaBytes(byte[] fileAsBytes, PermissionStatus scale = PermissionStatus.A)
        {
            // For B the same array reference is returned, not a copy, so later changes to the
            // caller's array show up in what gets saved.
            if (scale == PermissionStatus.B) return fileAsBytes;
            return scale == PermissionStatus.A ?
                            await ResizeImage(fileAsBytes, (float)Device.Info.ScreenInformation.Size.Width, (float)Device.Info.ScreenInformation.Size.Height) :
                            await ResizeImage(fileAsBytes, SMALL_IMAGE_SIZE, SMALL_IMAGE_SIZE);
        }

        public static async Task<string> SaveScalingMediaBytes(byte[] scalingBytes, string fileName = "")
        {
            // The bytes are written under the PREF_CACHE path for the name exactly as passed, but
            // the name returned is the validated form. A failed write returns an empty string.
            var badge = await Instance.SaveMediaBytes(scalingBytes,
                new PhotoPathProvider().GetSavingPath(fileName, FolderCst.PREF_CACHE));

            if (badge)
            {
                /// Buoc validate file name
                var imageFileName = new PhotoPathProvider().validateFileName(fileName);
                return imageFileName;
            }

            return string.Empty;
        }

        public static async Task<string> SaveMediaBytes(byte[] fileAsBytes, string fileName = "",
            PermissionStatus scale = PermissionStatus.A)
        {
            // Scaling has to finish before the save starts, because the saved bytes are the scaled
            // ones.
            var scalingBytes = await ScalingMediaBytes(fileAsBytes, scale);
            return await SaveScalingMediaBytes(scalingBytes, fileName);
        }

        /// <summary>
        /// Select picture from gallery
        /// </summary>
        /// <returns></returns>
        public static Task<MediaFile> SelectPicture()
        {
            // The same platform call serves both gallery and camera, and false selects the
            // gallery.
            return Instance.TakePicture(false);
        }

        /// <summary>
        /// Take picture from camera
        /// </summary>
        /// <returns></returns>
        public static Task<MediaFile> TakePicture()
        {
            return Instance.TakePicture(true);
        }

        public static byte[] GetByteArrayFromImage(string fullPath)
        {
            return Instance.GetByteArrayFromImage(fullPath);
        }

        public static string CropImage(string filePath, string fileName, float padX, float padY)
        {
            return Instance.CropImage(filePath, fileName, padX, padY);
        }

        /// <summary>
        /// Uploads the picture for the active user and returns the media code the server gives,
        /// or an empty string when no user is signed in; a failed upload is tried again up to
        /// retryCount times.
        /// </summary>
        public static async Task<string> Upload(MediaFile mediaFile, CancellationToken cancellationToken, int retryCount)
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return string.Empty;
            // Every exception except cancellation is retried, so a cancelled token stops at once.
            // With retryCount 2 there are at most three attempts. The file stream is reopened
            // inside the lambda on each attempt.
            return await Policy.Handle<Exception>(e => !(e is OperationCanceledException)).RetryAsync(retryCount).ExecuteAsync(() =>
                ClientRegistry.GetOrRegisterMain().GetNavigator().PostUploadImage(user.AccountID, user.ID, Instance.ReadStream(mediaFile.GetFullPath()), mediaFile.FileType, cancellationToken));
        }

        public static async Task<string> UploadP12File(Stream file, CancellationToken cancellationToken)
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return string.Empty;
            // Unlike Upload, there is no retry here, and the caller's stream is passed through as
            // is.
            return await ClientRegistry.GetOrRegisterMain().GetNavigator().PostUploadP12File(user.AccountID, user.ID, file, cancellationToken);
        }

        /// <summary>
        /// Width and height are the target size passed straight to the platform: the screen size
        /// for mode A, or 200 by 200 for the small scale.
        /// </summary>
        static Task<byte[]> ResizeImage(byte[] fileAsBytes, float width, float height)
        {
            return Instance.ResizeImage(fileAsBytes, width, height);
        }
    }
}
