/*
 * Builds two vehicle reports from digital tachograph data on top of the milaBexReport base. In
 * each report, MakeReport copies the caller's parameters into fields, reloads the template and
 * calls UpdateReport. UpdateReport rebuilds the whole document from those fields.
 * ActiveItemClicked reruns the same rebuild after a setting is changed on the rendered report, so
 * MakeReport has to have run first. The first report lists, for each printable vehicle, the
 * faults, events and speeding records that overlap the chosen interval. The second walks a
 * company's vehicles and prints labelled time intervals showing which parts of the period are
 * covered by downloaded unit data, data blocks or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.DBII;
using lornerex.App;

using lornerex.Welmerio.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Libs.License;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Lists faults, events and overspeed records per vehicle. The vehicles and their records
    /// arrive preloaded in the DATA parameter; this class does not query the database itself.
    /// </summary>
    public class r182TLCarsFaultEvent : milaBexReport
    {
        #region publicProperty

        /// <summary>
        /// Application context stored by MakeReport. It is read by the header, the footer, the user
        /// name cell and the parameter editors in ActiveItemClicked.
        /// </summary>
        bbDBAppInfo da;
       
        /// <summary>
        /// Interval start and end taken from the parameters. They stay MinValue until MakeReport
        /// runs.
        /// </summary>
        DateTime od = DateTime.MinValue;
        DateTime dd = DateTime.MinValue;
        long vid;
        bbDataIV data = new bbDataIV();
        /// <summary>
        /// True when the stored UTC setting is on. It is passed to every DateFinal call and to the
        /// interval line, so it decides both filtering and display times.
        /// </summary>
        bool utc = false;
        /// <summary>
        /// Shared buffer that joins two person names into one cell. Each use ends with Clear so the
        /// next cell starts empty.
        /// </summary>
        StringBuilder strb = new StringBuilder();
        /// <summary>
        /// Working lists refilled for each vehicle and section. They hold only the records that
        /// overlap the interval.
        /// </summary>
        List<bbDigitachFault> lFault = new List<bbDigitachFault>();
        List<bbDigitachEvent> lEvent = new List<bbDigitachEvent>();
        List<bbDigitachOverspeed> lOver = new List<bbDigitachOverspeed>();
       

        public override string ReportID
        {
            get { return LNGReport.r182TLCarsFaultEvent; }
        }

        public override string ReportName
        {
            get { return REPLNG.r352CarFaultEvent; }
        }

        public override string ReportDescription
        {
            get { return LNGReport.r182TLCarsFaultEventDescription; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpCars(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { LNGGlobal.WG_WEBUSERS }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Res16.foldDatový; }
        }

        /// <summary>
        /// The framework must supply these parameter kinds before MakeReport is called. DATA
        /// carries the vehicles read elsewhere.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.DATA }; }
        }
        #endregion

        #region constructor
        public r182TLCarsFaultEvent()
            : base()
        {
        }

        public r182TLCarsFaultEvent(bbLng lng)
            : this()
        {
            // Loads the template so the report has a layout even before MakeReport is called.
            ResetReprt();
        }

        /// <summary>
        /// Načítání šablony
        /// </summary>
        private void ResetReprt()
        {
            this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Resreport.r182TLCarsFaultEventXml());
            this.Template.Localize(this.GetType());
        }

        /// <summary>
        /// Stores the parameters in fields before rebuilding, because UpdateReport and later clicks
        /// read only the fields.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
           
            da = reppar.Info;
            od = reppar.CAS_OD;
            dd = reppar.CAS_DO;
            vid = reppar.ID_VOZIDLA;
            data = reppar.DATA;
            // Reloading the template before the rebuild discards blocks left from a previous run.
            ResetReprt();
            UpdateReport();
        }


        #endregion

        /// <summary>
        /// Aktualizace reportu
        /// </summary>
        public void UpdateReport()
        {
            // Starts from an empty document and empty lists, so repeated calls from
            // ActiveItemClicked never append to an earlier run.
            Pages.ClearDocument();
             lFault.Clear();
             lEvent.Clear();
             lOver.Clear();

                
                this.AddBlock("body");
                rXXX.HeadService(this, da, LicenseInfo.MULTILICENSE);
                SetValue("userName", "text", da.Uzivatel.STR_UZIVATEL);


                
                // The UTC choice is kept in REPParams under the report ID plus the UTC suffix. It
                // therefore survives between runs and is switched through the XCombo handler
                // below.
                if (REPParams.GetParam(ReportID + PARNAM.UTC) == ctl.IODCtl.Tise)
                {
                    utc = true;
                    this.SetValue("timeZone", "text", REPLNG.strUTCtime);
                }
                else
                {
                    utc = false;
                    this.SetValue("timeZone", "text", REPLNG.strLOCALtime);
                }
                Fmt.SetReportInterval(this, od, dd, utc);
                rXXX.FootService(this, da);

                // With no data, or with no vehicles in it, the report ends after the header and
                // footer with only the closing block.
                if (data == null) { this.AddBlock("VEHICLEEND"); return; }

                if (data.Vozidla.Count == 0) { this.AddBlock("VEHICLEEND"); return; }

                foreach (bbDataIVVozidlo veh in data.Vozidla)
                {
                    // Vehicles not marked Printable produce no output at all.
                    if (veh.Printable)
                    {

                        // A vehicle with no readouts still gets its plate, VIN and state line plus
                        // the closing block, but none of the three sections.
                        if (veh.VycteniVozidel.Count == 0)
                        {
                            this.AddBlock("MainVehicle");
                            this.SetValue("MainVehicle", "text", veh.Vozidlo.SPZ);
                            this.SetValue("MainVehicle2", "text", veh.Vozidlo.VYRCISVIN + " / " + veh.Vozidlo.STR_STATEVID);

                            this.AddBlock("VEHICLEEND");

                        }
                        else
                        {
                            this.AddBlock("MainVehicle");
                            this.SetValue("MainVehicle", "text", veh.Vozidlo.SPZ);
                            this.SetValue("MainVehicle2", "text", veh.Vozidlo.VYRCISVIN + " / " + veh.Vozidlo.STR_STATEVID);

                            //Poruchové stavy
                            this.AddBlock("FaultHeader");
                            // Cleared again for each vehicle, so the count and rows belong to this
                            // vehicle only.
                            lFault.Clear();
                            foreach (bbDigitachFault fAuto in veh.Poruchy.Items)
                            {
                                // Keeps a record when it overlaps the interval: it must end after
                                // the start and begin no later than the end, both compared after
                                // DateFinal conversion. With an interval of 08:00 to 16:00, a
                                // fault from 07:00 to 09:00 is kept, one ending exactly at 08:00
                                // is dropped, and one starting exactly at 16:00 is kept.
                                if
                                    (
                                    rXXX.DateFinal(fAuto.CasKonce, utc) > rXXX.DateFinal(od, utc)
                                    &&
                                    rXXX.DateFinal(fAuto.CasVzniku, utc) <= rXXX.DateFinal(dd, utc)
                                    )
                                {
                                    lFault.Add(fAuto);
                                }
                            }
                            // The count is printed even when it is zero. The column header and the
                            // rows appear only when something was kept.
                            this.SetValue("FaultValue", "text", lFault.Count.ToString());
                            if (lFault.Count > 0)
                            {
                                // Rows are ordered by end time, not by start time.
                                lFault.Sort((c, d) => c.CasKonce.CompareTo(d.CasKonce));
                                this.AddBlock("FaultHeader1");
                                foreach (bbDigitachFault eAuto in lFault)
                                {

                                    this.AddBlock("FaultData");

                                    // The first cell shows the driver at the start and the driver
                                    // at the end, separated by " /// ". A driver with no database
                                    // record is shown as rXXX.DriverName.
                                    if (eAuto.RidicVzniku.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else
                                    {
                                        strb.Append(eAuto.RidicVzniku.DBRidic.STR_RIDIC);
                                    }
                                    strb.Append(" /// ");
                                    if (eAuto.RidicKonce.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else
                                    {
                                        strb.Append(eAuto.RidicKonce.DBRidic.STR_RIDIC);
                                    }
                                    this.SetValue("FaultData", "text", strb.ToString());
                                    strb.Clear();

                                    // Same pattern for the co-driver at start and end, written to
                                    // the second cell.
                                    if (eAuto.SpolujezdecVzniku.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else
                                    {
                                        strb.Append(eAuto.SpolujezdecVzniku.DBRidic.STR_RIDIC);
                                    }
                                    strb.Append(" /// ");
                                    if (eAuto.SpolujezdecKonce.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else
                                    {
                                        strb.Append(eAuto.SpolujezdecKonce.DBRidic.STR_RIDIC);
                                    }
                                    this.SetValue("FaultData2", "text", strb.ToString());
                                    strb.Clear();

                                    // The shown times go through DateFinal, but the duration is
                                    // the raw CasKonce minus CasVzniku. A record from 10:15 to
                                    // 11:45 therefore shows a span of one and a half hours in
                                    // either time mode.
                                    this.SetValue("FaultData3", "text", rXXX.DateFinal(eAuto.CasVzniku, utc).ToString() + " - " + rXXX.DateFinal(eAuto.CasKonce, utc).ToString());
                                    this.SetValue("FaultData4", "text", Fmt.DateTimeToHMSString(eAuto.CasKonce - eAuto.CasVzniku));
                                    this.SetValue("FaultData5", "text", eAuto.Typ.ToClassString() + " / " + eAuto.Typ.ToDetailString());
                                    this.SetValue("FaultData6", "text", eAuto.Pricina.ToString());
                                }
                            }

                            // The section footer is added even when the section has no rows.
                            this.AddBlock("FaultFoot");

                            // Události
                            this.AddBlock("EventsHeader");
                            // Events use the same overlap filter, ordering and row layout as
                            // faults, including the FaultData block and its cell names.
                            lEvent.Clear();
                            foreach (bbDigitachEvent kAuto in veh.Udalosti.Items)
                            {
                                if
                                    (
                                    rXXX.DateFinal(kAuto.CasKonce, utc) > rXXX.DateFinal(od, utc)
                                    &&
                                    rXXX.DateFinal(kAuto.CasVzniku, utc) <= rXXX.DateFinal(dd, utc)
                                    )
                                {
                                    lEvent.Add(kAuto);
                                }
                            }
                            this.SetValue("EventsValue", "text", lEvent.Count.ToString());
                            if (lEvent.Count > 0)
                            {
                                lEvent.Sort((c, d) => c.CasKonce.CompareTo(d.CasKonce));
                                this.AddBlock("EventsHeader1");
                                foreach (bbDigitachEvent q in lEvent)
                                {

                                    this.AddBlock("FaultData");

                                    if (q.RidicVzniku.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else
                                    {
                                        strb.Append(q.RidicVzniku.DBRidic.STR_RIDIC);
                                    }
                                    strb.Append(" /// ");
                                    if (q.RidicKonce.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else
                                    {
                                        strb.Append(q.RidicKonce.DBRidic.STR_RIDIC);
                                    }
                                    this.SetValue("FaultData", "text", strb.ToString());
                                    strb.Clear();

                                    if (q.SpolujezdecVzniku.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else 
                                    {
                                        strb.Append(q.SpolujezdecVzniku.DBRidic.STR_RIDIC);
                                    }
                                    strb.Append(" /// ");
                                    if (q.SpolujezdecKonce.DBRidic == null)
                                    {
                                        strb.Append(rXXX.DriverName);
                                    }
                                    else
                                    {
                                        strb.Append(q.SpolujezdecKonce.DBRidic.STR_RIDIC);
                                    }
                                    this.SetValue("FaultData2", "text", strb.ToString());
                                    strb.Clear();
               
                                    this.SetValue("FaultData3", "text", rXXX.DateFinal(q.CasVzniku, utc).ToString() + " - " + rXXX.DateFinal(q.CasKonce, utc).ToString());
                                    this.SetValue("FaultData4", "text", Fmt.DateTimeToHMSString(q.CasKonce - q.CasVzniku));
                                    this.SetValue("FaultData5", "text", q.Typ.ToClassString() + " / " + q.Typ.ToDetailString());
                                    this.SetValue("FaultData6", "text", q.Pricina.ToString());
                                }
                            }

                            this.AddBlock("EventsFoot");


                            //Prekročení rychlosti

                            this.AddBlock("OverHeader");
                            // Overspeed records use the same filter and ordering, but each carries
                            // a single driver.
                            lOver.Clear();
                            foreach (bbDigitachOverspeed qxAuto in veh.PrekroceniRychlosti.Items)
                            {
                                if (
                                    rXXX.DateFinal(qxAuto.CasKonce, utc) > rXXX.DateFinal(od, utc)
                                    &&
                                    rXXX.DateFinal(qxAuto.CasVzniku, utc) <= rXXX.DateFinal(dd, utc)
                                    )
                                {
                                    lOver.Add(qxAuto);
                                }
                            }
                            this.SetValue("OverValue", "text", lOver.Count.ToString());
                            if (lOver.Count > 0)
                            {
                                lOver.Sort((c, d) => c.CasKonce.CompareTo(d.CasKonce));
                                this.AddBlock("OverHeader1");
                                foreach (bbDigitachOverspeed qyAuto in lOver)
                                {

                                    this.AddBlock("OverData");
                                    // A single driver name fills the first cell, with the same
                                    // fallback used when there is no database record.
                                    this.SetValue("FaultData", "text", qyAuto.Ridic.DBRidic == null ? rXXX.DriverName : qyAuto.Ridic.DBRidic.STR_RIDIC);
                                    this.SetValue("FaultData3", "text", rXXX.DateFinal(qyAuto.CasVzniku, utc).ToString() + " - " + rXXX.DateFinal(qyAuto.CasKonce, utc).ToString());
                                    this.SetValue("FaultData4", "text", Fmt.DateTimeToHMSString(qyAuto.CasKonce - qyAuto.CasVzniku));
                                    // Here FaultData2 holds the number of identical records rather
                                    // than a co-driver.
                                    this.SetValue("FaultData2", "text", qyAuto.StejnychZaznamu.ToString());
                                    // The maximum and average speeds each get the separator text
                                    // and the km/h unit appended.
                                    this.SetValue("OverData", "text", qyAuto.MaximalniRychlost.ToString() + REPLNG.strZAHANIrychlostiValue + REPLNG.kmh);                                   
                                    this.SetValue("OverData3", "text", qyAuto.PrumernaRychlost.ToString() + REPLNG.strZAHANIrychlostiValue + REPLNG.kmh);
                                }
                            }                          
                        }
                    }
                }

        }


        /// <summary>
        /// Supplies the header logo for the control named AtXXXControl. Any other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REPNAM.AtXXXControl)
            {
                return Res.logtagraHlavicka;
            }
            return null;
        }
        /// <summary>
        /// Opens the about-text editor or the UTC combo for the matching item, then always rebuilds
        /// so the new choice shows at once. Clicks on any other item also trigger a rebuild.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if(item.Name == PARNAM.ABOUT)
                ReportHelper.EditTextParam(da, item.Name);

            if (item.Name == ResName.XCombo)
                r9XX.XComboUTC(da, ReportID );

            UpdateReport();
        }
    }
    /// <summary>
    /// Data coverage report per vehicle, for one company or for all of them, offered in Czech only.
    /// Unlike the report above, it reads vehicles, readouts and data blocks from the database
    /// itself and shows a cancellable progress window.
    /// </summary>
    public class r183CarsDataLoadCar : milaBexReport
    {
        #region publicProperty       

        bbDBAppInfo da;
        /// <summary>
        /// Loaded only to check that a non-zero company ID exists.
        /// </summary>
        bbFIRMA Firma;
        long idf;
        /// <summary>
        /// Can be set through the XSet calls in ActiveItemClicked to skip one rebuild. It is reset
        /// once that click has been handled.
        /// </summary>
        bool zFirma = false;
        bool utc = false;
        DateTime od = DateTime.MinValue;
        DateTime dd = DateTime.MinValue;
        /// <summary>
        /// Progress window with a cancel flag. It is fed during the vehicle loop and hidden when
        /// the rebuild ends.
        /// </summary>
        TG_WAIT wa = new TG_WAIT();


        public override string ReportID
        {
            get { return LNGReport.r183CarsDataLoadCar; }
        }

        public override string ReportName
        {
            get { return REPLNG.r183CarsDataLoadCar; }
        }

        public override string ReportDescription
        {
            get { return LNGReport.r182TLCarsFaultEventDescription; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpCars(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { LNGGlobal.WG_WEBUSERS, LNGGlobal.WG_GLOBALWEBU }; }
        }

        /// <summary>
        /// Makes the report available only when the language is Czech.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return (language == LNGGlobal.Czech);
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Res16.foldDatový; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Firma }; }
        }
        #endregion

        #region constructor
        public r183CarsDataLoadCar()
            : base()
        {
        }

        public r183CarsDataLoadCar(bbLng lng)
            : this()
        {
            ResetReport();
        }

        /// <summary>
        /// Načítání šablony
        /// </summary>
        private void ResetReport()
        {
            this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Resreport.r183CarsDataLoadCarXml());
            this.Template.Localize(this.GetType());
        }

        public override void MakeReport(milaBexReportParams reppar)
        {
            da = reppar.Info;
            od = reppar.CAS_OD;
            dd = reppar.CAS_DO;
            // A company ID of zero skips the company check and is passed as zero to the vehicle
            // filter.
            idf = reppar.ID_FIRMY;
            ResetReport();
            UpdateReport();

        }



        #endregion

        /// <summary>
        /// Aktualizace reportu
        /// </summary>
        public void UpdateReport()
        {
            // The finally block hides the progress window whether the rebuild completes, is
            // cancelled, returns early on a missing company or throws.
            try
            {
                DoUpdateReport();
            }
            finally
            {

                wa.Hide();
            }

        }

        public void DoUpdateReport()
        {
            Pages.ClearDocument();
            this.AddBlock("body");
            rXXX.HeadService(this, da, LicenseInfo.MULTILICENSE);
            SetValue("userName", "text", da.Uzivatel.STR_UZIVATEL);
            
            if (REPParams.GetParam(ReportID + PARNAM.UTC) == ctl.IODCtl.Tise)
            {
                utc = true;
                this.SetValue("timeZone", "text", REPLNG.strUTCtime);
            }
            else
            {
                utc = false;
                this.SetValue("timeZone", "text", REPLNG.strLOCALtime);
            }
            Fmt.SetReportInterval(this, od, dd, utc);

            this.AddBlock("HEAD");


            rXXX.FootService(this, da);
            bbPropertyComparer comparer = new bbPropertyComparer();
            // One commander serves every query of the run and is disposed when the run ends.
            using (bbDBCommander dbc = da.Database.CreateCommander())
            {
                // firma
                if (idf != 0)
                {
                    // A non-zero ID that loads nothing stops the report after a message box,
                    // leaving only the header, the HEAD block and the footer.
                    Firma = bbFIRMA.LoadByID(dbc, idf);
                    if (Firma == null)
                    {
                        MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm, MessageBoxButtons.OK);
                        return;
                    }
                }
                //rozradit firma
                object[] va = bbVOZIDLO.Load(dbc, da, false, -1);
                // All vehicles are loaded and sorted by plate before filtering, so the output
                // follows plate order.
                object[] v = va;
                comparer.Add(TAGNAM.SPZ, true);
                v = comparer.SortArray(v);

                int i = 0;
                // rXXX.CarCountbyFirm narrows the sorted list using the company ID.
                foreach (bbVOZIDLO veh in rXXX.CarCountbyFirm(v, idf))
                {

                    GC.Collect();
                    // Progress is reported against the full loaded count v.Length, while i counts
                    // only the filtered vehicles. When the user cancels, the method returns and
                    // the remaining vehicles are skipped.
                    wa.Log(veh.SPZ, 0, v.Length, i++);
                    if (wa.STORNO) { return; }
                    bbDataIVVozidlo d = new bbDataIVVozidlo();
                    // Loads this vehicle's readouts for the report interval, and its data blocks
                    // for the interval and the user's web group.
                    d.Load(dbc, od, dd, veh.ID_VOZIDLA, 0, false);
                    bbDATABLOCK[] DataBlokTahu = null;
                    DataBlokTahu = bbDATABLOCK.Load(dbc, da, da.Uzivatel.ID_WEBGROUP, od, dd, 0, veh.ID_VOZIDLA, 0, string.Empty);
                    // Starts with one interval spanning the whole report period, labelled
                    // NOT_FILLED. The found intervals are later merged into it.
                    List<NormInterval> loNorNormName = new List<NormInterval>();
                    loNorNormName.Add(new NormInterval(od, dd, LNGGlobal.NOT_FILLED));

                    List<NormInterval> lNor = new List<NormInterval>();
                    // Distinct days with downloaded unit activity across all readouts. Each
                    // readout contributes from only its first non-empty list, checked in order:
                    // first-generation activities, then G2, then G2_2. First-generation entries
                    // add TimeReal as it is; the others add the date of the first downloaded
                    // record.
                    List<DateTime> rlDate = new List<DateTime>();
                    foreach (bbDigitachImportII rf in d.VycteniVozidel)
                    {
                        if (rf.Zdroj.DataVozidla.VuActivities.Count > 0)
                        {
                            foreach (ValbevoDDP_030_VuActivities cd in rf.Zdroj.DataVozidla.VuActivities)
                            {
                                if (!rlDate.Contains(cd.TimeReal.Value))
                                {
                                    rlDate.Add(cd.TimeReal.Value);
                                }
                            }
                        }
                        else
                            if (rf.Zdroj.DataVozidla.VuActivities_G2.Count > 0)
                            {
                                foreach (ValbevoDDP_030_VuActivities_G2 xe in rf.Zdroj.DataVozidla.VuActivities_G2)
                                {
                                    if (!rlDate.Contains(xe.DateOfDayDownloadedRecordArray.First.Value.Date))
                                    {
                                        rlDate.Add(xe.DateOfDayDownloadedRecordArray.First.Value.Date);
                                    }
                                }
                            }
                            else if (rf.Zdroj.DataVozidla.VuActivities_G2_2.Count > 0)
                            {
                                foreach (ValbevoDDP_030_VuActivities_G2_2 xe in rf.Zdroj.DataVozidla.VuActivities_G2_2)
                                {
                                    if (!rlDate.Contains(xe.DateOfDayDownloadedRecordArray.First.Value.Date))
                                    {
                                        rlDate.Add(xe.DateOfDayDownloadedRecordArray.First.Value.Date);
                                    }
                                }
                            }
                    }
                    // Sorted days are joined into runs of consecutive days. With days 1, 2 and 4,
                    // dd moves from 1 to 2 to 3; day 4 breaks the run and adds [1,3), and the
                    // final add gives [4,5). Each interval ends at the start of the day after its
                    // last day.
                    rlDate.Sort();
                    if (rlDate.Count > 0)
                    {
                        DateTime od = rlDate[0].Date;
                        DateTime dd = rlDate[0];
                        foreach (DateTime vfa in rlDate)
                        {
                            if (dd == vfa)
                            {
                                dd = dd.AddDays(1);
                            }
                            else
                            {
                                lNor.Add(new NormInterval(od, dd, LNGDig.Opendata));
                                od = vfa;
                                dd = od.AddDays(1);
                            }
                        }
                        lNor.Add(new NormInterval(od, dd, LNGDig.Opendata));
                    }
                    lNor.Sort();
                    // The day intervals go through NIntervalPrepare with the report interval and
                    // are merged only if any remain.
                    List<NormInterval> loNor = rXXX.NIntervalPrepare(this.od, this.dd, lNor);
                    if (loNor.Count > 0)
                    {
                        loNorNormName = rXXX.NIntervalMerge(od, dd, loNorNormName, loNor);
                    }

                    // The list is reused for the data block intervals.
                    lNor.Clear();
                    foreach (bbDATABLOCK dr in DataBlokTahu)
                    {
                        // With the DL license, download blocks are labelled DL and all other
                        // blocks NOT_DATA. Without it, every block is labelled NOT_DATA.
                        if (da.Lic.IsBNDigiDL())
                        {
                            if (dr.TYP == TAGNAM.bbDATABLOCK_TYP_DOWNLOAD)
                            {
                                lNor.Add(new NormInterval(dr.CAS_OD, dr.CAS_DO, LNGGlobal.DL));
                            }
                            else
                            {
                                lNor.Add(new NormInterval(dr.CAS_OD, dr.CAS_DO, LNGGlobal.NOT_DATA));
                            }
                        }
                        else
                        {
                            lNor.Add(new NormInterval(dr.CAS_OD, dr.CAS_DO, LNGGlobal.NOT_DATA));
                        }
                    }
                    // The block intervals are prepared and merged the same way, after the readout
                    // days.
                    loNor = rXXX.NIntervalPrepare(od, dd, lNor);
                    if (loNor.Count > 0)
                    {
                        loNorNormName = rXXX.NIntervalMerge(od, dd, loNorNormName, loNor);
                    }

                    // With the DDD license, CARD_IN and NOT_FILLED intervals are relabelled
                    // StandartMobile. Under this license no row gets the brown highlight below,
                    // and those intervals show red.
                    if (da.Lic.IsBNDigiDDD())
                    {
                        foreach (NormInterval lo in loNorNormName)
                        {
                            if (lo.NormKod == LNGGlobal.CARD_IN || lo.NormKod == LNGGlobal.NOT_FILLED)
                            {
                                lo.NormKod = LNGDig.StandartMobile;
                            }
                        }
                    }

                    if (loNorNormName.Count > 0)
                    {
                        foreach (NormInterval lo in loNorNormName)
                        {
                            // One row per merged interval, each repeating the vehicle plate.
                            this.AddBlock("MainVehicle");
                            SetValue("MainVehicle", "text", d.Vozidlo.SPZ);
                            SetValue("Value1", "text", Fmt.ToShortDateTimeString(lo.CAS_OD, utc));
                            SetValue("Value2", "text", Fmt.ToShortDateTimeString(lo.CAS_DO, utc));
                            SetValue("Value3", "text", rXXX.GetTypeDataLoad(lo.NormKod));

                            // CARD_IN rows are shaded brown. NOT_FILLED and StandartMobile rows
                            // are red; all other labels keep the template colour.
                            if (lo.NormKod == LNGGlobal.CARD_IN)
                            {
                                SetValue("Value1", "BackColor", System.Drawing.Color.SaddleBrown);
                                SetValue("Value2", "BackColor", System.Drawing.Color.SaddleBrown);
                                SetValue("Value3", "BackColor", System.Drawing.Color.SaddleBrown);
                            }
                            if (lo.NormKod == LNGGlobal.NOT_FILLED || lo.NormKod == LNGDig.StandartMobile)
                            {
                                SetValue("Value1", "BackColor", System.Drawing.Color.Red);
                                SetValue("Value2", "BackColor", System.Drawing.Color.Red);
                                SetValue("Value3", "BackColor", System.Drawing.Color.Red);
                            }

                        }

                    }
                }

            }
        }

        /// <summary>
        /// Supplies the same header logo as the first report. Any other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REPNAM.AtXXXControl)
            {
                return Res.logtagraHlavicka;
            }
            return null;
        }
        /// <summary>
        /// Handles the about text, the data block visibility toggle, the group toggle and the UTC
        /// combo. The two XSet calls can change zFirma through their ref parameter. When zFirma is
        /// set, this click skips the rebuild and clears the flag; otherwise the report is rebuilt
        /// with the new settings.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == PARNAM.ABOUT)
                rXXX.XText(da, item.Name);

            if (item.Name == REPNAM.bbDATABLOCKVisible)
                rXXX.XSet(new string[] { TAGNAM.bbDATABLOCKTermincesCheck }, ref zFirma);

            if (item.Name == ctlName.XGroup)
                rXXX.XSet(new string[] { TAGNAM.Group }, ref zFirma);

            if (item.Name == ResName.XCombo)
                r9XX.XComboUTC(da, ReportID);

            if (!zFirma)
            {
                UpdateReport();
            }
            else
            {
                zFirma = false;
            }
        }



    }

}
