/*
 * Builds a report that lists the time intervals within a driver check's range that still carry an
 * uncovered code, and lets the user mark each one. MakeReport copies the check, driver check and
 * data parameters, loads the user and driver, and calls UpdateReport, which rebuilds the whole
 * page from scratch on every call. UpdateReport starts from one interval spanning the check range
 * and merges card readouts, vehicle card insertions, unknown intervals, data blocks and documents
 * into it, then prints one block per interval left with an uncovered code. Marks chosen by
 * clicking are kept in normKnowned and written back to the driver check's Params as a ';'-joined
 * string, which LoadNormIntervals reads on the next rebuild. ActiveItemClicked dispatches clicks
 * and normally ends by calling UpdateReport.
 */
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using System.Data;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Forms;
using lornerex.DBII;
using R = lornerex.Welmerio.Global.Resources;

namespace lornerex.Welmerio.Reports
{
    public class r937UNKAct : milaBexReport
    {
        #region Common
        /// <summary>
        /// Set through ref by the r9XX and rXXX text and check editors when user-level settings
        /// change; UpdateReport then calls r9XX.UpdateUser before printing.
        /// </summary>
        bool bIsUserUpdated = false;
        
        /// <summary>
        /// Loads no template; MakeReport loads it before the first build.
        /// </summary>
        public r937UNKAct()
        {

        }
        /// <summary>
        /// Loads the template at construction; the lng argument is not read here, and MakeReport
        /// loads the template again before building.
        /// </summary>
        public r937UNKAct(lornerex.App.bbLng lng)
        {
            LoadTemplate();
        }

        /// <summary>
        /// Replaces Template with a fresh copy from the resource and localizes it for this report
        /// type, so any earlier changes to the template are dropped.
        /// </summary>
        private void LoadTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(R.r937NNKacts());
            this.Template.Localize(this.GetType(), null);
        }
        #endregion
        #region Properties

        public override string ReportID
        {
            get { return ConstID.r937ID_UNK(); }
        }
        public override string ReportName
        {
            get { return REPLNG.r937UNKAct; }
        }
        public override string ReportDescription
        {
            get { return ConstID.r937DESC_UNK(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { ConstID.MAIN_GROUP() }; }
        }
        public override System.Drawing.Image ReportIcon
        {
            get { return Icons.ico_unk(); }
        }
        #endregion
        #region Parameters Required
        /// <summary>
        /// MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from the parameters, so
        /// all four types are requested.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { 
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici,
                milaBexReportParams.ReportParamType.DataRidic,
            }; }
        }
        #endregion
        #region Load Report 
        milaBexReportParams rp = new milaBexReportParams();
        /// <summary>
        /// Copied from the report parameters in MakeReport; UpdateReport and the click handlers
        /// read them, so MakeReport must run first.
        /// </summary>
        bbDBAppInfo info;
        bbKONTROLA kontrola;
        bbKONTROLARIDICI kontrolaridici;
        bbDataIVRidic datadriverinterval;
        bbKONTROLAUZIVATEL user;
        bbDigitachSmeny digi = new bbDigitachSmeny();
        bool oprava;
        /// <summary>
        /// Set through ref by rXXX.XSet; ActiveItemClicked skips one rebuild when it is true and
        /// then clears it.
        /// </summary>
        bool bIsEdited = false;
        bool opravaDokladu;
        /// <summary>
        /// Documents loaded by UpdateReport for the driver and check range; each rebuild replaces
        /// it.
        /// </summary>
        object[] doc;
        /// <summary>
        /// Marks the user has given to intervals, parsed from the driver check's Params on each
        /// UpdateReport and changed in place by the click handlers before being written back.
        /// </summary>
        List<NormInterval> normKnowned = new List<NormInterval>();
        /// <summary>
        /// Driver record loaded in MakeReport; its IDENT selects which vehicle card insertions
        /// belong to this driver.
        /// </summary>
        bbRIDIC driver = new bbRIDIC();

        /// <summary>
        /// Initializes is done only one time when the report is first opened.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
            rp = reppar;

            info = reppar.Info;
            kontrola = reppar.Kontrola;
            kontrolaridici = reppar.KontrolaRidici;
            datadriverinterval = reppar.DataDriver;
            // One commander serves both loads and is disposed right after.
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c, kontrola);
                driver = bbRIDIC.LoadByID(c, kontrolaridici.ID_RIDICI);
            }
            // An empty value under this key means the report has not been opened for this driver
            // check yet; storing "M" afterwards keeps the first-time text setup from running
            // again.
            if (kontrolaridici.Params.GetString(ReportID + ConstID.rCB_ucasti_od()) == string.Empty)
            {
                r9XX.FirstInitText(info, kontrola, user, new string[] { ConstID.J_Title(), ConstID.J_Subject() }, ref bIsUserUpdated);
                kontrolaridici.Params.SetString(ReportID + ConstID.rCB_ucasti_od(), "M");
            }
            // The template is reloaded so each MakeReport starts from the resource before the page
            // is built.
            LoadTemplate();
            UpdateReport();
        }
        #endregion
        #region Update Report

        /// <summary>
        /// Inserts parameters and prepares the report for print.
        /// </summary>
        public void UpdateReport()
        {
            // Pending user-setting changes from an earlier click are saved before the page is
            // rebuilt.
            if (bIsUserUpdated == true)
            {
                r9XX.UpdateUser(info, ref user, ref bIsUserUpdated);
            }
            // The page is rebuilt from nothing on every call, so all blocks below are added anew.
            this.Pages.ClearDocument();

            // Marks are reread from the stored Params string, so a mark saved by a click handler
            // shows on the next rebuild.
            normKnowned = LoadNormIntervals();
            // An empty kotocky setting is required for an NK_bezp mark to be drawn below.
            string kotocky = kontrolaridici.Params.GetString(this.ReportID + ConstID.rCkotoucky());

            AddBlock(ConstID.REP_Page());
            SetValue(ConstID.rAZ_Kartaverze(), ConstID.ITEM(), kontrola.CJ);
            r9XX.UserSet(this, user);
            r9XX.SetValue(this, user, ConstID.J_Subject());
            SetValue(ConstID.Rframenames(), ConstID.ITEM(), this.kontrola.FRM_NAZEV);
            #region Tisk ZKUTECNY CAS KONTROLY
            Fmt.SetReportInterval(this, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, oprava);
            #endregion
            #region Tisk RIDIC
            if (kontrolaridici != null)
            {
                SetValue(ConstID.RSTR_RIDIC(), ConstID.ITEM(), kontrolaridici.STR_RIDIC);
                SetValue(ConstID.RrAZ_DP_KARTA(), ConstID.ITEM(), kontrolaridici.CISLOKARTY);
            }
            else
            {
                SetValue(ConstID.RSTR_RIDIC(), ConstID.ITEM(), string.Empty);
                SetValue(ConstID.RrAZ_DP_KARTA(), ConstID.ITEM(), string.Empty);
            }
            #endregion
            r9XX.SetValue(this, kontrolaridici, new string[] { this.ReportID + ConstID.rCkotoucky() });
            rXXX.SetValue(this, user, this.ReportID + ConstID.rASZ_ZPRAVA());
            #region Tisk paticky a podpisu kde je vedouci
            rXXX.FootService(this, info);
            #endregion
            #region  Sestaveni normIntervals ze vsech potrebnych intervalu

            // The same value that decides which short intervals always stay unprocessed is printed
            // on the page.
            SetValue(ConstID.rAZ_NORM_AIOvraceno(), ConstID.ITEM(), bbReport.GetntUKNIdTrain().ToString());

            List<NormInterval> normIntervalManual = new List<NormInterval>();
            // The list starts as one interval covering the whole check range, coded NK_manualni;
            // each later merge combines it with another prepared list, and only intervals still
            // coded NK_manualni or NK_NEZP afterwards are printed.
            normIntervalManual.Add(new NormInterval(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, ConstID.NK_manualni()));
            //OUT Of Card 
            List<NormInterval> normOutOfCardIntervals = new List<NormInterval>();
            //preberu nactene intervaly OAC
            foreach (bbDataIVImport c in datadriverinterval.VycteniKaret.Items)
            {
                // Every card readout becomes an interval coded NK_OAC.
                normOutOfCardIntervals.Add(new NormInterval(c.CAS_OD, c.CAS_DO, ConstID.NK_OAC()));
            }
            // Sorted before being passed with the check range to rXXX.NIntervalPrepare.
            normOutOfCardIntervals.Sort();
            List<NormInterval> normOutOfCardPrepared = rXXX.NIntervalPrepare(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normOutOfCardIntervals);
            // An empty prepared list leaves normIntervalManual unchanged; the same guard is used
            // for each source below.
            if (normOutOfCardPrepared.Count > 0)
            {
                //control
                normIntervalManual = rXXX.NIntervalMerge(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normIntervalManual, normOutOfCardPrepared);
            }
            //Co je na tachografu ale nema byt na karte?. Takovy stav by normalne nemel byt mozny, ale z historickych 
            //a testovacich dat se to muze objevit
            //Posbiram vsechny vrzene s vozidla
            normOutOfCardIntervals.Clear();
            List<bbDigitachImportII> digitachImports = datadriverinterval.VycteniVozidel;
            foreach (bbDigitachImportII item in digitachImports)
            {
                foreach (bbDigitachKartaVeVozidle cardIns in item.Ridici.KartyVeVozidle)
                {
                    // Only insertions whose driver IDENT equals the loaded driver's IDENT are
                    // taken, each coded NK_OTV.
                    if (cardIns.Ridic.DBRidic.IDENT == driver.IDENT)
                    {
                        normOutOfCardIntervals.Add(new NormInterval(cardIns.IWRecord.CardInsertionTime.Value, cardIns.IWRecord.CardWithdrawalTime.Value, ConstID.NK_OTV()));
                    }
                }
            }
            normOutOfCardIntervals.Sort();
            List<NormInterval> normOutOfCardPreparedV = rXXX.NIntervalPrepare(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normOutOfCardIntervals);
            if (normOutOfCardPreparedV.Count > 0)
            {
                //control
                normIntervalManual = rXXX.NIntervalMerge(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normIntervalManual, normOutOfCardPreparedV);
            }
            normOutOfCardIntervals.Clear();

            //Zbyle intervaly inProgress / Out Of Scope

            List<NormInterval> allreadyUnknownKODsInterval = rXXX.NIntervalPrepare(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, rXXX.GetUNK(datadriverinterval, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO));
            if (allreadyUnknownKODsInterval.Count > 0)
            {
                normIntervalManual = rXXX.NIntervalMerge(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normIntervalManual, allreadyUnknownKODsInterval);
            }
            // The shared scratch list is cleared before each new source is collected into it.
            normOutOfCardIntervals.Clear();
            //Pridam dataBlocks - ty jsou od sec. carding a od tert carding, na ostatni kasi se nect
            foreach (bbDataIVDatablockII item in this.datadriverinterval.DatablocksII.Kotoucky)
            {
                // With Configuration.CLC_Blok_v_unk() on, data blocks from secondary carding get
                // NKsec and all others NKprim; with it off, every block gets NKprim.
                if (Configuration.CLC_Blok_v_unk())
                {
                    if (item.Zdroj == bbDataIVDatablockIIZdroj.SecondaryCarding)
                    {
                        normOutOfCardIntervals.Add(new NormInterval(item.CAS_OD, item.CAS_DO, ConstID.NKsec()));
                    }
                    else
                    {
                        normOutOfCardIntervals.Add(new NormInterval(item.CAS_OD, item.CAS_DO, ConstID.NKprim()));
                    }
                }
                else
                {
                    normOutOfCardIntervals.Add(new NormInterval(item.CAS_OD, item.CAS_DO, ConstID.NKprim()));
                }
            }
            normOutOfCardIntervals.Sort();
            List<NormInterval> normDriverDataBlocksPrepared = rXXX.NIntervalPrepare(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normOutOfCardIntervals);
            if (normDriverDataBlocksPrepared.Count > 0)
            {
                //control
                normIntervalManual = rXXX.NIntervalMerge(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normIntervalManual, normDriverDataBlocksPrepared);
            }
            normOutOfCardIntervals.Clear();

            using (bbDBCommander c = info.Database.CreateCommander())
            {
                doc = bbDOKLAD.Load(c, info, this.kontrolaridici.CAS_OD, this.kontrolaridici.CAS_DO,
                this.kontrolaridici.ID_RIDICI, string.Empty, this.kontrola.ID_KONTROLA, 0);
            }
            foreach (bbDOKLAD item in doc)
            {
                // Documents of types NK_WK, NK_MA and NK_BL are left out; the others become
                // intervals coded NK_formal() followed by the document type.
                if (item.TYP != ConstID.NK_WK() && item.TYP != ConstID.NK_MA() && item.TYP != ConstID.NK_BL())
                {
                    // Overlap test with open ends: for a check from 08:00 to 12:00, a document
                    // from 11:00 to 13:00 passes (11:00 < 12:00 and 13:00 > 08:00), while one from
                    // 12:00 to 13:00 fails because it only touches the end.
                    if (item.CAS_OD < this.kontrolaridici.CAS_DO && item.CAS_DO > this.kontrolaridici.CAS_OD)
                    {
                        normOutOfCardIntervals.Add(new NormInterval(item.CAS_OD, item.CAS_DO, ConstID.NK_formal() + item.TYP));
                    }
                }
            }
            // normUnknown keeps copies of only the still-uncovered intervals, each with GROUP set
            // to its own code, so the document merge below works on those alone.
            List<NormInterval> normUnknown = new List<NormInterval>();
            foreach (NormInterval c in normIntervalManual)
            {
                if (c.NormKod == ConstID.NK_NEZP() || c.NormKod == ConstID.NK_manualni())
                {
                    c.GROUP = c.NormKod;
                    normUnknown.Add(new NormInterval(c.CAS_OD, c.CAS_DO, c.NormKod, c.GROUP));
                }
            }
            foreach (NormInterval c in normOutOfCardIntervals)
            {
                normIntervalManual = rXXX.NIntervalMerge(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normUnknown, new List<NormInterval>() { c });
            }
            // The documents are merged into the uncovered intervals, and NIntervalMergeSame then
            // runs on the result before printing.
            normIntervalManual = rXXX.NIntervalMerge(kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, normUnknown, normOutOfCardIntervals);

            normIntervalManual = rXXX.NIntervalMergeSame(normIntervalManual);
            #endregion

            // Only intervals coded NK_NEZP or NK_manualni, or with a code whose first character is
            // 'A', get a block on the page.
            foreach (NormInterval c in normIntervalManual)
            {
                if (c.NormKod == ConstID.NK_NEZP() ||
                    c.NormKod == ConstID.NK_manualni() ||
                    c.NormKod[0] == 'A')
                {
                    // Each printed interval gets its own block; its four range items all show the
                    // same from-to text, and the mark chosen below hides one of them.
                    AddBlock(ConstID.JUNKblock());
                    SetValue(ConstID.JUNK_CAS_OD(), ConstID.ITEM(), c.CAS_OD.ToString());
                    SetValue(ConstID.JUNK_CAS_DO(), ConstID.ITEM(), c.CAS_DO.ToString());
                    // Duration is the difference of the bounds, e.g. 10:00 to 11:30 gives a
                    // TimeSpan of 1.5 hours, formatted by Fmt.DateTimeToHHMMSSString.
                    SetValue(ConstID.JUNK_DOBATRV(), ConstID.ITEM(), Fmt.DateTimeToHHMMSSString(c.CAS_DO - c.CAS_OD));
                    SetValue(ConstID.JUNK_CAS_OD_DO_NEZP(), ConstID.ITEM_UNIT(), c.CAS_OD.ToString(ConstID.DTFMH()) + ConstID.OD() + c.CAS_DO.ToString(ConstID.DTFMH()));
                    SetValue(ConstID.JUNK_CAS_OD_DO_OTVOP(), ConstID.ITEM_UNIT(), c.CAS_OD.ToString(ConstID.DTFMH()) + ConstID.OD() + c.CAS_DO.ToString(ConstID.DTFMH()));
                    SetValue(ConstID.JUNK_CAS_OD_DO_OAC(), ConstID.ITEM_UNIT(), c.CAS_OD.ToString(ConstID.DTFMH()) + ConstID.OD() + c.CAS_DO.ToString(ConstID.DTFMH()));
                    SetValue(ConstID.JUNK_CAS_OD_DO_MAN(), ConstID.ITEM_UNIT(), c.CAS_OD.ToString(ConstID.DTFMH()) + ConstID.OD() + c.CAS_DO.ToString(ConstID.DTFMH()));
                    #region Get Normal Norm
                    // Returns the saved mark for this exact interval, NK_man for codes starting
                    // with 'A', or an empty string when nothing matches.
                    string strUNKnorm = this.GetNormal(c, normKnowned);
                    // Intervals no longer than the UNK irrelevant-interval setting (minutes) always show as
                    // unprocessed, whatever mark is saved. With a setting of 5, a 5:00 interval
                    // stays unprocessed, while a 5:01 one (5.02 minutes) shows its mark.
                    if ((c.CAS_DO - c.CAS_OD).TotalMinutes <= bbReport.GetntUKNIdTrain())
                    {
                        strUNKnorm = string.Empty;
                    }
                    #endregion
                    // The hidden range item matches the state already shown: no mark hides NEZP
                    // (whose click clears a mark), NK_bezp hides OAC (which sets NK_bezp), NK_man
                    // hides OTVOP (which adds a document) and NK_POR hides MAN (which sets
                    // NK_POR).
                    if (strUNKnorm == string.Empty)
                    {
                        SetValue(ConstID.JUNK_CAS_OD_DO_NEZP(), ConstID.ITEM_VISIBLE(), false);
                        SetValue(ConstID.JUNK_CAS_OD_DO_NEZP(), ConstID.ITEM_BACKCOLOR(), System.Drawing.Color.Black);

                        SetValue(ConstID.JUNK_NORM__NEZPRACOVANE(), ConstID.RSTR_NORM(), ConstID.NK_UNK());
                        SetValue(ConstID.JUNK_STR_NORM(), ConstID.ITEM(), REPLNG.UNKnezpracovane);

                    }
                    // When the mark is NK_bezp but kotocky is not empty, none of these branches
                    // matches and the block is left as added.
                    if (strUNKnorm == ConstID.NK_bezp() && kotocky == string.Empty)
                    {
                        SetValue(ConstID.JUNK_CAS_OD_DO_OAC(), ConstID.ITEM_VISIBLE(), false);
                        SetValue(ConstID.JUNK_CAS_OD_DO_OAC(), ConstID.ITEM_BACKCOLOR(), System.Drawing.Color.Black);

                        SetValue(ConstID.JUNK_NORM__NEZPRACOVANE(), ConstID.RSTR_NORM(), ConstID.rCkotoucky());
                        SetValue(ConstID.JUNK_STR_NORM(), ConstID.ITEM(), REPLNG.UNKbezpredmetne);

                    }
                    if (strUNKnorm == ConstID.NK_man())
                    {
                        SetValue(ConstID.JUNK_CAS_OD_DO_OTVOP(), ConstID.ITEM_VISIBLE(), false);
                        SetValue(ConstID.JUNK_CAS_OD_DO_OTVOP(), ConstID.ITEM_BACKCOLOR(), System.Drawing.Color.Black);

                        SetValue(ConstID.JUNK_NORM__NEZPRACOVANE(), ConstID.RSTR_NORM(), ConstID.rCkotoucky());
                        SetValue(ConstID.JUNK_STR_NORM(), ConstID.ITEM(), REPLNG.UNKbezpredmetne);

                    }
                    if (strUNKnorm == ConstID.NK_POR())
                    {
                        SetValue(ConstID.JUNK_CAS_OD_DO_MAN(), ConstID.ITEM_VISIBLE(), false);
                        SetValue(ConstID.JUNK_CAS_OD_DO_MAN(), ConstID.ITEM_BACKCOLOR(), System.Drawing.Color.Black);
                        
                        SetValue(ConstID.JUNK_NORM__NEZPRACOVANE(), ConstID.RSTR_NORM(), ConstID.JPORUSHd());
                        SetValue(ConstID.JUNK_STR_NORM(), ConstID.ITEM(), REPLNG.UNKporusene);

                    }
                }
            }

            // User values are set again after all interval blocks have been added.
            r9XX.UserSet(this, user);

        }
        #region Helper Methods
        /// <summary>
        /// Codes starting with 'A' map to NK_man ahead of any saved mark. Otherwise a saved mark
        /// applies only when both bounds match exactly: a mark saved for 10:00 to 10:30 is not
        /// found for 10:00 to 10:31, which then prints as unprocessed.
        /// </summary>
        private string GetNormal(NormInterval mInt, List<NormInterval> normIntLIst)
        {
            if (mInt.NormKod[0] == 'A')
            {
                return ConstID.NK_man();
            }
            if (normIntLIst.Count > 0)
            {
                foreach (NormInterval alreadKnow in normIntLIst)
                {
                    if (alreadKnow.CAS_OD == mInt.CAS_OD && alreadKnow.CAS_DO == mInt.CAS_DO)
                    {
                        return alreadKnow.NormKod;
                    }
                }
            }
                return string.Empty;
        }
        /// <summary>
        /// Serializes marks into the text stored in Params: each interval as from, ConstID.OD(),
        /// to, ConstID.NC(), code, with times formatted by ConstID.DTFMS(), entries joined by ';'
        /// with no leading separator. An empty list gives an empty string, which LoadNormIntervals
        /// reads as no marks.
        /// </summary>
        private string NIntervalPrepare(List<NormInterval> normInts)
        {
            StringBuilder sb = new StringBuilder();
            foreach (NormInterval c in normInts)
            {
                if (sb.Length > 0)
                {
                    sb.Append(";" + c.CAS_OD.ToString(ConstID.DTFMS()) + ConstID.OD() + c.CAS_DO.ToString(ConstID.DTFMS()) + ConstID.NC() + c.NormKod);
                }
                else
                {
                    sb.Append(c.CAS_OD.ToString(ConstID.DTFMS()) + ConstID.OD() + c.CAS_DO.ToString(ConstID.DTFMS()) + ConstID.NC() + c.NormKod);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Splits one stored entry on ','; both bounds come from the first part through
        /// ReportTools.MakeDateFromId and MakeDateToFromId, and the second part is the code. An
        /// entry without a ',' throws on strSplit[1].
        /// </summary>
        private NormInterval NIntervalAdd(string strnormInt)
        {
            NormInterval normI = new NormInterval();
            string[] strSplit = strnormInt.Split(',');

            normI.CAS_OD = ReportTools.MakeDateFromId(strSplit[0]);
            normI.CAS_DO = ReportTools.MakeDateToFromId(strSplit[0]);
            normI.NormKod = strSplit[1];
            return normI;

        }
        /// <summary>
        /// Returns the first interval with exactly these bounds, or null; the list itself is not
        /// changed, so callers remove the match themselves.
        /// </summary>
        private NormInterval NIntervalRemove(DateTime cas_od, DateTime cas_do, List<NormInterval> normInts)
        {
            foreach (NormInterval c in normInts)
            {
                if (c.CAS_OD == cas_od && c.CAS_DO == cas_do)
                {
                    return c;
                }
            }
            return null;
        }
        /// <summary>
        /// Reads the marks stored under ReportID + rNORMINTERVALS; an empty string yields an empty
        /// list, otherwise each ';'-separated entry is parsed by NIntervalAdd.
        /// </summary>
        private List<NormInterval> LoadNormIntervals()
        {
            List<NormInterval> normIntervals = new List<NormInterval>();

            string normIntervalsStr = kontrolaridici.Params.GetString(ReportID + ConstID.rNORMINTERVALS());
            if (normIntervalsStr != string.Empty)
            {
                foreach (string c in normIntervalsStr.Split(';'))
                {
                    normIntervals.Add(NIntervalAdd(c));
                }
            }
            return normIntervals;
        }
        #endregion
        #region Image helper

        /// <summary>
        /// Loadsimages that are not in the resources
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == ConstID.rAimageIOarryve())
            {
                return Icons.logo_ovtarry();
            }
            return null;
        }
        #endregion
        #endregion
        #region Active Items
        /// <summary>
        /// Each matching item name runs its handler. Unless a handler set bIsEdited, the page is
        /// rebuilt afterwards; when it is set, that rebuild is skipped once and the flag is
        /// cleared.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == ConstID.Rframenames())
            {
                DoReportEvent(ConstID.RASHOW_KARTYSLIST(), null);
            }
            if (item.Name == ConstID.rAZ_Kartaverze())
            {
                DoReportEvent(ConstID.RASHOW_CARDSERIES_LIST(), null);
            }
            if (item.Name == ConstID.rCOMBO_UTC())
            {
                r9XX.XComboUTC(kontrolaridici, ReportID);
            }
            if (item.Name == ConstID.J_Subject())
            {
                rXXX.XTextDB(info, user, ConstID.J_Subject(), ref bIsUserUpdated);
            }
            if (item.Name == ConstID.J_TitleEdit())
            {
                rXXX.XTextDB(info, user, ConstID.J_Title(), ref bIsUserUpdated);
            }
            if (item.Name == ConstID.J_Clear())
            {
                r9XX.ItemDeleteDB(info, user, ConstID.J_Title(), ref bIsUserUpdated);
            }
            if (item.Name == this.ReportID + ConstID.rCkotoucky())
            {
                rXXX.XCheck(kontrolaridici, item.Name);
            }
            if (item.Name == this.ReportID + ConstID.rASZ_ZPRAVA())
            {
                r9XX.XCheckDB(info, user, item.Name, ref bIsUserUpdated);
            }
            if (item.Name == ConstID.r_ucebna())
            {
                rXXX.XTextDB(info, user, item.Name, ref bIsUserUpdated);
            }
            if (item.Name == ConstID.rCKClabel())
            {
                rXXX.XTextDB(info, user, item.Name, ref bIsUserUpdated);
            }
            if (item.Name == ConstID.Rd_remove())
            {
                r9XX.ItemDeleteDB(info, user, ConstID.r_ucebna(), ref bIsUserUpdated);
            }
            if (item.Name == ConstID.Rc_remove())
            {
                r9XX.ItemDeleteDB(info, user, ConstID.rCKClabel(), ref bIsUserUpdated);
            }
            // An interval block's four range items map to: NEZP clears its mark, MAN sets NK_POR,
            // OAC sets NK_bezp, OTVOP adds a document for the interval; each decodes its bounds
            // from the item's LockID.
            if (item.Name == ConstID.JUNK_CAS_OD_DO_NEZP())
            {
                SetManualEntry(item, normKnowned);
            }
            if (item.Name == ConstID.JUNK_CAS_OD_DO_MAN())
            {
                SetPoruseno(item);
            }
            if (item.Name == ConstID.JUNK_CAS_OD_DO_OAC())
            {
                SetNormal(item);
            }
            if (item.Name == ConstID.JUNK_CAS_OD_DO_OTVOP())
            {
                AddDoklad(item);
            }
            if (item.Name == ConstID.J_Editbut())
            {

                // opravaDokladu picks which XSet overload runs; both can set bIsEdited through
                // ref.
                if(opravaDokladu == false)
                rXXX.XSet(info, ConstID.Report(), ref bIsEdited);
                else
                   rXXX.XSet(ConstID.ReportNode(), ref bIsEdited);
            }


            if (this.bIsEdited == false)
            {
                this.UpdateReport();
            }
            else
                this.bIsEdited = false;

        }

        /// <summary>
        /// Opens the document selection form for the clicked interval's bounds. On OK the chosen
        /// document is completed by r9XX.DokladFinal and inserted only when the user has
        /// document-editing rights and AllreadyExists finds no match, after which ReUPD is raised;
        /// a duplicate shows a message with the driver's name, missing rights another message, and
        /// Cancel does nothing.
        /// </summary>
        private void AddDoklad(bbReportItem item)
        {
            using (frmREPSelect frm = new frmREPSelect(info, ConstID.rDokladSelect(), ReportTools.MakeDateFromId(item.LockID), ReportTools.MakeDateToFromId(item.LockID), kontrolaridici, true))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    bbDOKLAD doklad = frm.doklad;
                    doklad = r9XX.DokladFinal(doklad, kontrola, kontrolaridici);
                    using (bbDBCommander c = info.Database.CreateCommander())
                    {
                        if (bbPRAVA.PravoEditaceDokladu(info))
                        {
                            if (doklad.AllreadyExists(c) == null)
                            {
                                c.Insert(doklad, bbDBUpdateMode.MarkDatChange);
                                DoReportEvent(ConstID.ReUPD(), null);
                                return;
                            }
                            TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladexist + ConstID.rMsgSeparator() + kontrolaridici.STR_RIDIC, r100DokladLNG.OK, null);
                            return;
                        }
                        TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK, null);
                    }
                }
            }
        }
        /// <summary>
        /// Marks the clicked interval as NK_POR, changing a matching entry in place or adding a new
        /// one and re-sorting, then writes the whole list back to Params. bNotExist is set when a
        /// match is found, so the add branch runs only for a new interval; with
        /// Configuration.bAddAETRisOAC() on, AddAetrMessage runs in either branch.
        /// </summary>
        private void SetPoruseno(bbReportItem item)
        {
            DateTime dtOD = ReportTools.MakeDateFromId(item.LockID);
            DateTime dtDO = ReportTools.MakeDateToFromId(item.LockID);
            bool bNotExist = false;
            foreach (NormInterval c in normKnowned)
            {
                if (c.CAS_OD == dtOD && c.CAS_DO == dtDO)
                {
                    c.NormKod = ConstID.NK_POR();
                    bNotExist = true;
                    if (Configuration.bAddAETRisOAC())
                    {
                        AddAetrMessage();
                    }
                    break;
                }
            }
            if (bNotExist == false)
            {
                normKnowned.Add(new NormInterval(dtOD, dtDO, ConstID.NK_POR()));
                normKnowned.Sort();
                if (Configuration.bAddAETRisOAC())
                {
                    AddAetrMessage();
                }
            }
            kontrolaridici.Params.SetString(ReportID + ConstID.rNORMINTERVALS(), NIntervalPrepare(normKnowned));

            // Takes the unsolved manual violations for the check end time and uses the first of
            // the three listed message types: fills a bbAETRMSG with its ID and text, the interval
            // bounds and the driver, check and user IDs, inserts it unless AllreadyExists finds
            // it, reloads the driver data and stops. ReUPD is raised whether or not a matching
            // message was found.
            void AddAetrMessage()
            {
                AetrIII.Core.AetrMessage[] unsolved = AetrIII.AetrManager.SeznamManualnichPoruseni(kontrolaridici.CAS_DO);
                bbAETRMSG oMsg = new bbAETRMSG();
                foreach (AetrIII.Core.AetrMessage arrM in unsolved)
                    {
                        if (arrM is AetrIII.Normy.n_165_msg_NedoplnilZaznamyNaKartu ||
                            arrM is AetrIII.Normy.n_165_msg_NedoplnilZaznamyNaList ||
                            arrM is AetrIII.Normy.n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla)
                        {
                            oMsg.KOD =arrM.ID;
                            oMsg.TEXT = arrM.Text;
                            oMsg.CAS_OD = dtOD;
                            oMsg.CAS_DO = dtDO;
                            oMsg.ID_RIDICI = this.kontrolaridici.ID_RIDICI;
                            oMsg.ID_KONTROLA = this.kontrola.ID_KONTROLA;
                            oMsg.ID_UZIVATEL = this.user.ID_UZIVATEL;
                            using (bbDBCommander c = info.Database.CreateCommander())
                            {
                                if (oMsg.AllreadyExists(c) == null)
                                {
                                    oMsg.Insert(c);
                                }
                                // datadriverinterval, which UpdateReport builds its intervals
                                // from, is reloaded for the check range after the insert.
                                datadriverinterval.Load(c, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO, kontrolaridici.ID_RIDICI, kontrola.ID_KONTROLA);
                            }
                            break;
                        }
                    }
                    DoReportEvent(ConstID.ReUPD(), null);
            }
        }
        /// <summary>
        /// Same update-or-add steps as SetPoruseno with code NK_bezp, without any AETR message.
        /// </summary>
        private void SetNormal(bbReportItem item)
        {
            DateTime dtOD = ReportTools.MakeDateFromId(item.LockID);
            DateTime dtDO = ReportTools.MakeDateToFromId(item.LockID);
            bool bNotExist = false;
            foreach (NormInterval c in normKnowned)
            {
                if (c.CAS_OD == dtOD && c.CAS_DO == dtDO)
                {
                    c.NormKod = ConstID.NK_bezp();
                    bNotExist = true;
                    break;
                }
            }
            if (bNotExist == false)
            {
                normKnowned.Add(new NormInterval(dtOD, dtDO, ConstID.NK_bezp()));
                normKnowned.Sort();
            }
            kontrolaridici.Params.SetString(ReportID + ConstID.rNORMINTERVALS(), NIntervalPrepare(normKnowned));
        }
        /// <summary>
        /// Removes any saved mark with exactly the clicked bounds and writes the list back, so the
        /// interval prints as unprocessed again; with no match the unchanged list is still written.
        /// The parameter hides the field of the same name, and ActiveItemClicked passes that field.
        /// </summary>
        private void SetManualEntry(bbReportItem item, List<NormInterval> normKnowned)
        {
            DateTime dtOD = ReportTools.MakeDateFromId(item.LockID);
            DateTime dtDO = ReportTools.MakeDateToFromId(item.LockID);

            NormInterval normIntExist = NIntervalRemove(dtOD, dtDO, normKnowned);
            if (normIntExist != null)
            {
                normKnowned.Remove(normIntExist);
            }
            kontrolaridici.Params.SetString(ReportID + ConstID.rNORMINTERVALS(), NIntervalPrepare(normKnowned));
        }
        #endregion
    }
}
