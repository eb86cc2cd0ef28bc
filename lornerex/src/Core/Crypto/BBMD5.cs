using lornerex.Extensions;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace lornerex.Core.Crypto;

/// <summary>
/// Принимает на вход потоки или массивы байтов и возврашает их md5 хэш суммы.
/// </summary>
public static class bbMD5
{
   /// <summary>
   /// Вычисляет хэш md5 суммы для массива байтов или файла.
   /// </summary>
   public static byte[] Hash(byte[] data)
   {
      using var md5 = MD5.Create();
      return md5.ComputeHash(data);
   }
   public static byte[] Hash(Stream s)
   {
      using var md5 = MD5.Create();
      return md5.ComputeHash(s);
   }

   public static string HashToBase64String(byte[] data)
   {
      return Hash(data).ToBase64String();
   }
   public static string HashToBase64String(Stream s)
   {
      return Hash(s).ToBase64String();
   }
   /// <summary>
   /// Примечание!
   /// Чтобы получить правильный хэш для строки, строка переводится в Unicode UTF-16
   /// </summary>
   public static string HashToBase64String(string text)
   {
      if (text == null || text == "")
         return "";
      return Hash(Encoding.Unicode.GetBytes(text)).ToBase64String();
   }

   public static string HashToHexString(byte[] data)
   {
      return Hash(data).ToHexString();
   }
   public static string HashToHexString(Stream s)
   {
      return Hash(s).ToHexString();
   }
   /// <summary>
   /// Примечание!
   /// Чтобы получить правильный хэш для строки, строка переводится в Unicode UTF-16
   /// </summary>
   public static string HashToHexString(string text)
   {
      return Hash(Encoding.Unicode.GetBytes(text)).ToHexString();
   }
}
