using lornerex.Extensions;
using System.Security.Cryptography;
using System.Text;

namespace lornerex.Core.Crypto;

/// <summary>
/// SHA-1 counterpart of bbMD5.HashToHexString: the text is hashed as UTF-16, like bbMD5.
/// </summary>
public static class bbSHA1
{
   public static string HashToHexString(string text)
   {
      using var sha1 = SHA1.Create();
      return sha1.ComputeHash(Encoding.Unicode.GetBytes(text)).ToHexString();
   }
}
