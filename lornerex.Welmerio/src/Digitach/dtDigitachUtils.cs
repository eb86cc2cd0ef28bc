/*
 * Reads and writes raw bytes and big-endian integers on a Stream, and adds small conversions: hex
 * and binary text, BCD digits, byte-array equality, card-number checks and code-page text
 * decoding. Every read goes through dtStreamReadByte or dtStreamReadBytes, which throw rather than
 * return short data, so a truncated stream raises an exception partway through a record. The word
 * writers put the high byte first, matching the readers.
 */
namespace lornerex.Welmerio.Digitach;

public class dtDigitachUtils
{
	public static lornerex.App.bbVersionText v00 = new lornerex.App.bbVersionText('A'.ToString() + "4.06", "8.5.2024");
	public static lornerex.App.bbVersionText v01 = new lornerex.App.bbVersionText('A'.ToString() + "4.09", "31.05.2025");

	/// <summary>
	/// Returns exactly count bytes or throws. Only one Read call is made, and a shorter result is not
	/// retried.
	/// </summary>
	private static byte[] dtStreamReadBytes(Stream stream, int count)
	{
		byte[] r = new byte[count];
		// With count 0 the check passes and an empty array is returned.
		if (stream.Read(r, 0, count) != count)
		{
			throw new Exception("dtStreamReadBytes není platné");
		}

		return r;
	}

	private static byte dtStreamReadByte(Stream stream)
	{
		int r = stream.ReadByte();
		// ReadByte gives -1 at end of data; the Position and Length comparison only chooses which
		// of the two messages is thrown.
		if (r == -1)
		{
			if (stream.Position >= stream.Length)
			{
				throw new Exception("Data jsou neúplná !!!");
			}

			throw new Exception("dtStreamReadByte není platné");
		}

		return (byte)r;
	}

	private static void dtStreamWriteByte(Stream stream, int bte)
	{
		stream.WriteByte((byte)bte);
	}

	public static string BCDByte(byte bt)
	{
		byte lo, hi;
		// Splits the byte into high and low nibble and prints each in decimal: 0x47 gives "4" and
		// "7", so "47".
		hi = (byte)(bt / (double)16);
		lo = (byte)(bt % (double)16);
		return hi.ToString() + lo.ToString();
	}

	public static bool CompareHashes(byte[] arr1, byte[] arr2)
	{
		if (arr1.Length != arr2.Length)
		{
			return false;
		}

		for (int i = 0; i <= arr1.Length - 1; i++)
		{
			if (arr1[i] != arr2[i])
			{
				return false;
			}
		}

		return true;
	}

	public static void dtStreamCopy(Stream dest, Stream source, int count)
	{
		// Copies one byte at a time, so if the source runs out, the bytes already copied stay
		// written to dest when the exception is thrown.
		for (int i = 0; i <= count - 1; i++)
		{
			dtStreamWriteByte(dest, dtStreamReadByte(source));
		}
	}

	public static void dtReadBytes(Stream stream, out byte[] val, int length)
	{
		val = dtStreamReadBytes(stream, length);
	}

	public static void dtReadByte(Stream stream, out byte val)
	{
		val = dtStreamReadByte(stream);
	}

	public static void dtReadInt32(Stream stream, out int val)
	{
		byte[] bts = dtStreamReadBytes(stream, 4);
		// Big-endian; the first byte is cast to sbyte so it carries the sign: FF FF FF FF gives
		// -16777216 + 16711680 + 65280 + 255 = -1.
		val = (int)((sbyte)bts[0] * 16777216 + bts[1] * (double)65536 + bts[2] * (double)256 + bts[3]);
	}

	public static void dtReadInt24(Stream stream, out int val)
	{
		byte[] bts = dtStreamReadBytes(stream, 3);
		// Same scheme over three bytes: FF FF FE gives -65536 + 65280 + 254 = -2.
		val = (int)((sbyte)bts[0] * (double)65536 + bts[1] * (double)256 + bts[2]);
	}

	public static void dtReadDWord(Stream stream, out uint val)
	{
		byte[] bts = dtStreamReadBytes(stream, 4);
		// Every byte stays unsigned and the sum is built in double, so FF FF FF FF gives
		// 4294967295.
		val = (uint)(bts[0] * (double)16777216 + bts[1] * (double)65536 + bts[2] * (double)256 + bts[3]);
	}

	public static void dtReadWord(Stream stream, out ushort val)
	{
		byte[] bts = dtStreamReadBytes(stream, 2);
		// High byte first: 12 34 gives 0x1234 = 4660.
		val = (ushort)(bts[0] * (double)256 + bts[1]);
	}

	public static void dtWriteWord(Stream stream, ushort val)
	{
		// The cast truncates the double quotient: 0x1234 / 256.0 = 18.2 becomes 18 (0x12), then
		// 0x34 follows.
		dtStreamWriteByte(stream, (byte)(val / (double)256));
		dtStreamWriteByte(stream, (byte)(val % (double)256));
	}

	public static void dtReadChar(Stream stream, out char val)
	{
		var i = dtStreamReadByte(stream);
		val = Convert.ToChar(i);
	}

	public static void dtWriteByte(Stream stream, byte data)
	{
		dtStreamWriteByte(stream, data);
	}

	public static void dtWriteBytes(Stream stream, byte[] data, int length = -1)
	{
		// -1 means the whole array; any other value is passed to Write as it is.
		if (length == -1)
		{
			length = data.Length;
		}

		stream.Write(data, 0, length);
	}

	public static byte dtByteFromStream(Stream stream)
	{
		return dtStreamReadByte(stream);
	}

	public static void dtByteToStream(Stream stream, byte value)
	{
		dtStreamWriteByte(stream, value);
	}

	public static ushort dtWordFromStream(Stream stream)
	{
		byte higherByte = dtStreamReadByte(stream);
		byte lowerByte = dtStreamReadByte(stream);
		return (ushort)(higherByte * (double)256 + lowerByte);
	}

	public static void dtWordToStream(Stream stream, ushort value)
	{
		var higherByte = (ushort)((value & 65280L) / (double)256);
		var lowerByte = (ushort)(value & 255L);
		dtStreamWriteByte(stream, (byte)higherByte);
		dtStreamWriteByte(stream, (byte)lowerByte);
	}

	public static bool dtCheckCardNumber(string number)
	{
		// Requires exactly 14 characters, each a digit or an uppercase A to Z; lowercase letters
		// fail.
		if (number.Length != 14)
		{
			return false;
		}

		bool ret = true;
		for (int i = 0; i <= number.Length - 1; i++)
		{
			if ("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(number[i]) == -1)
			{
				ret = false;
			}
		}

		return ret;
	}

	public static string dtWordToBin(ushort value)
	{
		string b = "";
		// Takes the low bit 16 times and prepends each, so the most significant bit comes first: 5
		// gives 0000000000000101.
		for (int i = 1; i <= 16; i++)
		{
			if ((value & 1) > 0)
			{
				b = "1" + b;
			}
			else
			{
				b = "0" + b;
			}

			value >>= 1;
		}

		return b;
	}

	public static string dtStringFromArray(byte[] arr, int CodePage = -1)
	{
		// 1 to 15 select the matching ISO 8859 part, and 80 and 85 select KOI8-R and KOI8-U; any
		// other value, the default -1 included, falls back to ASCII, and the result is trimmed in
		// every case.
		if (CodePage == 1)
			return lornerex.bbString.Encode_from_8859_1(arr).Trim();
		if (CodePage == 2)
			return lornerex.bbString.Encode_from_8859_2(arr).Trim();
		if (CodePage == 3)
			return lornerex.bbString.Encode_from_8859_3(arr).Trim();
		if (CodePage == 5)
			return lornerex.bbString.Encode_from_8859_5(arr).Trim();
		if (CodePage == 7)
			return lornerex.bbString.Encode_from_8859_7(arr).Trim();
		if (CodePage == 9)
			return lornerex.bbString.Encode_from_8859_9(arr).Trim();
		if (CodePage == 13)
			return lornerex.bbString.Encode_from_8859_13( arr).Trim();
		if (CodePage == 15)
			return lornerex.bbString.Encode_from_8859_15( arr).Trim();
		if (CodePage == 80)
			return lornerex.bbString.Encode_from_KOI8_R(arr).Trim();
		if (CodePage == 85)
			return lornerex.bbString.Encode_from_KOI8_U(arr).Trim();

		return lornerex.bbString.Encode_from_ASCII(arr).Trim();
	}

	public static string BytesToString(byte[] arr)
	{
		string r = "";
		foreach (byte b in arr)
		{
			// Two uppercase hex digits per byte with no separator: {0x0A, 0xFF} gives "0AFF".
			r += b.ToString("X2");
		}

		return r;
	}
}
