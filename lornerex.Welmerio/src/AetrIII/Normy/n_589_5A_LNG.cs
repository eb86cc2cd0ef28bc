/*
 * Holds the text resources for the n_589_5A messages as public static bbL fields. Each field is
 * built from two cz string calls, and the second call is cz.늍() in every entry.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using a;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_589_5A_LNG
    {
        /// <summary>
        /// Static field initializers build all of these fields no later than the first access to
        /// the class.
        /// </summary>
        public static bbL norma = new bbL(cz.닑늻(), cz.늍());
        public static bbL normaZakonikPrace = new bbL(cz.닑닏(), cz.늍());

        public static bbL n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin = new bbL(cz.늏늝(), cz.늍());
        public static bbL n_589_5A_msg_DelkaSmenyPrekracuje13Hodin = new bbL(cz.늏닚(), cz.늍());
        public static bbL n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami = new bbL(cz.늏뉻(), cz.늍());
        public static bbL n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu = new bbL(cz.늏닛(), cz.늍());
        public static bbL n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin = new bbL(cz.늏늆(), cz.늍());
        public static bbL n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin = new bbL(cz.늏늊(), cz.늍());
        public static bbL n_589_5A_msg_PracDobaVTydnuViceNez40Hodin = new bbL(cz.늏닞(), cz.늍());
        public static bbL n_589_5A_msg_PracDobaVTydnuViceNez60Hodin = new bbL(cz.늏뉱(), cz.늍());
    }
}
