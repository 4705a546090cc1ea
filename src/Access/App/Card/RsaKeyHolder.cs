/*
 * Wraps a BouncyCastle RSA CRT private key in a Firmware.KeyHolder subclass and exposes it through
 * a settable property; KeyPairEntry creates these holders and returns them.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using System.Security.Cryptography;
using Org.BouncyCastle.Pkcs;

namespace App.Card
{
	public class RsaKeyHolder : global::Firmware.KeyHolder
	{
		private Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters privateKey;

		public Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters PrivateKey
		{
			get
			{
				return privateKey;
			}
			set
			{
				privateKey = value;
			}
		}

		public RsaKeyHolder(Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters key)
		{
			this.PrivateKey = key;
		}
	}
}
