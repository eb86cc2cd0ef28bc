using lornerex.App;

namespace lornerex.Welmerio.Digitach
{
    // Texts of the vehicle-unit file checks that the first commit names but does not hold; like
    // the reader texts, each is keyed by its own name.
    public partial class ValbevoDDPData
    {
        public static bbL locNeznamy = new bbL(nameof(locNeznamy), "");
        public static bbL locNesedi = new bbL(nameof(locNesedi), "");
        public static bbL locNepritomen = new bbL(nameof(locNepritomen), "");
        public static bbL locNeocekavany = new bbL(nameof(locNeocekavany), "");
        public static bbL locChybiVydavajiciZeme = new bbL(nameof(locChybiVydavajiciZeme), "");
    }
}
