using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace Cyteno.Core.Services
{
    /// <summary>
    /// Template base for platform device services. Public members resolve a relative path against a
    /// DeviceFolder and delegate to protected do* hooks. Unoverridden hooks either return a neutral
    /// value such as false, -1 or nothing, or throw NotImplementedException.
    /// </summary>
    public abstract class DeviceServiceImpl : DeviceService
    {
        protected DeviceServiceImpl(){}
        /// <summary>
        /// Interns each distinct path string into a single canonical object, so that locking on it
        /// serialises file operations on that path.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> lockKeysMap = new ConcurrentDictionary<string, string>();

        #region Members

        private DeviceInfo iDeviceInfo;

        #endregion Members

        #region Properties

        /// <summary>
        /// The device's information including OS version, device name and hardware.
        /// </summary>
        public DeviceInfo DeviceInformation
        {
            get
            {
                // Computed once on first access, then cached for the lifetime of this instance.
                // The check is not locked, so concurrent first reads may each call
                // doGetDeviceInformation.
                if (iDeviceInfo == null)
                {
                    iDeviceInfo = doGetDeviceInformation();
                }

                return iDeviceInfo;
            }
        }

        /// <summary>
        /// Gets the base directory that the relative path is based on.
        /// </summary>
        protected virtual DeviceFolder DefaultFolder { get { return DeviceFolder.MyDocuments; } }

        #endregion Properties

        #region Events

        /// <summary>
        /// Occurs when bluetooth state changed.
        /// </summary>
        public event EventHandler BluetoothStateChanged;
        public event EventHandler PowerModeChanged;

        #endregion Events

        #region Methods
        
        #region Directory
        /// <summary>
        /// Creates a new directory with the specified path.
        /// </summary>
        ///  <param name="path">Directory path</param>
        /// <returns>Whether the directory was created.</returns>
        public bool DirectoryCreate(string path)
        {
            return this.DirectoryCreate(path, DefaultFolder);
        }

        /// <summary>
        /// Creates a new directory with the specified path.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="folder">Directory name</param>
        /// <returns>Whether the directory was created.</returns>
        public bool DirectoryCreate(string path, DeviceFolder folder)
        {
            return doDirectoryCreate(this.Path(folder, path));
        }

        /// <summary>
        /// Returns a value indicating whether the specified path refers to an existing directory on disk.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <returns>True if path refers to an existing directory; otherwise, false.</returns>
        public bool DirectoryExists(string path)
        {
            return this.DirectoryExists(path, DefaultFolder);
        }

        /// <summary>
        /// Returns a value indicating whether the specified path refers to an existing directory on disk.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="folder">Directory name</param>
        /// <returns>True if path refers to an existing directory; otherwise, false.</returns>
        public bool DirectoryExists(string path, DeviceFolder folder)
        {
            return doDirectoryExists(this.Path(folder, path));
        }

        /// <summary>
        /// Deletes the specified directory relative to the default folder
        /// </summary>
        /// <param name="path">Directory name</param>
        /// <returns>True if remove the directory successfully, otherwise false.</returns>
        public bool DirectoryRemove(string path)
        {
            return this.DirectoryRemove(path, DefaultFolder);
        }

        /// <summary>
        /// Deletes the specified directory with relative of Folder and path
        /// </summary>
        /// <param name="path">Directory name</param>
        /// <param name="folder">Directory path</param>
        /// <returns>True if remove the directory successfully, otherwise false.</returns>
        public bool DirectoryRemove(string path, DeviceFolder folder)
        {
            return doDirectoryRemove(this.Path(folder, path));
        }

        /// <summary>
        /// Creates a new directory with the specified path.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <returns>Whether the directory was created.</returns>
        protected virtual bool doDirectoryCreate(string path) { return false; }

        /// <summary>
        /// Returns a value indicating whether the specified path refers to an existing
        /// directory on disk.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <returns>True if path refers to an existing directory; otherwise, false</returns>
        protected virtual bool doDirectoryExists(string path) { return false; }

        /// <summary>
        /// Deletes the specified directory
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <returns>True if remove the directory successfully, otherwise false.</returns>
        protected virtual bool doDirectoryRemove(string path) { return false; }
        #endregion

        #region File
        /// <summary>
        /// Adds lines from String insert at the end of a file. If the specified file already exists
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">String list</param>
        /// <returns>Whether file was append.</returns>
        public bool FileAppend(string path, IList<string> content)
        {
            return this.FileAppend(path, content, DefaultFolder);
        }

        /// <summary>
        /// Appends content to the end of a file.
        /// with the use default directory is Document folder
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <returns>Whether file was appended.</returns>
        public bool FileAppend(string path, string content) {
            return this.FileAppend(path, content, DefaultFolder);
        }

        /// <summary>
        /// Adds lines from String insert at the end of a file with relative path. If the specified file already exists
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">String list</param>
        /// <param name="folder">Directory path</param>
        /// <returns>Whether file was append.</returns>
        public bool FileAppend(string path, IList<string> content, DeviceFolder folder)
        {
            // The lock key is the caller's relative path, not the resolved full path. The same
            // name under two different folders therefore shares one lock, while two spellings of
            // the same file do not.
            lock (getLockKey(path))
            {
                return doFileAppend(this.Path(folder, path), content);
            }
        }
                
        /// <summary>
        /// Appends content to the end of a file with relative path.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <param name="folder">Directory path</param>
        /// <returns>Whether file was appended.</returns>
        public bool FileAppend(string path, string content, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {
                return doFileAppend(this.Path(folder, path), content);
            }
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// The use default path is Document folder
        /// </summary>
        /// <param name="src">Source file for the copy operation. Cannot be a directory</param>
        /// <param name="dest">Destination file for the copy operation. Cannot be a directory.</param>
        /// <param name="allowOverride">True if the destination file can be overwritten, otherwise false.</param>
        public void FileCopy(string src, string dest, bool allowOverride) {
            this.FileCopy(src, DefaultFolder, dest, DefaultFolder, allowOverride);        
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// The src and dest string is relative to a specific folder
        /// </summary>
        /// <param name="src">Source file for the copy operation. Cannot be a directory.</param>
        /// <param name="srcFolder">The base directory that the src path is relative to</param>
        /// <param name="dest">Destination file for the copy operation. Cannot be a directory.</param>
        /// <param name="destFolder">The base directory that the dest path is relative to</param>
        /// <param name="allowOverride">True if the destination file can be overwritten, otherwise false.</param>
        public void FileCopy(string src, DeviceFolder srcFolder, string dest, DeviceFolder destFolder, bool allowOverride)
        {
            // Only the source path is locked. The destination is not protected against concurrent
            // writes through another key.
            lock (getLockKey(src))
            {
                doFileCopy(this.Path(srcFolder, src), this.Path(destFolder, dest), allowOverride);
            }
        }
        
        /// <summary>
        /// Deletes the specified file
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>True if file was removed</returns>
        public bool FileDelete(string path)
        {
            return this.FileDelete(path, DefaultFolder);
        }

        /// <summary>
        /// Deletes the specified file
        /// </summary>
        /// <param name="path">File path</param>
        /// <param name="folder">Directory name</param>
        /// <returns>True if file was removed</returns>
        public bool FileDelete(string path, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {                
                return doFileDelete(this.Path(folder, path));
            }
        }

        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>True if the caller has the required permissions and path contains
        /// the name of an existing file; otherwise, false. This method also returns
        /// false if path is null, an invalid path, or a zero-length string. If the caller
        /// does not have sufficient permissions to read the specified file, no exception
        /// is thrown and the method returns false regardless of the existence of the file.</returns>
        public bool FileExists(string path)
        {
            return this.FileExists(path, DefaultFolder);
        }

        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="path">File path</param>
        /// <param name="folder">Directory name</param>
        /// <returns>True if the caller has the required permissions and path contains
        /// the name of an existing file; otherwise, false. This method also returns
        /// false if path is null, an invalid path, or a zero-length string. If the caller
        /// does not have sufficient permissions to read the specified file, no exception
        /// is thrown and the method returns false regardless of the existence of the file.</returns>
        public bool FileExists(string path, DeviceFolder folder)
        {
            // No lock here, unlike reads and writes, so the answer can be stale by the time the
            // caller acts on it.
            return doFileExists(this.Path(folder, path));
        }

        /// <summary>
        /// Moves a specified file to a new location, providing the option to specify a new file name.
        /// </summary>
        /// <param name="src">Source file path</param>
        /// <param name="dest">Destination file path</param>
        public void FileMove(string src, string dest)
        {
            this.FileMove(src, DefaultFolder, dest, DefaultFolder);
        }

        /// <summary>
        /// Moves a specified file to a new location, providing the option to specify a new file name with relative path.
        /// </summary>
        /// <param name="src">Source file path</param>
        /// <param name="srcFolder">Directory path</param>
        /// <param name="dest">Destination file path</param>
        /// <param name="destFolder">Directory path</param>
        public void FileMove(string src, DeviceFolder srcFolder, string dest, DeviceFolder destFolder)
        {
            // Only the source key is locked. A concurrent write to dest under its own key is not
            // excluded.
            lock (getLockKey(src))
            {
                doFileMove(this.Path(srcFolder, src), this.Path(destFolder, dest));
            }
        }

        /// <summary>
        /// Opens a text file, reads all the text in the file, and then closes the file.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>A string containing all the text in the file.</returns>
        public string FileRead(string path)
        {
            return this.FileRead(path, DefaultFolder);
        }

        /// <summary>
        /// Reads the specified file with relative path.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="folder">Directory name</param>
        /// <returns>A string containing all the text in the file.</returns>
        public string FileRead(string path, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {
                return doFileRead(this.Path(folder, path));
            }
        }
        
        /// <summary>
        /// Opens a file and reads all the bytes in the file, and the closes the file.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>An array bytes contaning all data read from file</returns>
        public byte[] FileReadBytes(string path)
        {
            return this.FileReadBytes(path, DefaultFolder);
        }

        /// <summary>
        /// Opens a file and reads all the bytes in the file with relative path, and the closes the file.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="folder">Directory name</param>
        /// <returns>An array bytes contaning all data read from file</returns>
        public byte[] FileReadBytes(string path, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {
                return doFileReadBytes(this.Path(folder, path));
            }
        }

        /// <summary>
        /// Opens a file and creates a stream associated with this file.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>The stream associated with the specified file.</returns>
        public StreamReader FileReader(string path)
        {
            return this.FileReader(path, DefaultFolder);
        }

        /// <summary>
        /// Opens a file and creates a stream associated with this file with relative path.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="folder">Directory path</param>
        /// <returns>The stream associated with the specified file.</returns>
        public StreamReader FileReader(string path, DeviceFolder folder)
        {
            // The lock covers only the opening of the reader. Reading from the returned
            // StreamReader happens outside it, and the caller owns and must dispose it.
            lock (getLockKey(path))
            {
                return doFileReader(this.Path(folder, path));
            }
        }

        /// <summary>
        /// Opens a text file and reads all the lines to List.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>IList of all string in the file.</returns>
        public IList<string> FileReadToList(string path)
        {               
            return this.FileReadToList(path, DefaultFolder);
        }

        /// <summary>
        /// Opens a text file and reads all the lines to List.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="folder">Directory path</param>
        /// <returns>IList of all string in the file.</returns>
        public IList<string> FileReadToList(string path, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {
                return doFileReadToList(this.Path(folder, path));
            }
        }

        /// <summary>
        /// Opens a text file and writes all the lines to List.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">List of all string in the file</param>
        /// <returns>Whether file was write.</returns>
        public bool FileWrite(string path, IList<string> content)
        {
            return this.FileWrite(path, content, DefaultFolder);
        }

        /// <summary>
        /// Writes content to a file. If the specified file already exists, its contents are overwritten.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <returns>Whether file was created.</returns>
        public bool FileWrite(string path, string content)
        {
            return this.FileWrite(path, content, DefaultFolder);
        }

        /// <summary>
        /// Writes content to a file. If the specified file already exists, its contents are overwritten.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <returns>True, if the file was written to.</returns>
        public bool FileWrite(string path, byte[] content)
        {
            return this.FileWrite(path, content, DefaultFolder);
        }

        /// <summary>
        /// Opens a text file with relative path and writes all the lines to List.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">List of all string in the file</param>
        /// <param name="folder">Directory path</param>
        /// <returns>Whether file was write.</returns>
        public bool FileWrite(string path, IList<string> content, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {
                return doFileWrite(this.Path(folder, path), content);
            }
        }

        /// <summary>
        /// Writes content to a file with relative path. If the specified file already exists, its contents are overwritten.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <param name="folder">Directory path</param>
        /// <returns>Whether file was created.</returns>
        public bool FileWrite(string path, string content, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {
                return doFileWrite(this.Path(folder, path), content);
            }
        }

        /// <summary>
        /// Writes content to a file with relative path. If the specified file already exists, its contents are overwritten.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <param name="folder">Directory path</param>
        /// <returns>True, if the file was written to.</returns>
        public bool FileWrite(string path, byte[] content, DeviceFolder folder)
        {
            lock (getLockKey(path))
            {
                return doFileWrite(this.Path(folder, path), content);
            }
        }
        
        /// <summary>
        /// Opens a text file and adds lines from List at the end of a file. If the specified file already exists
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">List of all string in the file</param>
        /// <returns>Whether file was append.</returns>
        protected virtual bool doFileAppend(string path, IList<string> content) { return false; }

        /// <summary>
        /// Appends the text in the parameter content to the file, creating the file if it doesn't exist.
        /// Note that this doesn't technically create a new line, so the new text may appear at the end 
        /// of the existing line.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <returns>Whether file was created or appended.</returns>
        protected virtual bool doFileAppend(string path, string content) { return false; }

        /// <summary>
        /// Copies an existing file to a new file.
        /// The src and dest string is relative to a specific folder
        /// </summary>
        /// <param name="src">Source file for the copy operation. Cannot be a directory.</param>
        /// <param name="dest">Destination file for the copy operation. Cannot be a directory.</param>
        /// <param name="allowOvveride">True if the destination file can be overwritten, otherwise false.</param>
        protected virtual void doFileCopy(string src, string dest, bool allowOvveride) { }

        /// <summary>
        /// Deletes the specified file
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>True if file was removed</returns>
        protected virtual bool doFileDelete(string path) { return false; }

        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>True if the caller has the required permissions and path contains
        /// the name of an existing file; otherwise, false. This method also returns
        /// false if path is null, an invalid path, or a zero-length string. If the caller
        /// does not have sufficient permissions to read the specified file, no exception
        /// is thrown and the method returns false regardless of the existence of the file.</returns>
        protected virtual bool doFileExists(string path)
        {
            // Throws rather than returning false, so every platform implementation must override
            // it.
            throw new NotImplementedException("Please implement doFileExists()");
        }

        /// <summary>
        /// Moves a specified file to a new location, providing the option to specify a new file name.
        /// </summary>
        /// <param name="src">Source file path</param>
        /// <param name="dest">Destination file path</param>
        protected virtual void doFileMove(string src, string dest) { }

        /// <summary>
        /// Opens a text file, reads all lines of the file, and then closes the file.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>A string containing all the text in the file.</returns>
        protected virtual string doFileRead(string path)
        {
            throw new NotImplementedException("Please implement doFileRead()");
        }

        /// <summary>
        /// Opens a file and reads all the bytes in the file, and the closes the file.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>An array bytes contaning all data read from file</returns>
        protected virtual byte[] doFileReadBytes(string path)
        {
            throw new NotImplementedException("Please implement doFileRead()");
        }

        /// <summary>
        /// Opens a file and creates a stream associated with this file.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>The stream associated with the specified file.</returns>
        protected virtual StreamReader doFileReader(string path)
        {
            throw new NotImplementedException("Please implement doFileReader()");
        }

        /// <summary>
        /// Opens a text file and reads all the lines to List.
        /// </summary>
        /// <param name="path">File name</param>
        /// <returns>IList of all string in the file.</returns>
        protected virtual IList<string> doFileReadToList(string path)
        {
            throw new NotImplementedException("Please implement doFileReadToList()");
        }

        /// <summary>
        /// Opens a text file and writes all the lines to List.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">List of all string in the file</param>
        /// <returns>Whether file was write.</returns>
        protected virtual bool doFileWrite(string path, IList<string> content) { return false; }

        /// <summary>
        /// Writes content to a file. If the specified file already exists, its contents are overwritten.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <returns>Whether file was created.</returns>
        protected virtual bool doFileWrite(string path, string content) { return false; }

        /// <summary>
        /// Writes content to a file. If the specified file already exists, its contents are overwritten.
        /// </summary>
        /// <param name="path">File name</param>
        /// <param name="content">Content of file</param>
        /// <returns>Whether the file was created.</returns>
        protected virtual bool doFileWrite(string path, byte[] content) { return false; }
        #endregion

        /// <summary>
        /// Gets the uptime of the device.
        /// </summary>
        /// <returns>The uptime of the device.</returns>
        public TimeSpan GetUptime()
        {
            return doGetUptime();
        }

        /// <summary>
        /// Gets whether the device's timeformat is 24 hour or 12 hour.
        /// </summary>
        /// <returns>True, if the timeformat is 24 hour. False, if 12 hour.</returns>
        public bool IsFormat24h()
        {
            return doIsFormat24h();
        }

        /// <summary>
        /// Gets the uptime of the device.
        /// </summary>
        /// <returns>The uptime of the device.</returns>
        protected virtual TimeSpan doGetUptime()
        {
            throw new NotImplementedException("Please implement doGetUptime()");
        }

        /// <summary>
        /// Gets whether the device's timeformat is 24 hour or 12 hour.
        /// </summary>
        /// <returns>True, if the timeformat is 24 hour. False, if 12 hour.</returns>
        protected virtual bool doIsFormat24h()
        {
            // The default reports 12-hour format when the platform does not override this.
            return false;
        }

        /// <summary>
        /// Raises the <see cref="E:BluetoothStateChangedEvent" /> event.
        /// </summary>
        /// <param name="state">State.</param>
        protected void OnBluetoothStateChanged(BluetoothState state)
        {
            // Raises the event with BluetoothEventArgs. Handlers need to cast the EventArgs to
            // read the state.
            if (BluetoothStateChanged != null)
            {
                BluetoothStateChanged(this, new BluetoothEventArgs(state));
            }
        }

        protected void OnPowerModeChanged(PowerState state)
        {
            if (PowerModeChanged != null)
            {
                PowerModeChanged(this, new PowerModeEventArgs(state));
            }
        }

        /// <summary>
        /// Gets the absolute path for the a special folder
        /// </summary>
        /// <returns>The absolute path for the a special folder.</returns>
        public string Path(DeviceFolder folder)
        {
            // None means no base folder, so the empty string is a signal to use relativePath
            // unchanged.
            if (folder == DeviceFolder.None)
            {
                return String.Empty;
            }

            return doPath(folder);
        }

        /// <summary>
        /// Gets the absolute path from folder and relativePath.
        /// </summary>
        /// <returns>The absolute path from folder and relativePath.</returns>
        public string Path(DeviceFolder folder, string relativePath)
        {
            // When no base folder is given, relativePath is returned as is, without going through
            // PathCombine. For example, (None, "a.txt") gives "a.txt".
            string fullPath = Path(folder);
            if (String.IsNullOrEmpty(fullPath))
            {
                return relativePath;
            }
            return this.PathCombine(fullPath, relativePath);
        }

        /// <summary>
        /// Concatenates a list of paths into a single path.
        /// </summary>
        /// <param name="paths">An arrary containing the paths to be concatenated.</param>
        /// <returns>The combined paths.</returns>
        public string PathCombine(params string[] paths)
        {
            return doPathCombine(paths);
        }

        /// <summary>
        /// Gets the filename of the path.
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>The filename of the path.</returns>
        public string FileName(string path)
        {
            return doFileName(path);
        }

        /// <summary>
        /// Gets the mime type of the filename.
        /// </summary>
        /// <param name="filename">File name</param>
        /// <returns>The mime type of the filename.</returns>
        public string MineType(string filename)
        {
            return doMineType(filename);
        }

        /// <summary>
        /// Starts the tracking power mode for a device
        /// </summary>
        /// <returns>True when the service start successfully</returns>
        public bool StartTrackingPowerMode()
        {
            return doStartTrackingPowerMode();
        }

        /// <summary>
        /// Stops the tracking power mode for a device
        /// </summary>
        public void StopTrackingPowerMode()
        {
            doStopTrackingPowerMode();
        }

        /// <summary>
        /// Get current process and thread ID
        /// </summary>
        /// <returns>Process and thread ID</returns>
        public int ThreadId()
        {
            return doThreadId();
        }

        /// <summary>
        /// Gets the absolute path for the a special folder
        /// </summary>
        /// <returns>The absolute path for the a special folder.</returns>
        protected virtual string doPath(DeviceFolder folder)
        {
            throw new NotImplementedException("Please implement doPath()");
        }

        /// <summary>
        /// Concatenates a list of paths into a single path.
        /// </summary>
        /// <param name="paths">An array contaning the paths to be concatenated.</param>
        /// <returns>The combined paths.</returns>
        protected virtual string doPathCombine(params string[] paths)
        {
            throw new NotImplementedException("Please implement doPathCombine()");
        }

        /// <summary>
        /// Gets devices information
        /// </summary>
        /// <returns>The device information.</returns>
        protected virtual DeviceInfo doGetDeviceInformation()
        {
            throw new NotImplementedException("Please implement doGetDeviceInformation()");
        }

        /// <summary>
        /// Gets the filename of the path..
        /// </summary>
        /// <returns>The filename of the path.</returns>
        protected virtual string doFileName(string path)
        {
            throw new NotImplementedException("doFileName");
        }

        /// <summary>
        /// Gets the mime type of the filename.
        /// </summary>
        /// <returns>The mime type of the filename.</returns>
        protected virtual string doMineType(string filename)
        {
            throw new NotImplementedException("doMineType");
        }

        /// <summary>
        /// Starts the tracking power mode for a device
        /// </summary>
        /// <returns>True when the service start successfully</returns>
        protected virtual bool doStartTrackingPowerMode()
        {
            return false;
        }

        /// <summary>
        /// Stops the tracking power mode for a device
        /// </summary>
        protected virtual void doStopTrackingPowerMode()
        {
        }

        /// <summary>
        /// Get current process and thread ID
        /// </summary>
        /// <returns>Process and thread ID</returns>
        protected virtual int doThreadId()
        {
            return -1;
        }

        public virtual bool ValidImage(string filePath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the stored instance for an already seen key, so lock() always targets the same
        /// object for equal strings. A null path throws from the ConcurrentDictionary.
        /// </summary>
        private string getLockKey(string newKey)
        {
            string result;
            string key;
            if (lockKeysMap.TryGetValue(newKey, out key))
            {
                result = key;
            }
            else
            {
                result = newKey;
                // If another thread adds the key first, this TryAdd fails and this call returns
                // its own string. Locks from that race window may not exclude each other, but
                // later calls get the stored instance.
                lockKeysMap.TryAdd(newKey, newKey);
            }
            return result;
        }
        #endregion Methods
    }
}
