/*
 * Simulates the card side of U2F registration and authentication. process checks the command's
 * first byte and dispatches on the second to register or sign, each returning a byte array that
 * ends in a two-byte status. Both handlers gate on CardState's presence flag: when it is unset
 * they fire its callback and return 105,133, and when set they clear it, so one confirmation
 * covers one operation. register makes a fresh EC key pair and hides its scalar, prefixed by the
 * application bytes, in an AES-encrypted key handle. sign decrypts that handle, checks the
 * application and signs with the recovered key and the card counter.
 */
using App.Ble;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Agreement;
using Org.BouncyCastle.Crypto.EC;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using System;
using System.IO;
using System.Linq;
using Firmware;
using Resources;

namespace App.Devices {

    /// <summary>
    /// Simulator of U2F applet running the card
    /// </summary>
    public class U2fApplet : AppletBase {
        private CardState cardData;

        public U2fApplet(CardState data) : base() {
            this.cardData = data;
        }

        /// <summary>
        /// BigInteger(1, ...) treats keyBytes as an unsigned big-endian magnitude, so a leading
        /// zero byte gives the same scalar. The domain comes from a curve looked up by name.
        /// </summary>
        private ECPrivateKeyParameters BuildPrivateKey(byte[] keyBytes) {
            X9ECParameters curveParams = NistNamedCurves.GetByName(StringTable.GetString131());
            ECDomainParameters domain = new ECDomainParameters(curveParams.Curve, curveParams.G, curveParams.N, curveParams.H, curveParams.GetSeed());
            return new ECPrivateKeyParameters(new BigInteger(1, keyBytes), domain);
        }

        /// <summary>
        /// Handles a registration. Request layout: bytes 7 to 38 are copied into challenge, bytes 39 to
        /// 70 into application, so the request must hold at least 71 bytes.
        /// </summary>
        public byte[] register(byte[] req) {
            MemoryStream @in = new MemoryStream();

            if (!cardData.IsUserPresent()) {
                cardData.fireUserPresenseEvent();
                ByteArrayUtil.write(@in, new byte[] { 105, 133 });
                return @in.ToArray();
            }
            // The flag is cleared before any work, so a later exception still consumes the
            // confirmation.
            cardData.SetUserPresent(false);

            byte[] challenge = new byte[32];
            byte[] application = new byte[32];
            // A request shorter than 71 bytes makes Array.Copy throw instead of producing a
            // status.
            Array.Copy(req, 7, challenge, 0, 32);
            Array.Copy(req, 39, application, 0, 32);

            ECKeyPairGenerator eCKeyPairGenerator = new ECKeyPairGenerator(StringTable.GetString132());
            KeyGenerationParameters parameters = new KeyGenerationParameters(SecureRandom.GetInstance(StringTable.GetString133()), 256);
            eCKeyPairGenerator.Init(parameters);
            AsymmetricCipherKeyPair asymmetricCipherKeyPair = eCKeyPairGenerator.GenerateKeyPair();
            ECPublicKeyParameters eCPublicKeyParameters = (ECPublicKeyParameters)asymmetricCipherKeyPair.Public;
            ECPrivateKeyParameters eCPrivateKeyParameters = (ECPrivateKeyParameters)asymmetricCipherKeyPair.Private;

            // The response opens with byte 5 followed by the encoded public point.
            @in.WriteByte(5);
            byte[] encoded = eCPublicKeyParameters.Q.GetEncoded();
            ByteArrayUtil.write(@in, encoded);
            // The key handle is application followed by the private scalar, encrypted with the card AES
            // key; sign later checks those first 32 bytes against its request.
            MemoryStream memoryStream = new MemoryStream();
            ByteArrayUtil.write(memoryStream, application);
            // BigInteger.ToByteArray is two's complement, so the scalar may take 33 bytes when its
            // top bit is set, or fewer when it is small. sign takes everything after the first 32
            // handle bytes, whatever that length.
            ByteArrayUtil.write(memoryStream, eCPrivateKeyParameters.D.ToByteArray());
            byte[] keyHandle = AesHelper.Encrypt(cardData.GetAesKey(), memoryStream.ToArray());
            // A single length byte precedes the handle, which sign reads back from request byte
            // 71.
            @in.WriteByte((byte)keyHandle.Length);
            ByteArrayUtil.write(@in, keyHandle);
            // The stored certificate is appended as is, with no length prefix.
            ByteArrayUtil.write(@in, cardData.GetCertificate());

            // Signed with the card's own key over a 0 byte, application, challenge, the handle and the
            // public point, in that order.
            ISigner signer = SignerUtilities.GetSigner(StringTable.GetString134());
            signer.Init(forSigning: true, BuildPrivateKey(cardData.GetPrivateKey()));
            signer.Update(0);
            signer.BlockUpdate(application, 0, application.Length);
            signer.BlockUpdate(challenge, 0, challenge.Length);
            signer.BlockUpdate(keyHandle, 0, keyHandle.Length);
            signer.BlockUpdate(encoded, 0, encoded.Length);
            byte[] signature = signer.GenerateSignature();

            ByteArrayUtil.write(@in, signature);
            // After the signature, 144,0 closes a successful response.
            ByteArrayUtil.write(@in, new byte[] { 144, 0 });
            return @in.ToArray();
        }

        /// <summary>
        /// Big-endian encoding; for example 0x01020304 gives {1,2,3,4} and 258 gives {0,0,1,2}.
        /// </summary>
        private byte[] EncodeCounter(uint counter) {
            return new byte[4] {
                (byte)(counter >> 24),
                (byte)(counter >> 16),
                (byte)((counter >> 8) & 0xFFu),
                (byte)counter
            };
        }

        /// <summary>
        /// Handles a sign request. Bytes 7 to 38 are copied into challenge, bytes 39 to 70 into application,
        /// byte 71 is the handle length, and the handle follows.
        /// </summary>
        public byte[] sign(byte[] req) {
            MemoryStream @out = new MemoryStream();
            int offset = 7;
            // Byte 2 chooses the mode that is checked once the handle matches.
            byte control = req[2];
            byte[] challenge = new byte[32];
            Array.Copy(req, offset, challenge, 0, challenge.Length);
            offset += challenge.Length;
            byte[] application = new byte[32];
            Array.Copy(req, offset, application, 0, application.Length);
            offset += application.Length;
            // The length byte is read from position 71, so a handle holds at most 255 bytes, and
            // offset then moves to 72.
            byte[] keyHandle = new byte[req[offset++]];
            Array.Copy(req, offset, keyHandle, 0, keyHandle.Length);
            keyHandle = AesHelper.Decrypt(cardData.GetAesKey(), keyHandle);
            byte[] handleApplication = new byte[32];
            Array.Copy(keyHandle, 0, handleApplication, 0, handleApplication.Length);
            // A decrypted handle under 32 bytes throws here rather than returning a status.
            byte[] privateKey = new byte[keyHandle.Length - 32];
            Array.Copy(keyHandle, 32, privateKey, 0, privateKey.Length);
            // A handle whose first 32 bytes differ from application is rejected before any presence
            // check.
            if (!handleApplication.SequenceEqual(application)) {
                ByteArrayUtil.write(@out, new byte[] { 106, 128 });
                return @out.ToArray();
            }

            // Mode 7 stops after the handle check without touching presence or signing. A matching
            // handle answers 105,133, while a foreign one has already answered 106,128.
            if (control == 7) {
                ByteArrayUtil.write(@out, new byte[] { 105, 133 });
                return @out.ToArray();
            }
            // Any mode besides 3 and 7 is refused with 106,128.
            if (control != 3) {
                ByteArrayUtil.write(@out, new byte[] { 106, 128 });
                return @out.ToArray();
            }
            if (!cardData.IsUserPresent()) {
                cardData.fireUserPresenseEvent();
                ByteArrayUtil.write(@out, new byte[] { 105, 133 });
                return @out.ToArray();
            }
            cardData.SetUserPresent(false);
        
            // The counter is encoded before it is incremented, so the response and signature carry
            // the old value; a card at 0 reports 0 and then stores 1.
            byte[] counterBytes = EncodeCounter(cardData.GetCounter());
            // Signs application, a 1 byte, the counter, then challenge, in that order.
            ISigner signer = SignerUtilities.GetSigner(StringTable.GetString134());
            signer.Init(forSigning: true, BuildPrivateKey(privateKey));
            signer.BlockUpdate(application, 0, application.Length);
            signer.Update(1);

            signer.BlockUpdate(counterBytes, 0, counterBytes.Length);

            signer.BlockUpdate(challenge, 0, challenge.Length);

            byte[] signature = signer.GenerateSignature();
            CardState u2FCardData = cardData;
            uint counter = u2FCardData.GetCounter();
            u2FCardData.SetCounter(counter + 1); 
            // The response holds byte 1, the four counter bytes, the signature and 144,0.
            @out.WriteByte(1);
            ByteArrayUtil.write(@out, counterBytes);
            ByteArrayUtil.write(@out, signature);
            ByteArrayUtil.write(@out, new byte[2] { 144, 0 });
            return @out.ToArray();
        }

        public override byte[] process(byte[] apdu) {
            // An empty command returns an empty array with no status bytes.
            if (apdu.Length == 0) {
                return new byte[0];
            }

            if (apdu[0] != 0) {
                throw new Exception(StringTable.GetString135());
            }

            // Indexing byte 6 makes any command shorter than 7 bytes throw before dispatch.
            _ = apdu[4];
            _ = apdu[5];
            _ = apdu[6];

            // The second byte selects the handler. Any other value throws, with that byte appended
            // to the message.
            switch (apdu[1]) {
                case 1:
                    return register(apdu);
                case 2:
                    return sign(apdu);
                default:
                    throw new Exception(StringTable.GetString136() + apdu[1]);
            }
        }
    }
}
