/*
 * Holds a firmware version as a major byte, a minor byte and a 16-bit build number, read from a
 * four-byte buffer and formatted through a format string taken from StringTable.
 */
using Resources;

namespace App.Ble
{
	public class FirmwareVersion
	{
		private byte major;

		private byte minor;

		private ushort build;

		public byte GetMajor()
		{
			return major;
		}

		public void SetMajor(byte value)
		{
			major = value;
		}

		public byte GetMinor()
		{
			return minor;
		}

		public void SetMinor(byte value)
		{
			minor = value;
		}

		public ushort GetBuild()
		{
			return build;
		}

		public void SetBuild(ushort value)
		{
			build = value;
		}

		public FirmwareVersion(byte major, byte minor, ushort buidNumber)
		{
			SetMajor(major);
			SetMinor(minor);
			SetBuild(buidNumber);
		}

		public string getVersionDesciption()
		{
			return string.Format(StringTable.GetString38(), (int)GetMajor(), (int)GetMinor(), GetBuild());
		}

		public static FirmwareVersion parseVersion(byte[] data)
		{
			// data must hold at least four bytes; a shorter array makes the indexing throw.
			byte major = (byte)(data[0] & 0xFFu);
			byte minor = (byte)(data[1] & 0xFFu);
			// Bytes 2 and 3 make a big-endian build number: 0x01, 0x2C give 300.
			ushort buidNumber = (ushort)((data[2] & 0xFF) << 8 | (data[3] & 0xFF));
			return new FirmwareVersion(major, minor, buidNumber);
		}
	}
}
