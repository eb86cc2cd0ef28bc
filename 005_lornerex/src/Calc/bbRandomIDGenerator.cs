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
        // Draws a uniform index 0..59 from a cryptographic generator, so b60 must hold at least 60
        // characters. A negative length throws from the StringBuilder constructor.
        sb.Append(b60[System.Security.Cryptography.RandomNumberGenerator.GetInt32(60)]);
      }

      return sb.ToString();
    }

    //-------------------------------------------------------------------
    public static string GetBase34(int length)
    {
      var sb = new System.Text.StringBuilder(length);
      for (int i = 0; i < length; i++)
      {
        // Uses only the first 34 characters of the same table.
        sb.Append(b60[System.Security.Cryptography.RandomNumberGenerator.GetInt32(34)]);
      }

      return sb.ToString();
    }
    //-------------------------------------------------------------------
  }
  //-------------------------------------------------------------------
}
