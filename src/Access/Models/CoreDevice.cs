using System;
using System.Collections.Generic;
using System.Collections;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Registered device record; the server's DEVICE_KEY is mapped onto ID.
    /// </summary>
    public class CoreDevice : BaseIdentity
    {
        /// <summary>
        /// Server API key for core device token.
        /// </summary>
        public const string TOKEN_API = "TOKEN";
        /// <summary>
        /// Server API key for device name.
        /// </summary>
        public const string NAME_API = "NAME";
        /// <summary>
        /// Server API key for device hardware
        /// </summary>
        public const string HARDWARE_API = "HARDWARE";
        /// <summary>
        /// Server API key for operating system of device.
        /// </summary>
        public const string OPERATING_SYSTEM_API = "OPERATING_SYSTEM";
        /// <summary>
        /// Server API key for version of installed app.
        /// </summary>
        public const string APP_VERSION_API = "APP_VERSION";
        /// <summary>
        /// Server API key for device key.
        /// </summary>
        public const string DEVICE_KEY_API = "DEVICE_KEY";
        /// <summary>
        /// Server API key for device status.
        /// </summary>
        public const string STATUS_API = "STATUS";
        /// <summary>
        /// Server API key for app package name.
        /// </summary>
        public const string APP_PACKAGE_NAME_API = "APP_PACKAGE_NAME";

        public string Token { get; set; }
        public string Name { get; set; }
        public string Hardware { get; set; }
        public string OperatingSystem { get; set; }
        public string AppVersion { get; set; }
        public string Status { get; set; }
        public string AppPackageName { get; set; }

        /// <summary>
        /// Empty device
        /// </summary>
        public CoreDevice() { }

        /// <summary>
        /// Creates a new CoreDevice object. 
        /// </summary>
        /// <param name="id">ID of core device.</param>
        /// <param name="name">Device name.</param>
        /// <param name="hardware">Device hardware.</param>
        /// <param name="operatingSystem">Device operating system.</param>
        /// <param name="appVersion">Current app version.</param>
        /// <param name="token">Device token - optional</param>
        public CoreDevice(long id, String name, String hardware, String operatingSystem, String appVersion, String token = "")
        {
            this.ID = id;
            this.Name = name;
            this.Hardware = hardware;
            this.OperatingSystem = operatingSystem;
            this.AppVersion = appVersion;
            this.Token = token;
        }

        #region Model support methods
        protected override IDictionary<string, string> fieldMap()
        {
            var fields = base.fieldMap();

            fields[DEVICE_KEY_API] = nameof(ID);
            fields[TOKEN_API] = nameof(Token);
            fields[NAME_API] = nameof(Name);
            fields[HARDWARE_API] = nameof(Hardware);
            fields[OPERATING_SYSTEM_API] = nameof(OperatingSystem);
            fields[APP_VERSION_API] = nameof(AppVersion);
            fields[STATUS_API] = nameof(Status);
            fields[APP_PACKAGE_NAME_API] = nameof(AppPackageName);

            return fields;
        }
        #endregion
    }
}
