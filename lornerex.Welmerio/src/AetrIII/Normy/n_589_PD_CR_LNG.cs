/*
 * Holds ten static bbL fields of localized text: one for the norm, one built from ZP_cls200_1, and
 * eight named after n_589_PD_CR_msg_* messages. Each field is built once by a static initializer
 * from an n_589_MHD_cls value and n_589_MHD_cls017_3().
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_589_PD_CR_LNG
    {
        /// <summary>
        /// Follows the same pairing as n_589_MHD_PD_LNG: the first argument varies per field, and
        /// the second is shared by all ten.
        /// </summary>
        public static bbL norma = new bbL(n_589_MHD_cls.n_589_MHD_cls_011(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL normaZakonikPrace = new bbL(n_589_MHD_cls.ZP_cls200_1(), n_589_MHD_cls.n_589_MHD_cls017_3());

        public static bbL n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_012(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_013(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami = new bbL(n_589_MHD_cls.n_589_MHD_cls_014(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu = new bbL(n_589_MHD_cls.n_589_MHD_cls_015(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_016(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_017b(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_PD_CR_msg_PracDobaVTydnuViceNez40Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_018b(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_019(), n_589_MHD_cls.n_589_MHD_cls017_3());
    }
}
