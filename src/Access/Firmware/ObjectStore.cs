/*
 * Holds a fixed table of 32 data objects, each keyed by a three-byte OID, and serves reads and
 * writes of whichever one is selected. selectObj matches an OID from the command buffer and stores
 * the table index in SelectedObject. getCurrentObject, putCurrentObject and putCurrentObjectNext
 * then act on that index, sharing writeOffset, writeRemaining and ObjectState across calls. When a
 * read does not fit in one response, the rest is left in ResponseBuffer's static fields, and
 * sendResponse sends it out piece by piece. ArchiveKMCert moves the key management OID to a new
 * slot and records the archive count in the key history object.
 */
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;

namespace Firmware
{
	internal class ObjectStore
	{
		/// <summary>
		/// Ranges 0 to 19 and wraps at 20; ArchiveKMCert passes 13 plus this value to setKMOID.
		/// </summary>
		private byte archiveOidIndex;
		/// <summary>
		/// Slot offset from KeyMgmtCertIndex that currently carries OID byte 11, from 0 to 20, so
		/// the table index stays within 11 to 31.
		/// </summary>
		private byte archiveSlot;
		/// <summary>
		/// Stops growing at 20, so the count written to the key history object never goes above 20.
		/// </summary>
		private byte archivedCount;
		/// <summary>
		/// Scratch reference reused by the scans of the discovery and key history objects.
		/// </summary>
		private byte[] objectData;
		private DataObject[] dataObjects;
		/// <summary>
		/// Progress of a chained write: where the next piece goes in the object and how many
		/// declared bytes are still due.
		/// </summary>
		private short writeOffset;
		private short writeRemaining;
		/// <summary>
		/// 0xFFFF means nothing is selected; ResetSelection sets it, and selectObj checks for it to
		/// detect a miss.
		/// </summary>
		private ushort selectedObject;
		private byte objectState;

		public ushort SelectedObject
		{
			get
			{
				return selectedObject;
			}
			set
			{
				selectedObject = value;
			}
		}

		public byte ObjectState
		{
			get
			{
				return objectState;
			}
			set
			{
				objectState = value;
			}
		}

		/// <summary>
		/// Twelve named objects fill indexes 0 to 11 and twenty retired key management objects fill
		/// 12 to 31, so DiscoveryIndex, KeyHistoryIndex and KeyMgmtCertIndex must keep matching
		/// these positions.
		/// </summary>
		public ObjectStore(global::App.Card.CardDataSource data)
		{
			dataObjects = new DataObject[32];
			dataObjects[0] = new DataObject(data.getCardCapability(), CardCapabilityOid, (short)0, (byte)1, false);
			dataObjects[1] = new DataObject(data.CardIdentifier, ChuidOid, (short)0, (byte)1, true);
			dataObjects[2] = new DataObject(data.getCertData(data.SignKeyPair), PivAuthCertOid, (short)0, (byte)1, false);
			dataObjects[3] = new DataObject(FingerprintsOid, (short)0, (byte)17, false);
			dataObjects[4] = new DataObject(SecurityObjectOid, (short)0, (byte)1, false);
			dataObjects[5] = new DataObject(PrintedInfoOid, (short)0, (byte)17, false);
			dataObjects[6] = new DataObject(FacialImageOid, (short)0, (byte)17, false);
			dataObjects[7] = new DataObject(data.getCertData(data.KeyMgmtKeyPair), SignCertOid, (short)0, (byte)1, false);
			dataObjects[8] = new DataObject(data.getCertData(data.AuthKeyPair), CardAuthCertOid, (short)0, (byte)0, true);
			dataObjects[9] = new DataObject(DiscoveryOid, (short)0, (byte)0, true);
			dataObjects[10] = new DataObject(KeyHistoryOid, (short)0, (byte)0, false);
			dataObjects[11] = new DataObject(data.getCertData(data.CardAuthKeyPair), KeyMgmtCertOid, (short)0, (byte)1, false);
			for (byte index = 0; index < 20; index++)
			{
				// The template is cloned so the shared static array is not changed; the last byte
				// runs from 0x0D at index 0 to 0x20 at index 19.
				byte[] oid = (byte[])RetiredKeyMgmtOid.Clone();
				oid[2] += index;
				dataObjects[12 + index] = new DataObject(oid, (short)0, (byte)1, false);
			}
			this.ResetSelection();
		}

		/// <summary>
		/// Example: on the first call, slot 11 gets setKMOID(13), archiveSlot becomes 1, slot 12
		/// gets setKMOID(11), and the count byte after tag 0xC1 becomes 1. The values 11 and 13
		/// equal the last bytes of KeyMgmtCertOid and RetiredKeyMgmtOid.
		/// </summary>
		public void ArchiveKMCert()
		{
			dataObjects[archiveSlot + KeyMgmtCertIndex].setKMOID((byte)(13 + archiveOidIndex));
			archiveSlot++;
			if (archiveSlot > 20)
			{
				archiveSlot = 0;
			}
			dataObjects[archiveSlot + KeyMgmtCertIndex].setKMOID(11);
			archiveOidIndex++;
			if (archiveOidIndex == 20)
			{
				archiveOidIndex = 0;
			}
			if (archivedCount < 20)
			{
				archivedCount++;
				short size = dataObjects[KeyHistoryIndex].getObjSize();
				objectData = dataObjects[KeyHistoryIndex].getObject();
				for (short index = 0; index < size; index++)
				{
					// Only the first 0xC1 byte is updated, and the count is written two bytes past
					// it, after the tag and one length byte.
					if (objectData[index] == 0xC1)
					{
						objectData[(short)(index + 2)] = archivedCount;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Searches the discovery object for the byte pair 0x5F 0x2F and returns the byte three
		/// positions on, after the two tag bytes and one length byte. Returns 0 when the pair is
		/// absent.
		/// </summary>
		public byte GetPINUsagePolicy()
		{
			short size = dataObjects[DiscoveryIndex].getObjSize();
			objectData = dataObjects[DiscoveryIndex].getObject();
			for (short index = 0; index < size; index++)
			{
				if (objectData[index] == 95 && objectData[(short)(index + 1)] == 0x2F)
				{
					return objectData[(short)(index + 3)];
				}
			}
			return 0;
		}

		/// <summary>
		/// Writes the count two bytes past the first 0xC2 byte in the key history object; if there
		/// is no such byte, nothing changes.
		/// </summary>
		public void UpdateKMOffCardCertArchiveHistoryObject(byte bNumOffCardKeys)
		{
			short size = dataObjects[KeyHistoryIndex].getObjSize();
			objectData = dataObjects[KeyHistoryIndex].getObject();
			for (short index = 0; index < size; index++)
			{
				if (objectData[index] == 0xC2)
				{
					objectData[(short)(index + 2)] = bNumOffCardKeys;
					return;
				}
			}
		}

		public bool GetKeyHistoryObjectStatus()
		{
			if (dataObjects[KeyHistoryIndex].getObjSize() == 0)
			{
				return false;
			}
			return true;
		}

		public void selectObj(byte[] abAPDUBuffer, KeyManager tmpKeyMgr, byte bOperation)
		{
			// Clearing the selection first means a failed lookup leaves no stale object selected.
			this.ResetSelection();
			if (!CardLib.LibGetTagLenOffset(0x5C, abAPDUBuffer, 5, (short)(abAPDUBuffer[4] & 255), global::App.Card.PivApplet.tagInfo))
			{
				global::App.Card.h.throwIt(unchecked((short)0x6A80));
			}
			ushort index;
			short oidOffset = global::App.Card.PivApplet.tagInfo.DataOffset;
			// A one-byte value of 126 selects the discovery object directly, since 126 equals the
			// last byte of DiscoveryOid.
			if (global::App.Card.PivApplet.tagInfo.DataLength == 1 && abAPDUBuffer[oidOffset] == 126)
			{
				// Only operation 240 checks that the object exists and that access is allowed;
				// other operations select it without these checks.
				if (bOperation == 240)
				{
					if (dataObjects[DiscoveryIndex].getObjSize() == 0)
					{
						global::App.Card.h.throwIt(unchecked((short)0x6A82));
					}
					if (!dataObjects[DiscoveryIndex].validateObjAcc(tmpKeyMgr, bOperation, GetPINUsagePolicy()))
					{
						global::App.Card.h.throwIt(unchecked((short)0x6982));
					}
				}
				this.SelectedObject = (ushort)DiscoveryIndex;
				return;
			}
			if (global::App.Card.PivApplet.tagInfo.DataLength != 3)
			{
				global::App.Card.h.throwIt(unchecked((short)0x6A80));
			}
			for (index = 0; index < dataObjects.Length; index++)
			{
				if (dataObjects[index].compareOID(abAPDUBuffer, oidOffset))
				{
					if (bOperation == 240)
					{
						// An empty object breaks out of the loop with nothing selected, so the
						// check below treats it the same as an unknown OID.
						if (dataObjects[index].getObjSize() == 0)
						{
							break;
						}
						if (!dataObjects[index].validateObjAcc(tmpKeyMgr, bOperation, GetPINUsagePolicy()))
						{
							global::App.Card.h.throwIt(unchecked((short)0x6982));
						}
					}
					this.SelectedObject = index;
					break;
				}
			}
			if (this.SelectedObject == 0xFFFF)
			{
				global::App.Card.h.throwIt(unchecked((short)0x6A82));
			}
		}

		public void getCurrentObject()
		{
			global::App.Ble.DataBuffer dataBuffer = global::App.Ble.DataBuffer.GetInstance();
			byte[] buffer = dataBuffer.GetBuffer();
			short offset, remaining;
			DataObject current = dataObjects[this.SelectedObject];
			// Reset supplies the expected length; 0 or 256 means the caller takes whatever is
			// available.
			short expected = dataBuffer.Reset();
			this.ObjectState = (byte)2;
			remaining = current.getValidDataLen();
			offset = 0;
			buffer[offset++] = 0x53;
			// LibCheckSetLen writes the length after tag 0x53 and returns the offset just past the
			// header, so remaining then counts header plus data.
			offset = CardLib.LibCheckSetLen(buffer, offset, remaining);
			remaining += offset;
			if (expected == 0 || expected == 256)
			{
				expected = remaining;
			}
			if (expected > remaining)
			{
				global::App.Card.h.throwIt(unchecked((short)0x6700));
			}
			short chunk = CardLib.LibGetMaxAPDUOutSize();
			if (expected < chunk)
			{
				chunk = expected;
			}
			// The header shares the first response with data, so the data chunk is reduced by the
			// header size.
			chunk -= offset;
			if (chunk < 0)
			{
				global::App.Card.h.throwIt(unchecked((short)0x6C00));
			}
			offset = ByteArrayUtil.arrayCopyNonAtomic(current.getObject(), 0, buffer, offset, chunk);
			dataBuffer.SetOutgoingLength(offset);
			dataBuffer.SetOffsetAndLength((short)0, offset);
			remaining -= offset;
			if (remaining <= 0)
			{
				this.ResetSelection();
				return;
			}
			expected = CardLib.LibGetMaxAPDUOutSize();
			if (expected > remaining)
			{
				expected = remaining;
			}
			// The unsent data is kept with remaining as its length and chunk as the object offset
			// where the next piece starts.
			ResponseBuffer.setData(current.getObject(), remaining, chunk);
			global::App.Card.h.throwIt((short)(unchecked((short)0x6100) | expected));
		}

		public void putCurrentObject(byte[] abNewData, short sOffset, short sDataLen)
		{
			if (!CardLib.LibGetTagLenOffset(0x53, abNewData, sOffset, sDataLen, global::App.Card.PivApplet.tagInfo))
			{
				global::App.Card.h.throwIt(unchecked((short)0x6A80));
			}
			// Takes the header bytes off sDataLen so that it counts only the data after tag 0x53
			// and its length.
			sDataLen -= (short)(global::App.Card.PivApplet.tagInfo.DataOffset - sOffset);
			sOffset = global::App.Card.PivApplet.tagInfo.DataOffset;
			writeRemaining = global::App.Card.PivApplet.tagInfo.DataLength;
			dataObjects[this.SelectedObject].checkObjLen(writeRemaining);
			dataObjects[this.SelectedObject].updateObject(writeOffset, abNewData, sOffset, sDataLen);
			// A first buffer byte of 0x10 marks that more pieces follow. Progress is then saved
			// and ObjectState is set to 1 for putCurrentObjectNext; otherwise the write ends and
			// the selection is cleared.
			if (abNewData[0] == 0x10)
			{
				writeOffset += sDataLen;
				writeRemaining -= sDataLen;
				this.ObjectState = (byte)1;
				return;
			}
			this.ResetSelection();
		}

		private void ResetSelection()
		{
			this.SelectedObject = (ushort)0xFFFF;
			writeOffset = 0;
			writeRemaining = 0;
			this.ObjectState = (byte)0;
		}

		/// <summary>
		/// The piece is written before its length is checked. Example: a declared length of 500
		/// with 200 bytes sent first leaves 300 remaining, and a next piece of exactly 300 clears
		/// the selection and returns 0x9000, or 0x6883 if its first byte is still 0x10.
		/// </summary>
		public short putCurrentObjectNext(byte[] abNewData, short sOffset, short sDataLen)
		{
			dataObjects[this.SelectedObject].updateObject(writeOffset, abNewData, sOffset, sDataLen);
			if (sDataLen > writeRemaining)
			{
				this.ResetSelection();
				return (short)0x6700;
			}
			if (sDataLen == writeRemaining)
			{
				this.ResetSelection();
				if (abNewData[0] == 0x10)
				{
					return (short)0x6883;
				}
			}
			else
			{
				writeOffset += sDataLen;
				writeRemaining -= sDataLen;
			}
			return unchecked((short)0x9000);
		}

		private static readonly byte[] CardCapabilityOid = { 0x5F, 0xC1, 0x07 };
		private static readonly byte[] ChuidOid = { 0x5F, 0xC1, 0x02 };
		private static readonly byte[] PivAuthCertOid = { 0x5F, 0xC1, 0x05 };
		private static readonly byte[] FingerprintsOid = { 0x5F, 0xC1, 0x03 };
		private static readonly byte[] SecurityObjectOid = { 0x5F, 0xC1, 0x06 };
		private static readonly byte[] PrintedInfoOid = { 0x5F, 0xC1, 0x09 };
		private static readonly byte[] FacialImageOid = { 0x5F, 0xC1, 0x08 };
		private static readonly byte[] SignCertOid = { 0x5F, 0xC1, 0x0A };
		private static readonly byte[] KeyMgmtCertOid = { 0x5F, 0xC1, 0x0B };
		private static readonly byte[] CardAuthCertOid = { 0x5F, 0xC1, 0x01 };
		private static readonly byte[] DiscoveryOid = { 0x00, 0x00, 0x7E };
		private static readonly byte[] KeyHistoryOid = { 0x5F, 0xC1, 0x0C };
		private static byte[] RetiredKeyMgmtOid = { 0x5F, 0xC1, 0x0D };
		private static readonly byte DiscoveryIndex = 0x09;
		private static readonly byte KeyHistoryIndex = 0x0A;
		private static readonly byte KeyMgmtCertIndex = 0x0B;
	}

	internal class ResponseBuffer
	{
		/// <summary>
		/// Static state, so at most one pending read exists at a time, and each setData call
		/// replaces it.
		/// </summary>
		private static byte[] pendingData;
		private static short pendingLength;
		private static short pendingOffset;

		public static void clear()
		{
			pendingData = null;
			pendingLength = 0;
			pendingOffset = 0;
		}

		public static void setData(byte[] abData, short sDataLen, short sDataOffset)
		{
			pendingData = abData;
			pendingLength = sDataLen;
			pendingOffset = sDataOffset;
		}

		public static void sendResponse()
		{
			global::App.Ble.DataBuffer dataBuffer = global::App.Ble.DataBuffer.GetInstance();
			if (pendingData == null)
			{
				global::App.Card.h.throwIt(unchecked((short)0x6986));
			}
			short length = CardLib.LibGetMaxAPDUOutSize();
			if (pendingLength < length)
			{
				length = pendingLength;
			}
			short expected = dataBuffer.Reset();
			if (expected == 0 || expected == 256)
			{
				expected = length;
			}
			// A caller may take fewer bytes than are available, but asking for more gives 0x6C00
			// combined with the available length.
			if (length >= expected)
			{
				length = expected;
			}
			else
			{
				global::App.Card.h.throwIt((short)(unchecked((short)0x6C00) | length));
			}
			dataBuffer.SetOutgoingLength(length);
			dataBuffer.WriteData(pendingData, pendingOffset, length);
			pendingOffset += length;
			pendingLength -= length;
			// Example: with 48 bytes pending and an expected length of 0, all 48 are written,
			// pendingLength reaches 0, and the state is cleared.
			if (pendingLength <= 0)
			{
				clear();
				global::App.Card.h.throwIt(unchecked((short)0x9000));
			}
			// Otherwise the status 0x6100 combined with the next piece's size, capped at the
			// maximum output size, announces how much remains.
			expected = CardLib.LibGetMaxAPDUOutSize();
			if (expected > pendingLength)
			{
				expected = pendingLength;
			}
			global::App.Card.h.throwIt((short)(unchecked((short)0x6100) | expected));
		}
	}
}
