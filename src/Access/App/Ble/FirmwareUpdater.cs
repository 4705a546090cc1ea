/*
 * Pushes a firmware image to a device one record at a time. The zip overload copies the
 * chip-specific binary into memory and passes the bytes to the byte overload. That overload has
 * the record transfer split the data, then for each record writes it over the APDU transport and
 * waits for a reply. It hands the reply back to the record transfer and reports percentage
 * progress. The BLE service and characteristic GUIDs are static, so setting them affects every
 * instance.
 */
using ICSharpCode.SharpZipLib.Zip;
using Resources;
using System;
using System.IO;
using System.Threading.Tasks;

namespace App.Ble {
    public class FirmwareUpdater {
        public const int MaxPacketSize = 420;
        private ProgressChangedHandler progressHandler;
        private IApduTransport transport;
        private IRecordTransfer recordTransfer;

        /// <summary>
        /// Parsed once from StringTable when the type initializes; the setters below replace them
        /// process-wide.
        /// </summary>
        private static Guid serviceId = Guid.Parse(StringTable.GetString39());
        private static Guid characteristicId = Guid.Parse(StringTable.GetString40());

        public static Guid ServiceId {
            get {
                return serviceId;
            }
            set {
                serviceId = value;
            }
        }

        public static Guid CharacteristicId {
            get {
                return characteristicId;
            }
            set {
                characteristicId = value;
            }
        }

        public FirmwareUpdater(IApduTransport dataExchanger, IRecordTransfer ethosStream, ProgressChangedHandler progressEvent) {
            this.transport = dataExchanger;
            this.recordTransfer = ethosStream;
            this.progressHandler = progressEvent;
        }

        /// <summary>
        /// Returns false only when the package has no binary for its chip type; the whole binary is
        /// buffered in memory before sending starts.
        /// </summary>
        public async Task<bool> update(ZipFile zipfile, byte[] pin) {
            using (var stream = FirmwarePackage2.getBinFileStream(zipfile)) {
                if (stream == null) return false;
                using (var memoryStream = new MemoryStream()) {
                    stream.CopyTo(memoryStream);
                    return await this.update(memoryStream.ToArray(), pin);
                }

            }

        }

        public async Task<bool> update(byte[] data, byte[] pin) {
            int recordCount = 0;
            // The returned value is used as the record total for progress, held as a double so the
            // percentage division is not integer division.
            double totalRecords = this.recordTransfer.startFileTranfer(data, this.recordTransfer.getMaxRecordSize(), pin);
            while (this.recordTransfer.hasNext()) {
                byte[] record = this.recordTransfer.getNextWrite();
                await this.transport.sendResponseApdu(record);
                // Each record waits for its reply before the next is sent; with BleCardChannel as
                // transport, a timeout or disconnect throws here and aborts the update.
                byte[] notification = await this.transport.readCommandApdu(1000);
                this.recordTransfer.handleNotification(notification);
                int previousCount = recordCount;
                recordCount = previousCount + 1;
                // Example: after the 3rd of 8 records, 300 / 8.0 = 37.5, cast down to 37.
                int progress = (int) ((recordCount * 100) / totalRecords);
                this.progressHandler.Invoke(progress, record.Length);
            }

            // Reached once hasNext is false; failures surface as exceptions, not as false.
            return true;
        }
    }
}
