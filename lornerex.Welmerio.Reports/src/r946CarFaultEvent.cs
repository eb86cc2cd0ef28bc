/*
 * Builds a report for one vehicle check that lists the fault, event and overspeed records from the
 * vehicle data that fall inside the check's time interval. MakeReport must run first: it stores
 * the report parameters in fields, loads the user and trailer records, runs the one-time text
 * setup, reloads the template and calls UpdateReport. UpdateReport clears the page and rebuilds
 * it. For each record kind it filters by the interval, writes a count and, when that kind's
 * checkbox parameter equals TRUE, sorts the records and adds one block per record.
 * ActiveItemClicked changes parameters or user text and then always calls UpdateReport again, so
 * every click redraws the whole report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{

    public  partial class r946CarFaultEvent
        :
        milaBexReport
    {

        /// <summary>
        /// Set by MakeReport from the report parameters and read by every later method, so
        /// UpdateReport and ActiveItemClicked depend on MakeReport having run first.
        /// </summary>
        bbDBAppInfo __appinfo;
        bbKONTROLA __kontrola;
        bbKONTROLAVOZIDLA __kontrolaVozidla;
        bbKONTROLAUZIVATEL __kontrolaUzivatel;
        bbKONTROLAVOZIDLA __kontrolaPrives;
        /// <summary>
        /// Filled by reference in r9XX.LoadTrailer together with __kontrolaPrives.
        /// </summary>
        long __KontrolaPrivesID;  // ID kontroly k prive , pokud je nahore, na zaklade nastaveni
        /// <summary>
        /// Changed by reference in r9XX.FirstInitText and the XTextDB and ItemDeleteDB calls. When
        /// it is true, UpdateReport passes it to r9XX.UpdateUser before drawing.
        /// </summary>
        bool __userInfoChanged = false;
        /// <summary>
        /// Recomputed at the start of each UpdateReport from the UTC parameter and passed to every
        /// DateFinal call and to the interval header.
        /// </summary>
        bool __printUTC = false;



        bbDataIVVozidlo __carData = new bbDataIVVozidlo();
        /// <summary>
        /// Shared builder for the two fault driver lines. It is cleared after each SetValue so text
        /// from one line or fault never carries into the next.
        /// </summary>
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        /// <summary>
        /// Working lists, cleared at the start of each UpdateReport and refilled with the records
        /// that overlap the check interval.
        /// </summary>
        private List<bbDigitachFault> __faultList = new List<bbDigitachFault>();
        private List<bbDigitachEvent> __eventList = new List<bbDigitachEvent>();
        private List<bbDigitachOverspeed> __overspeedList = new List<bbDigitachOverspeed>();


        public r946CarFaultEvent()
        {
        }

        /// <summary>
        /// The template is loaded here as well as in MakeReport, so an instance built this way has
        /// a template before MakeReport runs. The parameterless constructor leaves it unset.
        /// </summary>
        public r946CarFaultEvent(bbLng lng)
        { 
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Loading again discards any blocks added by an earlier run, and Localize is then
            // applied to the fresh template.
            Template = bbReportItemDocument.LoadFromResource(global::REPLNG.r946);
            Template.Localize(GetType());
        }

        public override string ReportID
        {
            get { return "r946"; }
        }

        public override string ReportName
        {
            get { return (string)REPLNG.r946; }
        }

        public override string ReportDescription
        {
            get { return "r946-datakarty podrobny vypis chyb a udalosti"; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpVUData(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { "VU" }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return global::REPLNG.Images.documents; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // These are the four parameters MakeReport reads: Info, Kontrola, KontrolaVozidla
                // and DataCar.
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                };
            }
        }


        public override void MakeReport(milaBexReportParams reportparams)
        {
            __appinfo = reportparams.Info;
            __kontrola = reportparams.Kontrola;
            __kontrolaVozidla = reportparams.KontrolaVozidla;
            __carData = reportparams.DataCar;

            // The commander is disposed as soon as the user and trailer are loaded. Nothing later
            // in the report uses the database through it.
            using (bbDBCommander conn = __appinfo.Database.CreateCommander())
            {
                 __kontrolaUzivatel = r9XX.LoadUser(conn, __kontrola);
                __kontrolaPrives = r9XX.LoadTrailer(conn, __kontrolaVozidla, ref __KontrolaPrivesID);
            }

            // The DateTime parameter under this report's ID marks that the first-time text setup
            // has already run for this vehicle check. Setting it to TRUE afterwards makes the
            // setup run only on the first MakeReport for that check.
            if (__kontrolaVozidla.Params.GetString(ReportID + milaBexReportParams.ReportStringParam.DateTime) == string.Empty)
            {
                r9XX.FirstInitText(__appinfo, __kontrola, __kontrolaUzivatel, new string[]{
                    milaBexReport.TXT_OVLADANI}, ref __userInfoChanged);

                __kontrolaVozidla.Params.SetString(ReportID + milaBexReportParams.ReportStringParam.DateTime, TRUE);
            }

            // Reloaded after the setup so UpdateReport starts from an unmodified template.
            LoadTemplate();

            UpdateReport();

        }

        public void UpdateReport()
        {

            // Clearing first lets UpdateReport be called repeatedly, as ActiveItemClicked does,
            // without duplicating blocks.
            Pages.ClearDocument();

            __faultList.Clear();
            __eventList.Clear();
            __overspeedList.Clear();

            if (__userInfoChanged)
            {
                r9XX.UpdateUser(__appinfo, ref __kontrolaUzivatel, ref __userInfoChanged);
            }

            AddBlock("REPORT");
            SetValue("FRM_CJ", "value", __kontrola.CJ);
            r9XX.UserSet(this, __kontrolaUzivatel);
            r9XX.SetValue(this, __kontrolaUzivatel, TXT_AUTOR);

            SetValue("CompanyName", "value", __kontrola.FRM_NAZEV);


            // This must be decided before SetReportInterval and the filtering below, because all
            // of them use __printUTC.
            if (__kontrolaVozidla.Params.GetString(ReportID + milaBexReportParams.ReportStringParam.UTC) == TRUE)
            {
                __printUTC = true;
                SetValue("TimeType", "value", REPLNG.strUTCtime);

            } else
            {
                __printUTC = false;
                SetValue("TimeType", "value", REPLNG.strLOCALtime);
            }


            SetValue("RidSPZ", "value", __kontrolaVozidla.SPZ);

            SetValue("RidSTAT", "value", bbSTAT.STR_STAT(__kontrolaVozidla.STATEVID));
            Fmt.SetReportInterval(this, __kontrolaVozidla.CAS_OD, __kontrolaVozidla.CAS_DO, __printUTC);


            rXXX.FootService(this, __appinfo);

            AddBlock("FAULT");
            // A record is kept when its end is after the interval start and its start is not after
            // the interval end, with all four times first passed through DateFinal. Example: for
            // an interval from 08:00 to 12:00, a fault from 07:00 to 09:00 is kept. One from 06:00
            // to 08:00 is dropped because its end is not after 08:00. One starting exactly at
            // 12:00 is kept.
            foreach (bbDigitachFault fault in __carData.Poruchy.Items)
            {
                if (((rXXX.DateFinal(fault.CasKonce, __printUTC)) > (rXXX.DateFinal(__kontrolaVozidla.CAS_OD, __printUTC)))
                &&
                ((rXXX.DateFinal(fault.CasVzniku, __printUTC)) <= (rXXX.DateFinal(__kontrolaVozidla.CAS_DO, __printUTC))))
                {
                    __faultList.Add(fault);
                }
            }

            // Pocet Nalezenych chyb

            SetValue("NUMFAULT", "value", REPLNG.found + __faultList.Count + REPLNG.faults);

            // With no matching faults the table header is hidden. With matches but the checkbox
            // off, only the count line and the template's own header remain.
            if (__faultList.Count == 0)
            {
                SetValue("FAULT_T", "visible", false);
            }
            else if (__kontrolaVozidla.Params.GetString(ReportID + milaBexReportParams.ReportStringParam.FaultList2) == TRUE)
            {
                SetValue("FAULT_T", "text", REPLNG.head_r946fault);

                // Sorts ascending by the raw CasKonce values, not the DateFinal-converted ones.
                __faultList.Sort((c, d) => c.CasKonce.CompareTo(d.CasKonce));

                AddBlock("BEGLINE");

                foreach (bbDigitachFault fault in __faultList)
                {
                    

                    AddBlock("LINEFAULT1");
                    // The first fault line shows the driver at the fault's start and at its end,
                    // joined by an arrow, with the unknown text for a missing DBRidic. The second
                    // line does the same for the co-driver.
                    if (fault.RidicVzniku.DBRidic == null)
                    {
                        sb.Append(REPLNG.unknow);
                    }
                    else
                    {
                        sb.Append(fault.RidicVzniku.DBRidic.STR_RIDIC);
                    }
                    sb.Append(" --> ");
                    if (fault.RidicKonce.DBRidic == null)
                    {
                        sb.Append(REPLNG.unknow);
                    }
                    else
                    {
                        sb.Append(fault.RidicKonce.DBRidic.STR_RIDIC);
                    }
                    SetValue("LINEFAULT1", "text", sb.ToString());
                    sb.Clear();
                    if (fault.SpolujezdecVzniku.DBRidic == null)
                    {
                        sb.Append(REPLNG.unknow);
                    }
                    else
                    {
                        sb.Append(fault.SpolujezdecVzniku.DBRidic.STR_RIDIC);
                    }
                    sb.Append(" --> ");
                    if (fault.SpolujezdecKonce.DBRidic == null)
                    {
                        sb.Append(REPLNG.unknow);
                    }
                    else
                    {
                        sb.Append(fault.SpolujezdecKonce.DBRidic.STR_RIDIC);
                    }
                    SetValue("LINEFAULT2", "text", sb.ToString());
                    sb.Clear();

                    SetValue("FAULT_TIME", "text",
                       "" +
                       rXXX.DateFinal(fault.CasVzniku, __printUTC) +
                       " ... " +
                       rXXX.DateFinal(fault.CasKonce, __printUTC));
                    // The duration is the raw end minus the raw start. For example, 10:00 to 11:30
                    // passes a difference of 90 minutes to Fmt.DateTimeToHMSString.
                    SetValue("DI_TOT", "text", Fmt.DateTimeToHMSString(fault.CasKonce - fault.CasVzniku));
                    SetValue("FAULT_TYPE", "text", fault.Typ.ToClassString() + " > " + fault.Typ.ToDetailString());
                    SetValue("FAULT_REASON", "text", fault.Pricina.ToString());


                }
            }

           
            AddBlock("EVENT");  //Zacatek bloku udalosti
            // Uses the same overlap rule as the faults.
            foreach (bbDigitachEvent evt in __carData.Udalosti.Items)
            {
                if (((rXXX.DateFinal(evt.CasKonce, __printUTC)) > (rXXX.DateFinal(__kontrolaVozidla.CAS_OD, __printUTC)))
                && ((rXXX.DateFinal(evt.CasVzniku, __printUTC)) <= (rXXX.DateFinal(__kontrolaVozidla.CAS_DO, __printUTC))))
                {
                    __eventList.Add(evt);
                }
            }

            // Pocet nalezenych udalosti

            SetValue("NUMEVENT", "value", REPLNG.found + __eventList.Count + REPLNG.events);

            // Same visibility rule as the fault section, driven by the EventList2 parameter.
            if (__eventList.Count == 0)
            {
                SetValue("EVENT_T", "visible", false);
            }
            else if (__kontrolaVozidla.Params.GetString(ReportID + milaBexReportParams.ReportStringParam.EventList2) == TRUE)
            {
                SetValue("EVENT_T", "text", REPLNG.available);

                __eventList.Sort((c, d) => c.CasKonce.CompareTo(d.CasKonce));

                AddBlock("BEGLINE");

                foreach (bbDigitachEvent evt in __eventList)
                {

                    AddBlock("LINEEVENT1");
                    // Shows "-" unless at least one of the start and end drivers exists and has
                    // non-empty ToString text. Otherwise a missing side shows the unknown text.
                    if ((evt.RidicVzniku.DBRidic != null && evt.RidicVzniku.DBRidic.ToString() != string.Empty) || (evt.RidicKonce.DBRidic != null && evt.RidicKonce.DBRidic.ToString() != string.Empty))
                    {
                        SetValue("LINEEVENT1", "text", (evt.RidicVzniku.DBRidic == null ? (string)REPLNG.unknow : evt.RidicVzniku.DBRidic.ToString()) + " --> " + (evt.RidicKonce.DBRidic == null ? (string)REPLNG.unknow : evt.RidicKonce.DBRidic.ToString()));
                    }
                    else
                    {
                        SetValue("LINEEVENT1", "text", "-");
                    }
                    SetValue("DI_TE", "text",
                        "" +
                        rXXX.DateFinal(evt.CasVzniku, __printUTC) +
                        " ... " +
                        rXXX.DateFinal(evt.CasKonce, __printUTC));
                    SetValue("DI_TOT", "text", Fmt.DateTimeToHMSString(evt.CasKonce - evt.CasVzniku));
                    SetValue("DI_THE", "text", evt.Typ.ToClassString() + " > " + evt.Typ.ToDetailString());
                    // Same rule for the co-driver, but it tests and prints STR_RIDIC instead of
                    // ToString.
                    if ((evt.SpolujezdecVzniku.DBRidic != null && evt.SpolujezdecVzniku.DBRidic.STR_RIDIC != string.Empty) || (evt.SpolujezdecKonce.DBRidic != null && evt.SpolujezdecKonce.DBRidic.STR_RIDIC != string.Empty))
                    {
                       SetValue("LINEEVENT2", "text", (evt.SpolujezdecVzniku.DBRidic == null ? (string)REPLNG.unknow : evt.SpolujezdecVzniku.DBRidic.STR_RIDIC) + " --> " + (evt.SpolujezdecKonce.DBRidic == null ? (string)REPLNG.unknow : evt.SpolujezdecKonce.DBRidic.STR_RIDIC));
                    }
                    else
                    {
                       SetValue("LINEEVENT2", "text", "-");
                    }
                    SetValue("DI_REASON", "text", evt.Pricina.ToString());

                }
            }




            AddBlock("OVERSPEED");

            // Uses the same overlap rule as the faults.
            foreach (bbDigitachOverspeed overspeedi in __carData.PrekroceniRychlosti.Items)
            {
                if (((rXXX.DateFinal(overspeedi.CasKonce, __printUTC)) > (rXXX.DateFinal(__kontrolaVozidla.CAS_OD, __printUTC)))
                && ((rXXX.DateFinal(overspeedi.CasVzniku, __printUTC)) <= (rXXX.DateFinal(__kontrolaVozidla.CAS_DO, __printUTC))))
                {
                    __overspeedList.Add(overspeedi);
                }
            }

            // Pocet Nalezenych prekroceni rychlosti
            SetValue("NUMOSPEED", "value", REPLNG.found + __overspeedList.Count + REPLNG.overspeeds);

            if (__overspeedList.Count == 0)
            {
                SetValue("OVERSPEED_T", "visible", false);
                // Ends UpdateReport here. The overspeed section is the last one built, so no later
                // block is skipped.
                return; //pouze v pripade ze nejsou dostupny zadne udaje
            }

            if (__kontrolaVozidla.Params.GetString(ReportID + milaBexReportParams.ReportStringParam.OverSpeedList2) == TRUE)
            {
                SetValue("OVERSPEED_T", "text", REPLNG.head_r946rychlost);

                __overspeedList.Sort((c, d) => c.CasKonce.CompareTo(d.CasKonce));

                AddBlock("BEGLINE");

                foreach (bbDigitachOverspeed overspeedi in __overspeedList)
                {

                    AddBlock("LINEOVERSPEED1");
                    // Only one driver is shown per overspeed record, and it falls back to the
                    // unknown text when DBRidic is null.
                    SetValue("LINEOVERSPEED1", "text", overspeedi.Ridic.DBRidic == null ? (string)REPLNG.unknow : overspeedi.Ridic.DBRidic.ToString());
                    SetValue("DI_TE", "text",
                       "" +
                       rXXX.DateFinal(overspeedi.CasVzniku, __printUTC) +
                       " ... " +
                       rXXX.DateFinal(overspeedi.CasKonce, __printUTC));
                    SetValue("DI_TOT", "text", Fmt.DateTimeToHMSString(overspeedi.CasKonce - overspeedi.CasVzniku));
                    SetValue("DI_SIMLOG", "text", overspeedi.StejnychZaznamu.ToString());
                    SetValue("DI_MAX", "text", "" + overspeedi.MaximalniRychlost + REPLNG.kmh);
                    SetValue("DI_AVG", "text", "" + overspeedi.PrumernaRychlost + REPLNG.kmh);

                }
            }
        }

        public override System.Drawing.Image GetImage(string name)
        {

            // Only the name "logo" maps to an image. Any other name returns null.
            switch (name)
            {
                case "logo": return global::REPLNG.Images.bblogo;
            }
            return null;
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The checks are independent ifs, so each compares the clicked item's name in turn.
            // The author-central item only raises a report event and changes no field here.
            if (item.Name == "value_AUTHOR_CENTRAL")
            {
                DoReportEvent("AuthorCentral", null);
            }

            if (item.Name == TXT_AUTOR)
            {
                // The author and note items pass __userInfoChanged by reference, so edits made
                // here are written back by UpdateReport through r9XX.UpdateUser.
                rXXX.XTextDB(__appinfo, __kontrolaUzivatel, TXT_AUTOR, ref __userInfoChanged);
            }

            if (item.Name == TXT_POZNAMKA)
            {
                rXXX.XTextDB(__appinfo, __kontrolaUzivatel, TXT_OVLADANI, ref __userInfoChanged);
            }

            if (item.Name == TXT_POZN_ZE_PROF)
            {
                r9XX.ItemDeleteDB(__appinfo, __kontrolaUzivatel, TXT_OVLADANI, ref __userInfoChanged);
            }

            if (item.Name == TIME_XCOMBO)
            {
                // Changes the UTC parameter for this report. The UpdateReport call below then
                // recomputes __printUTC and the filtering from it.
                r9XX.XComboUTC(__kontrolaVozidla, ReportID);
            }

            // Nastaveni ruznych reportu, potvrzeni boxiku

          
            if (item.Name == FAULTLIST_XCHECK)
            {
                // The three checkboxes toggle the FaultList2, EventList2 and OverSpeedList2
                // parameters, which decide whether each section prints its per-record lines.
                rXXX.XCheck(__kontrolaVozidla, ReportID + milaBexReportParams.ReportStringParam.FaultList2);
            }

            if (item.Name == EVENTLIST_XCHECK)
            {
                rXXX.XCheck(__kontrolaVozidla, ReportID + milaBexReportParams.ReportStringParam.EventList2);
            }

            if (item.Name == OVERSPEEDLIST_XCHECK)
            {
                rXXX.XCheck(__kontrolaVozidla, ReportID + milaBexReportParams.ReportStringParam.OverSpeedList2);
            }
            // Runs after every click, whether or not any name matched, so the page always reflects
            // the current parameters.
            UpdateReport();
        }
    }
}
