/*
 * Holds shared localized text entries as static fields. Each entry is built from a key in bbStr
 * and the module name from bbStr.LngModule(), so every entry is looked up in the same module.
 */
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
  //TEXT STRINGS

  public static class bbDATABLOCK_LNG
  {
    static public bbL strKarta      = new bbL(bbStr.KeyKarta(), bbStr.LngModule());
    static public bbL strKotoucek   = new bbL(bbStr.KeyKotoucek(), bbStr.LngModule());
    static public bbL strRidic      = new bbL(bbStr.KeyRidic(), bbStr.LngModule());
    static public bbL strRucne      = new bbL(bbStr.KeyRucne(), bbStr.LngModule());
    static public bbL strSpolujezdec = new bbL(bbStr.KeySpolujezdec(), bbStr.LngModule());
    static public bbL strVozidlo    = new bbL(bbStr.KeyVozidlo(), bbStr.LngModule());
  }
}
