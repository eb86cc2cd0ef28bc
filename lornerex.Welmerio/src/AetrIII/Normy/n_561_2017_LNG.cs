/*
 * Holds one public static bbL field for each message, group heading and comment of the revised
 * rule set, plus two fields identifying the rule set itself. Each field is built from two
 * parameterless calls, and every field passes the same call as its second argument. The fields are
 * created during the type's static initialization, in source order. Readers reference them by
 * name; the class has no methods and no other state.
 */
using lornerex.App;


namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Schéma pro aplikaci Evropské rady 561/2006 v platném stavu od 8/2016
    /// </summary>
    public static class n_561_2017_LNG
    {
        #region identifikace

        /// <summary>
        /// The two identification fields differ only in their first argument.
        /// </summary>
        public static bbL norma = new bbL(a.cz.닑늤(), a.cz.늍());
        public static bbL norma_nepravidelna = new bbL(a.cz.닑늇(), a.cz.늍());

        #endregion

        #region gramatika řazená podle řádků v manuálu
        /// <summary>
        /// Fields are public and not readonly, so an assignment anywhere replaces the value for
        /// every reader in the process.
        /// </summary>
        public static bbL n_561_2017_msg_VekRidice = new bbL(a.cz.닑닃(), a.cz.늍());
        public static bbL n_561_2017_msg_OdpocinekVeVozidle = new bbL(a.cz.닑닇(), a.cz.늍());
        public static bbL n_561_2017_msg_ZamestnavatelNehradiNaklady = new bbL(a.cz.닑닣(), a.cz.늍());
        public static bbL n_561_2017_msg_BezMistaBydliste = new bbL(a.cz.닑늀(), a.cz.늍());
        public static bbL n_561_2017_msg_SouvislostMeziMzdouAVzdalenosti = new bbL(a.cz.닑늢(), a.cz.늍());
        public static bbL n_561_2017_msg_ChybnaOrganizacePouceni = new bbL(a.cz.닑늾(), a.cz.늍());

        //predm.deny
        public static bbL n_561_2017_msg_PrekrocenaDobaMeziTOD6 = new bbL(a.cz.닑닔(), a.cz.늍());
        /// <summary>
        /// The msg_, grp_ and cmt_ prefixes only sort the names; every field is constructed the
        /// same way.
        /// </summary>
        public static bbL n_561_2017_msg_PrekrocenaDobaMeziTOD12 = new bbL(a.cz.닑늽(), a.cz.늍());
        public static bbL n_561_2017_msg_NedostatecnaDobaTOD24 = new bbL(a.cz.닑늺(), a.cz.늍());
        public static bbL n_561_2017_msg_NedostatecnaDobaTOD45 = new bbL(a.cz.닑늋(), a.cz.늍());
        public static bbL n_561_2017_msg_NedostatecnaDobaTOD69 = new bbL(a.cz.닑닂(), a.cz.늍());
        public static bbL n_561_2017_msg_NenalezenTydenniOdpocinek = new bbL(a.cz.닑능(), a.cz.늍());
        public static bbL n_561_2017_msg_VyhodnocenoVRezimuMezinarodniDopravy = new bbL(a.cz.닑늉(), a.cz.늍());
        public static bbL n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen = new bbL(a.cz.닑늑(), a.cz.늍());
        public static bbL n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada = new bbL(a.cz.닑뉯(), a.cz.늍());
        public static bbL n_561_2017_msg_MezinarodniDopravaNeumistenaNahradaTODMimo = new bbL(a.cz.닑늘(), a.cz.늍());

        //předmětné řízení
        public static bbL n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin = new bbL(a.cz.닑늭(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin = new bbL(a.cz.닑닕(), a.cz.늍());
        public static bbL n_561_2017_msg_NenalezenDenniOdpocinek24 = new bbL(a.cz.닑다(), a.cz.늍());
        public static bbL n_561_2017_msg_NenalezenDenniOdpocinek30 = new bbL(a.cz.닑늞(), a.cz.늍());

        /// <summary>
        /// Grouping exists only in source order: the fields after a grp_ field belong to it by
        /// position, and the type records no link between them.
        /// </summary>
        public static bbL n_561_2017_grp_DobyOdpocinku = new bbL(a.cz.닑닄(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x = new bbL(a.cz.닑뉾(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinkuPod11Hodin = new bbL(a.cz.닑늗(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin = new bbL(a.cz.닑늛(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin = new bbL(a.cz.닑늝(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna = new bbL(a.cz.닑닚(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinku30Pod9Hodin = new bbL(a.cz.닑늦(), a.cz.늍());
        public static bbL n_561_2017_msg_NenalezenDenniOdpocinek25 = new bbL(a.cz.닑뉻(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod9Hodin = new bbL(a.cz.닑닛(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod11Hodin = new bbL(a.cz.닑늆(), a.cz.늍());
        public static bbL n_561_2017_msg_NedodrzeniPrestavkyVRizeni = new bbL(a.cz.닑닜(), a.cz.늍());
        public static bbL n_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna = new bbL(a.cz.닑뉿(), a.cz.늍());

        public static bbL n_561_2017_grp_DobyRizeni = new bbL(a.cz.닑늊(), a.cz.늍());
        /// <summary>
        /// The n_561_2017_msg_ names follow the message class names in 561_2017_LNG.cs with an
        /// added 2017 marker, as here for n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu.
        /// </summary>
        public static bbL n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu = new bbL(a.cz.닑님(), a.cz.늍());
        public static bbL n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin = new bbL(a.cz.닑닞(), a.cz.늍());
        public static bbL n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin = new bbL(a.cz.닑뉱(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaRizeniProdlouzenaNad9Hodin = new bbL(a.cz.닑닖(), a.cz.늍());
        public static bbL n_561_2017_msg_PorusenaOsadkaPraci = new bbL(a.cz.닑늬(), a.cz.늍());
        public static bbL n_561_2017_msg_PorusenaOsadkaRizenim = new bbL(a.cz.닑뉭(), a.cz.늍());

        public static bbL n_561_2017_msg_PredchoziTODNesplnujePodminkyNepravidelne = new bbL(a.cz.닑는(), a.cz.늍());

        public static bbL n_561_2017_msg_ChybneUmisteniNahradyVeCtyrtydennimCyklu = new bbL(a.cz.닑닐(), a.cz.늍());
        /// <summary>
        /// If any of these initializer calls throws, the first access to any field of the class
        /// fails with a TypeInitializationException, and every later access fails the same way.
        /// </summary>
        public static bbL n_561_2017_msg_NenalezenaNahradaOdpocinku = new bbL(a.cz.닑뉧(), a.cz.늍());

        public static bbL n_561_2017_msg_NepredlozeniRozpisuSluzeb = new bbL(a.cz.닑늕(), a.cz.늍());
        public static bbL n_561_2017_msg_NepredlozeniZaznamuOPrestupku = new bbL(a.cz.닑뉴(), a.cz.늍());
        public static bbL n_561_2017_msg_NespravnyRucniNeboDigitalniZaznam = new bbL(a.cz.닑닗(), a.cz.늍());

        public static bbL n_561_2017_msg_NespravnyRucniZaznam = new bbL(a.cz.닑뉽(), a.cz.늍());

        /// <summary>
        /// The cmt_ fields sit beside the messages but are built no differently.
        /// </summary>
        public static bbL n_561_2017_cmt_CistyStit = new bbL(a.cz.닑늵(), a.cz.늍());
        public static bbL n_561_2017_cmt_RozhodnutiKontrolora = new bbL(a.cz.닑닓(), a.cz.늍());

        public static bbL n_561_2017_msg_ChybiRucneDuvodList = new bbL(a.cz.닑뉼(), a.cz.늍());
        public static bbL n_561_2017_msg_ChybiRucneDuvodVytisk = new bbL(a.cz.닑뉬(), a.cz.늍());
        public static bbL n_561_2017_msg_DobaNaCesteJakoPrestavka = new bbL(a.cz.닑뉫(), a.cz.늍());
        public static bbL n_561_2017_msg_JizdaOutNeniJinePrace = new bbL(a.cz.닑뉷(), a.cz.늍());
        public static bbL n_561_2017_msg_NeprovedenRucniZapisAnalog = new bbL(a.cz.닑닡(), a.cz.늍());
        public static bbL n_561_2017_msg_NeprovedenRucniZaznamDigi = new bbL(a.cz.닑니(), a.cz.늍());
        public static bbL n_561_2017_msg_NespravnyTyptachografu = new bbL(a.cz.닑늈(), a.cz.늍());

        #endregion

    }

}
