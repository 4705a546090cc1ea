using System;
using System.Runtime.InteropServices;

namespace com.cyrodor.wallet.internalCore.Models.Exception
{
    /// <summary>
    /// TaskUtil casts the integer carried in the error message straight to this type. A number with
    /// no member still yields a DFUError value rather than failing. Values are grouped by hundreds,
    /// for example the file errors 101 to 104, connection 201 to 202, discovery and transfer 301 to
    /// 308, zip 401 to 404 and 501 upward. The low values 1 to 7 are remote results.
    /// </summary>
    public enum DFUError
    {

        /// <summary>
        /// All done <br/>
        /// Zero is reserved as a no-error result <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/None/*'/>
        /// </summary>
        None = 0,

        /// <summary>
        /// The target chip has rejected the last command <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/RemoteSuccess/*'/>
        /// </summary>
        RemoteSuccess = 0x01,
        /// <summary>
        /// The requested command is invalid in this state <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/RemoteInvalidState/*'/>
        /// </summary>
        RemoteInvalidState = 0x02,
        /// <summary>
        /// The requested command is not supported by the device <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/RemoteNotSupported/*'/>
        /// </summary>
        RemoteNotSupported = 0x03,
        /// <summary>
        /// The target chip has rejected an activate-image-and-reset command, as the data source file exceed the limit <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/RemoteDataExceedsLimit/*'/>
        /// </summary>
        RemoteDataExceedsLimit = 0x04,
        /// <summary>
        /// The crc calculated from the data sent does not match the one the device has <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/RemoteCrcError/*'/>
        /// </summary>
        RemoteCrcError = 0x05,
        /// <summary>
        /// The operation failed with an error that doesn't match any of the remote error codes <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/RemoteOperationFailed/*'/>
        /// </summary>
        RemoteOperationFailed = 0x06,
        /// <summary>
        /// A manual cancellation of the upgrade is completed.<br/>
        /// This error will not be thrown if <c>CancelException</c> is set to <c>true</c> (default).<br/>
        /// In that case <see cref="OperationCancelledException"/> will be thrown instead.<br/>
        /// </summary>
        ManualCancelled = 0x07,
        /// <summary>
        /// No input file was specified in the configuration <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/FileNotSpecified/*'/>
        /// </summary>
        FileNotSpecified = 101,
        /// <summary>
        /// One or more of the DFU input files is either missing, or not a valid DFU file <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/FileInvalid/*'/>
        /// </summary>
        FileInvalid = 102,
        /// <summary>
        /// An extended init packet is required for this type of DFU <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ExtendedInitPacketRequired/*'/>
        /// </summary>
        ExtendedInitPacketRequired = 103,
        /// <summary>
        /// No extra init packet was specified, but this version of DFU supports these <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/InitPacketRequired/*'/>
        /// </summary>
        InitPacketRequired = 104,
        /// <summary>
        /// Failed to establish connection to device.<br/>
        /// This can occur if incorrect device address is specified,<br/>
        /// or if the device is currently engaged providing a service to other masters<br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/FailedToConnect/*'/>
        /// </summary>
        FailedToConnect = 201,
        /// <summary>
        /// The device was disconnected while processing a task <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/DeviceDisconnected/*'/>
        /// </summary>
        DeviceDisconnected = 202,
        /// <summary>
        /// Service discovery did not result in expected list of services/characteristics <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ServiceDiscoveryFailed/*'/>
        /// </summary>
        ServiceDiscoveryFailed = 301,
        /// <summary>
        /// The service discovery found available services on the device, but they are not compatible with the DFU 
        /// service requirements <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/DeviceNotSupported/*'/>
        /// </summary>
        DeviceNotSupported = 302,
        /// <summary>
        /// Reading the version characteristic during initialization fr @amwill the device has failed <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ReadingVersionFailed/*'/>
        /// </summary>
        ReadingVersionFailed = 303,
        /// <summary>
        /// Enabling notification on the control point during initialization fr @amwill the device has failed <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/EnablingControlPointFailed/*'/>
        /// </summary>
        EnablingControlPointFailed = 304,
        /// <summary>
        /// Writing a command for @aminit-packet/b/uploading or otherwise controlling the DFU process failed <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/WritingCharacteristicFailed/*'/>
        /// </summary>
        WritingCharacteristicFailed = 305,
        /// <summary>
        /// Notifications enabled, but no response code received <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ReceivingNotificatinoFailed/*'/>
        /// </summary>
        ReceivingNotificatinoFailed = 306,
        /// <summary>
        /// Unexpected data received as notification of control point <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/UnsupportedResponse/*'/>
        /// </summary>
        UnsupportedResponse = 307,
        /// <summary>
        /// The device did report an error, but the content of the error code is unsupported by this version of this
        /// library. Report a bug so this error can added to the library </br>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/BytesLost/*'/>
        /// </summary>
        BytesLost = 308,
        /// <summary>
        /// The manifest file read from the zip file is null <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ZipNoManifest/*'/>
        /// </summary>
        ZipNoManifest = 401,
        /// <summary>
        /// One or more values specified in the manifest file are wrong (unsupported or missing values) <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ZipInvalidManifest/*'/>
        /// </summary>
        ZipInvalidManifest = 402,
        /// <summary>
        /// One or more of the file specified in the manifest file are missing or unreadable <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ZipFileNotFound/*'/>
        /// </summary>
        ZipFileNotFound = 403,
        /// <summary>
        /// The requested DFU type is not present in the zip file <br/>
        /// /// <include file="published_doc/dfu-doc.xml" path='docs/members[@name="Error"]/ZipTypeNotFound/*'/>
        /// </summary>
        ZipTypeNotFound = 404,
      
        /// <summary>
        /// Timeout and JumpToBootLoader have explicit values like every other member, so adding a
        /// member never shifts existing codes.
        /// </summary>
        Timeout = 501,
        JumpToBootLoader = 502,
    }
}
