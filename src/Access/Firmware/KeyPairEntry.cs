/*
 * Pairs an X.509 certificate holder with an RSA private key holder for one key slot. The
 * two-argument constructor fills both, while the other constructors leave both null.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using System.Security.Cryptography;
using Org.BouncyCastle.Pkcs;

namespace Firmware
{
	public class CertificateHolder
	{
		private Org.BouncyCastle.X509.X509Certificate certificate;

		public Org.BouncyCastle.X509.X509Certificate Certificate
		{
			get
			{
				return certificate;
			}
			set
			{
				certificate = value;
			}
		}

		public CertificateHolder()
		{
		}

		public CertificateHolder(Org.BouncyCastle.X509.X509Certificate cert)
		{
			this.Certificate = cert;
		}

		/// <summary>
		/// Returns 2048 whatever certificate is held.
		/// </summary>
		internal short GetKeyLength()
		{
			return 2048;
		}
	}

	public class KeyPairEntry
	{
		public const byte CrtKeyAlgorithm = 0x01;
		public const byte PlainKeyAlgorithm = 0x02;
		private CertificateHolder certificateHolder;
		private global::App.Card.RsaKeyHolder rsaKey;

		public CertificateHolder CertificateHolder
		{
			get
			{
				return certificateHolder;
			}
			set
			{
				certificateHolder = value;
			}
		}

		public global::App.Card.RsaKeyHolder RsaKey
		{
			get
			{
				return rsaKey;
			}
			set
			{
				rsaKey = value;
			}
		}

		public KeyPairEntry()
		{
		}

		public KeyPairEntry(Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters key, Org.BouncyCastle.X509.X509Certificate cert)
		{
			this.RsaKey = new global::App.Card.RsaKeyHolder(key);
			this.CertificateHolder = new CertificateHolder(cert);
		}

		/// <summary>
		/// Ignores both arguments, so both holders stay null.
		/// </summary>
		public KeyPairEntry(byte bAlgorithm, short sKeyLength)
		{
		}

		internal CertificateHolder GetCertificateHolder()
		{
			return this.CertificateHolder;
		}

		internal global::Firmware.KeyHolder GetRsaKey()
		{
			return this.RsaKey;
		}

		/// <summary>
		/// This reads through CertificateHolder, so it throws NullReferenceException on entries
		/// built without a certificate holder.
		/// </summary>
		internal Org.BouncyCastle.X509.X509Certificate GetX509Certificate()
		{
			return this.CertificateHolder.Certificate;
		}
	}
}
