/*
 * Holds the localized texts used by bbRIDICI_NORMY: three source labels returned by ZDROJ_STR_STAT
 * and four messages thrown by Validate. Each bbL is built from two a.cz values, and the second
 * value is the same for all of them.
 */
using System.Xml.Serialization;

using lornerex.App;

namespace lornerex.Welmerio.Objects
{
    public static class bbRIDICI_NORMY_LNG
    {
        public static bbL strDoklady = new bbL(a.cz.늪늗(), a.cz.늍());

        public static bbL strNormaNebylaNalezena = new bbL(a.cz.늪닀(), a.cz.늍());

        public static bbL strNormaOutNastavena = new bbL(a.cz.늪뉲(), a.cz.늍());

        public static bbL strOutRezim = new bbL(a.cz.늪뉥(), a.cz.늍());

        public static bbL strTatoNormaJeJizProTentoZdrojVlozena = new bbL(a.cz.늪뉳(), a.cz.늍());

        public static bbL strVychoziNormaNastavena = new bbL(a.cz.늪늯(), a.cz.늍());

        public static bbL strVychoziZaznam = new bbL(a.cz.뉸늽(), a.cz.늍());
    }
}
