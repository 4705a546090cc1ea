/*
 * Downloads user images named by a URL or code into per-user saving paths, saves byte arrays as
 * cached media, uploads files, and finds or deletes stored media records by file name. Downloads
 * go from the credential methods through DownloadForUser and _download into DownloadMedia, whose
 * navigator callback stores each result through SaveUserMedia. The static _ongoingCalls map, keyed
 * by saving path, makes concurrent requests for one path share a single download task. Deleting a
 * record runs doAfterDelete, which also removes the file at its full path through MediaService.
 */
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using com.cyrodor.Access.BL.Managers;
using Polly.Retry;
using Cyteno.Core.Services;
using com.cyrodor.Access.Helper;

namespace Platform
{
    public partial class MediaFileManager : BaseParentGenericManager<MediaFile, AccessUtilities.ChildStore<MediaFile>>
    {
        private static readonly string TAG = typeof(MediaFileManager).FullName;

        /// <summary>
        /// Hides the inherited Delete for string arguments, so a string passed here goes to
        /// MediaService instead of the store.
        /// </summary>
        public new Task<bool> Delete(string filePath)
        {
            return MediaService.Delete(filePath);
        }
        /// <summary>
        /// Static, so every instance shares it; all access locks on the dictionary itself so that
        /// checking and adding a key happen as one step.
        /// </summary>
        private static readonly IDictionary<string, Task<MediaFile>> _ongoingCalls = new ConcurrentDictionary<string, Task<MediaFile>>();

        private async Task<MediaFile> DownloadForUser(string code, long userId)
        {
            return await _download(code, userId);
        }

        public async Task<MediaFile> downloadCredentialImages(BuildingAccess credential, bool isFront)
        {
            var url = isFront ? credential.CardURLDisplay : credential.CardBackSideUrl;
            return await DownloadForUser(url, credential.UserID);
        }


        public async Task<MediaFile> downloadAppleAccessImage(BuildingAccess credential)
        {
            Log.Debug(TAG, "Apple card URL: " + credential.AppleAccessCardURL);
            return await DownloadForUser(credential.AppleAccessCardURL, credential.UserID);
        }

        /// <summary>
        /// Drops the pending entry for the saving path built from code and userPre so a later
        /// request starts a new download; an absent key is ignored.
        /// </summary>
        public void RemoveDownloadPending(string code, string userPre = "")
        {
            var savingPath = new PhotoPathProvider().GetSavingPath(code, userPre);

            lock (_ongoingCalls)
            {
                if (_ongoingCalls.ContainsKey(savingPath))
                {
                    _ongoingCalls.Remove(savingPath);
                }
            }
        }

        private async Task<MediaFile> _download(string fileName, long userId)
        {
            // Built before the try so the finally block removes the same key that was added or
            // joined.
            var savingPath = new PhotoPathProvider(true).GetSavingPath(fileName, userId.ToString());
            try
            {
                Task<MediaFile> task;
                lock (_ongoingCalls)
                {
                    // Another caller already started this path's download, so this caller awaits
                    // that same task instead of starting a second one.
                    if (_ongoingCalls.ContainsKey(savingPath))
                    {
                        _ongoingCalls.TryGetValue(savingPath, out task);
                    }
                    else
                    {
                        // Runs before the task exists, so an invalid URL throws before anything is
                        // added to the map.
                        fileName.ValidateURL();
                        task = DownloadMedia(fileName, userId, savingPath);
                        _ongoingCalls.Add(savingPath, task);

                    }
                }

                // Awaited outside the lock so other paths can be started or joined meanwhile.
                return await task;
            }
            finally
            {
                // Whichever caller finishes first removes the key. If callers A and B share one
                // task, A's finally removes it, B's finds nothing, and the next request starts
                // afresh.
                lock (_ongoingCalls)
                {
                    if (_ongoingCalls.ContainsKey(savingPath))
                    {
                        _ongoingCalls.Remove(savingPath);
                    }
                }

            }
        }

        /// <summary>
        /// Downloads the picture a media code or URL names into the user's saving path (relative to
        /// the pictures folder) and stores the record for that user; null when it fails.
        /// </summary>
        private Task<MediaFile> DownloadMedia(string code, long userId, string savingPath)
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            var context = new global::App.Auth.LicenseSettings
            {
                // Falls back to -1 when there is no active user. The code travels in ProductName,
                // the saving path in Version and the MIME type in Notes.
                AccountId = user?.AccountID ?? -1L,
                UserId = userId,
                IsEnabled = true,
                IsTrial = true,
                ProductName = code,
                Version = savingPath,
                Notes = "image/jpeg"
            };
            // The navigator hands the downloaded media to SaveUserMedia, whose result becomes this
            // task's result.
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNavigator().Download(context, media => SaveUserMedia(userId, media));
        }

        private async Task<MediaFile> SaveUserMedia(long userId, MediaFile media)
        {
            // A failed download arrives as null and is passed on without storing anything.
            if (media == null)
                return null;
            // Set before storing so the record is listed under this user as its parent.
            media.UserID = userId;
            return await ManagerRegistry.MediaFiles.Set(media);
        }

        /// <summary>
        /// Returns null for null or empty bytes, when saving yields no file name, or on any
        /// exception, which is logged. The saved file is read back from the PREF_CACHE folder.
        /// </summary>
        public async Task<MediaFile> SaveMedia(string code, byte[] fileAsBytes, PermissionStatus scale = PermissionStatus.High)
        {
            try
            {
                if (fileAsBytes != null && fileAsBytes.Length > 0)
                {
                    var fileName = await MediaService.SaveMediaBytes(fileAsBytes, code, scale);
                    if (!fileName.IsNullOrEmpty())
                    {
                        return await MediaService.GetMediaFile(fileName, FolderCst.PREF_CACHE);
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, "Cannot save file: " + code + " because : " + ex.Message);
            }
            return null;
        }

        public async Task<string> Upload(MediaFile mediaFile, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await MediaService.Upload(mediaFile, cancellationToken,1);
        }

        public async Task<string> UploadP12File(Stream file, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await MediaService.UploadP12File(file, cancellationToken);
        }

        /// <summary>
        /// Searches the given user's records first. Only when userID is -1 and that finds nothing
        /// does it search every record. For userID 5, a miss returns null.
        /// </summary>
        public MediaFile GetMediaFile(string fileName, long userID = -1)
        {
            MediaFile mediaFile = null;

            if (fileName.IsNullOrEmpty())
            {
                return null;
            }

            // Normalizes the name once so each record comparison uses the same form.
            var fileNameWithCorrectExtension = new PhotoPathProvider().validateFileName(fileName);

            mediaFile = ListByParent(userID).FirstOrDefault(media => ValidateName(media, fileNameWithCorrectExtension));
            if (userID == -1 && mediaFile == null)
            {
                mediaFile = GetAll(media => ValidateName(media, fileNameWithCorrectExtension)).FirstOrDefault();
            }
            return mediaFile;
        }

        public MediaFile DeleteMediaFile(string fileName, long userID = -1)
        {
            MediaFile mediaFile = GetMediaFile(fileName, userID: userID);
            if (mediaFile == null)
            {
                return null;
            }
            // Goes through the store's delete, which runs doAfterDelete and removes the file too.
            Delete(mediaFile.LocalStoreId());
            return mediaFile;
        }

        protected override void doAfterDelete(MediaFile obj)
        {
            // The base step runs first; file removal is skipped when the record or its path is
            // null.
            base.doAfterDelete(obj);

            if (obj?.GetFullPath() != null)
            {
                Delete(obj.GetFullPath());
            }
        }

        public bool ValidateName(MediaFile mediaFile, string name)
        {
            if (mediaFile == null || name.IsNullOrEmpty())
            {
                return false;
            }
            // Compares the file name Device.FileName takes from the record's full path with the
            // normalized name, ordinally and with case.
            string serverFileNameNoExtension = Cyteno.Core.Services.Device.FileName(mediaFile.GetFullPath());
            string filename = new PhotoPathProvider().validateFileName(name);
            return string.Equals(serverFileNameNoExtension, filename);
        }

        /// <summary>
        /// Downloads the front and back images of the active user's stored credentials that have
        /// an image URL (the wallet page's image sync after its credentials load); one failed
        /// download is logged and the others go on.
        /// </summary>
        public void SyncCredentialImages()
        {
            // Runs in the background and returns at once. Credentials are processed one at a time,
            // front image before back.
            Task.Run(async () =>
            {
                var user = ManagerRegistry.Users.GetActiveUser(false);
                if (user == null) return;
                foreach (var credential in ManagerRegistry.BuildingAccesses.GetAll(c => c.UserID == user.ID))
                {
                    try
                    {
                        if (!credential.CardURLDisplay.IsNullOrEmpty())
                            await downloadCredentialImages(credential, true);
                        if (!credential.CardBackSideUrl.IsNullOrEmpty())
                            await downloadCredentialImages(credential, false);
                    }
                    catch (Exception e)
                    {
                        // Caught per credential, so one failing download does not stop the rest.
                        Log.Exception(TAG, "SyncCredentialImages exception", e);
                    }
                }
            });
        }

    }
}
