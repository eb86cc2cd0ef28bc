/*
 * Builds a report header from the control, user and driver records, then assembles intervals
 * covering the control period from several sources. The list pureKTC starts with one interval over
 * the whole period; runs of consecutive days from driver-card daily records and vehicle-unit
 * activities, intervals from rXXX.GetUNK and datablock intervals are each sorted, clipped by
 * rXXX.NIntervalPrepare and merged into it with rXXX.NIntervalMerge. Intervals carrying two chosen
 * codes are then copied out, and documents overlapping the period, except three types, become
 * intervals. MakeReport must fill the fields before UpdateReport runs.
 */
namespace lornerex.Welmerio.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using lornerex.DBII;
    using lornerex.Libs.Report;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Data;
    using lornerex.Welmerio.Digitach;
    using lornerex.Welmerio.Digitach.CardII;
    using lornerex.Welmerio.Objects;


    public class r934UNK : milaBexReport
    {
        /// <summary>
        /// Holds the parameters given to MakeReport; the parameter there has the same name, so the
        /// assignment uses this.
        /// </summary>
        private milaBexReportParams reppar = new milaBexReportParams();
        private bbDBAppInfo m_info;
        private bbKONTROLA m_kontrola;
        private bbKONTROLARIDICI m_kontrola_ridici;
        private bbDataIVRidic m_driverdata;
        private bbKONTROLAUZIVATEL m_kontrola_uzivatel;
        /// <summary>
        /// Receives the changed flag by reference from r9XX.FirstInitText.
        /// </summary>
        private bool _SetReport;
        private bool m_skipUpdate;

        /// <summary>
        /// Driver record loaded in MakeReport by the control-driver's ID_RIDICI.
        /// </summary>
        private bbRIDIC m_overil_info = new bbRIDIC();

        public r934UNK()
        {
        }

        public override string ReportID
        {
            get
            {
                return a.bm.췮춬();
            }
        }

        public override string ReportName
        {
            get
            {
                return a.bm.췮춰();
            }
        }

        public override string ReportDescription
        {
            get
            {
                return a.bm.췧춚();
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpOther();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { a.bm.췧춚() };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return imageholder.r933DKL;
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] 
                { milaBexReportParams.ReportParamType.AppInfo, 
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic 
                };
            }
        }

        public override void MakeReport(milaBexReportParams reppar)
        {
            this.reppar = reppar;
            m_info = reppar.Info;
            m_kontrola = reppar.Kontrola;
            m_kontrola_ridici = reppar.KontrolaRidici;
            m_driverdata = reppar.DataDriver;
            using (bbDBCommander bbDBCommander1 = m_info.Database.CreateCommander())
            {
                m_kontrola_uzivatel = r9XX.LoadUser(bbDBCommander1, m_kontrola);
                // Both loads share one commander, disposed when the block ends.
                m_overil_info = bbRIDIC.LoadByID(bbDBCommander1, m_kontrola_ridici.ID_RIDICI);
            }
            // First-run guard: default texts for two user keys are created only while the value
            // under this report's ID plus a suffix reads back empty, then a marker is written
            // there.
            if (m_kontrola_ridici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(m_info, m_kontrola, m_kontrola_uzivatel, new string[] { a.bm.췗춦(), a.bm.췰축() }, ref _SetReport);
                m_kontrola_ridici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
            }
            this.Template = bbReportItemDocument.LoadFromResource(word_r934UNK.DATA);
            this.Template.Localize(base.GetType(), null);
            this.UpdateReport();
        }

        public void UpdateReport()
        {
            this.Pages.ClearDocument();
            this.AddBlock(a.bm.춺춹());
            this.AddBlock(a.bm.춺춹());
            this.SetValue(a.bm.춱춐(), a.bm.췥(), m_kontrola.CJ);
            r9XX.UserSet(this, m_kontrola_uzivatel);
            r9XX.SetValue(this, m_kontrola_uzivatel, a.bm.췰축());
            this.SetValue(a.bm.췏(), a.bm.췥(), m_kontrola.FRM_NAZEV);
            // This overload also receives m_skipUpdate as a fourth argument.
            Fmt.SetReportInterval(this, m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, m_skipUpdate);
            if (m_kontrola_ridici != null)
            {
                this.SetValue(a.bm.축(), a.bm.췥(), m_kontrola_ridici.STR_RIDIC);
                this.SetValue(a.bm.췖췑(), a.bm.췥(), m_kontrola_ridici.CISLOKARTY);
            }
            else
            {
                this.SetValue(a.bm.축(), a.bm.췥(), string.Empty);
                this.SetValue(a.bm.췖췑(), a.bm.췥(), string.Empty);
            }
            r9XX.FootService(this);

            this.SetValue(a.bm.췘춋(), a.bm.췥(), imageholder.NORMA_VER.ToString()); // Verze NORM
            List<NormInterval> pureKTC = new List<NormInterval>();
            // The base interval spans the whole control period with one code; each later merge
            // combines the prepared source intervals with this list.
            pureKTC.Add(new NormInterval(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, a.bm.췖춦()));
            List<NormInterval> listTachoReader1Undefined = new List<NormInterval>();
            // Only imports whose card data is a dtCardII_DriverCard contribute; for them, runs of
            // consecutive daily records become intervals.
            foreach (bbDataIVImport dataImport in m_driverdata.VycteniKaret.Items)
            {
                bbDigitachImportII dataCard = dataImport.GetImport();
                // d and d1 are the start and exclusive end of the current run of days, both
                // starting at the import's data start.
                DateTime d = dataCard.DataRange.CAS_OD;
                DateTime d1 = d;
                if (dataCard.Zdroj.DataKarty is dtCardII_DriverCard)
                {
                    dtCardII_DriverCard driverCard = dataCard.Zdroj.DataKarty as dtCardII_DriverCard;
                    if (driverCard.G1 != null)
                    {
                        foreach (ValbevoCardActivityDailyRecord dr in driverCard.G1.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                        {
                            // Exact DateTime equality decides whether a record extends the run.
                            // Example: start day 1 with records for days 1, 2 and 4 adds day 1 to
                            // day 3 when day 4 arrives, then day 4 to day 5 after the loop. If the
                            // first record differs from the start, the first interval added has
                            // equal start and end.
                            if (d1 == dr.ActivityRecordDate.Value)
                            {
                                d1 = d1.AddDays(1);
                            }
                            else
                            {
                                listTachoReader1Undefined.Add(new NormInterval(d, d1, a.bm.춧()));
                                d = dr.ActivityRecordDate.Value;
                                d1 = d.AddDays(1);
                            }
                        }
                        // The last open run is added after the loop, so each present G1 block
                        // yields at least one interval.
                        listTachoReader1Undefined.Add(new NormInterval(d, d1, a.bm.춧()));
                    }
                    // d and d1 are not reset, so the G2 pass continues from the state the G1 pass
                    // ended in.
                    if (driverCard.G2 != null)
                    {
                        foreach (ValbevoCardActivityDailyRecord dr in driverCard.G2.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                        {
                            if (d1 == dr.ActivityRecordDate.Value)
                            {
                                d1 = d1.AddDays(1);
                            }
                            else
                            {
                                listTachoReader1Undefined.Add(new NormInterval(d, d1, a.bm.춧()));
                                d = dr.ActivityRecordDate.Value;
                                d1 = d.AddDays(1);
                            }
                        }
                        listTachoReader1Undefined.Add(new NormInterval(d, d1, a.bm.춧()));
                    }
                }
            }
            // Sorted with NormInterval's own ordering, then clipped to the control period; merging
            // happens only if anything remains.
            listTachoReader1Undefined.Sort();
            List<NormInterval> tmpTachoReader1Undefined = rXXX.NIntervalPrepare(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, listTachoReader1Undefined);
            if (tmpTachoReader1Undefined.Count > 0)
            {
                pureKTC = rXXX.NIntervalMerge(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, pureKTC, tmpTachoReader1Undefined);
            }
            // Cleared after its prepared copy is merged, so the list can be reused below.
            listTachoReader1Undefined.Clear();
            #region TachoReader2Undefined
            List<NormInterval> TachoReader2Undefined = new List<NormInterval>();
            // Same run building for each vehicle-unit import, using TimeReal of entries of type
            // ValbevoDDP_030_VuActivities; entries of other types are skipped without closing the
            // run.
            foreach (bbDigitachImportII dataImport in m_driverdata.VycteniVozidel)
            {
                DateTime d = dataImport.DataRange.CAS_OD;
                DateTime d1 = d;
                for (int i = 0; i < dataImport.Zdroj.DataVozidla.VuActivities.Count; i++)
                {
                    object card = dataImport.Zdroj.DataVozidla.VuActivities[i];
                    if (card is ValbevoDDP_030_VuActivities)
                    {
                        ValbevoDDP_030_VuActivities cardVodic = card as ValbevoDDP_030_VuActivities;
                        if (d1 == cardVodic.TimeReal.Value)
                        {
                            d1 = d1.AddDays(1);
                        }
                        else
                        {
                            TachoReader2Undefined.Add(new NormInterval(d, d1, a.bm.췑췲()));
                            d = cardVodic.TimeReal.Value;
                            d1 = d.AddDays(1);
                        }
                    }
                }
                // Added once per import even with no matching entries, in which case start and end
                // are both the import's data start.
                TachoReader2Undefined.Add(new NormInterval(d, d1, a.bm.췑췲()));
                DateTime start = Fmt.StartOfTheDay(dataImport.DataRange.CAS_OD);
            }
            TachoReader2Undefined.Sort();
            List<NormInterval> tmpTachoReader2Undefined = rXXX.NIntervalPrepare(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, TachoReader2Undefined);
            if (tmpTachoReader2Undefined.Count > 0)
            {
                pureKTC = rXXX.NIntervalMerge(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, pureKTC, tmpTachoReader2Undefined);
            }
            TachoReader2Undefined.Clear();
            #endregion
            #region DK
            listTachoReader1Undefined.Clear();
            // Intervals from rXXX.GetUNK for the control period go through the same prepare and
            // merge steps.
            List<NormInterval> listTachoReader2Undefined = rXXX.NIntervalPrepare(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, rXXX.GetUNK(m_driverdata, m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO));
            if (listTachoReader2Undefined.Count > 0)
            {
                pureKTC = rXXX.NIntervalMerge(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, pureKTC, listTachoReader2Undefined);
            }
            listTachoReader1Undefined.Clear();
            #endregion
            #region Datablock
            TachoReader2Undefined.Clear();
            // Each datablock becomes one interval over its own CAS_OD to CAS_DO; its code depends
            // on imageholder.NORMA_EXTENDED and, when that is set, on whether the source is
            // JinyDalekoCestny.
            foreach (bbDataIVDatablockII datablock in m_driverdata.DatablocksII.Kotoucky)
            {
                if (imageholder.NORMA_EXTENDED)
                {
                    if (datablock.Zdroj == bbDataIVDatablockIIZdroj.JinyDalekoCestny)
                    {
                        TachoReader2Undefined.Add(new NormInterval(datablock.CAS_OD, datablock.CAS_DO, a.bm.췟췛()));
                    }
                    else
                    {
                        TachoReader2Undefined.Add(new NormInterval(datablock.CAS_OD, datablock.CAS_DO, a.bm.췑춏()));
                    }
                }
                else
                {
                    TachoReader2Undefined.Add(new NormInterval(datablock.CAS_OD, datablock.CAS_DO, a.bm.췑춏()));
                }
            }
            TachoReader2Undefined.Sort();
            List<NormInterval> tmpDatablockUndefined = rXXX.NIntervalPrepare(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, TachoReader2Undefined);
            if (tmpDatablockUndefined.Count > 0)
            {
                pureKTC = rXXX.NIntervalMerge(m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO, pureKTC, tmpDatablockUndefined);
            }
            TachoReader2Undefined.Clear();
            #endregion
            #region NalezItem
            List<NormInterval> onlyKTCDatablock = new List<NormInterval>();

            // Keeps, in pureKTC order, intervals carrying the base interval's code or one further
            // code.
            foreach (NormInterval NI in pureKTC)
            {
                if (NI.NormKod == a.bm.췖춦() || NI.NormKod == a.bm.췖췃())
                {
                    onlyKTCDatablock.Add(NI);
                }
            }
            #endregion
            #region NalezKTCDatablock
            List<NormInterval> pureDokumenty = new List<NormInterval>();
            foreach (bbDOKLAD doklad in m_driverdata.Doklady.Items)
            {
                // A document counts when its type is none of three excluded ones and it overlaps
                // the control period under strict comparisons, so touching ends don't count.
                // Example: control 08:00–16:00 with document 16:00–18:00 gives 16:00 < 16:00
                // false, so it is skipped.
                if (doklad.TYP != a.bm.췘췀() && doklad.TYP != a.bm.췘춦() && doklad.TYP != a.bm.췘췂() && (doklad.CAS_OD < m_kontrola_ridici.CAS_DO) && (doklad.CAS_DO > m_kontrola_ridici.CAS_OD))
                {
                    pureDokumenty.Add(new NormInterval(doklad.CAS_OD, doklad.CAS_DO, doklad.TYP));
                }
            }
            #endregion
        }
    }
}
