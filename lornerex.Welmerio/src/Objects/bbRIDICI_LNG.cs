using lornerex.App;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// These static fields are initialized once, on first use of the class, with the value
    /// cz.Jazyk has at that moment.
    /// </summary>
    public static class bbRIDICI_LNG
    {
        public static bbL NR561 = new bbL("TISK 561", cz.Jazyk);
        public static bbL TypKartyC = new bbL("T (C)",cz.Jazyk);
        public static bbL TypKartyD = new bbL("T (D)", cz.Jazyk);
        public static bbL TypKartyF = new bbL("T (F)", cz.Jazyk);
        public static bbL TypKartyW = new bbL("T (W)", cz.Jazyk);
        public static bbL strRidicJizVDatabaziExistuje = new bbL("Ridi! ji! v datab谩zi existuje, p貑endou 饞daje z datab谩ze", cz.Jazyk);
    }
}
