/*
 * Holds the localized text entries for the n_462_MHD_PD norm and its messages. Each entry is built
 * from a key equal to its field name plus the same version tag, and the norm's Description and the
 * messages' Text read these fields.
 */
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public static partial class n_462_MHD_PD_LNG
    {

        public static bbL norma = new bbL("norma", "v1.01");
        public static bbL n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak48Hodin = new bbL("n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak48Hodin", "v1.01");
        public static bbL n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin = new bbL("n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin", "v1.01");
        public static bbL n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin = new bbL("n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin", "v1.01");
        public static bbL n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak60Hodin = new bbL("n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak60Hodin", "v1.01");
    }
}
