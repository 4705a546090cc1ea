/*
 * Manages the PIN entries and the array of card keys, and runs the challenge and response exchange
 * in generalAuth. The constructor builds two PINs and one RsaKey for each key pair present in the
 * card data. Later key creation grows keyEntries one slot at a time through AddKeyEntry.
 * generalAuth parses a 0x7C template from the command buffer and can issue a random challenge
 * through GenerateChallenge. It then encrypts challenge data with the selected key, keeping
 * progress in static fields so that a later command can finish a chained or challenged exchange.
 * For reference 0x9D, generateAsyKey moves the previous key into the rotating archive references
 * 0x82 to 0x95.
 */
using System;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Asn1;
using System.Collections.Generic;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Tsp;

namespace Firmware
{
	internal class KeyManager
	{
		public const short ChallengeLength = 8;
		/// <summary>
		/// These fields are static, so the buffer and the challenge and chain state below are
		/// shared by every KeyManager instance, and each constructor call replaces the buffer and
		/// resets that state.
		/// </summary>
		private static byte[] challengeBuffer;
		/// <summary>
		/// GenerateChallenge sets this after filling challengeBuffer with random data; while it is
		/// true, the 0x82 branch of generalAuth encrypts that stored challenge instead of reading
		/// data from the command.
		/// </summary>
		private static bool challengeIssued;
		/// <summary>
		/// Count of valid bytes in challengeBuffer; this is how many bytes Encrypt consumes.
		/// </summary>
		private static short challengeDataLength;
		/// <summary>
		/// Set when generalAuth has stored the first part of a chained 0x81 value; the next
		/// generalAuth call then takes the continuation path, and chainRemaining holds how many
		/// bytes that command must carry.
		/// </summary>
		private static bool chainPending;
		private static short chainRemaining;
		/// <summary>
		/// Set to 1 when a chained element tagged 0x81 is handled as 0x82; the continuation must
		/// then end with 0x82 0x00, and those two bytes are removed from chainRemaining.
		/// </summary>
		private byte chainTagFlag;
		public const short MaxBufferSize = 256;
		/// <summary>
		/// Next offset from 0x82 that generateAsyKey uses to archive the 0x9D key; it runs 0 to 19,
		/// and archiveWrapped is set once all twenty references 0x82 to 0x95 have been used.
		/// </summary>
		private byte archiveSlot;
		private bool archiveWrapped;
		/// <summary>
		/// False while a 0x9D rotation is in progress in generateAsyKey, and true once the new key
		/// is in place.
		/// </summary>
		private bool archiveCertStatus;
		private byte offCardArchiveCount;
		private bool offCardArchiveDisabled;
		protected Pin[] pinEntries;
		protected CryptoKey[] keyEntries;
		protected CryptoKey kmKeyEntry;
		private TlvEntry tlvEntry;
		public static a cryptoEngine;
		private global::App.Card.CardDataSource cardData;
		/// <summary>
		/// Only these references may be generated by generateAsyKey, and when updateKey adds them
		/// they get RsaKey entries rather than StubKey entries.
		/// </summary>
		private readonly byte[] asymmetricKeyRefs = new byte[]{ 0x9A, 0x9C, 0x9D, 0x9E };

		public KeyManager(global::App.Card.CardDataSource data)
		{
			challengeBuffer = E.makeTransientByteArray(264, 2);
			cardData = data;
			pinEntries = new Pin[2];
			// replacePin shows the three-argument Pin form as (reference, retry count, PUK
			// reference): PIN 0x81 gets 10 retries and PUK reference 0x00, and PIN 0x80 is then
			// linked to 0x81.
			pinEntries[0] = new Pin((byte)0x81, (byte)0x0A, (byte)0x00);
			pinEntries[1] = new Pin(data, (byte)0x80, (byte)0x0A, (byte)0x81);
			// Only key pairs present in the card data get entries, in the order 0x9E, 0x9D, 0x9C,
			// 0x9A; with none present, keyEntries starts empty.
			System.Collections.Generic.List<CryptoKey> keys = new System.Collections.Generic.List<CryptoKey>();
			if (data.AuthKeyPair != null)
			{
				keys.Add(new global::App.Card.RsaKey((byte)0x9E, data.AuthKeyPair));
			}
			if (data.CardAuthKeyPair != null)
			{
				keys.Add(new global::App.Card.RsaKey((byte)0x9D, data.CardAuthKeyPair));
			}
			if (data.KeyMgmtKeyPair != null)
			{
				keys.Add(new global::App.Card.RsaKey((byte)0x9C, data.KeyMgmtKeyPair));
			}
			if (data.SignKeyPair != null)
			{
				keys.Add(new global::App.Card.RsaKey((byte)0x9A, data.SignKeyPair));
			}
			keyEntries = keys.ToArray();
			challengeIssued = false;
			challengeDataLength = 0;
			chainPending = false;
			chainRemaining = 0;
			tlvEntry = new TlvEntry();
			// cryptoEngine is static, so every instance uses the engine set by the most recent
			// constructor call.
			cryptoEngine = global::Firmware.C.A(global::Firmware.C.zv);
		}

		public bool getChainState()
		{
			return chainPending;
		}

		public bool checkArchiveCertStatus()
		{
			return archiveCertStatus;
		}

		/// <summary>
		/// Every path ends by passing a single status to h.throwIt: 0x6A81 when A() is false,
		/// 0x9000 when A(buf, 5, 4, zr) returns zq, 0x6983 when zs() is 0, and otherwise 0x63C0
		/// OR'd with the low nibble of zs(), so zs() = 3 gives 0x63C3. Any exception becomes
		/// 0x6A80.
		/// </summary>
		public void VerifyGlobalPIN(byte[] buf)
		{
			short status;
			try
			{
				if (!cryptoEngine.A())
				{
					status = unchecked((short)0x6A81);
				}
				else if (cryptoEngine.A(buf, (short)5, (byte)4, global::Firmware.a.zr) == global::Firmware.a.zq)
				{
					status = unchecked((short)0x9000);
				}
				else if (cryptoEngine.zs() == 0)
				{
					status = unchecked((short)0x6983);
				}
				else
				{
					status = (short)(unchecked((short)0x63C0) | (cryptoEngine.zs() & 0x0F));
				}
			}
			catch (Exception)
			{
				status = unchecked((short)0x6A80);
			}
			global::App.Card.h.throwIt(status);
		}

		/// <summary>
		/// Builds a fresh Pin with the old reference and PUK reference but the new retry count, and
		/// stores it only after Verify returns; if Verify throws, the old entry stays in place.
		/// </summary>
		public short replacePin(byte pinRef, byte[] buffer, short offset, byte retryCount)
		{
			byte index = getPINIndex(pinRef);
			if (index == 0xFF)
			{
				return 0x6A88;
			}
			Pin current = pinEntries[index];
			Pin replacement = new Pin(current.getRef(), retryCount, current.getPukRef());
			replacement.Verify(buffer, offset, (byte)0x08);
			pinEntries[index] = replacement;
			return unchecked((short)0x9000);
		}

		/// <summary>
		/// Resets every PIN and clears PaddingEnabled on every key, so checkKeyState reports false
		/// until generalAuth sets the flag again.
		/// </summary>
		public void reset()
		{
			short index = 0;
			for (; index < pinEntries.Length; index++)
			{
				pinEntries[index].Reset();
			}
			index = 0;
			for (; index < keyEntries.Length; index++)
			{
				keyEntries[index].PaddingEnabled = false;
			}
		}

		/// <summary>
		/// Returns the first PIN with a matching reference, or null when none matches.
		/// </summary>
		public Pin getPin(byte keyRef)
		{
			Pin found = null;
			{
				Pin candidate;
				short index = 0;
				for (; index < pinEntries.Length; index++)
				{
					candidate = pinEntries[index];
					if (candidate.getRef() == keyRef)
					{
						found = candidate;
						break;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// 0xFF marks "not found"; a byte index is enough because pinEntries holds two entries.
		/// </summary>
		public byte getPINIndex(byte bKeyRef)
		{
			for (byte index = 0; index < pinEntries.Length; index++)
			{
				if (pinEntries[index].getRef() == bKeyRef)
				{
					return index;
				}
			}
			return 0xFF;
		}

		/// <summary>
		/// Returns the first match or 0xFF, so callers must check before indexing. The index found
		/// for a reference can change after generateAsyKey renames entries.
		/// </summary>
		private byte FindKeyIndex(byte keyRef)
		{
			for (byte index = 0; index < keyEntries.Length; index++)
			{
				if (keyEntries[index].KeyReference == keyRef)
				{
					return index;
				}
			}
			return 0xFF;
		}

		/// <summary>
		/// Asymmetric references accept only 0x06 or 0x07 through IsRsaAlgorithm, 0x9B accepts
		/// 0x00, 0x03 or 0x04, and any other reference is refused.
		/// </summary>
		private bool IsValidKeyAlgorithm(byte keyRef, byte algorithm)
		{
			switch (keyRef)
			{
				case (byte)0x9A:
				case (byte)0x9C:
				case (byte)0x9D:
				case (byte)0x9E:
				{
					return this.IsRsaAlgorithm(algorithm);
				}

				case (byte)0x9B:
				{
					switch (algorithm)
					{
						case (byte)0x00:
						case (byte)0x03:
						{
							return true;
						}
					}
					return algorithm == (byte)0x04;
				}

				default:
				{
					return false;
				}
			}
		}

		private bool IsAuthenticationKey(byte keyRef)
		{
			// Subtracting 0x9A with byte wrap-around tests for the range 0x9A..0x9E: 0x9C gives 2,
			// which is at most 4, while 0x99 wraps to 0xFF.
			if (((byte)(keyRef - (byte)(keyRef >= (byte)0x9A ? 0x9A : 0x9A + 256)) & 0xFF) <= 4)
			{
				return true;
			}
			// The archive references 0x82..0x95 written by generateAsyKey also count as
			// authentication keys.
			if (keyRef >= (byte)0x82 && keyRef < (byte)0x96)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The archived references 0x82..0x95 need the PIN just as 0x9D does, while 0x9B and 0x9E
		/// do not.
		/// </summary>
		private bool RequiresPin(byte keyRef)
		{
			switch (keyRef)
			{
				case (byte)0x9A:
				case (byte)0x9C:
				case (byte)0x9D:
				{
					return true;
				}

				case (byte)0x9B:
				case (byte)0x9E:
				{
					return false;
				}

				default:
				{
					if (keyRef >= (byte)0x82 && keyRef < (byte)0x96)
					{
						return true;
					}
					return false;
				}
			}
		}

		private bool IsAsymmetricKeyRef(byte keyRef)
		{
			for (short index = 0; index < asymmetricKeyRefs.Length; index++)
			{
				if (asymmetricKeyRefs[index] == keyRef)
				{
					return true;
				}
			}
			return false;
		}

		private bool IsRsaAlgorithm(byte algorithm)
		{
			// Same wrap-around range test, true only for 0x06 and 0x07: 0x07 gives 1, while 0x05
			// wraps to 0xFF.
			if (((byte)(algorithm - (byte)(algorithm >= (byte)0x06 ? 0x06 : 0x06 + 256)) & 0xFF) <= 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Leaves chainRemaining and chainTagFlag untouched; generalAuth only reads them again
		/// after chainPending is set anew.
		/// </summary>
		public void invalidateChallenge()
		{
			if (challengeIssued)
			{
				challengeIssued = false;
			}
			chainPending = false;
		}

		public bool checkKeyState(byte bKeyRef)
		{
			byte index = this.FindKeyIndex(bKeyRef);
			if (index == 0xFF)
			{
				return false;
			}
			// True only after the compare path of generalAuth sets the flag, and false again after
			// reset.
			return keyEntries[index].PaddingEnabled;
		}

		/// <summary>
		/// Copies the array into one that is a slot longer and appends the new entry. For example,
		/// with 4 entries the new key lands at index 4, which is returned.
		/// </summary>
		private byte AddKeyEntry(byte keyRef, byte algorithm, bool asymmetric)
		{
			short index;
			CryptoKey[] entries = new CryptoKey[(ushort)(keyEntries.Length + 1)];
			for (index = 0; index < keyEntries.Length; index++)
			{
				entries[index] = keyEntries[index];
			}
			if (asymmetric)
			{
				entries[index] = new global::App.Card.RsaKey(keyRef, algorithm);
			}
			else
			{
				entries[index] = new global::App.Card.StubKey(keyRef, algorithm);
			}
			keyEntries = entries;
			E.A();
			return (byte)index;
		}

		/// <summary>
		/// Checks the algorithm against the reference, creates the entry when it is missing, and
		/// rejects an existing entry whose algorithm differs before the key data is applied.
		/// </summary>
		public void updateKey(byte bKeyRef, byte bAlgo, byte[] abKey, short sOffset, short sLen, SecureChannel secureChannel)
		{
			byte index;
			bool asymmetric = this.IsAsymmetricKeyRef(bKeyRef);
			bool paddingFlag = false;
			if (!this.IsValidKeyAlgorithm(bKeyRef, bAlgo))
			{
				global::App.Card.h.throwIt(unchecked((short)0x6A80));
			}
			if ((index = this.FindKeyIndex(bKeyRef)) == 0xFF)
			{
				index = this.AddKeyEntry(bKeyRef, bAlgo, asymmetric);
			}
			else if (keyEntries[index].Algorithm != bAlgo)
			{
				global::App.Card.h.throwIt(unchecked((short)0x6A80));
			}
			// PivApplet.tagInfo is shared and overwritten by every LibGetTagLenOffset call; the
			// padding flag is true only when a 0x2F element exists and its first value byte is
			// 0x01.
			if (CardLib.LibGetTagLenOffset(0x2F, abKey, sOffset, sLen, global::App.Card.PivApplet.tagInfo))
			{
				paddingFlag = abKey[global::App.Card.PivApplet.tagInfo.DataOffset] == 0x01;
			}
			keyEntries[index].updateKey(abKey, sLen, sOffset, paddingFlag, secureChannel);
		}

		/// <summary>
		/// Builds the replacement 0x9D key in kmKeyEntry without placing it in keyEntries;
		/// generateAsyKey inserts it. A CardException becomes status 0x6A84.
		/// </summary>
		public void GenerateNewKMKey(byte bAlgo)
		{
			try
			{
				if (!E.a())
				{
					global::App.Card.h.throwIt(unchecked((short)0x6A84));
				}
				kmKeyEntry = new global::App.Card.RsaKey((byte)0x9D, bAlgo);
				kmKeyEntry.Algorithm = bAlgo;
				((global::App.Card.RsaKey)kmKeyEntry).genKey(bAlgo);
				E.A();
			}
			catch (global::App.Card.CardException)
			{
				global::App.Card.h.throwIt(unchecked((short)0x6A84));
			}
		}

		public byte getNumKMOffcardArchive()
		{
			if (offCardArchiveDisabled)
			{
				return 0x00;
			}
			return offCardArchiveCount;
		}

		/// <summary>
		/// Returns false when no 0x80 element is present. Otherwise the first value byte of that
		/// element selects the algorithm, which must be 0x06 or 0x07, and the result comes from the
		/// entry's getKey.
		/// </summary>
		public bool generateAsyKey(byte bKeyRef, byte[] abBuf, short sOffset, short sLen, bool KeyHistoryObjectStatus)
		{
			byte algorithm = 0xFF;
			if (CardLib.LibGetTagLenOffset(128, abBuf, sOffset, sLen, global::App.Card.PivApplet.tagInfo))
			{
				if (!this.IsAsymmetricKeyRef(bKeyRef))
				{
					global::App.Card.h.throwIt(unchecked((short)0x6A86));
				}
				algorithm = abBuf[global::App.Card.PivApplet.tagInfo.DataOffset];
				if (!this.IsRsaAlgorithm(algorithm))
				{
					global::App.Card.h.throwIt(unchecked((short)0x6A80));
				}
				byte index = this.FindKeyIndex(bKeyRef);
				if (index == 0xFF)
				{
					index = this.AddKeyEntry(bKeyRef, algorithm, true);
					((global::App.Card.RsaKey)keyEntries[index]).genKey(algorithm);
				}
				else
				{
					if (keyEntries[index].Algorithm != algorithm)
					{
						global::App.Card.h.throwIt(unchecked((short)0x6A86));
					}
					// Rotation: the current 0x9D key is renamed to 0x82 + archiveSlot, and the key
					// built by GenerateNewKMKey becomes the new 0x9D entry.
					if (keyEntries[index].KeyReference == 0x9D && KeyHistoryObjectStatus != false)
					{
						archiveCertStatus = false;
						GenerateNewKMKey(algorithm);
						// After wrapping, the entry holding 0x82 + archiveSlot is the oldest
						// archive. Its slot receives the new key, and the old 0x9D key takes its
						// reference, so the array stops growing. For example, on the 21st rotation
						// the key at 0x82 is replaced.
						if (archiveWrapped)
						{
							byte archivedIndex = this.FindKeyIndex((byte)(0x82 + archiveSlot));
							keyEntries[archivedIndex].KeyReference = (byte)0x9D;
							keyEntries[index].KeyReference = (byte)(0x82 + archiveSlot);
							archiveSlot++;
							if (archiveSlot == 0x14)
							{
								archiveSlot = 0;
							}
							index = archivedIndex;
							keyEntries[index] = kmKeyEntry;
						}
						else
						{
							// Before wrapping, the array grows by one per rotation. The first
							// rotation renames the old key to 0x82 and sets archiveSlot to 1; the
							// twentieth uses 0x95 and sets archiveWrapped.
							keyEntries[index].KeyReference = (byte)(0x82 + archiveSlot);
							archiveSlot++;
							if (archiveSlot == 0x14)
							{
								archiveWrapped = true;
								archiveSlot = 0;
							}
							index = this.AddKeyEntry(bKeyRef, algorithm, true);
							keyEntries[index] = kmKeyEntry;
						}
						archiveCertStatus = true;
					}
					else
					{
						((global::App.Card.RsaKey)keyEntries[index]).genKey(algorithm);
					}
				}
				return keyEntries[index].getKey();
			}
			return false;
		}

		/// <summary>
		/// Wraps sLength bytes already at the start of SharedBuffer as 7C { 82 data } and sends
		/// them. The outer length counts the data, the 0x82 tag byte and the encoded inner length.
		/// </summary>
		public void SendAuthResponse(byte[] abAPDUBuf, short sLength)
		{
			short offset = 0;
			abAPDUBuf[offset++] = 0x7C;
			offset = CardLib.LibCheckSetLen(abAPDUBuf, offset, (short)(sLength + 1 + CardLib.LibGetEncodedLenLen(sLength)));
			abAPDUBuf[offset++] = 0x82;
			offset = CardLib.LibCheckSetLen(abAPDUBuf, offset, sLength);
			// The payload is shifted up before the header is copied in front of it; in the reverse
			// order, the header would overwrite the start of the data.
			ByteArrayUtil.arrayCopyNonAtomic(global::App.Card.PivApplet.SharedBuffer, 0, global::App.Card.PivApplet.SharedBuffer, offset, sLength);
			ByteArrayUtil.arrayCopyNonAtomic(abAPDUBuf, 0, global::App.Card.PivApplet.SharedBuffer, 0, offset);
			ResponseBuffer.setData(global::App.Card.PivApplet.SharedBuffer, (short)(sLength + offset), 0);
			ResponseBuffer.sendResponse();
		}

		/// <summary>
		/// apdu[2] names the algorithm and apdu[3] the key reference, and a zero in either selects
		/// 0x03 or 0x9B. apdu[4] is the data length, with data starting at offset 5.
		/// </summary>
		public void generalAuth(byte bPINUsagePolicy, byte bIns)
		{
			byte[] apdu = global::App.Ble.DataBuffer.GetInstance().GetBuffer();
			byte keyIndex = 0xFF;
			tlvEntry.SetHeader(0, 0, 0);
			if (apdu[3] == 0x00)
			{
				apdu[3] = (byte)0x9B;
			}
			if ((keyIndex = this.FindKeyIndex(apdu[3])) != 0xFF)
			{
				if (apdu[2] == 0x00)
				{
					apdu[2] = (byte)0x03;
				}
				if (keyEntries[keyIndex].Algorithm == apdu[2])
				{
					if (!this.IsAuthenticationKey(keyEntries[keyIndex].KeyReference))
					{
						global::App.Card.h.throwIt(unchecked((short)0x6A86));
					}
					// Key 0x9C is accepted only when bIns is 0x20.
					if (keyEntries[keyIndex].KeyReference == 0x9C && bIns != (byte)0x20)
					{
						global::App.Card.h.throwIt(unchecked((short)0x6982));
					}
					if (this.RequiresPin(keyEntries[keyIndex].KeyReference))
					{
						// Under policy 0x60, either cryptoEngine.B() returning true or a verified
						// PIN 0x80 is enough; any other policy requires PIN 0x80.
						if (bPINUsagePolicy == 0x60)
						{
							if (!cryptoEngine.B() && !getPin(128).IsVerified())
							{
								global::App.Card.h.throwIt(unchecked((short)0x6982));
							}
						}
						else if (!getPin(128).IsVerified())
						{
							global::App.Card.h.throwIt(unchecked((short)0x6982));
						}
					}
					short offset, length;
					// Continuation of a chained 0x81 value: this command's length must equal
					// chainRemaining exactly, or status 0x6700 is reported.
					if (chainPending)
					{
						chainPending = false;
						challengeIssued = false;
						if (chainRemaining == apdu[4])
						{
							if (chainTagFlag == 0x01)
							{
								// Because data starts at offset 5, these indexes are the last two
								// data bytes, which must be 0x82 0x00 when chainTagFlag is set.
								if (apdu[chainRemaining + 3] == 0x82 && apdu[chainRemaining + 4] == 0x00)
								{
									chainRemaining -= 2;
								}
								else
								{
									chainTagFlag = 0x00;
									global::App.Card.h.throwIt(unchecked((short)0x6A80));
									return;
								}
							}
							if (chainRemaining < 0 || chainRemaining > 256)
							{
								chainRemaining = 0;
								chainTagFlag = 0x00;
								global::App.Card.h.throwIt(unchecked((short)0x6A80));
								return;
							}
							// The continuation is copied so that it ends at offset 256 of
							// challengeBuffer, and challengeDataLength bytes are then encrypted.
							ByteArrayUtil.arrayCopyNonAtomic(apdu, 5, challengeBuffer, (short)(256 - chainRemaining), chainRemaining);
							chainRemaining = 0;
							chainTagFlag = 0;
						}
						else
						{
							global::App.Card.h.throwIt(unchecked((short)0x6700));
							return;
						}
						length = keyEntries[keyIndex].Encrypt(challengeBuffer, 0, challengeDataLength, global::App.Card.PivApplet.SharedBuffer);
						offset = 0;
						apdu[offset++] = 0x7C;
						offset = CardLib.LibCheckSetLen(apdu, offset, (short)(length + 1 + CardLib.LibGetEncodedLenLen(length)));
						apdu[offset++] = 0x82;
						offset = CardLib.LibCheckSetLen(apdu, offset, length);
						ByteArrayUtil.arrayCopyNonAtomic(global::App.Card.PivApplet.SharedBuffer, 0, global::App.Card.PivApplet.SharedBuffer, offset, length);
						ByteArrayUtil.arrayCopyNonAtomic(apdu, 0, global::App.Card.PivApplet.SharedBuffer, 0, offset);
						ResponseBuffer.setData(global::App.Card.PivApplet.SharedBuffer, (short)(length + offset), 0);
						ResponseBuffer.sendResponse();
						global::App.Card.h.throwIt(unchecked((short)0x9000));
						return;
					}
					// The command data must be a 0x7C template; its inner elements are walked one
					// at a time.
					if (!CardLib.LibGetTagLenOffset(124, apdu, 5, (short)(apdu[4] & 255), global::App.Card.PivApplet.tagInfo))
					{
						global::App.Card.h.throwIt(unchecked((short)0x6A80));
					}
					length = global::App.Card.PivApplet.tagInfo.DataLength;
					offset = global::App.Card.PivApplet.tagInfo.DataOffset;
					short position = offset;
					short end = (short)(offset + length);
					while (position < end)
					{
						byte tag;
						// When apdu[0] is 0x10, an element tagged 0x81 is handled as 0x82 without
						// parsing its length, so tlvEntry keeps what the previous element or
						// SetHeader(0, 0, 0) left.
						if (apdu[0] == 0x10 && apdu[position] == 0x81)
						{
							tag = 0x82;
							chainTagFlag = 0x01;
						}
						else
						{
							chainTagFlag = 0x00;
							CardLib.LibGetLenOffset(apdu, (short)(position + 1), tlvEntry);
							tag = apdu[position];
						}
						cardData.notifyEvent(keyEntries[keyIndex].KeyReference, tag);
						switch (tag)
						{
							// Tags 0x80, 0x83 and 0x84 only trigger notifyEvent and are skipped.
							case (byte)0x80:
							{
								break;
							}

							case (byte)0x83:
							{
								break;
							}

							case (byte)0x84:
							{
								break;
							}

							case (byte)0x81:
							{
								// An empty 0x81 asks for a challenge: if GenerateChallenge
								// succeeds for the algorithm in apdu[2], the reply is 7C { 81
								// challenge }, and challengeIssued stays set for the next 0x82
								// request.
								if (tlvEntry.DataLength == 0 && this.GenerateChallenge(apdu[2]))
								{
									offset = 0;
									global::App.Card.PivApplet.SharedBuffer[offset++] = 0x7C;
									offset = CardLib.LibCheckSetLen(global::App.Card.PivApplet.SharedBuffer, offset, (short)(challengeDataLength + 1 + CardLib.LibGetEncodedLenLen(challengeDataLength)));
									global::App.Card.PivApplet.SharedBuffer[offset++] = 0x81;
									offset = CardLib.LibCheckSetLen(global::App.Card.PivApplet.SharedBuffer, offset, challengeDataLength);
									offset = ByteArrayUtil.arrayCopyNonAtomic(challengeBuffer, 0, global::App.Card.PivApplet.SharedBuffer, offset, challengeDataLength);
									ResponseBuffer.setData(global::App.Card.PivApplet.SharedBuffer, offset, 0);
									ResponseBuffer.sendResponse();
									return;
								}
								break;
							}

							case (byte)0x82:
							{
								// Without a stored challenge, the data to encrypt is the value of
								// the 0x81 element that follows inside the template.
								if (!challengeIssued)
								{
									if (!CardLib.LibGetTagLenOffset(129, apdu, offset, length, global::App.Card.PivApplet.tagInfo))
									{
										global::App.Card.h.throwIt(unchecked((short)0x6A80));
									}
									if (apdu[0] == 0x10)
									{
										if (global::App.Card.PivApplet.tagInfo.DataLength <= 256)
										{
											// firstPart counts the value bytes present in this
											// command. For example, with length 200 and the value
											// starting at offset 12, firstPart is 193; a 256-byte
											// value then leaves chainRemaining 63, or 65 with
											// chainTagFlag.
											short firstPart = (short)((apdu[4] & 255) - (global::App.Card.PivApplet.tagInfo.DataOffset - 5));
											if (firstPart < 0 || firstPart > challengeBuffer.Length)
											{
												global::App.Card.h.throwIt(unchecked((short)0x6A80));
												return;
											}
											ByteArrayUtil.arrayCopyNonAtomic(apdu, global::App.Card.PivApplet.tagInfo.DataOffset, challengeBuffer, 0, firstPart);
											challengeDataLength = global::App.Card.PivApplet.tagInfo.DataLength;
											chainRemaining = (short)(challengeDataLength - firstPart);
											if (chainTagFlag == 1)
											{
												chainRemaining += 2;
											}
											if (chainRemaining < 0)
											{
												chainRemaining = 0;
												global::App.Card.h.throwIt(unchecked((short)0x6A80));
												return;
											}
											chainPending = true;
											global::App.Card.h.throwIt(unchecked((short)0x9000));
											return;
										}
										else
										{
											global::App.Card.h.throwIt(unchecked((short)0x6A80));
											return;
										}
									}
									chainPending = false;
									chainRemaining = 0;
									// In the non-chained case, the whole 0x81 value is copied to
									// the start of challengeBuffer.
									challengeDataLength = global::App.Card.PivApplet.tagInfo.copyTo(apdu, challengeBuffer, 0);
								}
								// Cleared before encrypting, so a stored challenge is used only
								// once.
								challengeIssued = false;
								length = keyEntries[keyIndex].Encrypt(challengeBuffer, 0, challengeDataLength, global::App.Card.PivApplet.SharedBuffer);
								if (tlvEntry.DataLength == 0)
								{
									offset = 0;
									apdu[offset++] = 0x7C;
									offset = CardLib.LibCheckSetLen(apdu, offset, (short)(length + 1 + CardLib.LibGetEncodedLenLen(length)));
									apdu[offset++] = 0x82;
									offset = CardLib.LibCheckSetLen(apdu, offset, length);
									ByteArrayUtil.arrayCopyNonAtomic(global::App.Card.PivApplet.SharedBuffer, 0, global::App.Card.PivApplet.SharedBuffer, offset, length);
									ByteArrayUtil.arrayCopyNonAtomic(apdu, 0, global::App.Card.PivApplet.SharedBuffer, 0, offset);
									ResponseBuffer.setData(global::App.Card.PivApplet.SharedBuffer, (short)(length + offset), 0);
									ResponseBuffer.sendResponse();
								}
								else
								{
									// A non-empty 0x82 value is checked with tlvEntry.compare
									// against the result. A true return reports 0x6982; otherwise
									// PaddingEnabled is set on the key.
									if (tlvEntry.compare(global::App.Card.PivApplet.SharedBuffer, 0, apdu))
									{
										global::App.Card.h.throwIt(unchecked((short)0x6982));
									}
									keyEntries[keyIndex].PaddingEnabled = true;
								}
								global::App.Card.h.throwIt(unchecked((short)0x9000));
								return;
							}
						}
						// Advances past the current element's value to the next tag.
						position = (short)(tlvEntry.DataLength + tlvEntry.DataOffset);
					}
					// Reached when the template holds no 0x81 or 0x82 element that produces a
					// reply.
					global::App.Card.h.throwIt(unchecked((short)0x6A80));
				}
			}
			// Reached when the key reference is unknown or its algorithm differs from apdu[2].
			global::App.Card.h.throwIt(unchecked((short)0x6A86));
		}

		/// <summary>
		/// Algorithms 0x01..0x04 get 8 random bytes, 0x06 gets 117 and 0x07 gets 245, and any other
		/// algorithm returns false. When a G exception occurs, the challenge state is left
		/// unchanged.
		/// </summary>
		private bool GenerateChallenge(byte algorithm)
		{
			short length = 0;
			RandomGenerator generator = RandomGenerator.getInstance(1);
			switch (algorithm)
			{
				case (byte)0x01:
				case (byte)0x02:
				case (byte)0x03:
				case (byte)0x04:
				{
					length = (short)0x08;
					break;
				}

				case (byte)0x06:
				{
					length = (short)117;
					break;
				}

				case (byte)0x07:
				{
					length = (short)245;
					break;
				}

				default:
				{
					return false;
				}
			}
			try
			{
				generator.generateData(challengeBuffer, 0, length);
				challengeIssued = true;
				challengeDataLength = length;
				return true;
			}
			catch (global::App.Card.G)
			{
				return false;
			}
		}
	}
}
