/*
 * Holds the localized text entries for the TUR norm as shared static bbL objects. Each field is
 * built once, in declaration order, when the class is first touched. It is built from the
 * Sluzba.Norma.n_TUR entry bearing the field's own name and the common n_TUR.p value. Callers can
 * read them the way the HUN message classes here read n_PD_HUN_LNG: the field is handed to
 * AetrUtils.PrepareParams together with any formatted parameters, or null when there are none.
 */
using System.Text.Json.Serialization;
using System.Text.Json;


using lornerex.Welmerio.AetrIII.Core;


namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_TUR_LNG
    {
        /// <summary>
        /// Norm-level entry in the same form as n_PRAX_LNG.norma, which n_PRAX exposes as its
        /// Description; the fields below are per-message or per-comment texts.
        /// </summary>
        public static lornerex.App.bbL norma = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR, Sluzba.Norma.n_TUR.p); 


        /// <summary>
        /// Message texts: every field passes the n_TUR entry with its own name as the key. Adding a
        /// message therefore means adding both the Sluzba key and a field here with the matching
        /// name. The fields are not readonly, so reassigning one changes the text seen by every
        /// reader.
        /// </summary>
        public static lornerex.App.bbL n_TUR_msg_DobaDobaOdpocinkuMene9Hodin = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaDobaOdpocinkuMene9Hodin, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DobaOdpocinku30Pod8Hodin = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaOdpocinku30Pod8Hodin, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DobaOdpocinkuPod11Hodin = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaOdpocinkuPod11Hodin, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DobaRizeniDelsiJak10Hodin = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaRizeniDelsiJak10Hodin, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_NedodrzeniPrestavkyVRizeni = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_NedodrzeniPrestavkyVRizeni, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_PorusenaOsadkaPraci = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_PorusenaOsadkaPraci, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_PorusenaOsadkaRizenim = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_PorusenaOsadkaRizenim, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_PredchoziTODNesplnujePodminkyNepravidelne = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_PredchoziTODNesplnujePodminkyNepravidelne, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_NenalezenTydenniOdpocinek = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_NenalezenTydenniOdpocinek, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_PrekrocenaDobaMeziTODnepravidelna = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_PrekrocenaDobaMeziTODnepravidelna, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_DvaZkraceneTOD = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_DvaZkraceneTOD, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_NenalezenaNahradaOdpocinku = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_NenalezenaNahradaOdpocinku, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu, Sluzba.Norma.n_TUR.p);

        /// <summary>
        /// A second group of message entries, built the same way and with the same p argument as
        /// all the others.
        /// </summary>
        public static lornerex.App.bbL n_TUR_msg_NepredlozeniRozpisuSluzeb = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_NepredlozeniRozpisuSluzeb, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_NepredlozeniZaznamuOPrestupku = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_NepredlozeniZaznamuOPrestupku, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_NespravnyRucniNeboDigitalniZaznam = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_NespravnyRucniNeboDigitalniZaznam, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_msg_NespravnyRucniZaznam = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_msg_NespravnyRucniZaznam, Sluzba.Norma.n_TUR.p);
        /// <summary>
        /// The n_TUR_cmt_ fields use the identical construction. Nothing in this class treats them
        /// differently from the n_TUR_msg_ fields; only the name prefix separates them.
        /// </summary>
        public static lornerex.App.bbL n_TUR_cmt_CistyStit = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_cmt_CistyStit, Sluzba.Norma.n_TUR.p);
        public static lornerex.App.bbL n_TUR_cmt_RozhodnutiKontrolora = new lornerex.App.bbL(Sluzba.Norma.n_TUR.n_TUR_cmt_RozhodnutiKontrolora, Sluzba.Norma.n_TUR.p);

    }

}
