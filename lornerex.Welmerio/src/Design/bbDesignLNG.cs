/*
 * Declares the localizable text entries that Text casts to string. Each bbL is built with its own
 * field name as the key string and an empty second argument, so renaming a field does not change
 * its key unless the string is edited too.
 */
using lornerex.App;

namespace lornerex.Welmerio.Design
{
    public static class bbDesignLNG
    {
        public static bbL strBePrestavka = new bbL("strBePrestavka", "");
        public static bbL strDenniOdpocinek = new bbL("strDenniOdpocinek", "");
        /// <summary>
        /// Text.DateTimeToHHMMString appends strHod after the hour count and strMin after the
        /// minutes.
        /// </summary>
        public static bbL strHod = new bbL("strHod", "");
        public static bbL strJinaPrace = new bbL("strJinaPrace", "");
        public static bbL strJinaPraceTrajekt = new bbL("strJinaPraceTrajekt", "");
        public static bbL strMin = new bbL("strMin", "");
        public static bbL strPodleRidice = new bbL("strPodleRidice", "");
        public static bbL strPohotovost = new bbL("strPohotovost", "");
        public static bbL strPohotovostTrajekt = new bbL("strPohotovostTrajekt", "");
        public static bbL strPreruseniSouvislehoRizeni = new bbL("strPreruseniSouvislehoRizeni", "");
        public static bbL strPreruseniSouvislePrace = new bbL("strPreruseniSouvislePrace", "");
        public static bbL strPrestavka = new bbL("strPrestavka", "");
        public static bbL strRizeni = new bbL("strRizeni", "");
        public static bbL strRizeniTrajekt = new bbL("strRizeniTrajekt", "");
        public static bbL strTydenniOdpocinek = new bbL("strTydenniOdpocinek", "");
    }
}
