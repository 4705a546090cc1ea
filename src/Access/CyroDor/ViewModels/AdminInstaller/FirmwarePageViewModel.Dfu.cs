using System;
using System.IO;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    public partial class FirmwarePageViewModel
    {
        /// <summary>
        /// Downloads the firmware's package (LocalStoreManager.MigrateCloudContent) for the
        /// reader: the stored file, or null when there is nothing to download or it failed.
        /// </summary>
        public async Task<MediaFile> DownloadFile(Reader reader, Models.Firmware firmware)
        {
            try
            {
                var path = await LocalStoreManager.MigrateCloudContent(firmware);
                if (string.IsNullOrEmpty(path))
                {
                    return null;
                }
                LogInfo($"DownloadFile {firmware.Name} {firmware.VersionNumber} for {reader?.Name}: {path}");
#pragma warning disable 612
                return new MediaFile { Path = path, Local = true, CRC32 = MediaFile.NONE_CRC32_INFO };
#pragma warning restore 612
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, "DownloadFile()", ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the versions of the reader on the device (IReaderService.readPelririoInfo over a
        /// direct connection that waits for the reply): the reader with its firmware when it
        /// answered.
        /// </summary>
        public async Task<PelririoTransportContext<Reader>> GetFwOnDeviceWav()
        {
            var sensor = Sensor;
            var request = new LfRequestContext(sensor);
            request.connectedDevice = sensor.uuid;
            request.isLeashingService = false;
            request.waitForResponse = true;
            request.requestDelay = await global::Platform.AuthEngineRegistry.get<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Scanning>().getDelay();
            request.guidDevice = global::Platform.AuthEngineRegistry.get<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().parseUuid(sensor.uuid);
            request.enableDESFire = global::Platform.ManagerRegistry.BleDesFire.canAuthV2(sensor);
            var result = await global::Access.Sdk.ServiceLocator.get<global::Access.Sdk.IReaderService>().readPelririoInfo(sensor, request);
            var isSuccess = result != null && result.isSuccess;
            return new PelririoTransportContext<Reader>(isSuccess, isSuccess ? sensor : null);
        }
    }

    public static class FirmwareDownloadExtensions
    {
        /// <summary>
        /// The download gave a file that stands on the device.
        /// </summary>
        public static bool IsSuccess(this MediaFile file)
        {
            return file != null && File.Exists(file.getFile());
        }
    }
}
