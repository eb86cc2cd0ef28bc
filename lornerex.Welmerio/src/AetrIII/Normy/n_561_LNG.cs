/*
 * Declares static bbL entries, each built from a key in the lornerex.Welmerio.AetrIII.n_561_LNG
 * source plus Čl8. The regions group them into rule names, violation messages, comments, messages
 * for the irregular variant, digital tachograph messages and messages about repeated occurrences.
 * Callers read the fields directly, so each field name is the lookup handle the rest of the
 * program uses. The initializers run when the type is first accessed. Because the class is
 * partial, other declarations of it may add entries alongside these.
 */
namespace lornerex.Welmerio.AetrIII.Normy {
    /// <summary>
    /// Static catalogue of localized texts for the 561 rule set. The source keys are fully
    /// qualified because, inside this class, an unqualified n_561_LNG would resolve to this class
    /// and not to the lornerex.Welmerio.AetrIII one.
    /// </summary>
    public static partial class n_561_LNG {

        #region články

        /// <summary>
        /// Both rule-name entries are built from the same two keys, so they carry the same content.
        /// They are separate instances, however, so reassigning one leaves the other unchanged.
        /// </summary>
        public static lornerex.App.bbL norma = new lornerex.App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.n_561, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);

        public static lornerex.App.bbL norma_nepravidelna = new lornerex.App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.n_561, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);

        #endregion

        #region hlášky
        /// <summary>
        /// Each message field here passes Čl8 as the second argument, and only the first key
        /// varies. The field name matches the source key after the n_561_msg_ prefix, which makes
        /// it easy to find the matching text.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_DobaDobaOdpocinkuMene9Hodin = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaDobaOdpocinkuMene9Hodin, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_DobaOdpocinku30Pod9Hodin = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaOdpocinku30Pod9Hodin, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_DobaOdpocinkuPod11Hodin = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaOdpocinkuPod11Hodin, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_DobaRizeniDelsiJak10Hodin = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaRizeniDelsiJak10Hodin, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_DobaRizeniProdlouzenaNad9Hodin = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaRizeniProdlouzenaNad9Hodin, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_NedodrzeniPrestavkyVRizeni = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NedodrzeniPrestavkyVRizeni, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_PorusenaOsadkaPraci = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.PorusenaOsadkaPraci, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_PorusenaOsadkaRizenim = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.PorusenaOsadkaRizenim, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        /// <summary>
        /// The key name refers to the previous TOD and the irregular conditions. The field sits
        /// among the regular messages, but it is built the same way.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_PredchoziTODNesplnujePodminkyNepravidelne = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.PredchoziTODNesplnujePodminkyNepravidelne, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_PrekrocenaDobaMeziTOD = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.PrekrocenaDobaMeziTOD, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        /// <summary>
        /// This uses the same source key as n_561_msg_PrekrocenaDobaMeziTOD, so both fields produce
        /// the same text. Giving the irregular variant its own wording means changing the first
        /// argument here, not the field name.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_PrekrocenaDobaMeziTODnepravidelna = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.PrekrocenaDobaMeziTOD, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        /// <summary>
        /// The two-week and one-week driving limits are separate entries, so each check picks its
        /// own message.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaRizeniVeDvouTydnechViceNez90Hodin, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_DobaRizeniVTydnuViceNez56Hodin = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaRizeniVTydnuViceNez56Hodin, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_DvaZkraceneTOD = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DvaZkraceneTOD, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_NenalezenaNahradaOdpocinku = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NenalezenaNahradaOdpocinku, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_NepredlozeniRozpisuSluzeb = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NepredlozeniRozpisuSluzeb, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_NepredlozeniZaznamuOPrestupku = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NepredlozeniZaznamuOPrestupku, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        /// <summary>
        /// There are two variants of the incorrect-record message, one keyed for manual or digital
        /// records and one for manual records only. Choosing between them is up to the caller.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_NespravnyRucniNeboDigitalniZaznam = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NespravnyRucniNeboDigitalniZaznam, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_NespravnyRucniZaznam = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NespravnyRucniZaznam, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);

        #endregion

        #region komentáře
        /// <summary>
        /// Comment entries use the n_561_cmt_ prefix instead of n_561_msg_, but they are
        /// constructed exactly like the messages.
        /// </summary>
        public static lornerex.App.bbL n_561_cmt_CistyStit = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.CistyStit, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_cmt_RozhodnutiKontrolora = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.RozhodnutiKontrolora, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
         #endregion

        #region hlášky nepravidelné
        /// <summary>
        /// Like the irregular TOD entry above, this reuses the regular NedodrzeniPrestavkyVRizeni
        /// key, so its text matches n_561_msg_NedodrzeniPrestavkyVRizeni.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NedodrzeniPrestavkyVRizeni, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        #endregion

        #region digitálnitachograf

        /// <summary>
        /// The entries in this region share the Čl8 second argument with every other field. Only
        /// their first keys distinguish them from the messages above.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_ChybiRucneDuvodList = new App.bbL(
             lornerex.Welmerio.AetrIII.n_561_LNG.ChybiRucneDuvodList, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_ChybiRucneDuvodVytisk = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.ChybiRucneDuvodVytisk, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_DobaNaCesteJakoPrestavka = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaNaCesteJakoPrestavka, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_JizdaOutNeniJinePrace = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.JizdaOutNeniJinePrace, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        /// <summary>
        /// There are separate keys for a missing manual entry on analog and on digital equipment,
        /// so callers must pick the field that matches the record source.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_NeprovedenRucniZapisAnalog = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NeprovedenRucniZapisAnalog, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_NeprovedenRucniZaznamDigi = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NeprovedenRucniZaznamDigi, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        public static lornerex.App.bbL n_561_msg_NespravnyTyptachografu = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.NespravnyTyptachografu, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        #endregion

        #region TIMER/TACHO.

        /// <summary>
        /// These two keys name repetition counts, more than three times between two TODs and more
        /// than twice per week. The counting itself is done by whatever code reports them, not
        /// here.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);

        /// <summary>
        /// The fields are public, static and not readonly, so any caller may replace one. The
        /// replacement is then seen by every later reader for the rest of the process.
        /// </summary>
        public static lornerex.App.bbL n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu = new App.bbL(
            lornerex.Welmerio.AetrIII.n_561_LNG.ProdlouzenaDobaRizeniViceNez2xVTydnu, lornerex.Welmerio.AetrIII.n_561_LNG.Čl8);
        #endregion
    }
}
