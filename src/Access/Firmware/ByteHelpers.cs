/*
 * Byte utilities used for firmware handling. One method computes a CRC-16 over a byte array; the
 * other renders a byte array as decimal values between a header line and a footer line for
 * logging.
 */
using System.Text;
using Resources;

namespace Firmware
{
	public static class ByteHelpers
	{
		public static ushort Crc16Ccitt(byte[] bytes)
		{
			// The 256-entry table is rebuilt on every call. Each entry is the MSB-first CRC of one
			// byte placed in the high half, using polynomial 0x1021 (4129).
			ushort[] table = new ushort[256];
			for (int i = 0; i < table.Length; i++)
			{
				ushort entry = 0;
				ushort shiftedIndex = (ushort)((ushort)((int)((byte)i)) << 8);
				for (int j = 0; j < 8; j++)
				{
					if (((entry ^ shiftedIndex) & 32768) != 0)
					{
						entry = (ushort)((entry << 1 ^ 4129));
					}
					else
					{
						entry <<= 1;
					}
					shiftedIndex = (ushort)(shiftedIndex << 1);
				}
				table[i] = entry;
			}
			// Starts at 0xFFFF, so an empty array returns 65535. Each input byte is XORed with the
			// CRC's high byte to pick the table entry.
			ushort crc = ushort.MaxValue;
			for (int i = 0; i < bytes.Length; i++)
			{
				crc = (ushort)(crc << 8 ^ table[(byte)(crc >> 8 ^ bytes[i])]);
			}
			return crc;
		}

		public static string GetLogBytes(byte[] data, string name)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(StringTable.GetString89() + name);
			if (data == null || data.Length == 0)
			{
				stringBuilder.AppendLine(name + StringTable.GetString90());
			}
			else
			{
				stringBuilder.Append(StringTable.GetString91());
				for (int i = 0; i < data.Length; i++)
				{
					byte b = data[i];
					stringBuilder.Append(b.ToString() + StringTable.GetString92());
				}
			}
			stringBuilder.AppendLine(StringTable.GetString93() + name);
			return stringBuilder.ToString();
		}
	}
}
