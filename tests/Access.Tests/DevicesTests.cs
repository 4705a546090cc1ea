using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using App.Ble;
using App.Card;
using App.Devices;
using Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor;
using FirmwareVersion = Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.FirmwareVersion;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Firmware;
using ICSharpCode.SharpZipLib.Zip;
using Plugin.BLE;
using Plugin.BLE.Abstractions.EventArgs;
using Xunit;

namespace Access.Tests
{
    public class ChecksumTests
    {
        private static readonly byte[] CheckInput = Encoding.ASCII.GetBytes("123456789");

        [Fact]
        public void Crc32GivesTheStandardCheckValueAndAddsUpAcrossUpdates()
        {
            var whole = new Crc32();
            whole.Update(CheckInput);
            Assert.Equal(0xCBF43926u, whole.Checksum);

            // The DFU upload feeds the checksum block by block; the sum must match one pass.
            var pieces = new Crc32();
            pieces.Update(CheckInput, 0, 4);
            pieces.Update(CheckInput, 4, 5);
            Assert.Equal(whole.Checksum, pieces.Checksum);

            pieces.Reset();
            Assert.Equal(0u, pieces.Checksum);
        }

        [Fact]
        public void Crc16CcittGivesTheFalseVariantCheckValue()
        {
            Assert.Equal((ushort)0x29B1, ByteHelpers.Crc16Ccitt(CheckInput));
            Assert.Equal((ushort)0xFFFF, ByteHelpers.Crc16Ccitt(new byte[0]));
        }
    }

    public class TlvTests
    {
        [Fact]
        public void ParsesShortAndLongFormItemsAndStopsAtAZeroLength()
        {
            byte[] data =
            {
                0x01, 0x02, 0xAA, 0xBB,             // tag 1, two bytes
                0x02, 0x81, 0x03, 0x01, 0x02, 0x03, // tag 2, long form: one length byte of 3
                0x03, 0x00,                         // zero length ends the list
                0x04, 0x01, 0xFF
            };

            var items = TlvItem.ParseTlv(data).ToList();

            Assert.Equal(2, items.Count);
            Assert.Equal(1, items[0].Tag());
            Assert.Equal(new byte[] { 0xAA, 0xBB }, items[0].ValueCopy());
            Assert.Equal(2, items[1].Tag());
            Assert.Equal(3, items[1].Length());
            Assert.Equal(new byte[] { 1, 2, 3 }, items[1].ValueCopy());
        }

        [Fact]
        public void RejectsEmptyInputAndLengthsThatRunPastTheData()
        {
            Assert.Throws<ArgumentException>(() => TlvItem.ParseTlv(new byte[0]));
            Assert.Throws<ArgumentException>(() => TlvItem.ParseTlv(new byte[] { 0x01, 0x05, 0xAA }));
            Assert.Throws<ArgumentException>(() => TlvItem.ParseTlv(new byte[] { 0x01 }));
            // Five length bytes would not fit an int.
            Assert.Throws<ArgumentException>(() => TlvItem.ParseTlv(new byte[] { 0x01, 0x85, 0, 0, 0, 0, 1, 0xAA }));
        }
    }

    public class ControlPacketTests
    {
        [Fact]
        public void InitPacketIsLittleEndianWithTheCrcLast()
        {
            var packet = new InitPacket(0x1234, 0x0001, 0x0A0B0C0D, new List<ushort> { 0x0088 });

            byte[] bytes = packet.GetBytes(0xBEEF);

            Assert.Equal(new byte[]
            {
                0x34, 0x12, 0x01, 0x00, 0x0D, 0x0C, 0x0B, 0x0A, 0x01, 0x00, 0x88, 0x00, 0xEF, 0xBE
            }, bytes);
        }

        [Fact]
        public void WildcardInitPacketAcceptsAnySoftDevice()
        {
            byte[] bytes = new InitPacket().GetBytes(0);

            Assert.Equal(14, bytes.Length);
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, bytes.Take(4).ToArray());
            Assert.Equal(new byte[] { 0x01, 0x00, 0xFE, 0xFF }, bytes.Skip(8).Take(4).ToArray());
        }
    }

    public class ApduFramingTests
    {
        private class RecordingBleService : IBleService
        {
            public readonly List<byte[]> Writes = new List<byte[]>();
            public WriteResult Result = WriteResult.Success;

            public Task startBleService() => Task.CompletedTask;
            public Task stopBleService() => Task.CompletedTask;
            public void SubscribeConnectionStatus(ConnectionStatusHandler value) { }
            public void UnsubscribeConnectionStatus(ConnectionStatusHandler value) { }
            public void SubscribeDataReceived(DataReceivedHandler value) { }
            public void UnsubscribeDataReceived(DataReceivedHandler value) { }

            public Task<WriteResult> writeValueNoResponseAsync(byte[] data, int timeouts = 1000)
            {
                Writes.Add(data);
                return Task.FromResult(Result);
            }
        }

        [Fact]
        public async Task SplitsAnApduIntoNumberedFramesWithAMoreToComeBit()
        {
            var service = new RecordingBleService();
            var channel = new App.Devices.BleApduChannel(service, 19);
            byte[] apdu = Enumerable.Range(0, 45).Select(i => (byte)i).ToArray();

            await channel.sendResponseApdu(apdu);

            Assert.Equal(new byte[] { 0x20, 0x21, 0x02 }, service.Writes.Select(w => w[0]).ToArray());
            Assert.Equal(new[] { 20, 20, 8 }, service.Writes.Select(w => w.Length).ToArray());
            Assert.Equal(apdu, service.Writes.SelectMany(w => w.Skip(1)).ToArray());
        }

        [Fact]
        public async Task AFailedWriteEndsTheSend()
        {
            var service = new RecordingBleService { Result = WriteResult.Failed };
            var channel = new App.Devices.BleApduChannel(service, 19);

            await Assert.ThrowsAsync<Exception>(() => channel.sendResponseApdu(new byte[40]));
            Assert.Single(service.Writes);
        }
    }

    public class BleServiceTests
    {
        private class FailingOnceService : BleServiceBase
        {
            public int Starts;

            protected override Task StartCoreAsync()
            {
                Starts++;
                if (Starts == 1)
                {
                    throw new InvalidOperationException("out of range");
                }
                return Task.CompletedTask;
            }

            protected override Task StopCoreAsync() => Task.CompletedTask;
            public override void SubscribeConnectionStatus(ConnectionStatusHandler value) { }
            public override void UnsubscribeConnectionStatus(ConnectionStatusHandler value) { }
            public override void SubscribeDataReceived(DataReceivedHandler value) { }
            public override void UnsubscribeDataReceived(DataReceivedHandler value) { }
            public override Task<WriteResult> writeValueNoResponseAsync(byte[] data, int timeouts = 1000) => Task.FromResult(WriteResult.Success);
        }

        [Fact]
        public async Task AStartThatFailedIsTriedAgainOnTheNextStart()
        {
            var service = new FailingOnceService();

            await Assert.ThrowsAsync<InvalidOperationException>(() => service.startBleService());
            await service.startBleService();

            Assert.Equal(2, service.Starts);
        }
    }

    public class WifiProfileTests
    {
        private static byte[] Entry(string ssid, byte channel, byte authMode)
        {
            byte[] entry = new byte[35];
            Encoding.UTF8.GetBytes(ssid).CopyTo(entry, 0);
            entry[33] = channel;
            entry[34] = authMode;
            return entry;
        }

        [Fact]
        public void ReadsEachThirtyFiveByteRecord()
        {
            byte[] data = Entry("home", 6, 0).Concat(Entry("office", 0xFF, 2)).ToArray();

            var entries = WifiProfileEntry.parseList(data);

            Assert.Equal(2, entries.Count);
            Assert.Equal("home", entries[0].GetSsid().TrimEnd('\0'));
            Assert.Equal(6, entries[0].GetChannel());
            // The device counts auth modes from 0, one below WifiAuthenMode.
            Assert.Equal(Cyrodor.ZalleRix.CardSimLib.Proto.Wifi.WifiAuthenMode.WifiAuthModeOpen, entries[0].GetAuthMode());
            Assert.Equal(255, entries[1].GetChannel());
        }

        [Fact]
        public void APartialRecordDropsTheWholeList()
        {
            Assert.Empty(WifiProfileEntry.parseList(Entry("home", 6, 0).Concat(new byte[10]).ToArray()));
            Assert.Empty(WifiProfileEntry.parseList(new byte[34]));
            Assert.Empty(WifiProfileEntry.parseList(null));
        }
    }

    public class FirmwarePackageTests
    {
        private static FirmwareVersion Version(uint major, uint minor, uint build)
        {
            return new FirmwareVersion { Major = major, Minor = minor, buildNumber = build };
        }

        private static SensorVersion.Version Reported(uint major, uint minor, uint build)
        {
            return new SensorVersion.Version { Major = major, Minor = minor, buildNumber = build };
        }

        private static FirmwareFile Package()
        {
            var file = new FirmwareFile
            {
                firmwareVersion = Version(2, 0, 0),
                masterPackage = new FirmwarePackage { firmwareVersion = Version(2, 1, 5), binFile = new byte[] { 1, 2, 3 } },
                wifiPackage = new FirmwarePackage { firmwareVersion = Version(1, 4, 0) },
                sensorData = new SensorData()
            };
            file.peripheralPackages.Add(new FirmwarePackage { peripheralId = 7, firmwareVersion = Version(3, 0, 1) });
            file.peripheralPackages.Add(new FirmwarePackage { peripheralId = 8, firmwareVersion = Version(3, 0, 1) });
            return file;
        }

        [Fact]
        public void OnlyPartsWhoseReportedVersionDiffersAreKept()
        {
            var sensor = new SensorVersion
            {
                Master = new SensorVersion.ChipVersion { appVersion = Reported(2, 1, 4) },
                Wifi = new SensorVersion.ChipVersion { appVersion = Reported(1, 4, 0) }
            };
            sensor.Peripherals.Add(new SensorVersion.ChipVersion { peripheralId = 7, appVersion = Reported(3, 0, 1) });
            sensor.Peripherals.Add(new SensorVersion.ChipVersion { peripheralId = 8, bootloaderVersion = Reported(1, 0, 0) });

            var update = FirmwarePackageReader.getSensorUpdateFirmwareFile(Package(), sensor);

            Assert.NotNull(update.masterPackage);
            Assert.Null(update.wifiPackage);
            // Peripheral 7 is up to date; 8 reports only a bootloader, so it is sent.
            Assert.Equal(new uint[] { 8 }, update.peripheralPackages.Select(p => p.peripheralId).ToArray());
            Assert.NotNull(update.sensorData);
        }

        [Fact]
        public void AnEmptyReportTakesTheWholePackageAndNoReportNothing()
        {
            var package = Package();

            Assert.Same(package, FirmwarePackageReader.getSensorUpdateFirmwareFile(package, new SensorVersion()));

            var none = FirmwarePackageReader.getSensorUpdateFirmwareFile(package, null);
            Assert.Null(none.masterPackage);
            Assert.Empty(none.peripheralPackages);
        }

        [Fact]
        public void AFirmwareFileSurvivesTheProtobufRoundTrip()
        {
            var stream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(stream, Package());
            stream.Position = 0;

            var back = ProtoBuf.Serializer.Deserialize<FirmwareFile>(stream);

            Assert.Equal(new byte[] { 1, 2, 3 }, back.masterPackage.binFile);
            Assert.Equal(5u, back.masterPackage.firmwareVersion.buildNumber);
            Assert.Equal(new uint[] { 7, 8 }, back.peripheralPackages.Select(p => p.peripheralId).ToArray());
            Assert.False(back.wifiPackage.ShouldSerializebinFile());
        }

        [Fact]
        public void UnknownFieldsOfAReaderMessageAreWrittenBackUnchanged()
        {
            // A newer reader may send fields this app does not know; they must pass through.
            var newer = new MemoryStream();
            ProtoBuf.Serializer.Serialize(newer, new SensorTemperature { sensorPower = new SensorTemperature.SensorPower { maxVoltage = 12 } });
            newer.Write(new byte[] { 0x78, 0x2A }, 0, 2); // field 15, varint 42
            newer.Position = 0;

            var read = ProtoBuf.Serializer.Deserialize<SensorTemperature>(newer);
            var again = new MemoryStream();
            ProtoBuf.Serializer.Serialize(again, read);

            Assert.Equal(12u, read.sensorPower.maxVoltage);
            Assert.Equal(newer.ToArray(), again.ToArray());
        }
    }

    public class FirmwareArchiveTests
    {
        private static ZipFile Zip(params (string name, byte[] data)[] entries)
        {
            var buffer = new MemoryStream();
            using (var zip = new ZipOutputStream(buffer) { IsStreamOwner = false })
            {
                foreach (var entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry.name));
                    zip.Write(entry.data, 0, entry.data.Length);
                    zip.CloseEntry();
                }
            }
            buffer.Position = 0;
            return new ZipFile(buffer);
        }

        [Fact]
        public void EntriesAreFoundByExactNameAndAMissingOneHasSizeZero()
        {
            var zip = Zip(("app.bin", new byte[] { 1, 2, 3, 4 }), ("app.dat", new byte[] { 9 }));

            Assert.True(FirmwarePackageReader.isContainFile(zip, "app.bin"));
            Assert.False(FirmwarePackageReader.isContainFile(zip, "APP.BIN"));
            Assert.Equal(4L, FirmwarePackageReader.getFileSize(zip, "app.bin"));
            Assert.Equal(0L, FirmwarePackageReader.getFileSize(zip, "other.bin"));
        }

        [Fact]
        public void APartVersionGivesBackEachValueItWasBuiltWith()
        {
            var version = new App.Devices.FirmwareVersion(1, 2, 3, 4);

            Assert.Equal(1, version.GetSoftDevice());
            Assert.Equal(2, version.GetBootloader());
            Assert.Equal(3, version.GetApplication());
            Assert.Equal(4, version.GetStmApplication());
        }

        [Fact]
        public void AnArchiveWithoutItsManifestIsRejected()
        {
            var zip = Zip(("app.bin", new byte[] { 1, 2, 3, 4 }));

            var error = Assert.Throws<ParseException>(() => new FirmwareArchive(zip));

            Assert.Equal(TransferStatus.TransferPaused, error.Code);
        }
    }

    public class DfuUploadTests
    {
        // Answers like a DFU target: a create drops the object not yet executed, the checksum
        // covers everything received, and the first execute is refused if asked.
        private class DfuTarget : DfuClientBase
        {
            public App.Card.BleApduChannel Channel;
            public readonly List<byte> Executed = new List<byte>();
            public readonly List<byte> Current = new List<byte>();
            public bool RefuseFirstExecute;

            public override Task<bool> WriteControlPointCharacteristicAsync(byte[] data)
            {
                byte status = 1;
                byte[] payload = new byte[0];
                if (data[0] == 0x01)
                {
                    Current.Clear();
                }
                else if (data[0] == 0x03)
                {
                    byte[] all = Executed.Concat(Current).ToArray();
                    var crc = new Crc32();
                    crc.Update(all);
                    payload = BitConverter.GetBytes(all.Length).Concat(BitConverter.GetBytes(crc.Checksum)).ToArray();
                }
                else if (data[0] == 0x04 && RefuseFirstExecute)
                {
                    RefuseFirstExecute = false;
                    status = 0x0A;
                }
                else if (data[0] == 0x04)
                {
                    Executed.AddRange(Current);
                    Current.Clear();
                }
                byte[] reply = new byte[] { 0x60, data[0], status }.Concat(payload).ToArray();
                // Notifications arrive on their own, not inside the write.
                Task.Run(() => Channel.onBleDataReceived(reply));
                return Task.FromResult(true);
            }

            public override Task<bool> WritePacketCharacteristicWithouResponeAsync(byte[] data)
            {
                Current.AddRange(data);
                return Task.FromResult(true);
            }

            public override Task<WriteResult> writeValueNoResponseAsync(byte[] data) => Task.FromResult(WriteResult.Success);
            public override void cleanUp() { }
            public override Task<bool> discoverCharacteristic() => Task.FromResult(true);
        }

        private static App.Card.BleApduChannel ChannelTo(DfuTarget target)
        {
            var bootloader = new BootloaderConnection(Guid.NewGuid()) { PacketSize = 20 };
            typeof(BootloaderConnection).GetField("dfuClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(bootloader, target);
            return target.Channel = new App.Card.BleApduChannel(bootloader, null);
        }

        [Fact]
        public async Task ABlockWhoseExecuteFailedIsSentAgainWithTheChecksumItStartedFrom()
        {
            var target = new DfuTarget { RefuseFirstExecute = true };
            var channel = ChannelTo(target);
            byte[] block = Enumerable.Range(0, 50).Select(i => (byte)i).ToArray();
            var send = typeof(App.Card.BleApduChannel).GetMethod("sendBlockWithRetry", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            var crc = await (Task<Crc32>)send.Invoke(channel, new object[] { block, 0, new Crc32() });

            var expected = new Crc32();
            expected.Update(block);
            Assert.Equal(expected.Checksum, crc.Checksum);
        }

        [Fact]
        public async Task ResumingSendsOnlyTheBytesPastWhatTheDeviceHolds()
        {
            var target = new DfuTarget();
            var channel = ChannelTo(target);
            byte[] data = Enumerable.Range(0, 50).Select(i => (byte)i).ToArray();
            target.Current.AddRange(data.Take(20));
            var held = new Crc32();
            held.Update(data, 0, 20);
            var status = new Firmware.BleResponse(BitConverter.GetBytes(20).Concat(BitConverter.GetBytes(held.Checksum)).ToArray());
            var resume = typeof(App.Card.BleApduChannel).GetMethod("validateProfileAndCard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            Assert.True(await (Task<bool>)resume.Invoke(channel, new object[] { status, data }));
            Assert.Equal(data, target.Executed);
        }
    }

    public class SimulatedReaderTests
    {
        [Fact]
        public async Task TheBootloaderLinkSizesPacketsFromTheGrantedMtuAndReportsItsDisconnect()
        {
            Guid readerId = Guid.NewGuid();
            var statuses = new List<(Guid id, bool connected, DeviceConnectionState state)>();
            var bootloader = new BootloaderConnection(readerId);
            bootloader.SubscribeConnectionStatus((id, connected, error, status) => statuses.Add((id, connected, status.State)));

            await bootloader.startBleService();

            // The simulated reader grants an MTU of 247; five bytes of it are kept back.
            Assert.Equal(242, bootloader.PacketSize);
            Assert.Contains(CrossBluetoothLE.Current.Adapter.ConnectedDevices, d => d.Id == readerId);

            await bootloader.stopBleService();

            Assert.Equal(new[] { (readerId, false, DeviceConnectionState.Disconnected) }, statuses);
            Assert.DoesNotContain(CrossBluetoothLE.Current.Adapter.ConnectedDevices, d => d.Id == readerId);
        }

        [Fact]
        public async Task ALostLinkIsReportedOnlyForItsOwnReader()
        {
            Guid readerId = Guid.NewGuid();
            Guid otherId = Guid.NewGuid();
            var states = new List<DeviceConnectionState>();
            var bootloader = new BootloaderConnection(readerId);
            bootloader.SubscribeConnectionStatus((id, connected, error, status) => states.Add(status.State));
            await bootloader.startBleService();
            var adapter = (Plugin.BLE.Simulation.SimulatedAdapter)CrossBluetoothLE.Current.Adapter;
            var other = await adapter.ConnectToKnownDeviceAsync(otherId);

            adapter.LoseConnection(other, "out of range");
            adapter.LoseConnection(adapter.ConnectedDevices.First(d => d.Id == readerId), "out of range");

            Assert.Equal(new[] { DeviceConnectionState.Lost }, states);
        }

        [Fact]
        public async Task AReaderConnectionConnectsToItsKnownDeviceAndReconnectsWhenAlreadyConnected()
        {
            // The connection stays subscribed to the shared adapter and logs each disconnect.
            Cyteno.Core.Services.Log.SetIgnoreLog(true);
            var adapter = (Plugin.BLE.Simulation.SimulatedAdapter)CrossBluetoothLE.Current.Adapter;
            var reader = adapter.AddPeripheral(Guid.NewGuid());
            var connection = new BlePelririo.PelririoBleConnection { Device = new AccessControl.PluginDevice(reader) };
            var bleParams = new com.cyrodor.Access.Models.BLE.BLEParams(Guid.NewGuid().ToString(), Guid.NewGuid().ToString(),
                Guid.NewGuid().ToString(), Guid.NewGuid().ToString(), Guid.NewGuid().ToString());

            await connection.ConnectToKnownDeviceAsync(bleParams);
            Assert.Contains(adapter.ConnectedDevices, d => d.Id == reader.Id);

            await connection.ConnectToKnownDeviceAsync(bleParams);
            Assert.Contains(adapter.ConnectedDevices, d => d.Id == reader.Id);
            Assert.NotNull(connection.ActiveCharacteristic);
        }
    }
}
