/*
 * Sends a firmware archive to a device over BLE, using one of two protocols chosen by the
 * archive's kind. Signed archives use a control-point protocol. Each command is written to the
 * control characteristic, and its reply is awaited through a shared TaskCompletionSource that
 * onBleDataReceived completes. Data goes out as packets without response and is checked against a
 * CRC32 and byte count reported by the device. Final archives are sent as APDU exchanges over
 * Transport, each framed with a five-byte header and retried until acknowledged. Stage and
 * progress are reported through the base class callbacks.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Devices;
using Firmware;
using Resources;
using Plugin.BLE.Abstractions.EventArgs;

namespace App.Card
{
	/// <summary>
	/// Shares one BootloaderConnection between the control-point commands below and the Transport
	/// APDU channel, so each notification and each connection change is passed to both.
	/// </summary>
	public class BleApduChannel : BleConnectionBase
	{
		/// <summary>
		/// Try limit for sendDataAndCheckResponse, sendWithRetry and sendBlockWithRetry.
		/// </summary>
		readonly int chunk_send_error_N = 5;
		/// <summary>
		/// Payload bytes per APDU in sendData; with the five-byte header each APDU is at most 25
		/// bytes.
		/// </summary>
		protected readonly int chunkSize = 20;

		private BootloaderConnection bleDataService;
		private FirmwareArchive dataStream;
		/// <summary>
		/// Holds the single pending control-point reply. Each command replaces it before writing,
		/// so a notification that arrives before the await is still captured and cannot be taken as
		/// the reply to an earlier command.
		/// </summary>
		private TaskCompletionSource<byte[]> taskCompletionSource;

		private TaskCompletionSource<bool> connectionStateTaskComplete;

		/// <summary>
		/// Null means no cancellation checks are made.
		/// </summary>
		private CancellationToken? cancelToken;

		protected App.Devices.BleApduChannel Transport;

		public BleApduChannel(BootloaderConnection bleDataService, FirmwareArchive dataStream)
		{
			this.bleDataService = bleDataService;
			this.dataStream = dataStream;
			this.Transport = new App.Devices.BleApduChannel(bleDataService, bleDataService.PacketSize);
		}

        public override async Task start(CancellationToken? cancelToken, int timeoutSeconds)
        {
            this.cancelToken = cancelToken;
            
            this.bleDataService.IsForceRefreshCache(true);

            this.Callback?.Invoke(ProgressStage.Authenticating);
            try 
            {
                // Only the success of the write is checked here; no reply is awaited.
                bool prepar = await prepareToSendData();
                if (prepar == false)
                    throw new Exception(StringTable.GetString227());

                // A kind other than Signed or Final sends nothing after the prepare command but
                // still reports Transmitted.
                if (dataStream.Kind == PartFlags.Signed)
                {
                    // The secondary content goes as one block at offset 0, after a size check
                    // against the device. The primary content is then uploaded from the position
                    // the device reports.
                    await sendReset();
                    await sendWithRetry(dataStream.SecondaryContent);
                    await sendReset();
                    await uploadData(dataStream.PrimaryContent);
                }
                else if (dataStream.Kind == PartFlags.Final)
                {
                    // The order is: length, then the secondary payload, then the primary data in
                    // chunks, then the closing 0x03 APDU and the 0x0E control write.
                    await sendDataLength(dataStream.PrimaryContent.Length);
					await sendPayload(dataStream.SecondaryContent);
					await sendData(dataStream.PrimaryContent);
					await readyForSendEventSub();
				}
			}
            catch (Exception e)
            {
                throw e;
            }
            this.Callback?.Invoke(ProgressStage.Transmitted);
		}

		/// <summary>
		/// Returns false only after chunk_send_error_N tries in which the send or read threw or
		/// checkResponse rejected the reply.
		/// </summary>
		public async Task<bool> sendDataAndCheckResponse(byte[] data, int timeout = 10)
		{
			int tryCount = 0;
			while (tryCount < chunk_send_error_N)
			{
				cancelToken?.ThrowIfCancellationRequested();

				try
				{
					await this.Transport.sendResponseApdu(data, timeout);

					// Inside the try, a cancellation here counts as a failed try; the check at the
					// top of the loop then throws it.
					cancelToken?.ThrowIfCancellationRequested();

					var response = await this.Transport.readCommandApdu(timeout);

					if (ApduHelper.checkResponse(response))
					{
						return true;
					}
					tryCount++;
				}
				catch (Exception)
				{
					tryCount++;
				}
			}
			return false;
		}

		private byte[] prepareApdu(byte dataType, byte[] data = null)
		{
            // Header layout: 0xFF, type, 0x00, then the payload length as two big-endian bytes.
            byte[] r = { 0xFF, 0x00, 0x00, 0x00, 0x00 };

			r[1] = dataType;
			r[2] = 0x00;

			if (data != null && data.Length > 0)
			{
				// Only the low 16 bits of the length are stored. For example, 300 bytes gives 0x01
				// 0x2C. Without data both length bytes stay 0.
				r[3] = (byte)(data.Length >> 8);
				r[4] = (byte)(data.Length & 0x00FF);

                r = r.Concat(data).ToArray();
			}

            return r;
		}

		private async Task sendDataLength(int dataLength)
		{
			// BitConverter writes the four bytes in the machine's byte order.
			byte[] data = this.prepareApdu(0x00, BitConverter.GetBytes(dataLength));
			bool callback = await this.sendDataAndCheckResponse(data);

			if (callback == false)
				throw new Exception(StringTable.GetString228());
		}

		private async Task sendPayload(byte[] payload)
		{
			byte[] data = this.prepareApdu(0x01, payload);
			bool callback = await this.sendDataAndCheckResponse(data);

			if (callback == false)
				throw new Exception(StringTable.GetString229());
		}

		private async Task sendData(byte[] data)
		{
			int sent = 0;
			int pos = 0;
			int leftDataLength = data.Length;
			// Splits the data into APDUs of at most chunkSize bytes. For example, 45 bytes go as
			// 20, 20 and 5. Empty data sends nothing and reports no progress.
			while (leftDataLength > 0)
			{
				int packageLength = leftDataLength > this.chunkSize ? this.chunkSize : leftDataLength;
				if (0 == packageLength)
				{
					if (0 == leftDataLength)
					{
						break;
					}
					else
					{
						throw new Exception(StringTable.GetString178());
					}
				}
				byte[] package = new byte[packageLength];
				Buffer.BlockCopy(data, pos, package, 0, packageLength);

				byte[] subpackage = this.prepareApdu(0x02, package);

				var ret = await this.sendDataAndCheckResponse(subpackage);
				if (ret == true)
				{
					leftDataLength -= packageLength;
					pos += packageLength;
				}
				else
				{
					throw new Exception(StringTable.GetString178());
				}

				sent += packageLength;
				// For the 45-byte example, progress is reported as 44, 88 and 100.
				int progress = sent * 100 / data.Length;
				this.Connection?.Invoke(progress, packageLength);
			}
		}

		private async Task readyForSendEventSub()
		{
			byte[] data = this.prepareApdu(0x03);

			var ret = await this.sendDataAndCheckResponse(data);
			if (ret == false)
			{
				throw new Exception(StringTable.GetString178());
			}

			// The completion source is replaced before the 0x0E write, but no reply is awaited
			// here.
			this.taskCompletionSource = new TaskCompletionSource<byte[]>();

			await this.bleDataService.WriteControlPointCharacteristicAsync(new byte[] { 0x0E }, 10);
		}

		private async Task uploadData(byte[] data)
		{
			long totalLength = data.Length;
			// RequestId is used as the block size and Status as the number of bytes the device
			// already holds, so the upload resumes from there.
			BleResponse status = await this.readStatus();
			int blockSize = status.RequestId;
			int offset = status.Status;
			Crc32 crc = new Crc32();
			// The CRC of the prefix the device already holds is needed so that each later block's
			// running checksum matches the device's.
			crc.Update(data, 0, offset);
			int leftDataLength = data.Length - status.Status;
			while (leftDataLength > 0)
			{
				cancelToken?.ThrowIfCancellationRequested();

				int packageLength = leftDataLength > blockSize ? blockSize : leftDataLength;
				byte[] package = new byte[packageLength];
				Array.Copy(data, offset, package, 0, packageLength);

				crc = await this.sendBlockWithRetry(package, offset, crc);

				leftDataLength -= packageLength;
				offset += packageLength;

				// Uses long arithmetic for the percentage. For example, 10000 bytes with a block
				// size of 4096 from offset 0 reports 40, 81 and 100.
				int progress = (int)((totalLength - leftDataLength) * 100L / totalLength);
				this.Connection?.Invoke(progress, packageLength);
			}
		}

		private async Task<Crc32> sendBlockWithRetry(byte[] data, int offset, Crc32 crc)
		{
			// A failed try adds 2 to i (once in the catch and once after it), so with a limit of 5
			// at most three tries run.
			int i = 0;
			while (i < chunk_send_error_N)
			{
				cancelToken?.ThrowIfCancellationRequested();

				try
				{
					// Each try announces the block size, writes the whole block again from the
					// same offset, and commits.
					await this.sendControlCode(data.Length);
					// Each try starts from a copy, so a failed try leaves the caller's CRC as it was.
					var blockCrc = await this.writeBlock(data, offset, new Crc32(crc.Checksum));
					await this.sendCommit();
					return blockCrc;
				}
				catch (Exception)
				{
					i++;
				}
				i++;
			}
			throw new Exception(StringTable.GetString230());
		}

		private async Task sendControlCode(int value)
		{
			await this.readForReceiveCardApdu(ControlOpcode.a, value);
		}

		private async Task readForReceiveCardApdu(ControlOpcode p, int r)
		{
			// Command layout: 0x01, the opcode, then r as four little-endian bytes.
			var command = new byte[] { 0x01, (byte)p }.Concat(this.toLittleEndianBytes(r)).ToArray();
			this.taskCompletionSource = new TaskCompletionSource<byte[]>();
			await this.bleDataService.WriteControlPointCharacteristicAsync(command, 10);
			await this.waitResponseFunc(ResponseOpcode.A);
		}

		private byte[] toLittleEndianBytes(int i)
		{
			// Builds the bytes little-endian. For example, 300 gives 2C 01 00 00.
			byte[] bytes = new byte[] { 0, 0, 0, (byte)(i >> 24 & 0xFF) };
			bytes[2] = (byte)(i >> 16 & 0xFF);
			bytes[1] = (byte)(i >> 8 & 0xFF);
			bytes[0] = (byte)(i & 0xFF);
			return bytes;
		}

		private async Task<BleResponse> readStatus()
		{
			return await this.requestInfo(ControlOpcode.a);
		}

		private async Task sendWithRetry(byte[] data)
		{
			BleResponse stateValue = await this.readDeviceInfo();
			// The device's RequestId is the largest block it accepts here.
			if (data.Length > stateValue.RequestId)
			{
				throw new Exception(StringTable.GetString231());
			}

			int i = 0;
			// As in sendBlockWithRetry, each failure adds 2, giving at most three tries.
			while (i < chunk_send_error_N)
			{
                try
                {
					// This check is inside the try, so a cancellation counts as a failed try and
					// ends in the generic exception below.
					cancelToken?.ThrowIfCancellationRequested();

					await this.sendIndex(data.Length);
					// The block starts at offset 0, so the CRC starts fresh.
					await this.writeBlock(data, 0, new Crc32());
					await this.sendCommit();
					return;
				}
				catch (Exception)
				{
					i++;
				}
				i++;
			}
			throw new Exception(StringTable.GetString229());
		}

		private async Task sendCommit()
		{
			this.taskCompletionSource = new TaskCompletionSource<byte[]>();
			await this.bleDataService.WriteControlPointCharacteristicAsync(new byte[] { 0x04 }, 10);
			await this.waitResponseFunc(ResponseOpcode.b);
		}

		private async Task<Crc32> writeBlock(byte[] data, int written, Crc32 crc)
		{
			// Changes the Crc32 that is passed in, and does so before any byte is sent.
			crc.Update(data, 0, data.Length);
			int dataLen = data.Length;
			int index = 0;
			while (dataLen > 0)
			{
				cancelToken?.ThrowIfCancellationRequested();

				// Slices the block to the connection's PacketSize and writes each slice without
				// response.
				int packageLen = dataLen > this.bleDataService.PacketSize ? this.bleDataService.PacketSize : dataLen;
				byte[] package = new byte[packageLen];
				Array.Copy(data, index, package, 0, packageLen);
				await this.bleDataService.WritePacketCharacteristicWithouResponeAsync(package);
				written += packageLen;
				index += packageLen;
				dataLen -= packageLen;
			}
			// The device must report both the running CRC and the total byte count. For example, a
			// 1808-byte block written at offset 4096 must come back with Status 5904.
			BleResponse stateValue = await this.readInfo();
			if (crc.Checksum != stateValue.Checksum)
			{
				throw new Exception(string.Format(StringTable.GetString232(), crc.Checksum, stateValue.Checksum));
			}
			if (written != stateValue.Status)
			{
				throw new Exception(string.Format(StringTable.GetString233(), written, stateValue.Status));
			}
			return crc;
		}

		private async Task<BleResponse> readInfo()
		{
			// Requests the device's running checksum and received byte count.
			this.taskCompletionSource = new TaskCompletionSource<byte[]>();
			await this.bleDataService.WriteControlPointCharacteristicAsync(new byte[] { 0x03 }, 10);
			return new BleResponse(await this.waitResponseFunc(ResponseOpcode.B));
		}

		private async Task sendIndex(int index)
		{
			await this.readForReceiveCardApdu(ControlOpcode.A, index);
		}

		private async Task<bool> validateProfileAndCard(BleResponse serial_info, byte[] data)
		{
			// Status is the length of a prefix the device holds and Checksum is that prefix's CRC.
			// Returns false if Status is zero, exceeds the data, or the CRC does not match.
			if (serial_info.Status == 0 || serial_info.Status > data.Length)
			{
				return false;
			}
			var crc = new Crc32();
			var serial = new byte[serial_info.Status];
			Array.Copy(data, 0, serial, 0, serial_info.Status);
			crc.Update(serial);
			if (crc.Checksum != serial_info.Checksum)
			{
				return false;
			}
			// For example, with 100 bytes and Status 60, the last 40 bytes are written at offset
			// 60, and the device must then report 100. If Status equals the data length, only a
			// commit is sent.
			if (data.Length > serial_info.Status)
			{
				try
				{
					// Only the bytes past the device's prefix are sent.
					var rest = new byte[data.Length - serial_info.Status];
					Array.Copy(data, serial_info.Status, rest, 0, rest.Length);
					await this.writeBlock(rest, serial_info.Status, crc);
				}
				catch (Exception)
				{
					return false;
				}
			}
			await this.sendCommit();

			return true;
		}

		private async Task<BleResponse> readDeviceInfo()
		{
			return await this.requestInfo(ControlOpcode.A);
		}

		private async Task<BleResponse> requestInfo(ControlOpcode code)
		{
			this.taskCompletionSource = new TaskCompletionSource<byte[]>();
			// Command layout: 0x06 and the opcode. The reply payload is wrapped in a BleResponse.
			await this.bleDataService.WriteControlPointCharacteristicAsync(new byte[] { 0x06, (byte)code }, 10);
			return new BleResponse(await this.waitResponseFunc(ResponseOpcode.C));
		}

		private async Task sendReset()
		{
			this.taskCompletionSource = new TaskCompletionSource<byte[]>();
			await this.bleDataService.WriteControlPointCharacteristicAsync(new byte[] { 0x02, 0x00, 0x00 }, 10);
			await this.waitResponseFunc(ResponseOpcode.a);
		}

		private async Task<bool> prepareToSendData()
		{
			// Tells the device which kind of archive follows.
			byte[] command = new byte[] { 0x0D, (byte)this.dataStream.Kind };
			this.taskCompletionSource = new TaskCompletionSource<byte[]>();
			return await this.bleDataService.WriteControlPointCharacteristicAsync(command, 10);
		}

		private async Task<byte[]> waitResponseFunc(ResponseOpcode p, int retryCount = 5)
		{
			byte[] resp = new byte[0];
			if (this.taskCompletionSource.Task.IsCompleted)
			{
				resp = this.taskCompletionSource.Task.Result;
			}
			else
			{
				await this.taskCompletionSource.Task;
				resp = this.taskCompletionSource.Task.Result;
			}
			// A reply must be 0x60, the opcode that was sent, and 1, followed by an optional
			// payload; any other reply throws.
			if (resp[0] != 0x60)
			{
				throw new Exception(StringTable.GetString234() + ByteEncoder.encode(resp));
			}
			if (resp[1] != (byte)p)
			{
				throw new Exception(StringTable.GetString235() + ByteEncoder.encode(resp));
			}
			if (resp[2] != 1)
			{
				throw new Exception(StringTable.GetString236());
			}
			// For example, a 7-byte reply yields its last 4 bytes, and a 3-byte reply yields an
			// empty array.
			int len = resp.Length - 3;
			byte[] final = new byte[len];
			if (len > 0)
			{
				Array.Copy(resp, 3, final, 0, len);
			}
			return final;
		}

		public override void onBleDataReceived(byte[] data)
		{
			// TrySetResult keeps only the first notification after each command; later ones are
			// ignored until a new source is created.
			this.taskCompletionSource?.TrySetResult(data);
			this.Transport.onServiceDataReceived(data);
		}

		public override void onBleConnectionStateChanged(Guid identifier, bool isConnected, string error, DeviceConnectionStatus connStatus)
        {
			if (isConnected == false)
			{
				connectionStateTaskComplete?.TrySetResult(true);
				// A disconnect fails the pending reply, so an awaiting waitResponseFunc throws
				// instead of waiting.
				taskCompletionSource?.TrySetException(new Exception(StringTable.GetString180()));
			}
			this.Transport.OnConnectionStateChanged(identifier, isConnected, error, connStatus);
		}
		
		
		public async override Task abort()
        {
			// Stops the BLE service of the shared connection; any pending await ends only if the
			// resulting disconnect reaches onBleConnectionStateChanged.
			await this.bleDataService.stopBleService();
		}
	}
}
