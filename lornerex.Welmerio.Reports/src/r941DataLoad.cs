/*
 * Builds a report that lists the time spans of a driver control period, each with a code for the
 * source its data came from and the documents that cover it. MakeReport stores the four required
 * parameters, loads the user and driver records, runs a one-time text setup and then calls
 * UpdateReport. UpdateReport is also rerun from ActiveItemClicked after a clickable item is used.
 * It starts from one Manual span over the whole period and merges in, in order, card downloads,
 * vehicle-unit activity days, unknown spans from rXXX.GetUNK, datablocks and documents, then
 * writes one Unity block per span. PrepareSTR, ProcessS and DochladCode turn each span's code into
 * text in the shared strSTR and strDOKLAD buffers, and the conf region holds private builders of
 * other interval lists from the same data.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report class plugged into the milaBexReport framework through the overridden ID, name,
    /// group, icon and required-parameter members; its working state lives in the fields below and
    /// is filled by MakeReport.
    /// </summary>
    public class r941DataLoad: milaBexReport
    {
        /// <summary>
        /// Leaves Template unset; MakeReport loads it before anything is drawn.
        /// </summary>
        public r941DataLoad()
        {
        }

        /// <summary>
        /// The lng argument is not read; only the template is loaded here.
        /// </summary>
        public r941DataLoad(bbLng lng)
        {
            InitTemplate();
        }

        private void InitTemplate()
        {
            // Each call reassigns Template from the embedded resource, and Localize then applies
            // the texts for this report type.
            Template = Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.r941DataLoad_template);
            Template.Localize(this.GetType(), null);
        }

        public override string ReportID => "r941DataLoad";

        public override string ReportName => (string)REPLNG.r941DataLoad;


        public override string ReportDescription => REPLNG.r941DataLoad_desc;

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpDriver(); }
        }

        public override string[] WorkGroups => new string[] { "de" };

        public override Image ReportIcon => Resources.r941DataLoad;

        /// <summary>
        /// MakeReport reads each of these four from reppar and UpdateReport uses them directly, so
        /// all four must be present.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici,
            milaBexReportParams.ReportParamType.DataRidic
        };

        /// <summary>
        /// Set from the report parameters in MakeReport and read by UpdateReport and
        /// ActiveItemClicked; they stay null until MakeReport runs.
        /// </summary>
        private bbDBAppInfo reportAppInfo;
        private bbKONTROLA reportKontrola;
        private bbKONTROLARIDICI reportKontrolaRidici;
        private bbDataIVRidic reportDataRidic;

        /// <summary>
        /// User record loaded in MakeReport and passed by ref to r9XX.UpdateUser, which may replace
        /// it.
        /// </summary>
        private bbKONTROLAUZIVATEL U;
        /// <summary>
        /// The initial empty object is replaced in MakeReport by the record bbRIDIC.LoadByID
        /// returns.
        /// </summary>
        private bbRIDIC R = new bbRIDIC();               //data ridice
        /// <summary>
        /// uzice is passed by ref to the user-text helpers and, when true, makes UpdateReport
        /// refresh U first; jsenanu, when set through rXXX.XSet, makes ActiveItemClicked skip one
        /// rebuild, after which it is reset to false.
        /// </summary>
        private bool uzice, jsenanu;
        private ArrayList reportchart = new ArrayList();

        private ArrayList fillinfo = new ArrayList();

        /// <summary>
        /// Chosen from the report params on every UpdateReport call and passed to every time
        /// conversion there.
        /// </summary>
        private bool utc;

        /// <summary>
        /// Shared buffers filled by PrepareSTR; UpdateReport clears both before each span, so they
        /// only ever hold the text of one row.
        /// </summary>
        private StringBuilder strSTR = new StringBuilder();
        private StringBuilder strDOKLAD = new StringBuilder();

        public override void MakeReport(milaBexReportParams reppar)
        {
            reportAppInfo = reppar.Info;
            reportKontrola = reppar.Kontrola;
            reportKontrolaRidici = reppar.KontrolaRidici;
            reportDataRidic = reppar.DataDriver;

            // The commander is disposed after both loads and is not kept for later calls.
            using (DBII.bbDBCommander c = reportAppInfo.Database.CreateCommander())
            {
                U = r9XX.LoadUser(c, reportKontrola);
                R = bbRIDIC.LoadByID(c, reportKontrolaRidici.ID_RIDICI);
            }

            // The flag key is ReportID plus _first in the control's params; FirstInitText runs
            // only while that entry is empty, and the flag is then set to _true so later runs with
            // the same params skip the setup.
            if (reportKontrolaRidici.Params.GetString(this.ReportID + REPLNG._first) == string.Empty)
            {
                r9XX.FirstInitText(reportAppInfo,
                    reportKontrola,
                    U,
                    new string[]
                    {
                        REPLNG.UserReportNotes,
                        REPLNG.UserData
                    },
                    ref uzice);

                reportKontrolaRidici.Params.SetString(this.ReportID + REPLNG._first, REPLNG._true);
            }

            // The template is reloaded on every MakeReport call before the pages are rebuilt.
            InitTemplate();
            UpdateReport();

        }
        public void UpdateReport()
        {
            // Clears previous output so repeated calls from ActiveItemClicked rebuild the document
            // instead of appending to it.
            Pages.ClearDocument();
            reportchart.Clear();
            if (uzice)
                r9XX.UpdateUser(reportAppInfo, ref U, ref uzice);

            AddBlock(REPLNG.Hlavicka);

            SetValue(REPLNG.Firma, REPLNG.DLoad, reportKontrola.CJ);
            r9XX.UserSet(this, U);
            r9XX.SetValue(this, U, REPLNG.UserData);
            SetValue(REPLNG.Adresa, REPLNG.DLoad, reportKontrola.FRM_NAZEV);

            // UTC is chosen only when the entry under ReportID plus _utc_local equals _true; any
            // other value means local time.
            if (reportKontrolaRidici.Params.GetString(ReportID + REPLNG._utc_local) == REPLNG._true)
            {
                utc = true;
                SetValue(REPLNG.CasTisku, REPLNG.DLoad, REPLNG.strUTCtime);
            }
            else
            {
                utc = false;
                SetValue(REPLNG.CasTisku, REPLNG.DLoad, REPLNG.strLOCALtime);
            }

            SetValue(REPLNG.DriverName, REPLNG.DLoad, reportKontrolaRidici.STR_RIDIC);
            SetValue(REPLNG.DriverIdent, REPLNG.DLoad, reportKontrolaRidici.CISLOKARTY);

            Fmt.SetReportInterval(this, reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, utc);

            AddBlock(REPLNG.DLoadNotes);
            rXXX.FootService(this, reportAppInfo);

            SetValue(REPLNG.NowTimeSec, REPLNG.DLoad, bw.TimeMS.LocalNowTimems().ToString());

            // PC1 is the running result: one Manual span over the whole period, into which each
            // source list below is merged in turn with rXXX.NIntervalMerge; spans still coded
            // Manual at the end are drawn brown.
            List<NormInterval> PC1 = new List<NormInterval>();
            PC1.Add(new NormInterval(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, REPLNG.Manual));

            List<NormInterval> PC2 = new List<NormInterval>();
            foreach (bbDataIVImport item in this.reportDataRidic.VycteniKaret.Items)
            {
                PC2.Add(new NormInterval(item.CAS_OD, item.CAS_DO, REPLNG.Card));
            }
            // Each source list is sorted and passed through rXXX.NIntervalPrepare with the period
            // bounds before merging, and the merge is skipped when nothing is left.
            PC2.Sort();
            List<NormInterval> PC2BT = rXXX.NIntervalPrepare(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC2);
            if (PC2BT.Count > 0)
                PC1 = rXXX.NIntervalMerge(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC1, PC2BT);

            // PC2 is reused as the scratch list for every source, so it is cleared before each new
            // one is collected.
            PC2.Clear();
            foreach (bbDigitachImportII dimport in reportDataRidic.VycteniVozidel)
            {
                DateTime tod = dimport.DataRange.CAS_OD;
                DateTime tdo = tod;
                // Vehicle-unit activity records are taken as one record per day. A record whose
                // TimeReal equals the running end extends the span by one day. Any other time
                // closes the span and starts a new one. For example, with CAS_OD on the 1st and
                // records for the 1st, 2nd and 4th, this gives [1st, 3rd) and [4th, 5th). Entries
                // that are not ValbevoDDP_030_VuActivities are skipped.
                for (int i = 0; i < dimport.Zdroj.DataVozidla.VuActivities.Count; i++)
                {
                    object da = dimport.Zdroj.DataVozidla.VuActivities[i];
                    if (da is ValbevoDDP_030_VuActivities)
                    {
                        ValbevoDDP_030_VuActivities vuact = da as ValbevoDDP_030_VuActivities;
                        if (tdo == vuact.TimeReal.Value)
                        {
                            tdo = tdo.AddDays(1);
                        }
                        else
                        {
                            PC2.Add(new NormInterval(tod, tdo, REPLNG.Vozidlo));

                            tod = vuact.TimeReal.Value;
                            tdo = tod.AddDays(1);
                        }
                    }
                }
                // Closes the span still open after the last record; with no activity records at
                // all it is empty, from CAS_OD to CAS_OD.
                PC2.Add(new NormInterval(tod, tdo, REPLNG.Vozidlo));

                DateTime cas_start = Fmt.StartOfTheDay(dimport.DataRange.CAS_OD);
            }
            PC2.Sort();

            List<NormInterval> PC2V = rXXX.NIntervalPrepare(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC2);

            if (PC2V.Count > 0)
                PC1 = rXXX.NIntervalMerge(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC1, PC2V);


            PC2.Clear();
            // Unknown spans from rXXX.GetUNK go through the same prepare-and-merge steps as the
            // other sources, without a separate sort.
            List<NormInterval> unk = rXXX.NIntervalPrepare(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, rXXX.GetUNK(reportDataRidic, reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO));
            if (unk.Count > 0)
                PC1 = rXXX.NIntervalMerge(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC1, unk);

            PC2.Clear();
            foreach (bbDataIVDatablockII item in reportDataRidic.DatablocksII.Kotoucky)
            {
                // Hand-entered datablocks get the DBmanual code only when ShowDBtypename is on;
                // otherwise every datablock is coded DBregular, so ProcessS and the red colouring
                // treat them alike.
                if (REPLNG.ShowDBtypename)
                {
                    if (item.Zdroj == bbDataIVDatablockIIZdroj.Rucne)
                        PC2.Add(new NormInterval(item.CAS_OD, item.CAS_DO, REPLNG.DBmanual));
                    else
                        PC2.Add(new NormInterval(item.CAS_OD, item.CAS_DO, REPLNG.DBregular));
                }
                else
                {
                    PC2.Add(new NormInterval(item.CAS_OD, item.CAS_DO, REPLNG.DBregular));
                }
            }

            PC2.Sort();
            List<NormInterval> PC2DB = rXXX.NIntervalPrepare(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC2);
            if (PC2DB.Count > 0)
                PC1 = rXXX.NIntervalMerge(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC1, PC2DB);

            PC2.Clear();
            foreach (bbDOKLAD item in reportDataRidic.Doklady.Items)
            {
                // Documents of types P, C and X are left out, as are those outside the period; the
                // overlap test is strict, so a document ending exactly at CAS_OD or starting
                // exactly at CAS_DO is skipped. Kept ones are coded DType followed by their TYP.
                if (item.TYP != REPLNG.DTypeP && item.TYP != REPLNG.DTypeC && item.TYP != REPLNG.DTypeX && item.CAS_OD < reportKontrolaRidici.CAS_DO && item.CAS_DO > reportKontrolaRidici.CAS_OD)
                {
                    PC2.Add(new NormInterval(item.CAS_OD, item.CAS_DO, REPLNG.DType + item.TYP));
                }
            }

            // With REMOVE_DOKLAD_P on, spans already coded DTypeP are renamed Unknown; this runs
            // before the document spans are merged, so it only touches spans produced by the
            // earlier merges.
            if (REPLNG.REMOVE_DOKLAD_P)
            {
                foreach (NormInterval item in PC1)
                {
                    if (item.NormKod == REPLNG.DTypeP || item.NormKod == REPLNG.DTypeP)
                    {
                        item.NormKod = REPLNG.Unknown;
                    }
                }
            }

            // Documents are merged one at a time, each as a one-element list with no sort and no
            // NIntervalPrepare, so overlapping documents are applied in the order Doklady lists
            // them.
            foreach (NormInterval item in PC2)
            {
                PC1 = rXXX.NIntervalMerge(reportKontrolaRidici.CAS_OD, reportKontrolaRidici.CAS_DO, PC1, new List<NormInterval>() { item }); ;
            }

            // NIntervalMergeSame runs once on the final list, just before output.
            PC1 = rXXX.NIntervalMergeSame(PC1);
            foreach (NormInterval item in PC1)
            {
                // Both buffers are cleared per span because PrepareSTR only appends.
                strSTR.Clear();
                strDOKLAD.Clear();

                // Each span adds one Unity block, followed by its start and end times converted by
                // rXXX.DateFinal with the utc flag.
                AddBlock(REPLNG.Unity);
                SetValue(REPLNG.CASOD, REPLNG.DLoad, rXXX.DateFinal(item.CAS_OD, utc).ToString());
                SetValue(REPLNG.CASDO, REPLNG.DLoad, rXXX.DateFinal(item.CAS_DO, utc).ToString());

                PrepareSTR(item.NormKod);

                SetValue(REPLNG.T, REPLNG.DLoad, strDOKLAD.ToString());
                SetValue(REPLNG.STR, REPLNG.DLoad, strSTR.ToString());

                // Colours apply only when NormKod equals Manual, DBregular or Unknown exactly; a
                // span with any other code keeps the default colour.
                if (item.NormKod == REPLNG.Manual)
                {
                    SetValue(REPLNG.CASOD, REPLNG.PageItemForeColor, Color.SaddleBrown);
                    SetValue(REPLNG.CASDO, REPLNG.PageItemForeColor, Color.SaddleBrown);
                    SetValue(REPLNG.T, REPLNG.PageItemForeColor, Color.SaddleBrown);
                }

                if (item.NormKod == REPLNG.DBregular || item.NormKod == REPLNG.Unknown)
                {
                    SetValue(REPLNG.CASOD, REPLNG.PageItemForeColor, Color.Red);
                    SetValue(REPLNG.CASDO, REPLNG.PageItemForeColor, Color.Red);
                    SetValue(REPLNG.T, REPLNG.PageItemForeColor, Color.Red);
                }
            }


        }

        /// <summary>
        /// Splits kod with r9XX.STR_LIST on _spaceline and sorts the parts: rows starting with 'A'
        /// go through DochladCode into strDOKLAD, all others through ProcessS into strSTR, and each
        /// buffer joins its entries with REPLNG.Space. Every row must hold at least one character
        /// because its first one is read.
        /// </summary>
        public void PrepareSTR(string kod)
        {
            foreach (string row in r9XX.STR_LIST(kod, REPLNG._spaceline))
            {
                if (row[0] == 'A')
                {
                    if (strDOKLAD.Length > 0)
                        strDOKLAD.Append(REPLNG.Space+DochladCode(row));
                    else
                        strDOKLAD.Append(DochladCode(row));
                    continue;
                }
                if(strSTR.Length>0)
                    strSTR.Append(REPLNG.Space + ProcessS(row));
                else
                    strSTR.Append(ProcessS(row));
            }
        }
        
        /// <summary>
        /// Maps one source code to its localized label; codes with no case are returned unchanged.
        /// </summary>
        private string ProcessS(string c)
        {
            string rd = REPLNG.VDriver;
            string rv = REPLNG.VVehicle;

            // A hand-entered datablock is shown with the VVehicle text instead of the document
            // label when that text is non-empty and ShowDBtypename is on.
            if (c == REPLNG.DBmanual && rv != string.Empty && REPLNG.ShowDBtypename)
                c = REPLNG.Vcombo;

            switch (c)
            {
                case REPLNG.DBregular:
                    return REPLNG.r941_kolecko;
                case REPLNG.Driver:
                    return REPLNG.r941_kartaridice;
                case REPLNG.Vehicle:
                    return REPLNG.r941_datazvozidla;
                case REPLNG.Unknown:
                    return REPLNG.r941_doba_neznama;
                case "N":
                    return REPLNG.r941_zadnadata;
                case REPLNG.DBswmanual:
                    return REPLNG.r941_rucne;
                case REPLNG.DBmanual:
                    return REPLNG.r941_doklad;
                // DBswauto maps to the VDriver text read above.
                case REPLNG.DBswauto:
                    return rd;
                case REPLNG.Vcombo:
                    return rv;
                default:
                    return c;
            }
        }

        /// <summary>
        /// DTypeX maps to the holiday-start label; for every other code the first two characters
        /// are dropped and the rest is looked up by bbDOKLAD.TYP_STR_KOD, so such codes need at
        /// least two characters.
        /// </summary>
        private string DochladCode(string c)
        {
            if (c == REPLNG.DTypeX)
                return REPLNG.HolidayStart;
            else
                return bbDOKLAD.TYP_STR_KOD(c.Substring(2));
        }

        /// <summary>
        /// Supplies the one image the template asks for by name; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == REPLNG.ImgPNG)
                return Resources.MiniOK;

            return null;
        }

        /// <summary>
        /// The checks are separate ifs, not an else chain, and after them the report is rebuilt by
        /// UpdateReport unless jsenanu was set, in which case the flag is only reset. So a click on
        /// Adresa or Firma both raises opRedrawPreview and rebuilds the pages.
        /// </summary>
        public override void ActiveItemClicked(Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.Adresa)
                DoReportEvent(env.REPLNG.opRedrawPreview, null);

            if (item.Name == REPLNG.Firma)
                DoReportEvent(env.REPLNG.opRedrawPreview, null);

            // The user-text helpers take uzice by ref; if it comes back true, the rebuild below
            // reloads U through r9XX.UpdateUser first.
            if (item.Name == REPLNG.UserData)
                rXXX.XTextDB(reportAppInfo, U, REPLNG.UserData, ref uzice);

            if (item.Name == REPLNG.UserReportNotes)
                rXXX.XTextDB(reportAppInfo, U, REPLNG.UserReportNotes, ref uzice);


            if (item.Name == REPLNG.del_fill_info)
                r9XX.ItemDeleteDB(reportAppInfo, U, REPLNG.UserReportNotes, ref uzice);

            // r9XX.XComboUTC gets the control and ReportID, the same pair whose _utc_local entry
            // UpdateReport reads on the rebuild below.
            if (item.Name == REPLNG.CasTisku)
                r9XX.XComboUTC(reportKontrolaRidici, ReportID);

            if (item.Name == REPLNG.DLoadHolidaysShow)
            {
                rXXX.XSet(new string[] { REPLNG._showholiday }, ref jsenanu);
            }

            if (item.Name == REPLNG.DLoadKreslomapaShow)
            {
                rXXX.XSet(new string[] { REPLNG._showkreslomapa }, ref jsenanu);
            }

            if (!jsenanu)
                UpdateReport();
            else
                jsenanu = false;
        }

        #region conf

        /// <summary>
        /// Builds a period-wide span list from card downloads: parts covered by an import's
        /// DataRange are coded Vozidlo, gaps are coded Manual and run to the next card download
        /// start. For example, period 0 to 10 with one import covering 2 to 5 gives Manual [0,2),
        /// Vozidlo [2,5) and Manual [5,10). With no card downloads it returns an empty list.
        /// </summary>
        private List<NormInterval> conf4(bbKONTROLARIDICI R, bbDataIVRidic D)
        {
            List<NormInterval> pc2 = new List<NormInterval>();

            if (D.VycteniKaret.Items.Count == 0)
                return pc2;

            List<bbDigitachImportII> chart = new List<bbDigitachImportII>();
            foreach (bbDataIVImport item in D.VycteniKaret.Items)
            {
                chart.Add(item.GetImport());
            }

            DateTime cas = R.CAS_OD;
            DateTime casdo = R.CAS_DO;
            NormInterval prepis = new NormInterval();
            NormInterval dalsi = new NormInterval();
            bool foundchartrecord = false;

            // The loop ends because cas always moves forward: a covering import has CAS_DO greater
            // than cas, and next_cas is either a later card start or R.CAS_DO.
            for (; cas < casdo;)
            {
                foundchartrecord = false;
                foreach (bbDigitachImportII item in chart)
                {
                    if (item.DataRange.CAS_OD <= cas && item.DataRange.CAS_DO > cas)
                    {
                        prepis = new NormInterval(cas, rXXX.GetLowDate(item.DataRange.CAS_DO, R.CAS_DO), REPLNG.Vozidlo);
                        // A span that touches the previous one and has the same code extends it
                        // instead of starting a new entry.
                        if (dalsi.CAS_DO == prepis.CAS_OD && dalsi.NormKod == prepis.NormKod)
                        {
                            dalsi.CAS_DO = rXXX.GetLowDate(prepis.CAS_DO, R.CAS_DO);
                        }
                        else
                        {
                            // The start check keeps the initial placeholder out of the list when
                            // its start lies before R.CAS_OD.
                            if (dalsi.CAS_OD >= R.CAS_OD)
                                pc2.Add(dalsi);
                            dalsi = prepis;
                        }
                        cas = item.DataRange.CAS_DO;
                        foundchartrecord = true;
                        break;
                    }
                }

                if (!foundchartrecord)
                {
                    DateTime next_cas = R.CAS_DO;
                    foreach (bbDataIVImport item in D.VycteniKaret.Items)
                    {
                        if (item.CAS_OD > cas && item.CAS_OD < R.CAS_DO && item.CAS_OD < next_cas)
                        {
                            next_cas = item.CAS_OD;
                        }
                    }

                    if (dalsi.CAS_OD >= R.CAS_OD)
                        pc2.Add(dalsi);
                    dalsi = new NormInterval(cas, next_cas, REPLNG.Manual);

                    cas = next_cas;
                }
            }

            // The last open span is only added when its end is exactly R.CAS_DO.
            if (R.CAS_DO == dalsi.CAS_DO)
                pc2.Add(dalsi);

            return pc2;
        }

        /// <summary>
        /// Looks for vehicle downloads whose driver list contains this card's identity and, for
        /// each card-in-vehicle record of that driver, builds an interval from insertion to
        /// withdrawal time carrying the slot number and the vehicle plate.
        /// </summary>
        private List<NormInterval> conf42(bbKONTROLARIDICI R, bbDataIVRidic D, List<NormInterval> pc)
        {
            List<bbDigitachImportII> chart = new List<bbDigitachImportII>();
            // The identity is the card number without its last two characters, so CISLOKARTY must
            // have at least two.
            string ident = R.CISLOKARTY.Remove(R.CISLOKARTY.Length - 2);

            List<NormInterval> pc2 = new List<NormInterval>();
            if (D.VycteniVozidel.Count > 0)
            {
                foreach (bbDigitachImportII item in D.VycteniVozidel)
                {
                    if (item.Ridici.FindByIdent(ident) is not null)
                        chart.Add(item);
                }
            }

            foreach (bbDigitachImportII importch in chart)
            {
                foreach (bbDigitachKartaVeVozidle kv in importch.Ridici.KartyVeVozidle)
                {
                    if (kv.Ridic.DBRidic.IDENT == ident)
                    {
                        NormInterval newint = new NormInterval(kv.IWRecord.CardInsertionTime.Value, kv.IWRecord.CardWithdrawalTime.Value,
                            kv.IWRecord.CardSlotNumber.Value.ToString(), importch.Vozidlo.DBVozidlo.SPZ);

                        pc2.Contains(newint);
                    }
                }
            }

            pc2.Sort();
            return pc2;
        }

        /// <summary>
        /// Builds a card-based span list for the period, then cuts unknown spans into it. The walk
        /// calls rXXX.FindInterval from cas and advances to the returned end, so that end must lie
        /// after cas; the pieces are then sorted, and touching neighbours with the same code are
        /// joined.
        /// </summary>
        private List<NormInterval> conf3(bbKONTROLARIDICI R, bbDataIVRidic D)
        {
            List<NormInterval> pc2 = new List<NormInterval>();
            if (D.VycteniKaret.Items.Count > 0)
            {
                DateTime cas = R.CAS_OD;
                DateTime casdo = R.CAS_DO;

                List<NormInterval> fill = new List<NormInterval>();
                List<bbDigitachImportII> chart = new List<bbDigitachImportII>();
                foreach (bbDataIVImport item in D.VycteniKaret.Items)
                {
                    chart.Add(item.GetImport());
                }

                while (cas < R.CAS_DO)
                {
                    NormInterval act = rXXX.FindInterval(cas, chart, R);
                    fill.Add(act);
                    cas = act.CAS_DO;
                }

                fill.Sort();

                NormInterval pom = new NormInterval();
                foreach (NormInterval item in fill)
                {
                    if (pom.CAS_DO != item.CAS_OD)
                    {
                        if (pom.CAS_DO != DateTime.MinValue)
                            pc2.Add(pom);
                        else
                            pom = item;
                        continue;
                    }
                    else
                    {
                        if (pom.NormKod == item.NormKod)
                        {
                            pom.CAS_DO = item.CAS_DO;
                            continue;
                        }
                        else
                        {
                            pc2.Add(pom);
                            pom = item;
                        }
                    }
                }
                pc2.Add(pom);
            }

            List<NormInterval> pc2BT = new List<NormInterval>();
            // Each unknown span from GetUNK splits the span holding its start into three: for
            // example a span coded K over [0,10) with unknown [3,5) becomes K [0,3), Unknown [3,5)
            // and K [5,10). Unknown spans whose start lies in no span are ignored.
            foreach (AetrInterval item in rXXX.GetUNK(D, R.CAS_OD, R.CAS_DO))
            {
                NormInterval rec = FindIntervalWithCas(item.CAS_OD, pc2);
                if (rec is not null)
                {
                    pc2.Add(new NormInterval(rec.CAS_OD, item.CAS_OD, rec.NormKod));
                    pc2.Add(new NormInterval(item.CAS_OD, item.CAS_DO, REPLNG.Unknown));
                    pc2.Add(new NormInterval(item.CAS_DO, rec.CAS_DO, rec.NormKod));

                    pc2.Remove(rec);
                }
            }
            pc2.Sort();

            List<NormInterval> pc3 = new List<NormInterval>();
            if (rXXX.GetCharts(R.CAS_OD, R.CAS_DO, D).Count > 0)
            {
                DateTime cas = R.CAS_OD;
                DateTime casdo = R.CAS_DO;

                while (cas < casdo)
                {
                    NormInterval act = rXXX.NIntervalFind(cas, pc2);
                    if (act is not null)
                        cas = rXXX.GetLowDate(act.CAS_DO, casdo);
                }
            }

            return pc2;
        }

        /// <summary>
        /// Combines a found and a prepared label: a last code of Vozidlo keeps only prepared, a
        /// before-last code of Vozidlo keeps only foundp, and otherwise both are joined with
        /// _space. When both codes are Vozidlo, the first check wins.
        /// </summary>
        private string helpinterval(string last, string beforelast, string foundp, string prepared)
        {
            if (last == REPLNG.Vozidlo)
                return prepared;

            if (beforelast == REPLNG.Vozidlo)
                return foundp;

            return foundp + REPLNG._space + prepared;
        }

        /// <summary>
        /// Returns the first span in list order whose half-open range [CAS_OD, CAS_DO) holds cas,
        /// or null; a time equal to a span's end belongs to the next span.
        /// </summary>
        private NormInterval FindIntervalWithCas(DateTime cas, List<NormInterval> pc)
        {
            foreach (NormInterval item in pc)
            {
                if (item.CAS_OD <= cas && item.CAS_DO > cas)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion

    }
}
