/*
 * Provides the localized texts used by the Data classes as static bbL fields. Each one pairs a
 * Czech text with a second text. The class is partial, so other files may add more fields. The
 * import and filter code use strKontrolniKartaNenalezena in the exception raised for non-vehicle
 * blocks.
 */
using lornerex.App;

namespace lornerex.Welmerio.Data
{
    public static partial class bbDataIVLNG
    {
        /// <summary>
        /// Thrown by bbDataIVVehiclesDataFilter.Add when a block's TYP is not VOZIDLO.
        /// </summary>
        public static bbL strKontrolniKartaNenalezena = new bbL("Kontrolní karta nenalezena", "Control card not found");
        public static bbL strRidicNebylNalezen = new bbL("Řidič nebyl nalezen", "Driver was not found");
        public static bbL strVozidloNebyloNalezeno = new bbL("Vozidlo nebylo nalezeno", "Vehicle was not found");

        public static bbL strZdrojDat = new bbL("Zdroj dat", "Zdroj dat");
        public static bbL strRozsahDat = new bbL("Čas od - do", "Čas od - do");

        public static bbL strZdrojKarta = new bbL("Karta", "Karta");
        public static bbL strZdrojVozidlo = new bbL("Vozidlo", "Vozidlo");
        public static bbL strZdrojKotoucek = new bbL("Kotoučkový záznam", "Kotoučkový záznam");
        public static bbL strZdrojRucne = new bbL("Ručně", "Ručně");

        public static bbL strRidic = new bbL("Řidič", "Driver");
        public static bbL strVozidlo = new bbL("Vozidlo", "Vehicle");

        public static bbL strChybaDataSePrekryvaji = new bbL("Data se překrývají. Chcete pokračovat.", "Data overlaps. Continue?");
        public static bbL strChybaDatablocku = new bbL("Chyba v datablocku!", "Chyba v datablocku!");

        public static bbL strPrekryvDvouRuznychBlokuDat = new bbL(
            "Data v blocích s duplicitními časy (mimo čas stáhnutí) obsahují stejné části. Pro zpřesnění výsledků ručně odstranit datablocky.", "Data v blocích s duplicitními časy (mimo čas stáhnutí) obsahují stejné části. Pro zpřesnění výsledků ručně odstranit datablocky.");
        public static bbL strKotoucekNelzeVlozit = new bbL("V těchto časech je již kotouček vložen.", "V těchto časech je již kotouček vložen.");
        public static bbL strKotoucekVlozenMimo = new bbL("V tomto čase není žádný kotouček vložen.", "V tomto čase není žádný kotouček vložen.");

        /// <summary>
        /// Both texts end with a space, so anything appended after them is separated from the
        /// message.
        /// </summary>
        public static bbL strPosledniNeuzavrenaAktivita = new bbL("Poslední aktivita je neuzavřená. Uzavřít dnem " , "Poslední aktivita je neuzavřená. Uzavřít dnem ");
    }
}
