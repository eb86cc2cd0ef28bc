/*
 * Builds and refreshes an interactive form for a driver check, filling template blocks and fields
 * from a check record (kontrola), a driver record (kontrolaRidici), co-driver, vehicle and trailer
 * records, and tachograph data. MakeReport takes the parameters, reloads the template, reads the
 * related records through one database commander, seeds first-time inspector text once per key,
 * and then calls UpdateReport. UpdateReport first pushes pending changes back through r9XX
 * helpers, then clears the pages and re-adds the blocks in a fixed order. Which fields it fills
 * depends on whether odpovedRidic is empty. ActiveItemClicked turns clicks on named items into
 * dialogs, parameter edits or dirty flags, then re-renders unless a help action has just run.
 */
using System;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;



namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// The fields below hold state that MakeReport, UpdateReport and ActiveItemClicked share for as
    /// long as the form is open, so a click sees the records and flags left by the last render.
    /// </summary>
    public class r973POLP : milaBexReport
    {
        /// <summary>
        /// Application and database info taken from the parameters; used to open a commander in
        /// MakeReport and passed to every helper that saves to the database.
        /// </summary>
        bbDBAppInfo info;

        private bbKONTROLA kontrola;

        /// <summary>
        /// Suffix appended to block names and used as the variant switch. It is empty for one
        /// layout and GlobalReportStringSource.Dopisy() for the other, and UpdateReport recomputes
        /// it on every pass.
        /// </summary>
        string odpovedRidic = string.Empty;

        /// <summary>
        /// MakeReport replaces this instance with the record returned by bbUZIVATEL.LoadByID.
        /// </summary>
        bbUZIVATEL uzivatel = new bbUZIVATEL();
        /// <summary>
        /// Co-driver record as last loaded or updated; may be null, in which case UpdateCoDriver
        /// blanks the co-driver fields.
        /// </summary>
        private bbKONTROLARIDICI pODepsance;
        private bbKONTROLARIDICI kontrolaRidici;
        bbKONTROLAVOZIDLA kontrolavozidla;
        bbKONTROLAVOZIDLA kontrolaprives;
        /// <summary>
        /// Tachograph data for the driver; UpdateReport reads its Aetr.Messages and passes it to
        /// rXXX.PrepareNorms.
        /// </summary>
        private bbDataIVRidic aData;
        milaBexReportParams kontrolostitka1;
        /// <summary>
        /// Co-inspectors for this check and user. UpdateReport reads Length and iterates the array,
        /// so MakeReport must have loaded it before the first render.
        /// </summary>
        bbKONTROLAUZIVATEL[] kontrolaUzivatel;
        /// <summary>
        /// Inspector record; read for the locale text and for name and personal number, and passed
        /// by ref when its text is saved.
        /// </summary>
        bbKONTROLAUZIVATEL insp;
        /// <summary>
        /// Passed by ref to the help, reset and variant helpers. When it is true after a click, the
        /// re-render is skipped once and the flag is cleared.
        /// </summary>
        bool helpLoad;
        /// <summary>
        /// Co-driver id as last loaded or written by the r9XX helpers. UpdateReport compares it
        /// with kontrolaRidici.ID_KSPOLUJEZDEC to notice that the co-driver was switched.
        /// </summary>
        long idridic;
        /// <summary>
        /// Vehicle id baseline, compared with kontrolaRidici.ID_KVOZIDLO in the same way.
        /// </summary>
        long unavidlo;
        /// <summary>
        /// Trailer id baseline, compared with kontrolaRidici.ID_KPRIVES in the same way.
        /// </summary>
        long unaprives;
        /// <summary>
        /// Set when a co-driver field is clicked; UpdateReport then calls UpdateCoDriver even if
        /// the id did not change. The helper receives it by ref.
        /// </summary>
        bool zmenaSpolujezdce;
        /// <summary>
        /// Vehicle dirty flag, set by vehicle field clicks and by the XTextDB edit of the vehicle
        /// description, and consumed by UpdateCar in UpdateReport.
        /// </summary>
        bool sally;
        /// <summary>
        /// Set by FirstInitText, XTextDB and ItemDeleteDB for the inspector record. When it is
        /// true, UpdateReport calls UpdateUser to save the inspector's text.
        /// </summary>
        bool probacni_Combo;
        /// <summary>
        /// Trailer dirty flag, set by trailer field clicks and consumed by UpdateTrailer in
        /// UpdateReport.
        /// </summary>
        bool sallyPrives;
        /// <summary>
        /// Both of these are handed by ref to rXXX.PrepareNorms on every render, so their contents
        /// carry over between renders.
        /// </summary>
        AetrResult detail;
        AetrResults Aetr_results = new AetrResults();

        #region inicializace
        /// <summary>
        /// Does not load the template; MakeReport loads it anyway before filling.
        /// </summary>
        public r973POLP() : base() { }
        /// <summary>
        /// Loads the template right away so the instance has a layout before MakeReport is called.
        /// </summary>
        public r973POLP(lornerex.App.bbLng lng) : base()
        {
            LoadReport();
        }
        /// <summary>
        /// Assigns a new template from the embedded resource and localizes it. MakeReport calls
        /// this again, so each build starts from a fresh layout instead of a filled one.
        /// </summary>
        private void LoadReport()
        {
            Template = bbReportItemDocument.LoadFromResource(REPL.r973POLP());
            Template.Localize(GetType(), null);
        }

        public override string ReportID
        {
            get { return RSTR.r973POLP; }
        }

        public override string ReportName
        {
            get { return (string)REPLNG.strpolicejnikontrola; }
        }

        public override string ReportDescription
        {
            get
            {
                return RSTR.r973POLPDesc;
            }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { LNG.Only_Write }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return REP.r973POLP1(); }
        }

        /// <summary>
        /// Enables the report only when the language code equals RSTR.lng_cs; every other language
        /// returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == RSTR.lng_cs;
        }

        /// <summary>
        /// MakeReport reads Info, Kontrola, DataDriver and KontrolaRidici from the parameters,
        /// matching the four types requested here.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic

                };
            }
        }
        #endregion

        /// <summary>
        /// Entry point for a full build. It stores the inputs in fields, reloads the template,
        /// loads the related records, runs the one-time initialization if needed, and renders
        /// through UpdateReport.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            aData = reportparams.DataDriver;
            kontrolaRidici = reportparams.KontrolaRidici;
            kontrolostitka1 = reportparams;

            // Reloading here discards blocks from any earlier build before UpdateReport adds new
            // ones.
            LoadReport();

            // A single commander serves all six loads and is disposed at the end of the using
            // block, before any rendering or saving starts.
            using (var c = info.Database.CreateCommander())
            {
                uzivatel = bbUZIVATEL.LoadByID(c, kontrola.ID_UZIVATEL);
                // Loads the inspector record for this check; UpdateKon, UserSet and the
                // locale-text handlers depend on it.
                insp = r9XX.LoadUser(c, kontrola);
                kontrolaUzivatel = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // The id arguments are passed by ref so the loaders can set the baselines that
                // UpdateReport later compares against the driver record's current ids.
                pODepsance = r9XX.LoadCoDriver(c, kontrolaRidici, ref idridic);
                kontrolavozidla = r9XX.LoadCar(c, kontrolaRidici, ref unavidlo);
                kontrolaprives = r9XX.LoadTrailer(c, kontrolaRidici, ref unaprives);
            }
            // The key is ReportID plus the user suffix, stored on the driver record. An empty
            // value means this report was never initialized for that key. In that case
            // FirstInitText seeds the two inspector texts and the key is set to cislo(), so a
            // second MakeReport finds it non-empty and skips seeding.
            if (kontrolaRidici.Params.GetString(ReportID + GlobalReportStringSource.AppendIDUzivatele()) == string.Empty)
            {
                // probacni_Combo is passed by ref, so the seeded text can be flagged for saving by
                // the UpdateUser call in UpdateReport.
                r9XX.FirstInitText(info, kontrola, insp, new string[] { RSTR.strPolicieCR, RSTR.StrLocaleCTU }, ref probacni_Combo);
                kontrolaRidici.Params.SetString(ReportID + GlobalReportStringSource.AppendIDUzivatele(), GlobalReportStringSource.cislo());
            }
            UpdateReport();
        }


        /// <summary>
        /// Saves pending edits, then redraws the whole document. It is called from MakeReport and
        /// after most clicks, so it must tolerate running many times on the same records.
        /// </summary>
        public void UpdateReport()
        {
            //informace ulozit do databaze
            #region
            if (probacni_Combo)
            {
                // Pushes inspector text edits to the database; the helper receives the flag by
                // ref.
                r9XX.UpdateUser(info, ref insp, ref probacni_Combo);
            }

            // A different id on the driver record than the cached one means the co-driver was
            // changed elsewhere, so the cached record and id are handed to the helper by ref to be
            // brought in line.
            if (idridic != kontrolaRidici.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(info, kontrolaRidici, ref pODepsance, ref idridic, ref zmenaSpolujezdce);
            }
            // Second trigger: a co-driver field was clicked and a co-driver is loaded. Both calls
            // can run in one pass if the first leaves the flag set.
            if (zmenaSpolujezdce && pODepsance != null)
            {
                r9XX.UpdateCoDriver(info, kontrolaRidici, ref pODepsance, ref idridic, ref zmenaSpolujezdce);
            }
            // Same two-step check for the vehicle: an id mismatch, then the click flag with a
            // loaded record.
            if (unavidlo != kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(info, kontrolaRidici, ref kontrolavozidla, ref unavidlo, ref sally);
            }
            if (sally && kontrolavozidla != null)
            {
                r9XX.UpdateCar(info, kontrolaRidici, ref kontrolavozidla, ref unavidlo, ref sally);
            }
            // Same two-step check for the trailer.
            if (unaprives != kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(info, kontrolaRidici, ref kontrolaprives, ref unaprives, ref sallyPrives);
            }
            if (sallyPrives && kontrolaprives != null)
            {
                r9XX.UpdateTrailer(info, kontrolaRidici, ref kontrolaprives, ref unaprives, ref sallyPrives);
            }
            #endregion

            // Clears the document before any block is added, so repeated renders do not stack
            // duplicate blocks.
            Pages.ClearDocument();

            // Variant choice. FIR_OSOBY_BOOL alone gives the Dopisy suffix. FIR_ZBOZI_BOOL forces
            // the empty suffix even when OSOBY is also true. Example: OSOBY=true and ZBOZI=false
            // gives the suffix; OSOBY=true and ZBOZI=true gives empty; both false gives empty.
            if (kontrola.FIR_OSOBY_BOOL)
            {
                 odpovedRidic = GlobalReportStringSource.Dopisy();
            }
            else
            {
                odpovedRidic = string.Empty;
            }
            if (kontrola.FIR_ZBOZI_BOOL)
            {
                odpovedRidic = string.Empty;
            }
            // The block name is the base name plus the suffix, so the template must contain one
            // first-page block for each variant.
            AddBlock(RSTR.r973POLP_BP + odpovedRidic);

            // These fill the block just added, so they must run after AddBlock and before the next
            // block is appended.
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();
            UpdateCheckPG1();
            // Empty-suffix layout: shows the stored interpreter text and the 117/168 items, and
            // redraws the trailer fields a second time.
            if (odpovedRidic == string.Empty)
            {
                SetValue(RSTR.PozadujiTlumocnika, GlobalReportStringSource.Text(), kontrola.Params.GetString(RSTR.PozadujiTlumocnika));
                UpdateTrailer();
                r9XX.SetValue(this, kontrolaRidici, new string[]
                { RSTR.cmb117, RSTR.sg168, RSTR.cmb168 });
            }
            else
            {
                // Suffixed layout: three texts stored on the check record, plus the weight field
                // only when a weight text was stored, so the template default otherwise stays.
                r9XX.SetValue(this, kontrola, new string[]
                { RSTR.mensiSkutecnost, RSTR.mensiZjistenoVozidlo, RSTR.mensiZjistenoRidic });
                if (kontrola.Params.GetString(RSTR.VahaStr) != string.Empty)
                {
                    SetValue(RSTR.VahaStr, GlobalReportStringSource.Text(), kontrola.Params.GetString(RSTR.VahaStr));
                }
            }
            // Second block, chosen by the same suffix. Its fields are filled by the calls that
            // follow.
            AddBlock(RSTR.r973POLP_MD + odpovedRidic);
            // Tachograph norms are prepared before the messages are read and the checkboxes are
            // set below.
            rXXX.PrepareNorms(this, aData, kontrolaRidici, ref detail, ref Aetr_results);
            // Limits the tachograph messages to the driver check's CAS_OD to CAS_DO range before
            // they drive the checkboxes.
            AetrMessages somesttsc = rXXX.GetMessOnce(aData.Aetr.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
            r9XX.UpdateCheckboxs(this, somesttsc, kontrolaRidici, odpovedRidic);
            r9XX.SetValue(this, kontrolaRidici, new string[]
            { RSTR.RidicPovinnostPrechod, RSTR.RidicPovinnostNesplneni, RSTR.RidicPovinnostVyzvano,
                                RSTR.RidicOmezeniVolnosti, RSTR.RidicStateni,
                RSTR.OmezenoVolnosti, RSTR.volnostOrgan, RSTR.VolnostUmisteni, RSTR.VolnostNahrada, RSTR.VolnostVybor });
            // The penalty items exist only in the suffixed layout.
            if (odpovedRidic != string.Empty)
            {
                r9XX.SetValue(this, kontrolaRidici, new string[]
                { RSTR.RidicTrestJiz, RSTR.RidicTrestNe, RSTR.RidicDovod });
            }
            UpdateCheckPG2();
            // The user's signature text is read from the check record under the same key that the
            // PodpisUzivatele click edits.
            SetValue(RSTR.PodpisUzivatele, GlobalReportStringSource.Text(), kontrola.Params.GetString(RSTR.PodpisUzivatele));
            r9XX.UserSet(this, insp);
            r9XX.UserPersNumberSet(this, insp);
            // The start and end blocks are always added. Between them, one iteration block per
            // co-inspector is filled with name and personal number right after it is added. With
            // no co-inspectors, only start and end appear.
            AddBlock(RSTR.InspNodeZacatek);
            if (kontrolaUzivatel.Length != 0)
            {
                foreach (var item in kontrolaUzivatel)
                {
                    AddBlock(RSTR.InspNodeIteracna);
                    SetValue(RSTR.InspNodeJMENO, GlobalReportStringSource.Text(), item.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(RSTR.InspNodeSprava, GlobalReportStringSource.Text(), item.OSOBNICISLO);
                }
            }
            AddBlock(RSTR.InspNodeKonec);

        }


        #region DrawInfo & Resolvers
        /// <summary>
        /// Each pair of flags is tested with four exclusive conditions, so exactly one assignment
        /// per field runs. For transport type, a single true flag picks its own label, while both
        /// or neither give RSTR.DopigEx. For ownership, a single true flag picks its label, while
        /// both or neither give both labels joined by RSTR.StrEx.
        /// </summary>
        public void UpdateTraffic()
        {
            if (kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(RSTR.cmbTypSilDop, GlobalReportStringSource.Text(), RSTR.DopigEx);
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(RSTR.cmbTypSilDop, GlobalReportStringSource.Text(), (string)REPLNG.DopVnitrostatni);
            }

            if (!kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(RSTR.cmbTypSilDop, GlobalReportStringSource.Text(), (string)REPLNG.DopMezinarodni);
            }

            if (!kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(RSTR.cmbTypSilDop, GlobalReportStringSource.Text(), RSTR.DopigEx);
            }

            if (kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
            {
                SetValue(RSTR.cmbVlasDop, GlobalReportStringSource.Text(), (string)REPLNG.DopVlastni + RSTR.StrEx + (string)REPLNG.DopCizi);
            }

            if (kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
            {
                SetValue(RSTR.cmbVlasDop, GlobalReportStringSource.Text(), (string)REPLNG.DopVlastni);
            }

            if (!kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
            {
                SetValue(RSTR.cmbVlasDop, GlobalReportStringSource.Text(), (string)REPLNG.DopCizi);
            }

            if (!kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
            {
                SetValue(RSTR.cmbVlasDop, GlobalReportStringSource.Text(), (string)REPLNG.DopVlastni + RSTR.StrEx + (string)REPLNG.DopCizi);
            }

            // Stored text is shown only when it is non-empty, so the template default stays
            // otherwise.
            if (kontrola.Params.GetString(RSTR.cmbTypDop_NON_USED) != string.Empty)
            {
                SetValue(RSTR.cmbTypDop_NON_USED, GlobalReportStringSource.Text(), kontrola.Params.GetString(RSTR.cmbTypDop_NON_USED));
            }
        }

        /// <summary>
        /// Fills the carrier's name, a three-part address (street, city, postcode), its ICO and its
        /// state from the check record.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(RSTR.nazevfirmy, GlobalReportStringSource.Text(), kontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, RSTR.adresafirmy, new string[] { kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC });
            r9XX.SetValueTable(this, RSTR.stringICO, kontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, RSTR.iczvozce, kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// Fills the driver section from the driver record, or blanks every driver field when there
        /// is none. The birth date is blanked with SetValue rather than through SetValueEmpty.
        /// </summary>
        public void UpdateDriver()
        {
            if (kontrolaRidici != null)
            {
                // The display name is first name, surname and PRIPIS joined by RSTR.StrMezera.
                SetValue(RSTR.Ridic, GlobalReportStringSource.Text(), kontrolaRidici.JMENO + RSTR.StrMezera + kontrolaRidici.PRIJMENI + RSTR.StrMezera + kontrolaRidici.PRIPIS);
                r9XX.SetValueTable(this, RSTR.RidicAdresa, new string[] { kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC });
                r9XX.SetValueTable(this, RSTR.Stat, kontrolaRidici.STR_STAT);
                r9XX.SetValueTable(this, RSTR.Reprpr, kontrolaRidici.CISLO_RP);
                r9XX.SetValueTable(this, RSTR.DatumNarozeni, kontrolaRidici.DATNAROZ);
            }
            else
            {
                SetValue(RSTR.Ridic, GlobalReportStringSource.Text(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { RSTR.RidicAdresa, RSTR.Stat, RSTR.Reprpr });
                SetValue(RSTR.DatumNarozeni, GlobalReportStringSource.Text(), string.Empty);
            }
        }

        /// <summary>
        /// Same pattern as UpdateDriver for the co-driver, using the cached record, which may be
        /// null.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (pODepsance != null)
            {
                SetValue(RSTR.cmbPODRidic, GlobalReportStringSource.Text(), pODepsance.STR_RIDIC);
                r9XX.SetValueTable(this, RSTR.PODRidicAdresa, new string[] { pODepsance.ULICE, pODepsance.MESTO, pODepsance.PSC });
                r9XX.SetValueTable(this, RSTR.PODStat, pODepsance.STR_STAT);
                r9XX.SetValueTable(this, RSTR.PODReprpr, pODepsance.CISLO_RP);
                r9XX.SetValueTable(this, RSTR.cmbDatumPODRid, pODepsance.DATNAROZ);
            }
            else
            {
                SetValue(RSTR.cmbPODRidic, GlobalReportStringSource.Text(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { RSTR.PODRidicAdresa, RSTR.PODStat, RSTR.PODReprpr });
                SetValue(RSTR.cmbDatumPODRid, GlobalReportStringSource.Text(), string.Empty);
            }
        }

        /// <summary>
        /// Fills the check's header: inspector locale text, reference number, extra notes, date,
        /// place and time span.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(RSTR.StrLocaleCTU, GlobalReportStringSource.Text(), insp.Params.GetString(RSTR.StrLocaleCTU));
            SetValue(RSTR.cjednani, GlobalReportStringSource.Text(), kontrola.CJ);
            SetValue(RSTR.dodatecneInfo, GlobalReportStringSource.Text(), kontrola.Params.GetString(RSTR.dodatecneInfo));
            SetValue(RSTR.dodatecneDOD, GlobalReportStringSource.Text(), kontrola.Params.GetString(RSTR.dodatecneDOD));

            // DateTime.MinValue means no date was chosen by hand. The check time, converted to
            // local time, is then shown in two formats and chkDatum is unticked. Otherwise the
            // stored date is shown as-is in the same two formats and chkDatum is ticked.
            if (kontrola.Params.GetDateTime(RSTR.DatumVolba) == DateTime.MinValue)
            {
                SetValue(RSTR.DatumKon, GlobalReportStringSource.Text(), kontrola.CAS.ToLocalTime().ToString(RSTR.ComboBOX));
                SetValue(RSTR.DatumVolba, GlobalReportStringSource.Text(), kontrola.CAS.ToLocalTime().ToString(RSTR.strStrana));
                SetValue(RSTR.chkDatum, GlobalReportStringSource.cisLoPor(), false);
            }
            else
            {
                SetValue(RSTR.DatumKon, GlobalReportStringSource.Text(), kontrola.Params.GetDateTime(RSTR.DatumVolba).ToString(RSTR.ComboBOX));
                SetValue(RSTR.DatumVolba, GlobalReportStringSource.Text(), kontrola.Params.GetDateTime(RSTR.DatumVolba).ToString(RSTR.strStrana));
                SetValue(RSTR.chkDatum, GlobalReportStringSource.cisLoPor(), true);
            }
            SetValue(RSTR.DatumVolbaMisto, GlobalReportStringSource.Text(), kontrola.MISTO_KONTROLY);
            // Time span of the driver check: CAS_OD in local time formatted with RSTR.comboHora,
            // then RSTR.StrLomitko, then Fmt.GetCheckTo applied to the local CAS_DO.
            SetValue(RSTR.CasNaznaceni, GlobalReportStringSource.Text(), kontrolaRidici.CAS_OD.ToLocalTime().ToString(RSTR.comboHora) + RSTR.StrLomitko + Fmt.GetCheckTo(kontrolaRidici.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// Fills the vehicle fields or blanks them. The state name is resolved from STATEVID
        /// through bbSTAT.STR_STAT.
        /// </summary>
        public void UpdateCar()
        {
            if (kontrolavozidla != null)
            {
                SetValue(RSTR.Spz, GlobalReportStringSource.Text(), kontrolavozidla.SPZ);
                r9XX.SetValueTable(this, RSTR.Znacka, new string[] { kontrolavozidla.ZNACKA, kontrolavozidla.TYP });
                r9XX.SetValueTable(this, RSTR.StatUJ, bbSTAT.STR_STAT(kontrolavozidla.STATEVID));
                r9XX.SetValueTable(this, RSTR.DatumPrveRegistrace, kontrolavozidla.ROKVYR);
                r9XX.SetValueTable(this, RSTR.cmbTonZaz, kontrolavozidla.HMOTNOST);
                r9XX.SetValueTable(this, RSTR.TachVZ, kontrolavozidla.STR_TACHOGRAF);
                // The suffixed layout also shows the vehicle description stored on the vehicle
                // record and ticks its checkbox. With no vehicle, both are cleared and unticked.
                if (odpovedRidic != string.Empty)
                {
                    SetValue(RSTR.cmbPODZVozidloExist, GlobalReportStringSource.Text(), kontrolavozidla.Params.GetString(RSTR.PODZVozidloPopis).ToString());
                    SetValue(RSTR.cmbPODZVozidloExist, GlobalReportStringSource.cisLoPor(), true);
                }
            }
            else
            {
                SetValue(RSTR.Spz, GlobalReportStringSource.Text(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { RSTR.Znacka, RSTR.StatUJ, RSTR.DatumPrveRegistrace, RSTR.cmbTonZaz });
                r9XX.SetValueEmpty(this, RSTR.TachVZ);
                if (odpovedRidic != string.Empty)
                {
                    SetValue(RSTR.cmbPODZVozidloExist, GlobalReportStringSource.Text(), string.Empty);
                    SetValue(RSTR.cmbPODZVozidloExist, GlobalReportStringSource.cisLoPor(), false);
                }
            }
        }

        /// <summary>
        /// Shows the trailer's plate, state and weight, or blanks the three trailer fields when no
        /// trailer is loaded.
        /// </summary>
        public void UpdateTrailer()
        {
            if (kontrolaprives != null)
            {
                SetValue(RSTR.cmbOdpojVozidlo, GlobalReportStringSource.Text(), kontrolaprives.SPZ);
                r9XX.SetValueTable(this, RSTR.OdpojVozidloStat, kontrolaprives.STATEVID_STR);
                r9XX.SetValueTable(this, RSTR.OdpojVozidloHmotnost, kontrolaprives.HMOTNOST);
            }
            else
            {
                SetValue(RSTR.cmbOdpojVozidlo, GlobalReportStringSource.Text(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { RSTR.OdpojVozidloStat, RSTR.OdpojVozidloHmotnost });
            }
        }

        /// <summary>
        /// First-page checkbox groups. The groups above the branch are filled in both layouts, and
        /// the branch adds the layout-specific ones.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.chbProtiVN, RSTR.chbOtevrenareg, RSTR.chb117 });
            r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.ProtiVnit, RSTR.Otevrenareg });
            r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.sg117, RSTR.another, RSTR.cmb117 });
            r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.cbx920, RSTR.cbx929, RSTR.cbx935, RSTR.cbx941, RSTR.cbx945, RSTR.cbx927, RSTR.str920s });
            r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.chb170 });

            // The empty-suffix layout gets the 168 group and sixteen chb177 to chb2540 items. The
            // suffixed layout gets sg114 and fifteen chb9xx items. UpdateCheckPG2 fills the same
            // sixteen items in the suffixed layout, so they appear in both layouts on different
            // pages.
            if (odpovedRidic == string.Empty)
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.sg168, RSTR.strLocale, RSTR.cmb168 });
                r9XX.SetValue(this, kontrolaRidici, new string[]
                { RSTR.chb177,RSTR.chb180,RSTR.chb183, RSTR.chb186, RSTR.chb2552 , RSTR.chb2536 , RSTR.chb2555 ,RSTR.chb2565 ,RSTR.chb2561 ,RSTR.chb2558 , RSTR.chb2511 , RSTR.chb2514 , RSTR.chb2517 , RSTR.chb2523 , RSTR.chb2526 ,RSTR.chb2540});
            }

            else
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.sg114 });
                r9XX.SetValue(this, kontrolaRidici, new string[]
                { RSTR.chb920, RSTR.chb929, RSTR.chb935, RSTR.chb941, RSTR.chb945, RSTR.chb927,RSTR.chb923, RSTR.chb930,RSTR.chb933, RSTR.chb946, RSTR.chb949,RSTR.chb951,RSTR.chb955,RSTR.chb958,RSTR.chb2520});
            }
        }

        /// <summary>
        /// Second-page checks and free texts, filled after the tachograph checkboxes in
        /// UpdateReport.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.cmbUJ, RSTR.cmbJRZ, RSTR.cmbJRZjine, RSTR.cmbSJ });
            // Error text derived from the driver record. When it is non-blank after trimming, the
            // description becomes PopisZjisteneho(), a space, this text, RSTR.strMez and the
            // stored note. Otherwise only a non-empty stored note is shown.
            string mocMeva = bbUNKact.LoadErr(kontrolaRidici);

            if (mocMeva.Trim() != string.Empty)
            {
                SetValue(RSTR.txtPopiZastaveni, GlobalReportStringSource.Text(), ReportTexts.PopisZjisteneho() + RSTR.StrMezera + mocMeva + RSTR.strMez + kontrolaRidici.Params.GetString(RSTR.txtPopiZastaveni));
            }
            else
            {
                if (kontrolaRidici.Params.GetString(RSTR.txtPopiZastaveni) != string.Empty)
                {
                    SetValue(RSTR.txtPopiZastaveni, GlobalReportStringSource.Text(), kontrolaRidici.Params.GetString(RSTR.txtPopiZastaveni));
                }

            }

            // Like the next check, this leaves the template default in place when nothing was
            // stored.
            if (kontrolaRidici.Params.GetString(RSTR.PoneKR_NON_USED) != string.Empty)
            {
                SetValue(RSTR.PoneKR_NON_USED, GlobalReportStringSource.Text(), kontrolaRidici.Params.GetString(RSTR.PoneKR_NON_USED));
            }

            if (kontrolaRidici.Params.GetString(RSTR.doplnujici) != string.Empty)
            {
                SetValue(RSTR.doplnujici, GlobalReportStringSource.Text(), kontrolaRidici.Params.GetString(RSTR.doplnujici));
            }

            // Empty-suffix layout shows chbVyzvane; the suffixed one shows the sixteen items
            // listed in UpdateCheckPG1.
            if (odpovedRidic == string.Empty)
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] { RSTR.chbVyzvane });
            }
            else
            {
                r9XX.SetValue(this, kontrolaRidici, new string[]
                { RSTR.chb177,RSTR.chb180,RSTR.chb183, RSTR.chb186, RSTR.chb2552 , RSTR.chb2536 , RSTR.chb2555 ,RSTR.chb2565 ,RSTR.chb2561 ,RSTR.chb2558 , RSTR.chb2511 , RSTR.chb2514 , RSTR.chb2517 , RSTR.chb2523 , RSTR.chb2526 ,RSTR.chb2540});
            }
        }

        #endregion

        #region UpdateReportItemActionMethod

        /// <summary>
        /// Dispatches on the clicked item's name through a chain of separate ifs, not else-if, so
        /// each matching branch runs. Two branches match on LockID instead of Name. Most branches
        /// only edit parameters or raise events, and the final UpdateReport call makes the changes
        /// visible and saves flagged records.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Firm fields raise the Firma event; the report itself does not edit firm data here.
            if (item.Name == RSTR.nazevfirmy || item.Name == RSTR.adresafirmy)
            {
                DoReportEvent(RSTR.Firma, null);
            }
            if (item.Name == RSTR.Ridic || item.Name == RSTR.Reprpr || item.Name == RSTR.RidicAdresa || item.Name == RSTR.Stat || item.Name == RSTR.DatumNarozeni)
            {
                DoReportEvent(RSTR.Ridic1, null);
            }
            // Besides raising the event, this marks the co-driver dirty so the next UpdateReport
            // runs UpdateCoDriver for the loaded record.
            if (item.Name == RSTR.cmbPODRidic || item.Name == RSTR.PODReprpr || item.Name == RSTR.PODStat || item.Name == RSTR.PODRidicAdresa || item.Name == RSTR.cmbDatumPODRid)
            {
                DoReportEvent(RSTR.PODRidic, null);
                zmenaSpolujezdce = true;
            }
            // Vehicle fields raise the vehicle event and set sally, so UpdateReport saves the
            // vehicle.
            if (item.Name == RSTR.Spz || item.Name == RSTR.DatumPrveRegistrace
                || item.Name == RSTR.TachVZ || item.Name == RSTR.Znacka || item.Name == RSTR.cmbTonZaz || item.Name == RSTR.StatUJ)
            {
                DoReportEvent(RSTR.Vozidlo, null);
                sally = true;
            }
            // Trailer fields raise the trailer event and set sallyPrives, so UpdateReport saves
            // the trailer.
            if (item.Name == RSTR.cmbOdpojVozidlo || item.Name == RSTR.OdpojVozidloStat || item.Name == RSTR.OdpojVozidloHmotnost)
            {
                DoReportEvent(RSTR.odpoVozidlo, null);
                sallyPrives = true;
            }
            if (item.Name == RSTR.DatumVolbaMisto)
            {
                DoReportEvent(RSTR.MistoKontroly, null);
            }
            if (item.Name == RSTR.cjednani)
            {
                DoReportEvent(RSTR.cjednanh, null);
            }
            // Stores the current local time as the chosen date. UpdateKon then shows it without
            // conversion and ticks chkDatum.
            if (item.Name == RSTR.btnDatumNyni)
            {
                kontrola.Params.SetDateTime(RSTR.DatumVolba, DateTime.Now);
            }
            // Matches any item whose LockID is the date key, not just one named item, and edits
            // the stored date in RSTR.DatumFormat.
            if (item.LockID == RSTR.DatumVolba)
            {
                r9XX.XDate(kontrola, item.LockID, RSTR.DatumFormat);
            }
            // Clears the chosen date through XDateClear, so UpdateKon can fall back to the check
            // time.
            if (item.Name == RSTR.chkDatum)
            {
                r9XX.XDateClear(kontrola, RSTR.DatumVolba);
            }
            // Edits the inspector's locale text; the flag passed by ref lets UpdateReport save it
            // through UpdateUser.
            if (item.Name == RSTR.StrLocaleCTU)
            {
                rXXX.XTextDB(info, insp, item.Name, ref probacni_Combo);
            }
            // Text edits on the check record use the item name as the parameter key, the same key
            // the render methods read back.
            if (item.Name == RSTR.dodatecneDOD)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.PozadujiTlumocnika)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.dodatecneInfo)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.mensiSkutecnost)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.mensiZjistenoVozidlo)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.mensiZjistenoRidic)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // The vehicle description is stored on the vehicle record under PODZVozidloPopis, and
            // sally is passed so the vehicle gets saved.
            if (item.Name == RSTR.cmbPODZVozidloExist)
            {
                rXXX.XTextDB(info, kontrolavozidla, RSTR.PODZVozidloPopis, ref sally);
            }
            if (item.Name == RSTR.info)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.ICZvozceDoplInfoKontrola)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.ICZvozceKontrolaDatumDo)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == RSTR.ICZvozceDoplInfoDatumDo)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // These two handlers keep the pair exclusive, which also picks the layout on the next
            // render: goods gives the empty suffix, persons gives the Dopisy suffix.
            if (item.Name == RSTR.chbZbozi)
            {
                kontrola.FIR_ZBOZI_BOOL = true;
                kontrola.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == RSTR.chbOsoby)
            {
                kontrola.FIR_OSOBY_BOOL = true;
                kontrola.FIR_ZBOZI_BOOL = false;
            }
            // After the combo edit, only the exact Vnitrostatni label sets the domestic flag. Any
            // other stored value, including an empty one, sets international. Example: stored
            // DopMezinarodni gives MEZINARODNI=true and VNITROSTATNI=false.
            if (item.Name == RSTR.cmbTypSilDop)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { (string)REPLNG.DopVnitrostatni, (string)REPLNG.DopMezinarodni });
                if (kontrola.Params.GetString(RSTR.cmbTypSilDop) == (string)REPLNG.DopVnitrostatni)
                {
                    kontrola.FIR_VNITROSTATNI_BOOL = true;
                    kontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_MEZINARODNI_BOOL = true;
                    kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            // Writes the string fields FIR_VLASTNI and FIR_CIZI with RSTR.Anoo and RSTR.Neee, not
            // the _BOOL properties that UpdateTraffic reads. Only the exact DopVlastni label
            // counts as own transport.
            if (item.Name == RSTR.cmbVlasDop)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { (string)REPLNG.DopVlastni, (string)REPLNG.DopCizi });
                if (kontrola.Params.GetString(RSTR.cmbVlasDop) == (string)REPLNG.DopVlastni)
                {
                    kontrola.FIR_VLASTNI = RSTR.Anoo;
                    kontrola.FIR_CIZI = RSTR.Neee;
                }
                else
                {
                    kontrola.FIR_VLASTNI = RSTR.Neee;
                    kontrola.FIR_CIZI = RSTR.Anoo;
                }
            }
            // Weight combo with four fixed options, stored on the check record under the item
            // name.
            if (item.Name == RSTR.VahaStr)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { RSTR.TypDopOpak, RSTR.Typdopprement, RSTR.Typdopcastecna, RSTR.Typdop113 });
            }
            if (item.Name == RSTR.cmbTypDop_NON_USED)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { RSTR.Na3der, RSTR.Na6der });
            }
            // From here, each checkbox toggles a value on the driver record keyed by its item
            // name. The render methods pass the same names to r9XX.SetValue, so a name added here
            // also needs adding to the matching render list to be shown.
            if (item.Name == RSTR.chbProtiVN)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chbOtevrenareg)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb117)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.sg114)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb168)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.ProtiVnit)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.Otevrenareg)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.sg117)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.another)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cmb117)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.sg168)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.strLocale)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cmb168)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb170)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cbx920)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cbx929)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cbx935)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cbx941)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cbx945)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cbx927)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.str920s)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb177)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb180)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb183)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb186)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2552)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2536)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2555)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2565)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2561)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2558)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2511)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2514)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2517)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2523)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2526)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2540)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cmbJRZjine)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cmbSJ)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.RidicPovinnostPrechod)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.RidicPovinnostNesplneni)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.RidicPovinnostVyzvano)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.RidicOmezeniVolnosti)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.RidicTrestJiz)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // These four toggles go through r9XX.XCheckErr instead of rXXX.XCheck.
            if (item.Name == RSTR.RidicStateni)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.OmezenoVolnosti)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.RidicTrestNe)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.m_Others)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.volnostOrgan)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.VolnostUmisteni)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.VolnostNahrada)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.VolnostVybor)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.RidicDovod)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb190)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb920)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb929)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb935)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb941)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb945)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2506)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb927)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb923)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb930)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb933)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb946)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb949)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb951)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb955)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb958)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chb2520)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cmbUJ)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.cmbJRZ)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // The three free texts of the second page are stored on the driver record, where
            // UpdateCheckPG2 reads them.
            if (item.Name == RSTR.txtPopiZastaveni)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.PoneKR_NON_USED)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.doplnujici)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.chbVyzvane)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == RSTR.PodpisUzivatele)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // StrLocale117 edits the inspector text stored under strPolicieCR and clearPonec
            // deletes that same entry. StrClear and StrDelete form a second edit and delete pair.
            // All four flag the inspector for saving.
            if (item.Name == RSTR.StrLocale117)
            {
                rXXX.XTextDB(info, insp, RSTR.strPolicieCR, ref probacni_Combo);
            }
            if (item.Name == RSTR.clearPonec)
            {
                r9XX.ItemDeleteDB(info, insp, RSTR.strPolicieCR, ref probacni_Combo);
            }
            if (item.Name == RSTR.StrClear)
            {
                rXXX.XTextDB(info, insp, item.Name, ref probacni_Combo);
            }
            if (item.Name == RSTR.StrDelete)
            {
                r9XX.ItemDeleteDB(info, insp, RSTR.StrClear, ref probacni_Combo);
            }
            // Opens a modal preview of a separate report built from the same records. The using
            // block disposes the dialog once it closes.
            if (item.Name == RSTR.btnPrintG)
            {
                using (var dialog = new frmbbReportPreview(new r934UNKAct(info, kontrola, kontrolaRidici, aData), bbStorage.TemporaryCSVFile))
                {
                    dialog.ShowDialog();
                }
            }
            // Reset and help actions take helpLoad by ref, which lets them suppress the re-render
            // that follows.
            if (item.Name == RSTR.btnReset)
            {
                rXXX.XSet(new string[] { RSTR.poneYes }, ref helpLoad);
            }
            if (item.Name == RSTR.btnHelp)
            {
                rXXX.XHelp( GlobalReportStringSource.HELPlocationr973POLP(), ref helpLoad);
            }
            if (item.Name == RSTR.contactUs)
            {
                rXXX.XHelp(GlobalReportStringSource.HELPkontakt(), ref helpLoad);
            }
            if (item.Name == RSTR.btnHelpZakon)
            {
                rXXX.XHelp(GlobalReportStringSource.HELPzakon(), ref helpLoad);
            }
            if (item.Name == RSTR.btnHelpNarizeni)
            {
                rXXX.XHelp(GlobalReportStringSource.HELPnarizeni(), ref helpLoad);
            }
            // Matched by LockID, so any item locked to the variant key opens help with that key.
            if (item.LockID == RSTR.StrVariant)
            {
                rXXX.XHelp(item.LockID, ref helpLoad);
            }

            // Re-renders after every click unless a help action set helpLoad. In that case the
            // flag is cleared, so the next click renders again.
            if (!helpLoad)
            {
                UpdateReport();
            }
            else { helpLoad = false; }
        }
    }
    #endregion
}
