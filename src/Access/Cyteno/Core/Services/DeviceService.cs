using System;
using System.Collections.Generic;
using System.IO;

namespace Cyteno.Core.Services
{
    public interface DeviceService
    {
        /// <summary>
        /// Devices this instance.
        /// </summary>
        DeviceInfo DeviceInformation { get; }

        /// <summary>
        /// Observable Bluetooth state services must provide
        /// </summary>
        event EventHandler BluetoothStateChanged;

        /// <summary>
        /// Handle device power mode changes
        /// </summary>
        event EventHandler PowerModeChanged;

        /// <summary>
        /// Directory the create.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="path">Path.</param>
        bool DirectoryCreate(string path);

        /// <summary>
        /// Directory the create.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="path">Path.</param>
        /// <param name="folder">Folder.</param>
        bool DirectoryCreate(string path, DeviceFolder folder);

        /// <summary>
        /// Directory the exists.
        /// </summary>
        /// <returns>The exists.</returns>
        /// <param name="path">Path.</param>
        bool DirectoryExists(string path);

        /// <summary>
        /// Directory the exists.
        /// </summary>
        /// <returns>The exists.</returns>
        /// <param name="path">Path.</param>
        /// <param name="folder">Folder.</param>
        bool DirectoryExists(string path, DeviceFolder folder);

        /// <summary>
        /// Directory the remove.
        /// </summary>
        /// <returns>The remove.</returns>
        /// <param name="path">Path.</param>
        bool DirectoryRemove(string path);

        /// <summary>
        /// Directories the remove.
        /// </summary>
        /// <returns>The remove.</returns>
        /// <param name="path">Path.</param>
        /// <param name="folder">Folder.</param>
        bool DirectoryRemove(string path, DeviceFolder folder);

        /// <summary>
        /// File the append.
        /// </summary>
        /// <returns>The append.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        bool FileAppend(string name, IList<string> content);

        /// <summary>
        /// File the append.
        /// </summary>
        /// <returns>The append.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        bool FileAppend(string name, string content);

        /// <summary>
        /// File the append.
        /// </summary>
        /// <returns>The append.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        /// <param name="folder">Folder.</param>
        bool FileAppend(string name, IList<string> content, DeviceFolder folder);

        /// <summary>
        /// File the append.
        /// </summary>
        /// <returns>The append.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        /// <param name="folder">Folder.</param>
        bool FileAppend(string name, string content, DeviceFolder folder);

        /// <summary>
        /// Files the copy.
        /// </summary>
        /// <param name="src">Source file name.</param>
        /// <param name="dest">Destination file name.</param>
        void FileCopy(string src, string dest, bool allowOverride);
        /// <summary>
        /// allowOverride decides whether an existing destination file is replaced.
        /// </summary>
        void FileCopy(string src, DeviceFolder srcFolder, string dest, DeviceFolder destFolder, bool allowOverride);

        /// <summary>
        /// File the delete.
        /// </summary>
        /// <returns>The delete.</returns>
        /// <param name="name">Name.</param>
        bool FileDelete(string name);

        /// <summary>
        /// File the delete.
        /// </summary>
        /// <returns>The delete.</returns>
        /// <param name="name">Name.</param>
        /// <param name="folder">Folder.</param>
        bool FileDelete(string name, DeviceFolder folder);

        /// <summary>
        /// Files the exists.
        /// </summary>
        /// <returns>The exists.</returns>
        /// <param name="name">Name.</param>
        bool FileExists(string name);

        /// <summary>
        /// Files the exists.
        /// </summary>
        /// <returns>The exists.</returns>
        /// <param name="name">Name.</param>
        /// <param name="folder">Folder.</param>
        bool FileExists(string name, DeviceFolder folder);

        /// <summary>
        /// Same as FileCopy, but the source file is removed afterwards.
        /// </summary>
        void FileMove(string src, string dest);
        void FileMove(string src, DeviceFolder srcFolder, string dest, DeviceFolder destFolder);

        /// <summary>
        /// File the read.
        /// </summary>
        /// <returns>The read.</returns>
        /// <param name="name">Name.</param>
        string FileRead(string name);

        /// <summary>
        /// File the read.
        /// </summary>
        /// <returns>The read.</returns>
        /// <param name="name">Name.</param>
        /// <param name="folder">Folder.</param>
        string FileRead(string name, DeviceFolder folder);

        /// <summary>
        /// Files the read bytes.
        /// </summary>
        /// <returns>The read bytes.</returns>
        /// <param name="name">Name.</param>
        byte[] FileReadBytes(string name);

        /// <summary>
        /// Files the read bytes.
        /// </summary>
        /// <returns>The read bytes.</returns>
        /// <param name="name">Name.</param>
        /// <param name="folder">Folder.</param>
        byte[] FileReadBytes(string name, DeviceFolder folder);

        /// <summary>
        /// File the reader.
        /// </summary>
        /// <returns>The reader.</returns>
        /// <param name="name">Name.</param>
        StreamReader FileReader(string name);

        /// <summary>
        /// File the reader.
        /// </summary>
        /// <returns>The reader.</returns>
        /// <param name="name">Name.</param>
        /// <param name="folder">Folder.</param>
        StreamReader FileReader(string name, DeviceFolder folder);


        /// <summary>
        /// File the read to list.
        /// </summary>
        /// <returns>The read to list.</returns>
        /// <param name="name">Name.</param>
        IList<string> FileReadToList(string name);

        /// <summary>
        /// File the read to list.
        /// </summary>
        /// <returns>The read to list.</returns>
        /// <param name="name">Name.</param>
        /// <param name="folder">Folder.</param>
        IList<string> FileReadToList(string name, DeviceFolder folder);

        /// <summary>
        /// File the write.
        /// </summary>
        /// <returns>The write.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        bool FileWrite(string name, IList<string> content);

        /// <summary>
        /// File the write.
        /// </summary>
        /// <returns>The write.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        bool FileWrite(string name, string content);

        /// <summary>
        /// File the write.
        /// </summary>
        /// <returns>The write.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        bool FileWrite(string name, byte[] content);

        /// <summary>
        /// File the write.
        /// </summary>
        /// <returns>The write.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        /// <param name="folder">Folder.</param>
        bool FileWrite(string name, IList<string> content, DeviceFolder folder);

        /// <summary>
        /// File the write.
        /// </summary>
        /// <returns>The write.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        /// <param name="folder">Folder.</param>
        bool FileWrite(string name, string content, DeviceFolder folder);

        /// <summary>
        /// File the write.
        /// </summary>
        /// <returns>The write.</returns>
        /// <param name="name">Name.</param>
        /// <param name="content">Content.</param>
        /// <param name="folder">Folder.</param>
        bool FileWrite(string name, byte[] content, DeviceFolder folder);

        /// <summary>
        /// Gets the uptime.
        /// </summary>
        /// <returns>The uptime.</returns>
        TimeSpan GetUptime();

        /// <summary>
        /// Determines whether this instance is format24h.
        /// </summary>
        /// <returns><c>true</c> if this instance is format24h; otherwise, <c>false</c>.</returns>
        bool IsFormat24h();

        /// <summary>
        /// Path the specified folder.
        /// </summary>
        /// <returns>The path.</returns>
        /// <param name="folder">Folder.</param>
        string Path(DeviceFolder folder);

        /// <summary>
        /// Gives the absolute path of relativePath under the given folder.
        /// </summary>
        string Path(DeviceFolder folder, string relativePath);
        string PathCombine(params string[] paths);
        string FileName(string path);
        /// <summary>
        /// Gives the MIME type worked out from the file name.
        /// </summary>
        string MineType(string filename);

        /// <summary>
        /// PowerModeChanged is raised only while tracking is on. The result tells whether tracking
        /// started.
        /// </summary>
        bool StartTrackingPowerMode();
        void StopTrackingPowerMode();

        /// <summary>
        /// Threads the identifier.
        /// </summary>
        /// <returns>The identifier.</returns>
        int ThreadId();

        /// <summary>
        /// Valids the image.
        /// </summary>
        /// <returns><c>true</c>, if image was valided, <c>false</c> otherwise.</returns>
        /// <param name="filePath">File path.</param>
        bool ValidImage(string filePath);
    }
}
