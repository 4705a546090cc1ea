/*
 * Wraps an APDU transport in an AES-CBC session with PKCS7 padding. After a reset, the first
 * command read is a plaintext TLV handshake carrying the IV, a nonce, a key id with version and
 * optional indexes and settings. It fetches the key from the configurator, passes the settings to
 * it and returns an empty array. Later commands are decrypted and responses encrypted, and each
 * message's last ciphertext block replaces the IV. The first response carries the transformed
 * nonce in front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Ble;
using App.Card;
using Firmware;
using Resources;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using Cyrodor.ZalleRix.CardSimLib.Proto;

namespace App.Devices
{
	public class SecureSession : IApduTransport
	{
		private const int DefaultTimeout = 604800;

		private ApduTransport transport;

		private byte[] key;

		private byte[] iv;

		private bool nonceSent;

		private byte[] nonce;

		private bool serviceStarted;

		private IDeviceConfigurator configurator;

		public SecureSession(ApduTransport exchanger, IDeviceConfigurator keyCreator)
		{
			transport = exchanger;
			configurator = keyCreator;
		}

		public async Task startService()
		{
			iv = null;
			nonceSent = false;
			if (!serviceStarted)
			{
				serviceStarted = true;
				await transport.startService();
			}
		}

		/// <summary>
		/// Reads four bytes at offset 0, or at offset 4 when high is set, as a big-endian value, so
		/// bytes 00 00 01 02 give 258.
		/// </summary>
		private uint ReadUInt32BigEndian(byte[] data, bool high = false)
		{
			byte[] bytes = new byte[4];
			System.Array.Copy(data, (high ? 4 : 0), bytes, 0, 4);
			Array.Reverse(bytes);
			return BitConverter.ToUInt32(bytes, 0);
		}

		public async Task<byte[]> readCommandApdu(int timeouts = DefaultTimeout)
		{
			byte[] command = await transport.readCommandApdu(timeouts);
			// A null IV means no handshake has been read since the last reset. Tags 0, 1 and 3
			// must be present and no tag may repeat, otherwise the lookup or ToDictionary throws.
			if (iv == null)
			{
				iv = new byte[16];
				nonce = new byte[16];
				Dictionary<int, TlvItem> tlvItems = TlvItem.ParseTlv(command).ToDictionary(o => o.Tag());
				System.Array.Copy(tlvItems[0].ValueCopy(), 0, iv, 0, 16);
				System.Array.Copy(tlvItems[1].ValueCopy(), 0, nonce, 0, 16);
				byte[] versionData = tlvItems[3].ValueCopy();
				byte keyId = versionData[0];
				byte major = versionData[1];
				byte minor = versionData[2];
				ushort build = 0;
				// A five-byte version holds the build big-endian in bytes 3 and 4. Otherwise the
				// build is read little-endian from offsets 41 and 42 of the raw command.
				if (versionData.Length == 5)
				{
					build = (ushort)(versionData[4] + (versionData[3] << 8));
				}
				else
				{
					build = (ushort)(command[41] + (command[42] << 8));
				}
				uint secondaryIndex = 0u;
				uint primaryIndex = 0u;
				long configurationTime = -1L;
				// Tag 5 holds two 32-bit indexes and takes precedence over tag 4, which holds two
				// big-endian 16-bit ones. Without either tag both indexes stay 0.
				if (tlvItems.ContainsKey(5))
				{
					byte[] indexData = tlvItems[5].ValueCopy();
					primaryIndex = ReadUInt32BigEndian(indexData);
					secondaryIndex = ReadUInt32BigEndian(indexData, true);
				}
				else if (tlvItems.ContainsKey(4))
				{
					byte[] shortIndexData = tlvItems[4].ValueCopy();
					primaryIndex = (ushort)(shortIndexData[1] + (shortIndexData[0] << 8));
					secondaryIndex = (ushort)(shortIndexData[3] + (shortIndexData[2] << 8));
				}
				if (tlvItems.ContainsKey(6))
				{
					configurationTime = BitConverter.ToInt64(tlvItems[6].ValueCopy(), 0);
				}
				key = configurator.getKey(keyId, primaryIndex, secondaryIndex, new App.Ble.FirmwareVersion(major, minor, build));
				if (configurationTime != -1)
				{
					await configurator.updateConfigurationTime(configurationTime, primaryIndex, secondaryIndex);
				}
				// Silent mode is always sent to the configurator, with All as the default when tag
				// 7 is absent.
				ResponseUIType responseUIType = ResponseUIType.All;
				if (tlvItems.ContainsKey(7))
				{
					responseUIType = (ResponseUIType)tlvItems[7].ValueCopy()[0];
				}
				await configurator.updateSilentMode(responseUIType, primaryIndex, secondaryIndex);
				if (tlvItems.ContainsKey(8))
				{
					bool universalSupport = BitConverter.ToBoolean(tlvItems[8].ValueCopy(), 0);
					await configurator.updateUniversalSupport(universalSupport, primaryIndex, secondaryIndex);
				}
				return new byte[0];
			}
			if (command.Length < 16)
			{
				throw new Exception(StringTable.GetString214() + ByteEncoder.encode(command));
			}
			PaddedBufferedBlockCipher paddedBufferedBlockCipher = CreateCipher(forEncryption: false);
			// The last ciphertext block becomes the IV for the next message, whichever direction
			// that message goes.
			System.Array.Copy(command, command.Length - 16, iv, 0, 16);
			return paddedBufferedBlockCipher.DoFinal(command);
		}

		public Task sendResponseApdu(byte[] reponseApdu, int timeouts = DefaultTimeout)
		{
			PaddedBufferedBlockCipher paddedBufferedBlockCipher = CreateCipher(forEncryption: true);
			// A 20-byte response is padded to 32 bytes of ciphertext, and the first response then
			// grows to 48 bytes with the nonce block in front.
			byte[] encrypted = new byte[paddedBufferedBlockCipher.GetOutputSize(reponseApdu.Length)];
			int length = paddedBufferedBlockCipher.ProcessBytes(reponseApdu, 0, reponseApdu.Length, encrypted, 0);
			paddedBufferedBlockCipher.DoFinal(encrypted, length);
			System.Array.Copy(encrypted, encrypted.Length - 16, iv, 0, 16);
			if (!nonceSent)
			{
				AesEngine aesEngine = new AesEngine();
				// The nonce goes through one AES block decryption in place, so the field no longer
				// holds the received value.
				aesEngine.Init(forEncryption: false, new KeyParameter(key));
				aesEngine.ProcessBlock(nonce, 0, nonce, 0);
				encrypted = nonce.Concat(encrypted).ToArray();
				nonceSent = true;
			}
			return transport.sendResponseApdu(encrypted, timeouts);
		}

		private PaddedBufferedBlockCipher CreateCipher(bool forEncryption)
		{
			PaddedBufferedBlockCipher paddedBufferedBlockCipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new AesEngine()), new Pkcs7Padding());
			ParametersWithIV parameters = new ParametersWithIV(new KeyParameter(key), iv, 0, 16);
			paddedBufferedBlockCipher.Init(forEncryption, parameters);
			return paddedBufferedBlockCipher;
		}

		public async Task sendInitPackage(byte[] initPackage, int timeouts = DefaultTimeout)
		{
			// Clearing serviceStarted as well makes the next startService restart the transport,
			// not only the handshake.
			iv = null;
			nonceSent = false;
			serviceStarted = false;
			await transport.sendInitPackage(initPackage, timeouts);
		}

		public async Task stopService()
		{
			if (transport != null)
			{
				await transport.stopService();
				iv = null;
				nonceSent = false;
				serviceStarted = false;
			}
		}

		public bool isLeashing()
		{
			return transport.isLeashing();
		}
	}
}
