/*
 * Holds the localized labels for the §13 work-time findings. Each is a bbL built from a short
 * label text and n_CZ13_PD.NAZEV.
 */
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_CZ13_PD_LNG
    {
        /// <summary>
        /// These two entries repeat the text of the matching fields in n_CZ13_LNG. They are
        /// separate objects, so editing one does not change the other.
        /// </summary>
        public static bbL norma = new bbL("§13", n_CZ13_PD.NAZEV);
        public static bbL norma262 = new bbL("§262", n_CZ13_PD.NAZEV);
        public static bbL n_CZ13_msg_NedodrzeniPrestavkyVRizeni = new bbL("$13 Neposk.pøest.v za·.", n_CZ13_PD.NAZEV);
        public static bbL n_CZ13_PD_msg_NeposkytnutiPrestavkyVPraci = new bbL("$13-2 Delka prac.smeny",  n_CZ13_PD.NAZEV);
        public static bbL n_5CZ13_PD_msg_NenahrazenZkracenyOdpocinek = new bbL("$262 Kterak.prerus prac", n_CZ13_PD.NAZEV);
        public static bbL n_5CZ13_PD_msg_NepretrzityOdpocinekMeziSmenamiMeneNez8H = new bbL("$93 Odpoc.mezi.smenn", n_CZ13_PD.NAZEV);
        public static bbL n_5CZ13_PD_msg_NepretrzityOdpocinekVe14MeneNez70 = new bbL("$112 NepÅ™etrzity odp ve 14dnech", n_CZ13_PD.NAZEV);
        public static bbL n_5CZ13_PD_msg_NepretrzityOdpocinekVTydnuMeneNez24 = new bbL("$15 NepÅ™etrzity odp v tydnu", n_CZ13_PD.NAZEV);
        public static bbL n_CZ13_PD_msg_DelkaNocniSmenyDelsiNez10Hodin = new bbL("$260-3 Delka noc.smeny", n_CZ13_PD.NAZEV);
        public static bbL n_CZ13_PD_msg_DelkaSmenyDelsiNez12Hodin = new bbL("$258 Delka smeny", n_CZ13_PD.NAZEV);
        public static bbL n_CZ13_PD_msg_PracovniDobaVTydnuViceNez40h = new bbL("$87-2 Prac.doba v tydnu", n_CZ13_PD.NAZEV);
    }
}
