//------------------------------------------------------------------------------
namespace lornerex.Calc
{
  //-------------------------------------------------------------------
  public static class bbRandomIDGenerator
  {
    static readonly char[] b60 = dc.da.ToCharArray();

    //-------------------------------------------------------------------
    public static string GetBase60(int length)
    {
      var sb = new System.Text.StringBuilder(length);
      for (int i = 0; i < length; i++)
      {
        // Each character is drawn independently and uniformly from the first 60 entries of b60, so
        // b60 must hold at least 60 characters; a length of 0 gives an empty string.
        sb.Append(b60[GetInt32(60)]);
      }

      return sb.ToString();
    }

    //-------------------------------------------------------------------
    // Uniform 0..max-1 from the cryptographic generator (net48 lacks RandomNumberGenerator.GetInt32).
    private static int GetInt32(int max)
    {
      // max must be positive, since 0 makes the modulo throw DivideByZeroException. A new
      // generator is created and disposed on every draw.
      using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
      {
        var b = new byte[4];
        // Rejection sampling removes modulo bias: limit is the largest multiple of max not above
        // uint.MaxValue. For 60 it is 4294967280, so the 16 highest values are drawn again and
        // each result keeps 71582788 source values.
        uint limit = uint.MaxValue - uint.MaxValue % (uint)max;
        uint v;
        do
        {
          rng.GetBytes(b);
          v = System.BitConverter.ToUInt32(b, 0);
        } while (v >= limit);
        return (int)(v % (uint)max);
      }
    }

    //-------------------------------------------------------------------
    public static string GetBase34(int length)
    {
      var sb = new System.Text.StringBuilder(length);
      for (int i = 0; i < length; i++)
      {
        // Works like GetBase60 but draws only from the first 34 entries of b60.
        sb.Append(b60[GetInt32(34)]);
      }

      return sb.ToString();
    }
    //-------------------------------------------------------------------
  }
  //-------------------------------------------------------------------
}
