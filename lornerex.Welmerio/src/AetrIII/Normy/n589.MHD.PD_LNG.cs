/*
 * Holds the localized texts for the PD norm and its messages as static bbL fields, each built once
 * by a static initializer from two n_589_MHD_cls values. The second value is n_589_MHD_cls017_3()
 * in every field. The message classes cast a field to string when Text or Zakon is read.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_589_MHD_PD_LNG
    {
        public static bbL norma = new bbL(n_589_MHD_cls.n_589_MHD_cls_020(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL norma478 = new bbL(n_589_MHD_cls.n_589_MHD_cls_021(), n_589_MHD_cls.n_589_MHD_cls017_3());

        public static bbL n_589_MHD_PD_msg_DelkaSmenyDelsiNez13Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_027(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_MHD_PD_msg_DelkaSmenyVNociDelsiNez10Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_028(), n_589_MHD_cls.n_589_MHD_cls017_3());
        public static bbL n_589_MHD_PD_msg_PracovniDobaVTydnuDelsiJak40Hodin = new bbL(n_589_MHD_cls.n_589_MHD_cls_031(), n_589_MHD_cls.n_589_MHD_cls017_3());
    }
}
