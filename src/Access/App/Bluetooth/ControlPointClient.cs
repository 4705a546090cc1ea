/*
 * Wraps one BLE service and one characteristic for firmware-update traffic. discoverCharacteristic
 * must run first, because every write goes through the characteristic it stores and subscribes to.
 * Incoming notifications reach the onCharacteristicDataChanged handler. cleanUp detaches that
 * handler and drops both references. The two override writes go through WriteWithRetryAsync, with
 * or without response, while writeValueNoResponseAsync makes a single attempt.
 */
using App.Ble;
using App.Devices;
using Resources;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using System;
using System.Threading.Tasks;

namespace App.Bluetooth
{
    public class ControlPointClient : DfuClientBase
    {
        public const string ControlPointUuidText = "7a420001-3285-3812-84f2-4524897cdcba";
        public const string PacketUuidText = "7a420003-3285-3812-84f2-4524897cdcba";
        private ICharacteristic controlPointCharacteristic;
        private IService service;
        private readonly Guid controlPointGuid;
        private readonly Guid dataGuid;

        public ControlPointClient(IDevice device, IService service)
        {
            this.device = device;
            SetService(service);
            // Both GUIDs are read from the string table at construction, so a malformed entry
            // makes Guid.Parse throw here rather than during discovery.
            controlPointGuid = Guid.Parse(StringTable.GetString200());
            dataGuid = Guid.Parse(StringTable.GetString201());
        }

        public IService GetService()
        {
            return service;
        }
        public void SetService(IService value)
        {
            service = value;
        }
        public ICharacteristic GetCharacteristic()
        {
            return controlPointCharacteristic;
        }
        public void SetCharacteristic(ICharacteristic value)
        {
            controlPointCharacteristic = value;
        }
        public Guid GetControlPointUuid()
        {
            return controlPointGuid;
        }
        public Guid GetPacketUuid()
        {
            return dataGuid;
        }
        public override void cleanUp()
        {
            // The handler is removed before the reference is cleared so the old characteristic
            // stops calling back into this client; a second call finds null and only resets the
            // fields.
            if (GetCharacteristic() != null)
            {
                GetCharacteristic().ValueUpdated -= onCharacteristicDataChanged;
            }
            SetCharacteristic(null);
            SetService(null);
        }
        public override async Task<bool> WriteControlPointCharacteristicAsync(byte[] data)
        {
            return await WriteWithRetryAsync(GetCharacteristic(), data, CharacteristicWriteType.WithResponse);
        }

        public override async Task<bool> WritePacketCharacteristicWithouResponeAsync(byte[] data)
        {
            return await WriteWithRetryAsync(GetCharacteristic(), data, CharacteristicWriteType.WithoutResponse);
        }

        public override async Task<bool> discoverCharacteristic()
        {
            // The characteristic is looked up under GetPacketUuid and stored in the same field
            // that all writes and cleanUp use.
            SetCharacteristic(await GetService().GetCharacteristicAsync(GetPacketUuid()));
            if (GetCharacteristic() != null)
            {
                // Stopping updates and removing the handler before adding it again leaves exactly
                // one subscription if discovery is repeated.
                await GetCharacteristic().StopUpdatesAsync();
                GetCharacteristic().ValueUpdated -= onCharacteristicDataChanged;
                GetCharacteristic().ValueUpdated += onCharacteristicDataChanged;
                _ = await App.Ble.TaskExtensions.VoidToInt(GetCharacteristic().StartUpdatesAsync());
            }
            // A missing characteristic throws ArchiveException instead of returning false, so a
            // caller that gets a result always gets true.
            return GetCharacteristic() != null ? true : throw new ArchiveException { Detail = StringTable.GetString278() };
        }

        public override async Task<WriteResult> writeValueNoResponseAsync(byte[] data)
        {
            // Setting WriteType changes the shared characteristic, so later writes that don't
            // choose a type also go without response.
            GetCharacteristic().WriteType = CharacteristicWriteType.WithoutResponse;
            // One attempt with no retry; a false result maps to Failed, and exceptions from
            // WriteAsync propagate to the caller.
            if (await GetCharacteristic().WriteAsync(data))
            {
                return WriteResult.Success;
            }
            return WriteResult.Failed;
        }
    }
}
