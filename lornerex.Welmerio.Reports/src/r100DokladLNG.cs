/*
 * Localizable message texts for r100Doklad, each a bbL with a Czech default text and the default
 * language ID. r100Doklad uses informace as the title and OK as the button of its messages, and
 * doklad, ridici, prava, dokladinsert and dokladexist as their texts.
 */
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
   public static class r100DokladLNG
   {
      public static bbL casoveobdobi = new bbL("Časové období:", bbConstants.DefaultLNGID);

      public static bbL datumtisku = new bbL("Datum tisku:", bbConstants.DefaultLNGID);

      public static bbL doklad = new bbL("Doklad", bbConstants.DefaultLNGID);
      /// <summary>
      /// When shown, it is followed by a space and the driver's name.
      /// </summary>
      public static bbL dokladexist = new bbL("Doklad pro řidiče existuje", bbConstants.DefaultLNGID);
      public static bbL informace = new bbL("Informace", bbConstants.DefaultLNGID);
      public static bbL OK = new bbL("OK", bbConstants.DefaultLNGID);
      public static bbL ridici = new bbL("Řidiči", bbConstants.DefaultLNGID);
      public static bbL alldata = new bbL("Všechna data", bbConstants.DefaultLNGID);
      public static bbL prava = new bbL("Nemáte povolení vytvořit doklad", bbConstants.DefaultLNGID);
      public static bbL dokladinsert = new bbL("Byl vytvořen doklad pro řidiče", bbConstants.DefaultLNGID);
      public static bbL dokladdelete = new bbL("smazat doklad", bbConstants.DefaultLNGID);

      public static bbL iddrivererr = new bbL("Chyba ve volbě LicenčníNumberů. Zkontrolujte, že nejde o Id 0.", bbConstants.DefaultLNGID);
   }
}
