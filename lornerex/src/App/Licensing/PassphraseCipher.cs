/*
 * Encrypts and decrypts data with AES, using a key and IV both derived from a passphrase through
 * PasswordDeriveBytes and a fixed salt. Because the derivation does not change, the same
 * passphrase always gives the same key and IV, so Decrypt reverses Encrypt. The byte overloads
 * wrap the stream overloads in memory streams, and the string overloads wrap the byte overloads
 * with UTF-16 and Base64.
 */
namespace lornerex.App.Licensing
{
	using System;
	using System.Security.Cryptography;
	using System.IO;
	using System.Text;

	static class PassphraseCipher
	{
		/// <summary>
		/// Encrypt and Decrypt share this salt. Changing it changes every derived key, and data
		/// encrypted before the change could then not be decrypted.
		/// </summary>
		static readonly byte[] Salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

		#region files
		internal static void Encrypt(Stream inputStream, Stream outputStream, string passPhrase)
		{
			using(PasswordDeriveBytes pdb = new PasswordDeriveBytes(passPhrase, Salt))
			using(var aesAlg = Aes.Create())
			{
				// The key (32 bytes) and IV (16 bytes) are taken one after the other from the same
				// derivation stream. Decrypt must draw them in the same order and sizes to get the
				// same values.
				aesAlg.Key = pdb.GetBytes(32);
				aesAlg.IV = pdb.GetBytes(16);
				using(CryptoStream cryptStream = new CryptoStream(outputStream, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
				{
					int numBytes = 4096;
					byte[] bytearray = new byte[numBytes];
					int n;
					// The loop stops after a read returns 0, and that empty read is still written,
					// which has no effect. Disposing the CryptoStream then writes the final padded
					// block to outputStream.
					do
					{
						n = inputStream.Read(bytearray, 0, numBytes);
						cryptStream.Write(bytearray, 0, n);
					}while(n != 0);
				}
			}
		}

		internal static void Decrypt(Stream inputStream, Stream outputStream, string passPhrase)
		{
			using(PasswordDeriveBytes pdb = new PasswordDeriveBytes(passPhrase, Salt))
			using(var aesAlg = Aes.Create())
			{
				aesAlg.Key = pdb.GetBytes(32);
				aesAlg.IV = pdb.GetBytes(16);
				// Decryption also runs in Write mode, so plaintext is pushed into outputStream. A
				// wrong passphrase or damaged input shows up as a CryptographicException, at the
				// latest when the stream is disposed.
				using(CryptoStream cryptStream = new CryptoStream(outputStream, aesAlg.CreateDecryptor(), CryptoStreamMode.Write))
				{
					int numBytes = 4096;
					byte[] bytearray = new byte[numBytes];
					int n;
					do
					{
						n = inputStream.Read(bytearray, 0, numBytes);
						cryptStream.Write(bytearray, 0, n);
					}while(n != 0);
				}
			}
		}
		#endregion

		#region bytes
		internal static byte[] Encrypt(byte[] data, string passPhrase)
		{
			using(MemoryStream ms2 = new MemoryStream(data))
			using(MemoryStream ms3 = new MemoryStream())
			{
				PassphraseCipher.Encrypt(ms2, ms3, passPhrase);
				return ms3.ToArray();
			}
		}

		internal static byte[] Decrypt(byte[] data, string passPhrase)
		{
			using(MemoryStream ms2 = new MemoryStream(data))
			using(MemoryStream ms3 = new MemoryStream())
			{
				PassphraseCipher.Decrypt(ms2, ms3, passPhrase);
				return ms3.ToArray();
			}
		}
		#endregion

		#region strings
		internal static string Encrypt(string source, string passPhrase)
		{
			// The text is encoded as UTF-16 (Encoding.Unicode) and then as Base64. Decrypt(string)
			// must reverse both steps in the opposite order.
			return Convert.ToBase64String(Encrypt(Encoding.Unicode.GetBytes(source),passPhrase));
		}

		internal static string Decrypt(string source, string passPhrase)
		{
			return Encoding.Unicode.GetString(Decrypt(Convert.FromBase64String(source),passPhrase));
		}
		#endregion
	}
}
