/*
 * Builds a three-section report of a vehicle's tachograph faults, events and speed overruns that
 * overlap a chosen interval. MakeReport captures the parameters, loads the vehicle record and the
 * vehicle's tachograph data over a window wider than the interval, then reloads the template and
 * calls UpdateReport. UpdateReport filters each collection into its own list and writes that
 * list's count. It lists the details, sorted by end time, only when the section's per-report
 * checkbox parameter is CHECKED. ActiveItemClicked toggles those parameters or the UTC setting and
 * rebuilds from the data already loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.Digitach;
using lornerex.DBII;

using lornerex.Libs.License;

namespace lornerex.Welmerio.Reports
{
    public partial class r352CarFaultEvent : milaBexReport
    {
        #region DataMembers

        /// <summary>
        /// Set on every UpdateReport from the stored UTC parameter. All interval filtering and time
        /// display go through rXXX.DateFinal with this flag.
        /// </summary>
        bool utc;

        /// <summary>
        /// Copied from the parameters in MakeReport. UpdateReport depends on MakeReport having set
        /// these, app and the loaded data first.
        /// </summary>
        DateTime CAS_OD = DateTime.MinValue;
        DateTime CAS_DO = DateTime.MinValue;

        bbDBAppInfo app;
        long DB_ID_VOZ;
        bbVOZIDLO objVozidlo;

        /// <summary>
        /// Filled once in MakeReport and read on every rebuild. Clicks do not reload it, so UTC or
        /// checkbox changes only refilter the same records.
        /// </summary>
        bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();

        /// <summary>
        /// Scratch buffer shared by all driver and co-driver cells. It must be cleared after every
        /// SetValue, or the next cell would begin with the previous cell's text.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Filtered lists for the current build, emptied at the start of each UpdateReport so
        /// repeated rebuilds do not pile up entries.
        /// </summary>
        List<bbDigitachFault> faults = new List<bbDigitachFault>();
        List<bbDigitachEvent> events = new List<bbDigitachEvent>();
        List<bbDigitachOverspeed> overspeeds = new List<bbDigitachOverspeed>();

        #endregion DataMembers

        #region Constructors
        public r352CarFaultEvent() : base()
        {
        }

        public r352CarFaultEvent(bbLng lng)
        {
            LoadTemplate();
        }
        void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(welmerio.reports.Properties.Resources.r352CarFaultEvent);
            Template.Localize(this.GetType());
        }
        #endregion Constructors

        #region Properties

        public override string ReportID
        {
            get { return lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.REPID; }
        }
        public override string ReportName
        {
            get { return REPLNG.r352CarFaultEvent; }
        }
        public override string ReportDescription
        {
            get { return lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.REPDESCRIPTION; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpCarDigi(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.FAULTS, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.EVENT }; }
        }
        public override Image ReportIcon
        {
            get { return welmerio.reports.Properties.Resources.Logo32; }
        }
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Vozidlo }; }
        }

        #endregion Properties

        /// <summary>
        /// Order matters: the parameters are captured, the vehicle and its data are read inside one
        /// commander that is then disposed, and only then are the template reloaded and the
        /// document built.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
            app = reppar.Info;
            CAS_OD = reppar.CAS_OD;
            CAS_DO = reppar.CAS_DO;
            DB_ID_VOZ = reppar.ID_VOZIDLA;

            using (bbDBCommander cmd = app.Database.CreateCommander())
            {
                objVozidlo = bbVOZIDLO.LoadByID(cmd, DB_ID_VOZ);
                // The load window runs from CAS_OD to thirteen months after CAS_DO, which is wider
                // than the report interval. The overlap filters in UpdateReport narrow the records
                // back to the interval.
                dataVozidlo.Load(cmd, CAS_OD, CAS_DO.AddMonths(13), DB_ID_VOZ, 0, false);
            }

            LoadTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clears the previous output, because every clicked item ends by calling this method
            // again.
            Pages.ClearDocument();

            faults.Clear();
            events.Clear();
            overspeeds.Clear();

            //hlavicka
            AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.HEAD);
            
            rXXX.HeadService(this, app, LicenseInfo.MULTILICENSE);

            SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.USER, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, app.Uzivatel.STR_UZIVATEL);

            // The UTC choice is stored per report under ReportID plus the UTC key. Only the value
            // CHECKED selects UTC; any other value means local time.
            if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.UTC) == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.CHECKED)
            {
                utc = true;
                SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.TIME, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, REPLNG.strUTCtime);
            }
            else
            {
                utc = false;
                SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.TIME, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, REPLNG.strLOCALtime);
            }

            Fmt.SetReportInterval(this, CAS_OD, CAS_DO, utc);

            SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.INTER, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, objVozidlo.SPZ);
            SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.INTER_I, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE,
                objVozidlo.VYRCISVIN + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.ENDL + objVozidlo.STR_STATEVID);

            rXXX.FootService(this, app);

            #region zpracovani Faults
            // Opens the faults section. The count, the toggle and any detail rows for faults
            // follow in order after this block.
            AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK);

            foreach (bbDigitachFault fault in dataVozidlo.Poruchy.Items)
            {
                // Overlap test on UTC/local-adjusted times: a fault is kept when it ends strictly
                // after the interval start and starts at or before the interval end. For example,
                // with an interval of 1 Jan 00:00 to 31 Jan 23:59, a fault from 31 Dec 22:00 to 1
                // Jan 02:00 is kept, but one ending exactly at 1 Jan 00:00 is not.
                if (rXXX.DateFinal(fault.CasKonce, utc) > rXXX.DateFinal(CAS_OD, utc) && rXXX.DateFinal(fault.CasVzniku, utc) <= rXXX.DateFinal(CAS_DO, utc))
                {
                    faults.Add(fault);
                }
            }

            // The count is written whether or not the details are shown.
            SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NUMBERS, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, faults.Count.ToString());
            if (faults.Count == 0)
            {
                // With nothing found, the BLANK_I toggle is hidden and no detail blocks follow for
                // this section.
                SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_I, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VISIBLE, false);
            }
            else
            {
                // Details are listed only when the BLANK parameter is CHECKED; clicking BLANK_I
                // toggles it. Otherwise only the count appears.
                if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK) == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.CHECKED)
                {
                    // While details are shown, the toggle item's text is set to the INVISIBLE
                    // string.
                    SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_I, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.INVISIBLE);
                    //sort
                    faults.Sort((bbDigitachFault c, bbDigitachFault d) => c.CasKonce.CompareTo(d.CasKonce));
                    // The list was sorted just above by end time, ascending, so the rows after
                    // this header appear in end-time order.
                    AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.ED);

                    foreach (bbDigitachFault fault in faults)
                    {
                        AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DD);
                        // DBRidic is null when no driver record is linked, and NODRIVER is used
                        // then. The cell reads start driver, then SEPARATION, then end driver.
                        if (fault.RidicVzniku.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(fault.RidicVzniku.DBRidic.STR_RIDIC);
                        }
                        sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.SEPARATION);
                        if (fault.RidicKonce.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(fault.RidicKonce.DBRidic.STR_RIDIC);
                        }
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DD, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, sb.ToString());
                        // Clearing here is required before the co-driver cell reuses the same
                        // buffer.
                        sb.Clear();

                        // The co-driver cell follows the same pattern: start co-driver, separator,
                        // end co-driver, with NODRIVER for any side without a linked record.
                        if (fault.SpolujezdecVzniku.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(fault.SpolujezdecVzniku.DBRidic.STR_RIDIC);
                        }
                        sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.SEPARATION);
                        if (fault.SpolujezdecKonce.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(fault.SpolujezdecKonce.DBRidic.STR_RIDIC);
                        }
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DD_SPOL, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, sb.ToString());
                        // Cleared so the next fault's driver cell starts empty.
                        sb.Clear();

                        // Both times are converted with rXXX.DateFinal using the current UTC flag,
                        // then joined with SPACE.
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.TD, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, rXXX.DateFinal(fault.CasVzniku, utc).ToString() +
                            lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.SPACE + rXXX.DateFinal(fault.CasKonce, utc).ToString());
                        // The duration uses the raw start and end values. For example, 08:15:00 to
                        // 09:47:30 gives a span of 1 h 32 min 30 s before formatting.
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.LENGTH, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, Fmt.DateTimeToHMSString(fault.CasKonce - fault.CasVzniku));
                        // Class text and detail text are placed on two lines, joined by ENDL.
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.CLASS, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, fault.Typ.ToClassString() + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.ENDL + fault.Typ.ToDetailString());
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DEFAULT, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, fault.Pricina.ToString());
                    }
                }
            }
            #endregion zpracovani Faults
            #region zpracovani Events
            // The events section repeats the fault logic with its own list and its own keys:
            // BLANK_E for the stored parameter and BLANK_EI for the toggle item.
            AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_E);

            foreach (bbDigitachEvent udalost in dataVozidlo.Udalosti.Items)
            {
                // Same overlap rule as for faults: the event must end strictly after the start and
                // begin at or before the end, both converted with DateFinal.
                if (rXXX.DateFinal(udalost.CasKonce, utc) > rXXX.DateFinal(CAS_OD, utc) && rXXX.DateFinal(udalost.CasVzniku, utc) <= rXXX.DateFinal(CAS_DO, utc))
                {
                    events.Add(udalost);
                }
            }

            // The event count is written even when no event details are listed.
            SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NUMBERS, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, events.Count.ToString());
            if (events.Count == 0)
            {
                // With no events in range, the event toggle is hidden and the section shows only
                // the count.
                SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_EI, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VISIBLE, false);
            }
            else
            {
                // Event details appear only when the BLANK_E parameter is CHECKED; clicking
                // BLANK_EI toggles it.
                if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_E) == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.CHECKED)
                {
                    SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_EI, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.INVISIBLE);
                    //sort
                    events.Sort((bbDigitachEvent c, bbDigitachEvent d) => c.CasKonce.CompareTo(d.CasKonce));
                    // Events reuse the ED header and DD row blocks, so fault and event rows share
                    // one layout.
                    AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.ED);

                    foreach (bbDigitachEvent udalost in events)
                    {
                        AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DD);
                        if (udalost.RidicVzniku.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(udalost.RidicVzniku.DBRidic.STR_RIDIC);
                        }
                        sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.SEPARATION);
                        if (udalost.RidicKonce.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(udalost.RidicKonce.DBRidic.STR_RIDIC);
                        }
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DD, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, sb.ToString());
                        // Cleared so the co-driver text does not begin with the driver text.
                        sb.Clear();

                        if (udalost.SpolujezdecVzniku.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(udalost.SpolujezdecVzniku.DBRidic.STR_RIDIC);
                        }
                        sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.SEPARATION);
                        if (udalost.SpolujezdecKonce.DBRidic == null)
                        {
                            sb.Append(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER);
                        }
                        else
                        {
                            sb.Append(udalost.SpolujezdecKonce.DBRidic.STR_RIDIC);
                        }
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DD_SPOL, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, sb.ToString());
                        // Cleared again so the next event's driver cell starts empty.
                        sb.Clear();

                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.TD, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, rXXX.DateFinal(udalost.CasVzniku, utc).ToString() +
                            lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.SPACE + rXXX.DateFinal(udalost.CasKonce, utc).ToString());
                        // As with faults, the duration uses the raw end minus start.
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.LENGTH, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, Fmt.DateTimeToHMSString(udalost.CasKonce - udalost.CasVzniku));
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.CLASS, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, udalost.Typ.ToClassString() + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.ENDL + udalost.Typ.ToDetailString());
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DEFAULT, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, udalost.Pricina.ToString());
                    }
                }
            }
            #endregion zpracovani Events
            #region zpracovani Overspeeds
            // The overrun section has a single driver per record and uses its own ES header and DS
            // row blocks. Its stored parameter is BLANK_O and its toggle is BLANK_OI.
            AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_O);

            foreach (bbDigitachOverspeed over in dataVozidlo.PrekroceniRychlosti.Items)
            {
                // Same overlap rule as the other two sections, on DateFinal-converted times.
                if (rXXX.DateFinal(over.CasKonce, utc) > rXXX.DateFinal(CAS_OD, utc) && rXXX.DateFinal(over.CasVzniku, utc) <= rXXX.DateFinal(CAS_DO, utc))
                {
                    overspeeds.Add(over);
                }
            }

            SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NUMBERS, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, overspeeds.Count.ToString());
            // With no overruns in range, the BLANK_OI toggle is hidden.
            if (overspeeds.Count == 0)
            {
                SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_OI, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VISIBLE, false);
            }
            else
            {
                // Overrun details appear only when the BLANK_O parameter is CHECKED.
                if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_O) == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.CHECKED)
                {
                    SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_OI, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.INVISIBLE);
                    //sort
                    overspeeds.Sort((bbDigitachOverspeed c, bbDigitachOverspeed d) => c.CasKonce.CompareTo(d.CasKonce));
                    // The list was sorted by end time just above, before this header is added.
                    AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.ES);

                    foreach (bbDigitachOverspeed over in overspeeds)
                    {
                        AddBlock(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DS);
                        // Only one driver is shown, with NODRIVER when no driver record is linked.
                        // The buffer is not used here.
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.DD, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, over.Ridic.DBRidic == null ? lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.NODRIVER : over.Ridic.DBRidic.STR_RIDIC);

                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.TD, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, rXXX.DateFinal(over.CasVzniku, utc).ToString() +
                            lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.SPACE + rXXX.DateFinal(over.CasKonce, utc).ToString());
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.LENGTH, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, Fmt.DateTimeToHMSString(over.CasKonce - over.CasVzniku));
                        // StejnychZaznamu is printed as a plain number.
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.COUNT, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, over.StejnychZaznamu.ToString());
                        // Maximum and average speed are each printed as the number, then STRAP,
                        // then the km/h unit text.
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.MAX, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, over.MaximalniRychlost.ToString() + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.STRAP + REPLNG.kmh);
                        SetValue(lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.AVG, lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.VALUE, over.PrumernaRychlost.ToString() + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.STRAP + REPLNG.kmh);
                    }
                }
            }
            #endregion zpracovani Overspeeds
        }

        public override Image GetImage(string name)
        {
            if (name == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.LOGO) { return welmerio.reports.Properties.Resources.Logo64; }
            return null;
        }

        /// <summary>
        /// Each section's toggle item switches its section's parameter key, not its own name:
        /// BLANK_I switches ReportID+BLANK, BLANK_EI switches ReportID+BLANK_E, and BLANK_OI
        /// switches ReportID+BLANK_O. Every click ends in a full rebuild.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.FORM) { ReportHelper.EditTextParam(app, item.Name); }
            if (item.Name == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.TIME) { r9XX.XComboUTC(app, ReportID); }
            if (item.Name == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_I) { rXXX.XCheck(app, ReportID + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK); }
            if (item.Name == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_EI) { rXXX.XCheck(app, ReportID + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_E); }
            if (item.Name == lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_OI) { rXXX.XCheck(app, ReportID + lornerex.Welmerio.Reports.r352CarFaultEvent.LNG.BLANK_O); }

            UpdateReport();
        }
    }
}
