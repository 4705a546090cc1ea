/*
 * Works out where photos are stored. A root is used first: the bare app folder name in relative
 * mode, or that name under the Personal device folder. Below it come a folder built from the
 * configured server URL and then a per-user folder, which holds the cleaned file name. The user
 * folder is the given prefix, else the active user's ID, else the visitor folder, and it is
 * created on first use. In relative mode the returned paths stay relative; the Personal folder is
 * added only when checking for and creating the directory.
 */
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using System;
using System.IO;
using Messages;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.BL.Managers;

namespace Platform
{
    public partial class PhotoPathProvider
    {
        /// <summary>
        /// Serves as the template for generated names and, through Path.GetExtension, as the source
        /// of the default .jpg extension.
        /// </summary>
        private const string FileNameFormat = "IMG_{0}.jpg";
        /// <summary>
        /// Static, so all instances share one lock for creating directories.
        /// </summary>
        private static readonly object _lock = new object();
        private bool _useRelativePath;

        private const string format = "yyyMMdd_HHmmss";
        public const string PublicFolder = "Public";

        /// <summary>
        /// PhotoPathProvider.ctor
        /// </summary>
        public PhotoPathProvider()
        { }

        /// <summary>
        /// PhotoPathProvider.ctor
        /// </summary>
        public PhotoPathProvider(bool useRelativePath)
        {
            _useRelativePath = useRelativePath;
        }

        public string getKey(string str)
        {
            // Removes every occurrence of two LogMessages strings and keeps only the text before
            // the first '?', so any query part is dropped.
            str = Codec.StringHelper.RemoveAll(Codec.StringHelper.RemoveAll(str, LogMessages.EmptyStringToCursorSelectionChange), LogMessages.CursorSelectionChange).Split('?')[0];
            return str;
        }

        public string GetSavingPath(string fileName, string userPre = "")
        {
            var path = _buildPath(userPre);
            return Device.PathCombine(path, validateFileName(fileName));
        }

        /// <summary>
        /// The bare file name of a name or path, with the .jpg extension when it has none; an empty
        /// name gives a new IMG_ name stamped with the current time.
        /// </summary>
        public string validateFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                // Names generated within the same second are identical.
                return string.Format(FileNameFormat, DateTime.Now.ToString(format));
            }
            // Drops any directory part, so "a/b.png" gives "b.png" and "a/b" gives "b.jpg".
            fileName = Path.GetFileName(fileName);
            return Path.HasExtension(fileName) ? fileName : fileName + Path.GetExtension(FileNameFormat);
        }

        public string getRootPath()
        {
            if (_useRelativePath)
            {
                return LogMessages.AppFolderName;
            }
            return Device.Path(DeviceFolder.Personal, LogMessages.AppFolderName);
        }

        private string _buildPath(string aa = "")
        {
            string ab = string.Empty;
            if (string.IsNullOrEmpty(aa))
            {
                var ad = ManagerRegistry.Users.GetActiveUser(false);
                ab = ad == null ? LogMessages.huserFolderForVisitor : ad.ID.ToString();
            }
            else
            {
                ab = aa;
            }
            string path = buildServerPath(ab);
            _createPathIfNotExisted(path);
            return path;
        }

        private void _createPathIfNotExisted(string path)
        {
            if (_useRelativePath)
            {
                path = Device.Path(DeviceFolder.Personal, path);
            }
            // Checked first without the lock so an existing folder costs no locking, then again
            // inside the lock so two racing threads do not both create it.
            if (!Device.DirectoryExists(path))
            {
                lock (_lock)
                {
                    if (!Device.DirectoryExists(path))
                    {
                        Device.DirectoryCreate(path);
                    }
                }
            }
        }

        public string buildServerPath(string morePrefix = "")
        {
            var rootPath = getRootPath();
            // Each LogMessages.hOriginalSlash in the server URL is replaced with
            // LogMessages.hSlashURLBase64 before the URL is used as one path part.
            return Device.PathCombine(rootPath, Configuration.Get().ServerUrl.Replace(LogMessages.hOriginalSlash, LogMessages.hSlashURLBase64), morePrefix);
        }
    }
}
