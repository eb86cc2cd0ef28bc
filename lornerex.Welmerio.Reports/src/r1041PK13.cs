/*
 * Builds a four-block form from one control record, its driver entry and the driver's vehicle, and
 * redraws it after every click on an active item. MakeReport stores the three parameters and loads
 * the user, the control vehicle and the vehicle record through one database commander. It then
 * seeds some texts once, loads the template and calls UpdateReport. UpdateReport refreshes the
 * user and vehicle when their IDs or flags call for it, clears the pages and fills each block
 * through KontrolaSet and DopravaSet. ActiveItemClicked writes edits into lRIDICI.Params or raises
 * report events, then calls UpdateReport so every change shows at once.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Forms;
using lornerex.App;
using lornerex.Welmerio.Reports;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r1041PK13 : milaBexReport
    {
        /// <summary>
        /// lVOZIDLO starts as a new instance and is replaced only when a control vehicle is found,
        /// so KontrolaSet can read its ID_FIRMY without a null check.
        /// </summary>
        bbVOZIDLO lVOZIDLO = new bbVOZIDLO();
        bbFIRMA lFIRMA = new bbFIRMA();

        bbKONTROLA lKONTROLA;
        bbDBAppInfo lInfo;
        bbKONTROLARIDICI lRIDICI;
        bbKONTROLAVOZIDLA lVOZ;
        bbKONTROLAUZIVATEL lUZ;
        /// <summary>
        /// Vehicle ID from the last load; UpdateReport compares it with lRIDICI.ID_KVOZIDLO to
        /// detect that the driver's vehicle has changed since.
        /// </summary>
        long lID_VOZ;
        /// <summary>
        /// Set by the vehicle-change click and passed by ref to UpdateCar, which may reset it.
        /// </summary>
        bool lNewCar;
        /// <summary>
        /// Passed by ref to FirstInitText and the DB text calls; when true, UpdateReport refreshes
        /// lUZ.
        /// </summary>
        bool lFoundUser;
        bool lJinaFirma;
        
        #region CreateDocument

        //ctor. Run from Code
        public r1041PK13(): base()
        {
        }

        //ctor. Run from Desinger
        public r1041PK13(bbLng lng)
            : base()
        {
            // The lng argument is not read. Unlike the parameterless constructor, this one loads
            // the template at once.
            InitReport();
        }

        //Init reportu. Naeince Template
        void InitReport()
        {
            // Loads the layout from the embedded resource and localizes it by this report's type;
            // each call replaces Template entirely.
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r1041PK13);
            Template.Localize(this.GetType());
        }

        #endregion

        #region InitReport
        public override string ReportID
        {
            get { return REPNM.r1041PK13; }
        }

        public override string ReportName
        {
            get { return REPNG.r1041PK13; }
        }

        public override string ReportDescription
        {
            get { return REPNM.r1041PK13Desc; }
        }

        public override milaBexReportGroupInfo ReportGroup // milaBexReportGroupInfo
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { Syslng.OperOpis }; }
        }

        public override Image ReportIcon
        {
            get { return Resource.Image16chk1; }
        }

        //kda lze JA vubec aktivovat v listu
        protected override bool LanguageEnabledCode(string language)
        {
            // Only the code equal to Syslng.jazEN is enabled; every other language returns false.
            return language == Syslng.jazEN;
        }

        #endregion

        #region MakeReport
        //Potencialne nutny
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            // These three types match the three properties MakeReport reads from reportparams:
            // Info, Kontrola and KontrolaRidici.
            get { return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,milaBexReportParams.ReportParamType.Kontrola,milaBexReportParams.ReportParamType.KontrolaRidici}; }
        }


        public override void MakeReport(milaBexReportParams reportparams)
        {
            lInfo = reportparams.Info;
            lKONTROLA = reportparams.Kontrola;
            lRIDICI = reportparams.KontrolaRidici;

            // Vytahnuti Uzivatelum
            using (bbDBCommander lCmd = lInfo.Database.CreateCommander())
            {
                // One commander serves all three loads and is disposed at the end of the using
                // block. lID_VOZ goes by ref so LoadCar can set it. The vehicle record is fetched
                // by lVOZ.ID_VOZIDLA only when a control vehicle came back; otherwise lVOZIDLO
                // keeps its initial instance.
                lUZ = r9XX.LoadUser(lCmd, lKONTROLA);
                lVOZ = r9XX.LoadCar(lCmd, lRIDICI, ref lID_VOZ);
                if (lVOZ != null)
                    lVOZIDLO = bbVOZIDLO.LoadByID(lCmd, lVOZ.ID_VOZIDLA);
            }

            // The key ReportID + iWasInit in the driver's params marks that the one-time seeding
            // has run. While it is empty, FirstInitText fills the three listed texts and may set
            // lFoundUser. The key is then set to "TRUE", so later MakeReport calls on the same
            // params skip this step.
            if (lRIDICI.Params.GetString(ReportID + RTXNM.iWasInit) == string.Empty)
            {
                r9XX.FirstInitText(lInfo, lKONTROLA, lUZ, new string[] { RTXNM.poznamka, RTXNM.k_opravneny, RTXNM.k_zadatel }, ref lFoundUser);
                lRIDICI.Params.SetString(ReportID + RTXNM.iWasInit, "TRUE");
            }
            // The template is loaded here because the parameterless constructor never loads it,
            // and it must exist before UpdateReport adds blocks.
            InitReport();
            UpdateReport();
        }


        #endregion

        #region UpdateReport

        public void UpdateReport()
        {
            // lFoundUser true sends lUZ by ref to UpdateUser, which may replace it and reset the
            // flag.
            if (lFoundUser)
                r9XX.UpdateUser(lInfo, ref lUZ, ref lFoundUser);

            // A differing ID means the driver's vehicle changed, e.g. lID_VOZ 12 against
            // ID_KVOZIDLO 15. lVOZ, lID_VOZ and lNewCar go by ref so UpdateCar can replace them.
            if (lID_VOZ != lRIDICI.ID_KVOZIDLO)
                r9XX.UpdateCar(lInfo, lRIDICI, ref lVOZ, ref lID_VOZ, ref lNewCar);

            // With a pending new vehicle and a loaded control vehicle, the overload that also
            // takes lVOZIDLO by ref is called.
            if (lNewCar && lVOZ != null)
                r9XX.UpdateCar(lInfo, lRIDICI, ref lVOZ, ref lVOZIDLO, ref lID_VOZ, ref lNewCar);

            // The document is cleared first because UpdateReport runs again after every click. The
            // same two fill calls follow each of the four AddBlock calls.
            Pages.ClearDocument();

            AddBlock(BLOCKS.Blok1);
            KontrolaSet();
            DopravaSet();

            AddBlock(BLOCKS.Blok2);
            KontrolaSet();
            DopravaSet();

            AddBlock(BLOCKS.Blok3);
            KontrolaSet();
            DopravaSet();

            AddBlock(BLOCKS.Blok4);
            KontrolaSet();
            DopravaSet();
        }

        private void KontrolaSet()
        {
            rXXX.SetValue(this, lRIDICI, RTXNM.dopravana_vozidla);

            StringBuilder lFirma = new StringBuilder();
            // The operator is the vehicle's own firm only when its ID is nonzero and differs from
            // the control's firm. In that case the firm is loaded by ID on a fresh commander, its
            // name and address are joined by Fmt.TextOddCarkou, and the item's active flag is set
            // false. Otherwise the firm fields stored on lKONTROLA are joined and the active flag
            // is left unchanged.
            if (lVOZIDLO.ID_FIRMY != 0L && lVOZIDLO.ID_FIRMY != lKONTROLA.ID_FIRMY)
            {
                lJinaFirma = true;
                using (bbDBCommander lCmd = lInfo.Database.CreateCommander())
                {
                    lFIRMA = bbFIRMA.LoadByID(lCmd, lVOZIDLO.ID_FIRMY);
                    lFirma.Append(Fmt.TextOddCarkou(new string[] { lFIRMA.NAZEV, lFIRMA.STR_STAT, lFIRMA.PSC, lFIRMA.MESTO, lFIRMA.ULICE }));
                }
                SetValue(RTXNM.provozovatel, Syslng.OpAct, false);
            }
            else
            {
                lJinaFirma = false;
                lFirma.Append(Fmt.TextOddCarkou(new string[] { lKONTROLA.FRM_NAZEV, lKONTROLA.FRM_STAT_STR, lKONTROLA.FRM_PSC, lKONTROLA.FRM_MESTO, lKONTROLA.FRM_ULICE }));
            }
            SetValue(RTXNM.provozovatel, Syslng.OpVal, lFirma.ToString());

            // A stored value of exactly 0 counts as not entered: the number and its text are
            // blanked and the text item is deactivated. Any nonzero value is written with
            // prevod_klice_fmt, and its text item is activated.
            if (lRIDICI.Params.GetDouble(RTXNM.prevod_klice) != 0d)
            {
                rXXX.SetValueDouble(this, lRIDICI, RTXNM.prevod_klice, RTXNM.prevod_klice_fmt);
                SetValue(RTXNM.prevod_klice_txt, Syslng.OpAct, true);
                rXXX.SetValue(this, lRIDICI, RTXNM.prevod_klice_txt);
            }
            else
            {
                SetValue(RTXNM.prevod_klice, Syslng.OpVal, string.Empty);
                SetValue(RTXNM.prevod_klice_txt, Syslng.OpAct, false);
                SetValue(RTXNM.prevod_klice_txt, Syslng.OpVal, string.Empty);
            }

            rXXX.SetValue(this, lRIDICI, RTXNM.zavada);
            rXXX.SetValue(this, lRIDICI, RTXNM.opatreni);

            SetValue(RTXNM.Seat_number_and_place, Syslng.OpVal, lKONTROLA.MISTO_KONTROLY);

            #region Datum, cas predani

            // DateTime.MinValue marks an unset handover time. When it is unset, the date and time
            // come from lKONTROLA.CAS converted with ToLocalTime, and the checkbox is inactive.
            // When it is set, the stored value is shown without conversion and the checkbox is
            // active.
            if (lRIDICI.Params.GetDateTime(RTXNM.predani_cas) == DateTime.MinValue)
            {
                SetValue(RTXNM.predani_datum, Syslng.OpVal, lKONTROLA.CAS.ToLocalTime().ToString(Syslng.FmtDate));
                SetValue(RTXNM.predani_cas, Syslng.OpVal, lKONTROLA.CAS.ToLocalTime().ToString(Syslng.FmtTime));
                SetValue(CHBNM.predani, Syslng.OpAct, false);
            }
            else
            {
                SetValue(RTXNM.predani_datum, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.predani_cas).ToString(Syslng.FmtDate));
                SetValue(RTXNM.predani_cas, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.predani_cas).ToString(Syslng.FmtTime));
                SetValue(CHBNM.predani, Syslng.OpAct, true);
            }

            #endregion

            #region Datum prebrani

            // The same MinValue rule applies to the takeover date, but an unset date is shown
            // blank rather than defaulted.
            if (lRIDICI.Params.GetDateTime(RTXNM.prebranoVozidla_datum) == DateTime.MinValue)
            {
                SetValue(RTXNM.prebranoVozidla_datum, Syslng.OpVal, string.Empty);
                SetValue(CHBNM.prebranoVozidla, Syslng.OpAct, false);
            }
            else
            {
                SetValue(RTXNM.prebranoVozidla_datum, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.prebranoVozidla_datum).ToString(Syslng.FmtDate));
                SetValue(CHBNM.prebranoVozidla, Syslng.OpAct, true);
            }
            #endregion

            rXXX.SetValue(this, lRIDICI, RTXNM.misto_predani);
            SetValue(RTXNM.poznamka, Syslng.OpVal, lRIDICI.Params.GetString(RTXNM.poznamka));

            #region User
            // The user fields come from lUZ as refreshed at the start of UpdateReport.
            r9XX.UserSet(this, lUZ);
            r9XX.UserPersNumberSet(this, lUZ);
            #endregion
        }

        private void DopravaSet()
        {
            // With a driver entry, the document number takes the first non-null of CISLO_OP and
            // CISLOPASU.
            if (lRIDICI != null)
            {
                SetValue(RTXNM.ridic_jmeno, Syslng.OpVal, lRIDICI.STR_RIDIC);
                r9XX.SetValueTable(this, RTXNM.ridic_adresa, new string[] { lRIDICI.MESTO, lRIDICI.PSC, lRIDICI.ULICE });
                r9XX.SetValueTable(this, RTXNM.ridic_narozen, lRIDICI.DATNAROZ);
                r9XX.SetValueTable(this, RTXNM.ridic_stat, lRIDICI.STR_STAT);
                r9XX.SetValueTableFirstNotNull(this, RTXNM.ridic_doklad, new string[] { lRIDICI.CISLO_OP, lRIDICI.CISLOPASU });

                // The document kind uses the same order, CISLO_OP before CISLOPASU, and each match
                // returns early. The test is against string.Empty, so a null number counts as
                // filled. When both are empty, the kind is blanked but made active.
                if (lRIDICI.CISLO_OP != string.Empty)
                {
                    SetValue(RTXNM.ridic_druh_dokladu, Syslng.OpVal, TEXNM.doklad_op);
                    return;
                }
                if (lRIDICI.CISLOPASU != string.Empty)
                {
                    SetValue(RTXNM.ridic_druh_dokladu, Syslng.OpVal, TEXNM.doklad_pas);
                    return;
                }
                SetValue(RTXNM.ridic_druh_dokladu, Syslng.OpVal, string.Empty);
                SetValue(RTXNM.ridic_druh_dokladu, Syslng.OpAct, true);
                return;
            }

            // Without a driver entry every driver field is blanked and the kind item is made
            // inactive, the reverse of the both-empty case above.
            SetValue(RTXNM.ridic_jmeno, Syslng.OpVal, string.Empty);
            SetValue(RTXNM.ridic_adresa, Syslng.OpVal, string.Empty);
            SetValue(RTXNM.ridic_narozen, Syslng.OpVal, string.Empty);
            SetValue(RTXNM.ridic_stat, Syslng.OpVal, string.Empty);
            SetValue(RTXNM.ridic_druh_dokladu, Syslng.OpVal, string.Empty);
            SetValue(RTXNM.ridic_druh_dokladu, Syslng.OpAct, false);
        }


        #endregion

        #region ActivateItem
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // These checks are independent ifs, not else-if, so an item matching several names
            // runs each matching branch. The driver fields, operator, place and main name only
            // raise report events with a null argument.
            if (
                    item.Name == RTXNM.ridic_jmeno ||
                    item.Name == RTXNM.ridic_narozen ||
                    item.Name == RTXNM.ridic_adresa ||
                    item.Name == RTXNM.ridic_stat ||
                    item.Name == RTXNM.ridic_doklad ||
                    item.Name == RTXNM.ridic_druh_dokladu
               )  DoReportEvent(EventCodes.OPATMPRE, null);

            if (item.Name == RTXNM.provozovatel)
                DoReportEvent(EventCodes.OPATMFRM, null);

            if (item.Name == RTXNM.Seat_number_and_place)
                DoReportEvent(EventCodes.OPATMMIS, null);

            if (item.Name == RTXNM.m_main_name)
                DoReportEvent(EventCodes.OPATMEXP, null);

            if (item.Name == RTXNM.dopravana_vozidla)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == RTXNM.prevod_klice)
                rXXX.XTextToDouble(lRIDICI, item.Name);

            if (item.Name == RTXNM.prevod_klice_txt)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == RTXNM.zavada)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == RTXNM.opatreni)
                rXXX.XText(lRIDICI, item.Name);

            // Each choice overwrites the opatreni param with a fixed text, which KontrolaSet shows
            // on the redraw at the end.
            if (item.Name == RCBNM.opatreni1)
                lRIDICI.Params.SetString(RTXNM.opatreni, TEXNM.opatreni1);

            if (item.Name == RCBNM.opatreni2)
                lRIDICI.Params.SetString(RTXNM.opatreni, TEXNM.opatreni2);

            if (item.Name == RCBNM.opatreni3)
                lRIDICI.Params.SetString(RTXNM.opatreni, TEXNM.opatreni3);

            if (item.Name == LOCKID.help1)
                TG_MESSAGE.Show(TEXNM.help1_text, TEXNM.help1_caption, Syslng.MsgInfo, null);

            if (item.Name == LOCKID.help2)
                TG_MESSAGE.Show(TEXNM.help2_text, TEXNM.help2_caption, Syslng.MsgInfo, null);

            if (item.Name == LOCKID.help3)
                TG_MESSAGE.Show(TEXNM.help3_text, TEXNM.help3_caption, Syslng.MsgInfo, null);

            // vozidlo_zmeneno is set on lVOZ before the question, so it stays set even on No. Only
            // Yes raises OPATMEDS and sets lNewCar, which UpdateReport reads next.
            if (item.Name == LOCKID.zmena_vozidla)
            {
                if (lVOZ != null)
                    lVOZ.Params.SetString(RTXNM.vozidlo_zmeneno, "TRUE");
                if (TG_MESSAGE.Show(TEXNM.zmena_vozidla_text, TEXNM.zmena_vozidla_caption, Syslng.BtnYes, Syslng.BtnNo, null) == TG_MESSAGE.TG_MESSAGE_RESULT.Yes)
                {
                    DoReportEvent(EventCodes.OPATMEDS, null);
                    lNewCar = true;
                }
            }

            // The LockID test opens the date-time editor for any item locked to predani_cas, not
            // only one named so.
            if (item.Name == LOCKID.predani_nyni)
                lRIDICI.Params.SetDateTime(RTXNM.predani_cas, System.DateTime.Now);

            if (item.LockID == RTXNM.predani_cas)
                rXXX.XDate(lRIDICI, RTXNM.predani_cas, Syslng.EditDateTime);

            if (item.Name == CHBNM.predani)
                rXXX.XDateClear(lRIDICI, RTXNM.predani_cas);

            if (item.Name == LOCKID.prebranoVozidla_nyni)
                lRIDICI.Params.SetDateTime(RTXNM.prebranoVozidla_datum, System.DateTime.Now);

            if (item.LockID == RTXNM.prebranoVozidla_datum)
                rXXX.XDate(lRIDICI, RTXNM.prebranoVozidla_datum, Syslng.EditDate);

            if (item.Name == CHBNM.prebranoVozidla)
                rXXX.XDateClear(lRIDICI, RTXNM.prebranoVozidla_datum);

            if (item.Name == RTXNM.misto_predani)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == RTXNM.poznamka)
                rXXX.XText(lRIDICI, item.Name);

            // Save and delete act on the k_zadatel text through lUZ, and m_zadatel likewise.
            // lFoundUser goes by ref, so a set flag makes UpdateReport refresh lUZ.
            if (item.Name == LOCKID.iKONTSAVEDB)
                rXXX.XTextDB(lInfo, lUZ, RTXNM.k_zadatel, ref lFoundUser);

            if (item.Name == LOCKID.iKONTDELDB)
                r9XX.ItemDeleteDB(lInfo, lUZ, RTXNM.k_zadatel, ref lFoundUser);

            if (item.Name == RTXNM.m_zadatel)
                rXXX.XTextDB(lInfo, lUZ, item.Name, ref lFoundUser);

            if (item.Name == LOCKID.odebrat_dbdata)
                r9XX.ItemDeleteDB(lInfo, lUZ, RTXNM.m_zadatel, ref lFoundUser);

            // Every click ends in a full redraw, including help messages and a No answer.
            UpdateReport();
        }
        #endregion
    }
}
