/*
 * Reports whether two byte arrays have equal length and identical bytes, stopping at the first
 * mismatch.
 */
namespace lornerex.Core.Crypto;

public static class bbCryptoTools
{
   public static bool CompareHashes(byte[] arr1, byte[] arr2)
   {
      if (arr1.Length != arr2.Length)
         return false;
      for (int i = 0; i < arr1.Length; i++)
         if (arr1[i] != arr2[i])
            return false;
      return true;
   }
}
