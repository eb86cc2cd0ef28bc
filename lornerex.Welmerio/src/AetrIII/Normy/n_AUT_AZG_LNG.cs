/*
 * Holds localized text entries for one norm as static bbL fields. Each is built once from two call
 * results and shared through the static class, and the second argument is the same call for every
 * field.
 */
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_AUT_AZG_LNG
    {
        public static bbL norma = new bbL(a.cz.닉늟(), a.cz.늍());
        public static bbL n_AUT_AZG_msg_DelkaVykonuPrekracuje13Hodin = new bbL(a.cz.닉뉽(), a.cz.늍());
        public static bbL n_AUT_AZG_msg_PracDobaVTydnuViceNez60Hodin = new bbL(a.cz.늏뉱(), a.cz.늍());
        public static bbL n_AUT_AZG_msg_DelkaVykonuPrekracuje15Hodin = new bbL(a.cz.닉뉺(), a.cz.늍());
        public static bbL n_AUT_AZG_msg_ViceNez3ProdlouzeneDobyVykonu = new bbL(a.cz.닉닝(), a.cz.늍());
    }
}
