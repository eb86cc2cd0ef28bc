/*
 * Renders bytes as uppercase hexadecimal, two characters per byte with the high nibble first, or
 * as Base64.
 */
using System;

namespace lornerex.Extensions
{
    public static class ByteArray_Extensions
    {
        public static string ToHexString(this byte[] bytes)
        {
            char[] c = new char[bytes.Length * 2];
            byte b;

            // cx advances twice per byte; nibbles 0-9 add 0x30 and nibbles 10-15 add 0x41 after
            // subtracting 10, so the byte 0x3C gives "3C".
            for (int bx = 0, cx = 0; bx < bytes.Length; ++bx, ++cx)
            {
                b = ((byte)(bytes[bx] >> 4));
                c[cx] = (char)(b > 9 ? b - 10 + 0x41 : b + 0x30);

                b = ((byte)(bytes[bx] & 0x0F));
                c[++cx] = (char)(b > 9 ? b - 10 + 0x41 : b + 0x30);
            }

            return new string(c);

        }
        public static string ToBase64String(this byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
    }
}
