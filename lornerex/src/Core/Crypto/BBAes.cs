/*
 * Encrypts and decrypts with AES, using a key and IV both derived from a password and a fixed
 * salt, so the same password reproduces them for either direction. The stream methods do the work.
 * The byte-array overloads wrap them in memory streams, and the string overloads add UTF-16
 * encoding and Base64 on top.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace lornerex.Core.Crypto;

/// <summary>
/// Шифрует и расшифровывает потоки, массивы байтов и строки алгоритмом AES по паролю.
/// </summary>
public static class bbAes
{
   private static readonly byte[] _salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

   public static void Encrypt(Stream input, Stream output, string password)
   {
      using var pdb = new PasswordDeriveBytes(password, _salt);
      using var aes = Aes.Create();
      // The first 32 derived bytes become a 256-bit key and the next 16 the IV. Decrypt must
      // request them in the same order to get matching values.
      aes.Key = pdb.GetBytes(32);
      aes.IV = pdb.GetBytes(16);
      // Disposing the CryptoStream at method exit writes the final padded block and closes output.
      // The result is complete only after the call returns.
      using var cryptoStream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write);
      CopyStream(input, cryptoStream);
   }

   public static void Decrypt(Stream input, Stream output, string password)
   {
      using var pdb = new PasswordDeriveBytes(password, _salt);
      using var aes = Aes.Create();
      aes.Key = pdb.GetBytes(32);
      aes.IV = pdb.GetBytes(16);
      using var cryptoStream = new CryptoStream(output, aes.CreateDecryptor(), CryptoStreamMode.Write);
      CopyStream(input, cryptoStream);
   }

   private static void CopyStream(Stream input, Stream output)
   {
      int bufferSize = 4096;
      byte[] buffer = new byte[bufferSize];
      int read;
      do
      {
         // The final pass reads 0 bytes and writes nothing, which ends the loop.
         read = input.Read(buffer, 0, bufferSize);
         output.Write(buffer, 0, read);
      }
      while (read != 0);
   }

   public static byte[] Encrypt(byte[] data, string password)
   {
      using var input = new MemoryStream(data);
      using var output = new MemoryStream();
      Encrypt(input, output, password);
      // ToArray still works after the CryptoStream has closed this memory stream.
      return output.ToArray();
   }

   public static byte[] Decrypt(byte[] data, string password)
   {
      using var input = new MemoryStream(data);
      using var output = new MemoryStream();
      Decrypt(input, output, password);
      return output.ToArray();
   }

   /// <summary>
   /// Строка переводится в Unicode UTF-16, результат возвращается в Base64.
   /// </summary>
   public static string Encrypt(string data, string password)
   {
      return Convert.ToBase64String(Encrypt(Encoding.Unicode.GetBytes(data), password));
   }

   /// <summary>
   /// Принимает строку в Base64, результат возвращается как строка Unicode UTF-16.
   /// </summary>
   public static string Decrypt(string data, string password)
   {
      return Encoding.Unicode.GetString(Decrypt(Convert.FromBase64String(data), password));
   }
}
