/*
 * Builds a per-vehicle odometer report for a chosen time interval and, optionally, for one firm.
 * MakeReport copies the interval, firm id and database info into fields, reloads the template and
 * calls UpdateReport, which wraps DoUpdateReport. DoUpdateReport clears the pages, writes the
 * header and footer, then walks the vehicles sorted by SPZ. For each vehicle it gathers the
 * tachograph odometer readings and prints a start/end/difference row, or an error row when the
 * readings can't bound the interval. ActiveItemClicked lets header items change parameters and
 * then rebuilds with the same stored fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// The report keeps its state in fields, so every rebuild after a click reuses the interval and
    /// firm from the last MakeReport call.
    /// </summary>
    public class r184CarsOdo : milaBexReport
    {
        public r184CarsOdo() : base()
        { }

        /// <summary>
        /// Loads only the localized template; no database, interval or firm is set until MakeReport
        /// runs.
        /// </summary>
        public r184CarsOdo(bbLng lng) : this()
        {
            createReport();
        }

        private bbDBAppInfo database;

        /// <summary>
        /// Interval bounds stay at DateTime.MinValue until MakeReport copies CAS_OD and CAS_DO into
        /// them.
        /// </summary>
        private DateTime DATOD = DateTime.MinValue;
        private DateTime DATDO = DateTime.MinValue;
        private long ID_FIRMY;

        /// <summary>
        /// Replaces Template with a fresh copy from the resource each time, so a rebuild starts
        /// from the unfilled template rather than from earlier values.
        /// </summary>
        void createReport()
        {
            // set report template
            this.Template = bbReportItemDocument.LoadFromResource(lornerex.Reports.REPBLL.r184CarsOdo);
            Template.Localize(GetType());
        }

        public override string ReportID { get { return BLLCommon.bm.r184CarsOdo; } }
        public override string ReportName { get { return REPLNG.r184CarsOdo; } }
        public override string ReportDescription { get { return BLLCommon.bm.ReportData; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpCars(); } }
        public override string[] WorkGroups { get { return new string[] { BLLCommon.bm.strAdministratorGroup, BLLCommon.bm.strLettersGroup }; } }
        public override Image ReportIcon { get { return REPICO.r001Icon; } }
        /// <summary>
        /// These are the three inputs MakeReport reads from the parameter object: Info,
        /// CAS_OD/CAS_DO and ID_FIRMY.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Firma,
                };
            }
        }

        /// <summary>
        /// The fields must be set before createReport and UpdateReport, because DoUpdateReport and
        /// later click-driven rebuilds read only the fields.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
            this.database = reppar.Info;
            this.DATOD = reppar.CAS_OD;
            this.DATDO = reppar.CAS_DO;
            this.ID_FIRMY = reppar.ID_FIRMY;

            createReport();
            UpdateReport();
        }

        TG_WAIT waitForm = new TG_WAIT();

        /// <summary>
        /// The finally block hides the wait form on every exit from DoUpdateReport, including a
        /// cancel, a missing firm or an exception.
        /// </summary>
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                waitForm.Hide();
            }
        }

        /// <summary>
        /// Set through the ref argument of rXXX.XSet; when it is true, the next click skips the
        /// rebuild once and clears it.
        /// </summary>
        bool localCheckPressed = false;
        bool utcMode = false;
        bbFIRMA FIRMA;

        public void DoUpdateReport()
        {
            // Clearing first keeps repeated updates from appending a second copy of every block.
            Pages.ClearDocument();
            AddBlock(BLLCommon.bm.Document);
            // Header template
            rXXX.HeadService(this, this.database, LicenseInfo.MULTILICENSE);
            SetValue(BLLCommon.bm.strUserName, BLLCommon.bm.Value, this.database.Uzivatel.STR_UZIVATEL);

            // Record type selection
            if (REPParams.GetParam(this.ReportID + BLLCommon.bm.RECTYPE) == BLLCommon.bm.Local)
            {
                utcMode = true;
                SetValue(BLLCommon.bm.TimeType, BLLCommon.bm.Value, REPLNG.strUTCtime);
            }
            else
            {
                utcMode = false;
                SetValue(BLLCommon.bm.TimeType, BLLCommon.bm.Value, REPLNG.strLOCALtime);
            }

            // Report interval string
            Fmt.SetReportInterval(this, DATOD, DATDO, utcMode);

            AddBlock(BLLCommon.bm.ReportFooterWelmerio);
            // Footer template
            rXXX.FootService(this, this.database);
            // Sorts the vehicles by their SPZ property before they are listed.
            bbPropertyComparer ABBC = new bbPropertyComparer();

            using (bbDBCommander myCMD = database.Database.CreateCommander())
            {
                // A firm id of 0 means no firm check. A nonzero id that loads nothing shows a
                // message and stops, leaving only the header and footer already added.
                if (ID_FIRMY != 0)
                {
                    FIRMA = bbFIRMA.LoadByID(myCMD, ID_FIRMY);
                    if (FIRMA == null)
                    {
                        System.Windows.Forms.MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm);
                        return;
                    }
                }
                // Loads the vehicle list with the arguments false and -1; the sorted copy below is
                // what feeds the loop.
                object[] CARS = bbVOZIDLO.Load(myCMD, database, false, -1);

                object[] myCarsInFirm;
                myCarsInFirm = CARS;

                ABBC.Add(BLLCommon.bm.SPZ, true);
                myCarsInFirm = ABBC.SortArray(myCarsInFirm);

                int count = 0;
                // Iterates the vehicles that rXXX.CarCountbyFirm yields for the sorted array and
                // the firm id; count is the zero-based position passed to the progress log.
                foreach (bbVOZIDLO myCAR in rXXX.CarCountbyFirm(myCarsInFirm, ID_FIRMY))
                {
                    // Make progress
                    waitForm.Log(myCAR.SPZ, 0, myCarsInFirm.Length, count++);
                    // A cancel on the wait form ends the build; rows already added stay in the
                    // report.
                    if (waitForm.STORNO) return;

                    bbDataIVVozidlo my = new bbDataIVVozidlo();
                    my.Load(myCMD, DATOD, DATDO, myCAR.ID_VOZIDLA, 0, false);

                    bbDATABLOCK.Load(myCMD, database, database.Uzivatel.ID_WEBGROUP, DATOD, DATDO, 0, myCAR.ID_VOZIDLA, 0, string.Empty);
                    List<OdoItem> OdoItems = new List<OdoItem>();
                    OdoItem first = null;
                    OdoItem last = null;
                    // Collects readings from every download of the vehicle in the interval. Values
                    // of 16000000 or more are dropped, times are stored in UTC, and rXXX.Exists
                    // decides which readings count as duplicates.
                    foreach (bbDigitachImportII star in my.VycteniVozidel)
                    {
                        foreach (bbDigitachTachometrItem item in star.Tachometr.Items)
                        {
                            if (item.StavTachometru < 16000000)
                            {
                                OdoItem OI = new OdoItem(item.StavTachometru, item.Vozidlo.DBVozidlo.SPZ, item.Cas.ToUniversalTime(), string.Empty, string.Empty);
                                if (!rXXX.Exists(OI, OdoItems)) OdoItems.Add(OI);
                            }
                        }
                    }
                    if (OdoItems.Count > 0)
                    {
                        // The boundary readings come from rXXX.FindItemNext against DATOD and
                        // rXXX.FindItemPrevious against DATDO. Example: boundary readings 120500
                        // and 121730 print a difference of 1230 followed by the unit suffix.
                        first = rXXX.FindItemNext(OdoItems, DATOD);
                        last = rXXX.FindItemPrevious(OdoItems, DATDO);

                        if (first != null && last != null)
                        {
                            AddBlock(BLLCommon.bm.OdoBlock);
                            SetValue(BLLCommon.bm.OdoFrom, BLLCommon.bm.Value, Fmt.ToShortDateTimeString(first.Time, utcMode));
                            SetValue(BLLCommon.bm.OdoTo, BLLCommon.bm.Value, Fmt.ToShortDateTimeString(last.Time, utcMode));
                            SetValue(BLLCommon.bm.OdoBlock, BLLCommon.bm.Value, first.Car);
                            SetValue(BLLCommon.bm.OdoFROM, BLLCommon.bm.Value, first.Odo.ToString());
                            SetValue(BLLCommon.bm.OdoTO, BLLCommon.bm.Value, last.Odo.ToString());
                            if (last.Odo > 16000000)
                            {
                                SetValue(BLLCommon.bm.OdoDifference, BLLCommon.bm.Value, BLLCommon.bm.ErrorDetection);
                            }
                            else
                            {
                                SetValue(BLLCommon.bm.OdoDifference, BLLCommon.bm.Value, (last.Odo - first.Odo).ToString() + BLLCommon.bm.reportUnitKmHm);
                            }
                        }
                        else
                        {
                            // Readings exist but one boundary could not be found, so only an error
                            // row with the vehicle SPZ is printed.
                            AddBlock(BLLCommon.bm.OdoErrorRow);
                            SetValue(BLLCommon.bm.OdoBlock, BLLCommon.bm.Value, my.Vozidlo.SPZ);
                        }
                    }
                    else
                    {
                        // No usable readings at all for this vehicle in the interval.
                        AddBlock(BLLCommon.bm.OdoErrorRow);
                        SetValue(BLLCommon.bm.OdoBlock, BLLCommon.bm.Value, my.Vozidlo.SPZ);
                    }
                }
            }


        }



        /// <summary>
        /// Resolves the template image named rmImage1 to the agent icon; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == BLLCommon.bm.rmImage1)
            {
                return REPICO.AgentIcon;
            }
            return null;
        }


        /// <summary>
        /// Routes the click by item name to the matching rXXX or r9XX helper, then rebuilds. The
        /// rebuild is skipped once if a helper set localCheckPressed, and the flag is cleared so
        /// the following click rebuilds again.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == BLLCommon.bm.strFirmName)
            {
                rXXX.XText(database, item.Name);
            }
            if (item.Name == BLLCommon.bm.RectTimeStart)
            {
                rXXX.XSet(new string[] { BLLCommon.bm.CASOD }, ref localCheckPressed);
            }
            if (item.Name == BLLCommon.bm.RectTimeEnd)
            {
                rXXX.XSet(new string[] { BLLCommon.bm.CASDO }, ref localCheckPressed);
            }

            // Time mode support
            if (item.Name == BLLCommon.bm.TimeType)
            {
                r9XX.XComboUTC(this.database, this.ReportID);
            }

            if (localCheckPressed)
            {
                localCheckPressed = false;
                return;
            }
            UpdateReport();
        }



    }
}
