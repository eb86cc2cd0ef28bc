/*
 * Builds a report of how one inspected vehicle was used over its CAS_OD..CAS_DO range. MakeReport
 * stores the report parameters and loads the user and the vehicle's data blocks, then calls
 * UpdateReport, which rebuilds the whole document from those fields. ActiveItemClicked changes
 * settings or texts and usually rebuilds the report again. UpdateReport first lays out a timeline
 * of labelled intervals: the whole range starts as Nosignal, then the days found in the downloaded
 * VuActivities records and then the data blocks are merged over it. Intervals with the Nosignal,
 * akcechybak or OoC labels print only their times, while every other interval lists its data
 * blocks and card records with odometer readings, distance gaps and speed warnings.
 */
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using System.Collections.Generic;
using System;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public class r955CarUse : milaBexReport
    {
        private bbDBAppInfo aktApp;
        private bbKONTROLA aktKontrola;
        private bbKONTROLAVOZIDLA aktVozidlo;
        private bbKONTROLAUZIVATEL aktPouzivatel;
        /// <summary>
        /// Downloaded vehicle data that supplies both the activity days and the card-in-vehicle
        /// records; MakeReport replaces it with the parameter value.
        /// </summary>
        private bbDataIVVozidlo aktDataCar = new bbDataIVVozidlo();
        /// <summary>
        /// Passed by ref to the user-text helpers; when it comes back true, the next UpdateReport
        /// reloads the user through r9XX.UpdateUser.
        /// </summary>
        private bool bUEvent = false;
        /// <summary>
        /// True when the vehicle's stored UTC setting is YES; every time printed in the body goes
        /// through rXXX.DateFinal with this flag.
        /// </summary>
        private bool bZpETC;
        /// <summary>
        /// Loaded once per MakeReport and limited to the DATA_BLOCK_STR and UDL_STR types; each
        /// rebuild reuses these blocks without reloading them.
        /// </summary>
        private bbDATABLOCK[] dataBlocks;
        /// <summary>
        /// Set through rXXX.XSet when the source-information item is clicked; a true value
        /// suppresses one rebuild and is then reset.
        /// </summary>
        private bool bArch = false;
        /// <summary>
        /// Scratch list that is refilled for each listed interval with the blocks and card records
        /// that overlap it.
        /// </summary>
        private List<IWRecord> aktIntervalRecords = new List<IWRecord>();
        /// <summary>
        /// Running odometer mark carried from record to record; a record whose start lies above it
        /// produces an uncovered-distance row.
        /// </summary>
        private long aktOdoEnd = 0;
        /// <summary>
        /// Distance of the current record; it stays zero when readings are missing or reversed, and
        /// then the speed check is skipped.
        /// </summary>
        private long aktDistance;
        /// <summary>
        /// Set when a record starts at or below the running mark; that record's start-odometer cell
        /// is then coloured DarkOrange and the flag is cleared.
        /// </summary>
        private bool bControlInterval = false;
        /// <summary>
        /// End time of the last record that went through odometer handling, used as the lower bound
        /// of the RizeniBezKarty search before a gap; only UpdateReport resets it, so it carries
        /// across intervals.
        /// </summary>
        private DateTime dtOdo = DateTime.MinValue;
        private long aktOdoStart = 0;
        public r955CarUse() : base()
        {

        }
        /// <summary>
        /// Loads the template here; with the parameterless constructor the template is first loaded
        /// in MakeReport.
        /// </summary>
        public r955CarUse(bbLng lng) : base()
        {
            LoadTemplate();
        }
        private void LoadTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r955carUse);
            Template.Localize(GetType());
        }
        public override string ReportID
        {
            get { return REPLNG._ID; }
        }
        public override string ReportName
        {
            get { return REPLNG.r955CarUse; }
        }
        public override string ReportDescription
        {
            get { return REPLNG.strDescriptionReport; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpKontrolaVozidla(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { REPLNG.strKontrola }; }
        }
        protected override bool LanguageEnabledCode(string language)
        {
            // Only the CZ language code is enabled.
            return language == REPLNG.CZ;
        }
        public override Image ReportIcon
        {
            get { return Properties.Resources.NOK_BMP; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // These are the four inputs MakeReport reads: app info, the control, the control's
                // vehicle and the downloaded vehicle data.
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                };
            }
        }


        public override void MakeReport(milaBexReportParams reportparams)
        {
            aktApp = reportparams.Info;
            aktKontrola = reportparams.Kontrola;
            aktVozidlo = reportparams.KontrolaVozidla;
            aktDataCar = reportparams.DataCar;

            // The commander is disposed after both loads, so later rebuilds work only from the
            // data already loaded.
            using (bbDBCommander command = aktApp.Database.CreateCommander())
            {
                aktPouzivatel = r9XX.LoadUser(command, aktKontrola);
                dataBlocks = bbDATABLOCK.LoadVozidlo(command, aktVozidlo.CAS_OD, aktVozidlo.CAS_DO,
                       aktVozidlo.ID_VOZIDLA, aktKontrola.ID_KONTROLA, new string[] { REPLNG.DATA_BLOCK_STR, REPLNG.UDL_STR });
            }

            // An empty flag marks the first run for this vehicle: the report text is initialised
            // once and the flag is stored as YES, so later runs skip this step.
            if (aktVozidlo.Params.GetString(ReportID + REPLNG._usereditFIRST) == string.Empty)
            {
                r9XX.FirstInitText(aktApp, aktKontrola, aktPouzivatel, new string[] { REPLNG.report_TEXT_ID }, ref bUEvent);
                aktVozidlo.Params.SetString(ReportID + REPLNG._usereditFIRST, REPLNG.YES);
            }
            // Reloading the template means every build starts from a fresh copy, whichever
            // constructor ran.
            LoadTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clears the output, the scratch records and dtOdo so that a rebuild never mixes in
            // state from the previous one.
            Pages.ClearDocument();
            aktIntervalRecords.Clear();
            dtOdo = DateTime.MinValue;

            if (bUEvent)
                r9XX.UpdateUser(aktApp, ref aktPouzivatel, ref bUEvent);

            AddBlock(REPLNG.ReportHeadPart);
            SetValue(REPLNG.cisloKontroly, REPLNG.Backgroun_Valuepole, aktKontrola.CJ);
            r9XX.UserSet(this, aktPouzivatel);
            r9XX.SetValue(this, aktPouzivatel, REPLNG.user_Edit);
            SetValue(REPLNG.nazevFirmy, REPLNG.Backgroun_Valuepole, aktKontrola.FRM_NAZEV);

            if (aktVozidlo.Params.GetString(ReportID + REPLNG._UTC) == REPLNG.YES)
            {
                bZpETC = true;
                SetValue(REPLNG.strNaCaseUTC, REPLNG.Backgroun_Valuepole, REPLNG.strUTCtime);
            }
            else
            {
                bZpETC = false;
                SetValue(REPLNG.strNaCaseUTC, REPLNG.Backgroun_Valuepole, REPLNG.strLOCALtime);
            }
            SetValue(REPLNG.vehicleRegNumber, REPLNG.Backgroun_Valuepole, aktVozidlo.SPZ);
            SetValue(REPLNG.vehicleStateNumber, REPLNG.Backgroun_Valuepole, bbSTAT.STR_STAT(aktVozidlo.STATEVID));
            Fmt.SetReportInterval(this, aktVozidlo.CAS_OD, aktVozidlo.CAS_DO, bZpETC);
            rXXX.FootService(this, aktApp);
            AddBlock(REPLNG.ReportBodyPart);
            // Baseline timeline: a single Nosignal interval covers the whole range, and the later
            // merges overwrite the parts that have data.
            List<NormInterval> data = new List<NormInterval>();
            data.Add(new NormInterval(aktVozidlo.CAS_OD, aktVozidlo.CAS_DO, REPLNG.Nosignal));
            // DDMD collects distinct activity days from every download; DDMDA first holds the
            // intervals built from them and is later reused for the data blocks.
            List<DateTime> DDMD = new List<DateTime>();
            List<NormInterval> DDMDA = new List<NormInterval>();
            List<NormInterval> nKorekce;
            foreach (bbDigitachImportII d in aktDataCar.VycteniVozidel)
            {
                if (d.Zdroj.DataVozidla.VuActivities.Count > 0)
                {
                    foreach (ValbevoDDP_030_VuActivities VuActivities in d.Zdroj.DataVozidla.VuActivities)
                    {
                        // First-generation records add TimeReal.Value as it is, while the two
                        // later generations add the date part of the first downloaded-day entry;
                        // Contains keeps each value once.
                        if (!DDMD.Contains(VuActivities.TimeReal.Value))
                        {
                            DDMD.Add(VuActivities.TimeReal.Value);
                        }
                    }
                }
                if (d.Zdroj.DataVozidla.VuActivities_G2.Count > 0)
                {
                    foreach (ValbevoDDP_030_VuActivities_G2 VuActivities_G2 in d.Zdroj.DataVozidla.VuActivities_G2)
                    {
                        if (!DDMD.Contains(VuActivities_G2.DateOfDayDownloadedRecordArray.First.Value.Date))
                        {
                            DDMD.Add(VuActivities_G2.DateOfDayDownloadedRecordArray.First.Value.Date);
                        }
                    }
                }
                if (d.Zdroj.DataVozidla.VuActivities_G2_2.Count > 0)
                {
                    foreach (ValbevoDDP_030_VuActivities_G2_2 VuActivities_G2_2 in d.Zdroj.DataVozidla.VuActivities_G2_2)
                    {
                        if (!DDMD.Contains(VuActivities_G2_2.DateOfDayDownloadedRecordArray.First.Value.Date))
                        {
                            DDMD.Add(VuActivities_G2_2.DateOfDayDownloadedRecordArray.First.Value.Date);
                        }
                    }
                }
            }
            DDMD.Sort();
            if (DDMD.Count > 0)
            {
                // Runs of consecutive days become half-open intervals, with endItem holding the
                // day after the run so far. For days 1, 2, 3 and 5, endItem advances to 4; day 5
                // does not match, so [1,4) is added and the run [5,6) starts, which the line after
                // the loop adds.
                DateTime startItem = DDMD[0];
                DateTime endItem = startItem;
                foreach (DateTime date in DDMD)
                {
                    if (endItem == date)
                    {
                        endItem = endItem.AddDays(1);
                    }
                    else
                    {
                        DDMDA.Add(new NormInterval(startItem, endItem, REPLNG.Auto_closing_chart));
                        startItem = date;
                        endItem = startItem.AddDays(1);
                    }
                }
                DDMDA.Add(new NormInterval(startItem, endItem, REPLNG.Auto_closing_chart));
            }
            DDMDA.Sort();
            // The day intervals are prepared against the vehicle range and merged over the
            // baseline; if preparation returns nothing, data is left as it was.
            nKorekce = rXXX.NIntervalPrepare(aktVozidlo.CAS_OD, aktVozidlo.CAS_DO, DDMDA);
            if (nKorekce.Count > 0)
            {
                data = rXXX.NIntervalMerge(aktVozidlo.CAS_OD, aktVozidlo.CAS_DO, data, nKorekce);
            }
            DDMDA.Clear();

            foreach (bbDATABLOCK dataBlock in dataBlocks)
            {

                // With Konstanty.SECURE set, UDL blocks get the Work label and all other blocks
                // get Chybirecord; without it, every block gets Chybirecord.
                if (Konstanty.SECURE)
                {
                    if (dataBlock.TYP == REPLNG.UDL_STR)
                    {
                        DDMDA.Add(new NormInterval(dataBlock.CAS_OD, dataBlock.CAS_DO, REPLNG.Work));
                    }
                    else
                    {
                        DDMDA.Add(new NormInterval(dataBlock.CAS_OD, dataBlock.CAS_DO, REPLNG.Chybirecord));
                    }
                } else
                {
                    DDMDA.Add(new NormInterval(dataBlock.CAS_OD, dataBlock.CAS_DO, REPLNG.Chybirecord));
                }
            }
            // The second merge lays the data-block intervals over the result of the first, again
            // only when preparation yields intervals.
            nKorekce = rXXX.NIntervalPrepare(aktVozidlo.CAS_OD, aktVozidlo.CAS_DO, DDMDA);
            if (nKorekce.Count > 0)
            {
                data = rXXX.NIntervalMerge(aktVozidlo.CAS_OD, aktVozidlo.CAS_DO, data, nKorekce);
            }
            // With Konstanty.OPER set, akcechybak and Nosignal become OoC; they still print as
            // time-only rows, because the test below includes OoC.
            if (Konstanty.OPER)
            {
                foreach (NormInterval item in data)
                {
                    if (item.NormKod == REPLNG.akcechybak || item.NormKod == REPLNG.Nosignal)
                    {
                        item.NormKod = REPLNG.OoC;
                    }
                }
            }
            
            foreach (NormInterval item in data)
            {
                if (item.NormKod == REPLNG.akcechybak | item.NormKod == REPLNG.Nosignal | item.NormKod == REPLNG.OoC)
                {
                    AddBlock(REPLNG.PartC);
                    SetValue(REPLNG.datum_cas2od, REPLNG.Backgroun_Valuepole, rXXX.DateFinal(item.CAS_OD, bZpETC).ToString());
                    SetValue(REPLNG.datum_cas2do, REPLNG.Backgroun_Valuepole, rXXX.DateFinal(item.CAS_DO, bZpETC).ToString());
                }
                else
                {
                    aktIntervalRecords.Clear();
                    foreach (bbDATABLOCK dataBlock in dataBlocks)
                    {
                        // A block is taken only if it strictly overlaps the interval, with the
                        // interval bounds converted by ToLocalTime; FindItem prevents the same
                        // record from being added twice.
                        if ((dataBlock.CAS_OD < item.CAS_DO.ToLocalTime() && dataBlock.CAS_DO > item.CAS_OD.ToLocalTime())
                           && rXXX.FindItem(aktIntervalRecords, dataBlock) == null)
                        {
                            aktIntervalRecords.Add(new IWRecord(dataBlock));
                        }
                    }
                    foreach (bbDigitachImportII vycteni in aktDataCar.VycteniVozidel)
                    {
                        foreach (bbDigitachKartaVeVozidle record in vycteni.Ridici.KartyVeVozidle)
                        {
                            // Card records get one minute of tolerance on each side: a card
                            // inserted before the interval end plus one minute and withdrawn after
                            // its start minus one minute counts as overlapping.
                            if ((record.IWRecord.CardInsertionTime.Value < item.CAS_DO.AddMinutes(1) && record.IWRecord.CardWithdrawalTime.Value > item.CAS_OD.AddMinutes(-1))
                             && rXXX.FindItem(aktIntervalRecords, record) == null)
                            {
                                aktIntervalRecords.Add(new IWRecord(record));
                            }
                        }
                    }
                    // IWRecord's own ordering applies; the first record then seeds the mark with
                    // its end reading, so the gap test never fires for that record. If the list is
                    // empty, the mark keeps its earlier value.
                    aktIntervalRecords.Sort();
                    if (aktIntervalRecords.Count > 0)
                    {
                        aktOdoEnd = aktIntervalRecords[0].OdoEnd;
                        aktOdoStart = aktIntervalRecords[0].OdoStart;
                    }
                    foreach (IWRecord IWRecord in aktIntervalRecords)
                    {
                        aktDistance = 0;
                        // Nevkarte records go to a Part7 block with an empty distance and skip all
                        // odometer handling, so they move neither the mark nor dtOdo.
                        if (IWRecord.Slot == REPLNG.Nevkarte)
                        {
                            AddBlock(REPLNG.Part7);
                            SetValue(REPLNG.ujeta_vzd, REPLNG.Backgroun_Valuepole, string.Empty);
                        }
                        else
                        {
                            // Gap handling applies only when the mark matches neither of the
                            // record's readings, and only to Driver-slot records or UDL blocks.
                            if (aktOdoEnd != IWRecord.OdoStart & aktOdoEnd != IWRecord.OdoEnd)
                            {
                                if (IWRecord.Slot == REPLNG.Driver || IWRecord.Type == REPLNG.UDL_STR)
                                {
                                    // A start above the mark prints the uncovered distance: a mark
                                    // of 10500 and a start of 10620 give 120 in a Part8 row.
                                    if (aktOdoEnd < IWRecord.OdoStart)
                                    {
                                        AddBlock(REPLNG.Part8);
                                        bControlInterval = false;
                                        if (IWRecord.Type == REPLNG.UDL_STR)
                                        {
                                            SetValue(REPLNG.report_Zaznamzmeskan, REPLNG.Backgroun_Valuepole, REPLNG.chybizaznamo);
                                        }
                                        else
                                        {
                                            // Minutes of the RizeniBezKarty intervals between
                                            // dtOdo and this record's start are summed; a positive
                                            // total prints its text with the time, and zero prints
                                            // chybizaznamo.
                                            var AIIIns = rXXX.GetIntervals(aktDataCar.RizeniBezKarty.Items, dtOdo, IWRecord.CAS_OD);
                                            double rBK = 0;
                                            foreach (AetrInterval record in AIIIns)
                                            {
                                                rBK += record.MinuteLength;
                                            }
                                            if (rBK > 0)
                                            {
                                                SetValue(REPLNG.report_Zaznamzmeskan, REPLNG.Backgroun_Valuepole, REPLNG.ujetavzdalenostbezvlozenekarty + REPLNG.rozmezi1);
                                                SetValue(REPLNG.Uvozovky, REPLNG.Backgroun_Valuepole, REPLNG.strJIZ + REPLNG.k + Fmt.DateTimeToHhMmString(rBK));
                                            }
                                            else
                                            {
                                                SetValue(REPLNG.report_Zaznamzmeskan, REPLNG.Backgroun_Valuepole, REPLNG.chybizaznamo);
                                            }
                                        }
                                        SetValue(REPLNG.odo_nepokrity, REPLNG.Backgroun_Valuepole, (IWRecord.OdoStart - aktOdoEnd).ToString() + REPLNG.kms);

                                    }
                                    else
                                    {
                                        bControlInterval = true;
                                    }
                                }
                            }
                            AddBlock(REPLNG.drive_block);
                            // Distance needs both readings above zero; reversed readings print
                            // their difference after MinusIntervals in red and keep aktDistance at
                            // zero.
                            if (IWRecord.OdoStart > 0 && IWRecord.OdoEnd > 0)
                            {
                                if (IWRecord.OdoStart > IWRecord.OdoEnd)
                                {
                                    SetValue(REPLNG.ujeta_vzd, REPLNG.Backgroun_Valuepole, REPLNG.MinusIntervals + (IWRecord.OdoStart - IWRecord.OdoEnd).ToString() + REPLNG.kms);
                                    SetValue(REPLNG.ujeta_vzd, REPLNG.Backgroundcollor, Color.Red);
                                    aktDistance = 0;
                                }
                                else
                                {
                                    aktDistance = IWRecord.OdoEnd - IWRecord.OdoStart;
                                    SetValue(REPLNG.ujeta_vzd, REPLNG.Backgroun_Valuepole, aktDistance.ToString() + REPLNG.kms);
                                }
                            }
                            else
                            {
                                SetValue(REPLNG.ujeta_vzd, REPLNG.Backgroun_Valuepole, REPLNG.nema_interval_REP);
                            }
                            // The mark takes rXXX.GetHigest of itself and both readings, and dtOdo
                            // takes this record's end, before the next record's gap test.
                            aktOdoEnd = rXXX.GetHigest(new long[] { aktOdoEnd, IWRecord.OdoStart, IWRecord.OdoEnd });
                            dtOdo = IWRecord.CAS_DO;
                        }
                        // These cells are filled for every record, Nevkarte ones included, in
                        // whichever block was added last.
                        SetValue(REPLNG.datum_cas2od, REPLNG.Backgroun_Valuepole, rXXX.DateFinal(IWRecord.CAS_OD, bZpETC).ToString());
                        SetValue(REPLNG.datum_cas2do, REPLNG.Backgroun_Valuepole, rXXX.DateFinal(IWRecord.CAS_DO, bZpETC).ToString());
                        SetValue(REPLNG.jmeno, REPLNG.Backgroun_Valuepole, IWRecord.Driver);
                        // UDL blocks show OdoGraph with the revgraph suffix in the card column;
                        // card records show the card number.
                        if (IWRecord.Type == REPLNG.UDL_STR)
                        {
                            SetValue(REPLNG.karta_cislo, REPLNG.Backgroun_Valuepole, IWRecord.OdoGraph.ToString() + REPLNG.revgraph);
                        }
                        else
                        {
                            SetValue(REPLNG.karta_cislo, REPLNG.Backgroun_Valuepole, IWRecord.DriverCard);
                        }

                        if (IWRecord.OdoStart > 0)
                        {
                            SetValue(REPLNG.odo_zacatek, REPLNG.Backgroun_Valuepole, IWRecord.OdoStart.ToString());
                        }
                        else
                        {
                            SetValue(REPLNG.odo_zacatek, REPLNG.Backgroun_Valuepole, REPLNG.nema_interval_REP);
                        }
                        if (IWRecord.OdoEnd > 0)
                        {
                            SetValue(REPLNG.odo_konec, REPLNG.Backgroun_Valuepole, IWRecord.OdoEnd.ToString());
                        }
                        else
                        {
                            SetValue(REPLNG.odo_konec, REPLNG.Backgroun_Valuepole, REPLNG.nema_interval_REP);
                        }
                        // Duration is printed as TimeSpan text, for example 02:30:00 for two and a
                        // half hours.
                        SetValue(REPLNG.doba_trvani, REPLNG.Backgroun_Valuepole, (IWRecord.CAS_DO - IWRecord.CAS_OD).ToString());
                        if (bControlInterval == true)
                        {
                            SetValue(REPLNG.odo_zacatek, REPLNG.Backgroundcollor, Color.DarkOrange);
                            bControlInterval = false;
                        }
                        // Speed warning: 250 km over 2 hours gives 125, which is above 100 and
                        // colours the distance cell OrangeRed. A zero-length record with a
                        // positive distance divides to infinity and is flagged as well.
                        if (aktDistance > 0)
                        {
                            if (aktDistance / (IWRecord.CAS_DO - IWRecord.CAS_OD).TotalHours > 100)
                            {
                                SetValue(REPLNG.ujeta_vzd, REPLNG.Backgroundcollor, Color.OrangeRed);
                            }
                        }
                    }
                     
                }
            }
        }
        public override Image GetImage(string name)
        {
            // Only the name logereportq maps to an image; any other name returns null.
            if (name == "logereportq")
                return Properties.Resources.logo100x100;
            return null;
        }
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.nazevFirmy)
            {
                DoReportEvent(REPLNG.fmsel, null);
            }
            if (item.Name == REPLNG.cisloKontroly)
            {
                DoReportEvent(REPLNG.fmseledit, null);
            }
            if (item.Name == REPLNG.user_Edit)
                rXXX.XTextDB(aktApp, aktPouzivatel, REPLNG.user_Edit, ref bUEvent);
            if (item.Name == REPLNG.report_TEXT_EDIT)
                rXXX.XTextDB(aktApp, aktPouzivatel, REPLNG.report_TEXT_ID, ref bUEvent);
            if (item.Name == REPLNG.report_TEXT_ID_CLEAR)
                r9XX.ItemDeleteDB(aktApp, aktPouzivatel, REPLNG.report_TEXT_ID, ref bUEvent);
            if (item.Name == REPLNG.strNaCaseUTC)
                r9XX.XComboUTC(aktVozidlo, ReportID);
            if (item.Name == REPLNG.View_source_information)
                rXXX.XSet(new string[] { REPLNG.IDValidDistance }, ref bArch);
            // Every click rebuilds the report unless the XSet call left bArch true; in that case
            // one rebuild is skipped and the flag is reset.
            if (!bArch)
                UpdateReport();
            else
                bArch = false;
        }
    }
}
