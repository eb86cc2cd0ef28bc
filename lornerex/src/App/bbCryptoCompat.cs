/*
 * Provides .NET Framework forms of random bytes, PBKDF2, one-shot hashes, a constant-time byte
 * compare and RSA key import. The key importers walk DER bytes with Read, which checks a tag,
 * returns the contents and advances a shared position. Int then turns each INTEGER into the
 * unsigned big-endian bytes that RSAParameters takes.
 */
using System;
using System.Security.Cryptography;

namespace lornerex.App
{
    /// <summary>
    /// .NET Framework 4.8 forms of the newer crypto helpers bbCrypto calls (RandomNumberGenerator.
    /// GetBytes, Rfc2898DeriveBytes.Pbkdf2, one-shot HashData, FixedTimeEquals, RSA key import),
    /// with the same results.
    /// </summary>
    internal static class bbCryptoCompat
    {
        public static bool IsBrowser() => false;

        public static byte[] GetBytes(int count)
        {
            byte[] b = new byte[count];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(b);
            return b;
        }

        public static byte[] Pbkdf2(byte[] password, byte[] salt, int iterations, HashAlgorithmName hash, int length)
        {
            using (var kdf = new Rfc2898DeriveBytes(password, salt, iterations, hash))
                return kdf.GetBytes(length);
        }

        public static bool FixedTimeEquals(byte[] a, byte[] b)
        {
            // Arrays of different lengths return at once. Equal lengths go through every byte,
            // because the loop does not stop at the first difference.
            if (a.Length != b.Length)
                return false;
            int diff = 0;
            for (int i = 0; i < a.Length; i++)
                diff |= a[i] ^ b[i];
            return diff == 0;
        }

        public static byte[] Sha1(byte[] data) { using (var h = SHA1.Create()) return h.ComputeHash(data); }
        public static byte[] Sha256(byte[] data) { using (var h = SHA256.Create()) return h.ComputeHash(data); }
        public static byte[] HmacSha256(byte[] key, byte[] data) { using (var h = new HMACSHA256(key)) return h.ComputeHash(data); }

        public static string ToHex(byte[] data) => BitConverter.ToString(data).Replace("-", "");

        // ---- DER reading for the RSA key formats ----
        private static byte[] Read(byte[] d, ref int pos, byte tag)
        {
            if (d[pos++] != tag)
                throw new CryptographicException("Unexpected DER tag.");
            // A length byte below 0x80 is the length itself. Above it, the low bits count the
            // length bytes that follow: 0x82 0x01 0x0F gives 271.
            int len = d[pos++];
            if (len > 0x80)
            {
                int n = len - 0x80;
                len = 0;
                for (int i = 0; i < n; i++)
                    len = (len << 8) | d[pos++];
            }
            byte[] r = new byte[len];
            Buffer.BlockCopy(d, pos, r, 0, len);
            pos += len;
            return r;
        }

        private static byte[] Int(byte[] d, ref int pos, int size = 0)
        {
            byte[] v = Read(d, ref pos, 0x02);
            int skip = 0;
            // DER adds a leading 0x00 when the top bit is set. Leading zeros are dropped but at
            // least one byte is kept, so a 129-byte modulus starting with 0 becomes 128 bytes.
            while (skip < v.Length - 1 && v[skip] == 0)
                skip++;
            // Shorter values are left-padded with zeros up to size. ImportParameters expects D as
            // long as the modulus and the CRT values half as long, so a 127-byte P with half at
            // 128 gets one zero byte in front.
            int len = Math.Max(v.Length - skip, size);
            byte[] r = new byte[len];
            Buffer.BlockCopy(v, skip, r, len - (v.Length - skip), v.Length - skip);
            return r;
        }

        /// <summary>
        /// X.509 SubjectPublicKeyInfo holding an RSA public key.
        /// </summary>
        public static void ImportSubjectPublicKeyInfo(RSA rsa, byte[] spki)
        {
            int pos = 0;
            byte[] seq = Read(spki, ref pos, 0x30);
            // seq holds only the contents of the outer SEQUENCE, so reading inside it starts again
            // at 0.
            pos = 0;
            Read(seq, ref pos, 0x30); // algorithm
            byte[] bits = Read(seq, ref pos, 0x03);
            // The first byte of a BIT STRING counts unused bits, so reading the key SEQUENCE
            // starts after it.
            int p = 1; // unused-bits byte
            byte[] key = Read(bits, ref p, 0x30);
            p = 0;
            var prm = new RSAParameters { Modulus = Int(key, ref p) };
            prm.Exponent = Int(key, ref p);
            rsa.ImportParameters(prm);
        }

        /// <summary>
        /// PKCS#8 PrivateKeyInfo holding an RSA private key.
        /// </summary>
        public static void ImportPkcs8PrivateKey(RSA rsa, byte[] pkcs8)
        {
            int pos = 0;
            byte[] seq = Read(pkcs8, ref pos, 0x30);
            pos = 0;
            Read(seq, ref pos, 0x02); // version
            Read(seq, ref pos, 0x30); // algorithm
            byte[] octets = Read(seq, ref pos, 0x04);
            int p = 0;
            byte[] key = Read(octets, ref p, 0x30);
            p = 0;
            Read(key, ref p, 0x02); // version
            var prm = new RSAParameters { Modulus = Int(key, ref p) };
            // Rounds up: a 256-byte modulus gives 128, and a 257-byte one gives 129.
            int half = (prm.Modulus.Length + 1) / 2;
            prm.Exponent = Int(key, ref p);
            prm.D = Int(key, ref p, prm.Modulus.Length);
            prm.P = Int(key, ref p, half);
            prm.Q = Int(key, ref p, half);
            prm.DP = Int(key, ref p, half);
            prm.DQ = Int(key, ref p, half);
            prm.InverseQ = Int(key, ref p, half);
            rsa.ImportParameters(prm);
        }
    }
}
