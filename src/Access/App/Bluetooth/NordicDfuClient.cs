/*
 * Drives a Bluetooth LE firmware-update service on one device. The constructor stores the device
 * and service and parses four GUIDs from the string table. discoverCharacteristic then finds the
 * control point, packet and version characteristics and subscribes to control point updates, which
 * the base handler forwards to registered listeners. After discovery, control point writes go with
 * response and packet writes go without response, both through the base retry helper;
 * writeValueNoResponseAsync writes the control point once. cleanUp drops every reference, so
 * discovery must run again before the next write.
 */
using System;
using System.Threading.Tasks;
using App.Ble;
using App.Devices;
using Resources;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions;

namespace App.Bluetooth {
    public class NordicDfuClient : DfuClientBase {
        //DFU SERVICE
        public const  string DfuServiceUuid      = "00001530-1212-EFDE-1523-785FEABCD123";
        public const  string ControlPointUuid    = "00001531-1212-EFDE-1523-785FEABCD123";
        public const  string PacketUuid          = "00001532-1212-EFDE-1523-785FEABCD123";
        public const  string VersionUuid         = "00001534-1212-EFDE-1523-785FEABCD123";
        private       IService DFUService        = null;
        private       ICharacteristic DFUControlPointCharacteristic = null;
        private       ICharacteristic DFUPacketCharacteristic       = null;
        private       ICharacteristic DFUVersionCharacteristic      = null;


        /// <summary>
        /// These GUIDs come from the string table in the constructor, and discoverCharacteristic
        /// looks up these values rather than the string constants above.
        /// </summary>
        private readonly Guid DFU_SERVICE_UUID;
        private readonly Guid DFU_CONTROL_POINT;
        private readonly Guid DFU_PACKET;
        private readonly Guid DFU_VERSION_CHARACTER;


        public IService GetService() {
            return DFUService;
        }

        public void SetService(IService value) {
            DFUService = value;
        }

        public ICharacteristic GetControlPoint() {
            return DFUControlPointCharacteristic;
        }

        public void SetControlPoint(ICharacteristic value) {
            DFUControlPointCharacteristic = value;
        }

        public ICharacteristic GetPacket() {
            return DFUPacketCharacteristic;
        }

        public void SetPacket(ICharacteristic value) {
            DFUPacketCharacteristic = value;
        }

        public ICharacteristic GetVersion() {
            return DFUVersionCharacteristic;
        }

        public void SetVersion(ICharacteristic value) {
            DFUVersionCharacteristic = value;
        }

        public Guid GetServiceGuid() {
            return DFU_SERVICE_UUID;
        }

        public Guid GetControlPointGuid() {
            return DFU_CONTROL_POINT;
        }

        public Guid GetPacketGuid() {
            return DFU_PACKET;
        }

        public Guid GetVersionGuid() {
            return DFU_VERSION_CHARACTER;
        }

        public NordicDfuClient(IDevice device, IService service) {
            SetService(service);
            this.device           = device;
            // Guid.Parse throws FormatException if a string-table entry is not a valid GUID, so
            // construction fails before any Bluetooth call.
            DFU_SERVICE_UUID      = Guid.Parse(Resources.StringTable.GetString202());
            DFU_CONTROL_POINT     = Guid.Parse(Resources.StringTable.GetString203());
            DFU_PACKET            = Guid.Parse(Resources.StringTable.GetString204());
            DFU_VERSION_CHARACTER = Guid.Parse(Resources.StringTable.GetString205());
        }



        //WRITING PART

        /**
         * Write the control characteristic
         *
         * @param data to write in the control point
         * @return success
         */
        public override async Task<bool> WriteControlPointCharacteristicAsync(byte[] data) {
            // The helper returns false when the characteristic is null, as it is before discovery
            // or after cleanUp. It makes up to 10 attempts with a 1000 ms timeout each and waits
            // 50 ms between them.
            return await WriteWithRetryAsync(GetControlPoint(), data, CharacteristicWriteType.WithResponse);
        }

        /**
         * Write the packet characteristic
         *
         * @param data to write in the packet point
         * @return success
         */
        public override async Task<bool> WritePacketCharacteristicWithouResponeAsync(byte[] data) {
            return await WriteWithRetryAsync(GetPacket(), data, CharacteristicWriteType.WithoutResponse);
        }

        /**
         * Write the control characteristic once without response
         *
         * @param data to write in the control point
         * @return result of the write
         */
        public override async Task<WriteResult> writeValueNoResponseAsync(byte[] data) {
            // This changes the shared control point characteristic, which stays WithoutResponse
            // until WriteControlPointCharacteristicAsync sets WithResponse again.
            GetControlPoint().WriteType = CharacteristicWriteType.WithoutResponse;
            // Unlike the retry helper, this makes one attempt, with no timeout token and no
            // connection check.
            if (await GetControlPoint().WriteAsync(data)) return WriteResult.Success;

            return WriteResult.Failed;
        }


        //READING PART

        /**
         * Read the version of the dfu
         *
         * @return bytes of version
         */
        public async Task<byte[]> ReadVersionCharacteristicAsync() {
            return await GetVersion().ReadAsync();
        }

        //SERVICE
        /// <summary>
        ///     Setup all services and characteristics used
        /// </summary>
        /// <returns></returns>
        public override async Task<bool> discoverCharacteristic() {
            // The service passed to the constructor must be non-null here; each missing
            // characteristic comes back as null and is checked below.
            SetControlPoint(await GetService().GetCharacteristicAsync(GetControlPointGuid()));
            SetPacket(await GetService().GetCharacteristicAsync(GetPacketGuid()));
            SetVersion(await GetService().GetCharacteristicAsync(GetVersionGuid()));

            if (GetControlPoint() != null) {
                // Stopping updates and removing the handler before adding it keeps exactly one
                // subscription if discovery runs twice; otherwise every notification would reach
                // listeners once per call.
                await GetControlPoint().StopUpdatesAsync();
                GetControlPoint().ValueUpdated -= onCharacteristicDataChanged;
                GetControlPoint().ValueUpdated += onCharacteristicDataChanged;
                await App.Ble.TaskExtensions.VoidToInt(GetControlPoint().StartUpdatesAsync());
            }

      
            //check if we have all services and characteristics
            if (GetPacket() == null || GetVersion() == null ||
                GetControlPoint() == null) {
                // The check runs after the subscription, so a missing packet or version
                // characteristic throws while the control point handler stays attached until
                // cleanUp.
                ArchiveException exception = new ArchiveException();
                exception.Detail = Resources.StringTable.GetString279();
                throw exception;
            }

            return true;
        }

        //LISTENER

        /**
         * Clean up the service
         */
        public override void cleanUp() {
            // The handler must be removed before the reference is cleared, because afterwards it
            // can no longer be reached. Device-side updates are not stopped here.
            if (GetControlPoint() != null) GetControlPoint().ValueUpdated -= onCharacteristicDataChanged;
            SetControlPoint(null);
            SetVersion(null);
            SetPacket(null);
            SetService(null);
        }
    }
}
