/*
 * Builds a report that checks, for each AETR day of the selected driver, whether a recorded place
 * entry lies near the day's start and near its DOD start, and how far off the nearest one is.
 * MakeReport stores the report parameters, loads user data and runs a one-time text setup, then
 * calls UpdateReport, which rebuilds the whole document each time. UpdateReport gathers AETR days
 * from norm intervals, collects place records from driver-card downloads (G1 and G2 sections),
 * merges shift entries from vehicle downloads, and fills in missing registrations from AETR
 * vehicle periods. The four list fields hold this state between steps and are cleared at the start
 * of each rebuild. ActiveItemClicked edits settings through r9XX and rXXX and then calls
 * UpdateReport again, unless a help item was shown.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Libs.Report;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Linq;

namespace lornerex.Welmerio.Reports
{
    public class r1053WPState : milaBexReport
    {
        /// <summary>
        /// Report inputs copied from the parameters in MakeReport; UpdateReport and
        /// ActiveItemClicked read them, so MakeReport must run first.
        /// </summary>
        bbDBAppInfo m_Info;
        bbKONTROLA m_Kontrola;
        bbKONTROLARIDICI m_KontrolaRidic;
        private bbKONTROLAUZIVATEL m_UserData;
        private bool m_GenerateReport;
        /// <summary>
        /// Set by the help handlers through ref; when true, the next click skips the rebuild once
        /// and the flag is reset.
        /// </summary>
        private bool m_bXHelp;
        /// <summary>
        /// Chosen in UpdateReport from a per-report parameter and passed to rXXX.DateFinal and
        /// Fmt.SetReportInterval so that every shown time uses the same clock.
        /// </summary>
        private bool m_TimeUTC;
        private bbDataIVRidic DataDriver;
        public r1053WPState()
        {
        }
        public r1053WPState(lornerex.App.bbLng lng)
        {
            this.Init();
        }
        /// <summary>
        /// Loads the report template from resources and localizes it; MakeReport calls this again,
        /// so each run starts from a fresh template.
        /// </summary>
        private void Init()
        {
            this.Template = bbReportItemDocument.LoadFromResource(ARR64.WPState());
            this.Template.Localize(base.GetType(), null);
        }
        public override string ReportID
        {
            get { return VRT.h(); }
        }
        public override string ReportName
        {
            get { return (string)REPLNG.r051WPState; }
        }
        public override string ReportDescription
        {
            get { return string.Empty; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpOther(); }
        }
        public override string[] WorkGroups
        {
            get
            {
                List<string> WorkGroups = new List<string>();
                WorkGroups.Add(VRT.h2());
                return WorkGroups.ToArray();
            }
        }
        public override Image ReportIcon
        {
            get { return IMG.R1050(); }
        }
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic }; }
        }
        /// <summary>
        /// Needs the parameters listed in RequiredParams. The user data is loaded inside a using
        /// block so the commander is released before the report is built.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_Info = reportparams.Info;
            m_Kontrola = reportparams.Kontrola;
            m_KontrolaRidic = reportparams.KontrolaRidici;
            DataDriver = reportparams.DataDriver;
            this.Init();
            using (bbDBCommander cmd = m_Info.Database.CreateCommander())
            {
                m_UserData = r9XX.LoadUser(cmd, m_Kontrola);
            }
            // An empty value under ReportID plus VRT.p8() marks the first run for this driver
            // check; the text setup then runs and the marker is written, so later runs skip it.
            if (m_KontrolaRidic.Params.GetString(this.ReportID + VRT.p8()) == string.Empty)
            {
                r9XX.FirstInitText(m_Info, m_Kontrola, m_UserData, new string[] { VRT.p9(), VRT.p2(), VRT.p3(), VRT.p4(), this.ReportID + VRT.p5() }, ref m_GenerateReport);
                m_KontrolaRidic.Params.SetString(this.ReportID + VRT.p8(), VRT.k());
            }
            this.UpdateReport();
        }
        public void UpdateReport()
        {
            // Clears the document and all collected lists, because UpdateReport runs again after
            // each click and would otherwise add to the results of the previous run.
            this.Pages.ClearDocument();
            Places.Clear();
            aetrNorms.Clear();
            G1_Places.Clear();
            G2_Places.Clear();
            // m_GenerateReport is set through ref by the setup and click handlers; when it is set,
            // the user data is refreshed before any values are written.
            if (m_GenerateReport == true)
            {
                r9XX.UpdateUser(m_Info, ref m_UserData, ref m_GenerateReport);
            }
            this.AddBlock(VRT.k2());
            this.SetValue(VRT.kk(), VRT.k1(), m_Kontrola.CJ);
            r9XX.SetValue(this, m_UserData, VRT.p2());
            r9XX.UserSet(this, m_UserData);
            this.SetValue(VRT.ka(), VRT.k1(), m_Kontrola.FRM_NAZEV);
            if (m_KontrolaRidic != null)
            {
                this.SetValue(VRT.kb(), VRT.k1(), m_KontrolaRidic.STR_RIDIC);
                this.SetValue(VRT.ke(), VRT.k1(), m_KontrolaRidic.CISLOKARTY);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { VRT.kb(), VRT.ke() });
            }
            rXXX.SetValue(this, m_UserData, this.ReportID + VRT.p5());
            // The parameter stored under ReportID plus VRT.p6() selects UTC when it equals
            // VRT.k(); any other value, including an empty one, gives local time.
            if (m_KontrolaRidic.Params.GetString(this.ReportID + VRT.p6()) == VRT.k())
            {
                m_TimeUTC = true;
                this.SetValue(VRT.pc(), VRT.k1(), (string)REPLNG.strUTCtime);
            }
            else
            {
                m_TimeUTC = false;
                this.SetValue(VRT.pc(), VRT.k1(), (string)REPLNG.strLOCALtime);
            }
            Fmt.SetReportInterval(this, m_KontrolaRidic.CAS_OD, m_KontrolaRidic.CAS_DO, m_TimeUTC);
            this.AddBlock(VRT.ka1());
            this.SetValue(VRT.k8(), VRT.k1(), PIC.Rc1());
            rXXX.FootService(this, m_Info);
            this.AddBlock(VRT.ko());
            DateTime DateFrom = m_KontrolaRidic.CAS_OD;
            DateTime DateTo = m_KontrolaRidic.CAS_DO;
            // The final bounds come from rXXX and the driver data; they, and not the raw control
            // interval, limit which AETR days are taken.
            DateTime FinalDateFrom = rXXX.GetTimeFrom(DateFrom, DateTo, DataDriver);
            DateTime FinalDateTo = rXXX.GetTimeTo(DateFrom, DateTo, DataDriver);
            // Two interval lists are read with different type keys; only the first drives the day
            // loop below.
            List<NormInterval> NormInterval = rXXX.GetNormInterval(FinalDateFrom, FinalDateTo, DataDriver, VRT.k6());
            List<NormInterval> ParametrsAetroDod = rXXX.GetNormInterval(FinalDateFrom, FinalDateTo, DataDriver, VRT.k7());
            foreach (NormInterval NormInt in NormInterval)
            {
                // Intervals without a result are skipped and add no days.
                AetrResult Result = rXXX.GetActResult(NormInt.NormKod, VRT.k6(), DataDriver);
                if (Result == null)
                    continue;
                foreach (AetrDay Day in Result.Days)
                {
                    // Half-open range: a day starting exactly at FinalDateTo is left out, while
                    // one starting at FinalDateFrom is kept.
                    if (Day.AetrStart >= FinalDateFrom && Day.AetrStart < FinalDateTo)
                    {
                        // rXXX.ExistsAetrDay supplies the match predicate, so a day returned by
                        // several overlapping intervals is added once.
                        if (aetrNorms.Exists(rXXX.ExistsAetrDay(Day)) == false)
                        {
                            aetrNorms.Add(Day);
                        }
                    }
                }
            }
            // With no AETR days there is nothing to compare, so the empty-result block is added
            // and no place data is gathered.
            if (aetrNorms.Count == 0)
            {
                this.AddBlock(VRT.kv());
                return;
            }
            // Sorted by start time so that the day blocks come out in time order.
            aetrNorms.Sort((c, d) => c.AetrStart.CompareTo(d.AetrStart));
            // Only driver-card downloads are used here; other card types are passed over by the
            // type check below.
            foreach (bbDataIVImport kv in DataDriver.VycteniKaret.Items)
            {
                bbDigitachImportII digitach = kv.GetImport();
                DateTime dim = digitach.DataRange.CAS_OD;
                if (digitach.Zdroj.DataKarty is dtCardII_DriverCard)
                {
                    dtCardII_DriverCard Card = digitach.Zdroj.DataKarty as dtCardII_DriverCard;
                    if (Card.G1 != null)
                    {
                        foreach (ValbevoPlaceRecord place in Card.G1.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                        {
                            // Place records are kept when their entry time falls in the control
                            // interval, both ends included; Contains keeps a record that several
                            // downloads share from being added twice.
                            if (place.EntryTime.Value >= m_KontrolaRidic.CAS_OD && place.EntryTime.Value <= m_KontrolaRidic.CAS_DO)
                            {
                                if (G1_Places.Contains(place) == false)
                                {
                                    G1_Places.Add(place);
                                }
                            }
                        }
                    }
                    if (Card.G2 != null)
                    {
                        foreach (ValbevoPlaceRecord_G2 place in Card.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                        {
                            if (place.EntryTime.Value >= m_KontrolaRidic.CAS_OD && place.EntryTime.Value <= m_KontrolaRidic.CAS_DO)
                            {
                                if (G2_Places.Contains(place) == false)
                                {
                                    G2_Places.Add(place);
                                }
                            }
                        }
                    }
                }
            }
            // Card places become StatePD entries with odometer 0 and VRT.pd() as the car value;
            // that car value is what the registration lookup further down looks for.
            if (G1_Places.Count > 0)
            {
                foreach (ValbevoPlaceRecord place in G1_Places)
                {
                    if (rXXX.Exists(place, Places) == false)
                    {
                        Places.Add(new StatePD(place.EntryTime.Value, place.EntryTypeDailyWorkPeriod.ToString(), place.DailyWorkPeriodCountry.ToStateCode(), rXXX.GetRegion(place.DailyWorkPeriodRegion.ToRegionCode()), VRT.pd(), 0, string.Empty,""));
                    }
                }
            }
            if (G2_Places.Count > 0)
            {
                foreach (ValbevoPlaceRecord_G2 place in G2_Places)
                {
                    if (rXXX.Exists(place, Places) == false)
                    {
                        Places.Add(new StatePD(place.EntryTime.Value, place.EntryTypeDailyWorkPeriod.ToString(), place.DailyWorkPeriodCountry.ToStateCode(), rXXX.GetRegion(place.DailyWorkPeriodRegion.ToRegionCode()), VRT.pd(), 0, string.Empty, ""));
                    }
                }
            }
            // Sorted with StatePD's own ordering before the vehicle shift entries are merged.
            Places.Sort();
            // Shift entries from vehicle downloads for this driver within the interval are merged
            // in. A place with the same time takes the entry's odometer and registration.
            // Otherwise rXXX.Exists decides whether the entry is added as a new place. When Places
            // is empty the entry is added directly.
            foreach (bbDigitachImportII kv in DataDriver.VycteniVozidel)
            {
                foreach (bbDigitachSmena smena in kv.Smeny.Items)
                {
                    if (smena.Ridic.DBRidic.STR_RIDIC == DataDriver.Ridic.STR_RIDIC)
                    {
                        if (smena.Cas >= m_KontrolaRidic.CAS_OD && smena.Cas <= m_KontrolaRidic.CAS_DO)
                        {
                            // When Places is empty, the entry is added here and the loop below
                            // then meets that same entry, matches its time and writes the same
                            // odometer and registration again.
                            if (Places.Count == 0)
                            {
                                Places.Add(new StatePD(smena.Cas, smena.Typ.ToString(), smena.Stat.ToStateCode(), smena.Region.ToRegionCode(), kv.Vozidlo.DBVozidlo.SPZ, smena.Tachometr, VRT.l8(), ""));
                            }
                            foreach (StatePD Place in Places)
                            {
                                if (smena.Cas == Place.Time)
                                {
                                    Place.Odo = smena.Tachometr;
                                    Place.Car = kv.Vozidlo.DBVozidlo.SPZ;
                                    break;
                                }
                                // The break right after Add is needed: changing Places while the
                                // foreach enumerates it would throw on the next step.
                                if (rXXX.Exists(smena, Places) == false)
                                {
                                    Places.Add(new StatePD(smena.Cas, smena.Typ.ToString(), smena.Stat.ToStateCode(), smena.Region.ToRegionCode(), kv.Vozidlo.DBVozidlo.SPZ, smena.Tachometr, VRT.l8(), ""));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Sorted again because entries from vehicle downloads were appended at the end.
            Places.Sort();
            foreach (StatePD place in Places)
            {
                // Places that still carry the VRT.pd() car value get the registration of the first
                // AETR vehicle period that contains their time.
                if (place.Car == VRT.pd())
                {
                    foreach (AetrVehicle aetr in DataDriver.Aetr.Vozidla)
                    {
                        // The end of the period is widened by 59 seconds, both ends included; for
                        // example, a period ending at 14:20:00 still takes a place at 14:20:45.
                        if (place.Time >= aetr.CAS_OD && place.Time <= aetr.CAS_DO.AddSeconds(59))
                        {
                            place.Car = aetr.RZ;
                            break;
                        }
                    }
                }
            }
            List<StatePD> TimeStatePaddle1 = new List<StatePD>();
            List<StatePD> TimeStatePaddleDOD2 = new List<StatePD>();
            // One block per AETR day; the two candidate lists are rebuilt for every day.
            foreach (AetrDay day in aetrNorms)
            {
                TimeStatePaddle1.Clear();
                TimeStatePaddleDOD2.Clear();
                this.AddBlock(VRT.kc());
                this.SetValue(VRT.kg(), VRT.k1(), rXXX.DateFinal(day.AetrStart, m_TimeUTC).ToString());
                this.SetValue(VRT.kn(), VRT.k1(), rXXX.DateFinal(day.AetrDODStart, m_TimeUTC).ToString());
                // Start candidates are looked up with type key VRT.k9() and DOD-start candidates
                // with VRT.ki(); each search window is three hours on either side.
                TimeStatePaddle1 = GetTimeNearStatePaddle(day.AetrStart, Places, VRT.k9());
                TimeStatePaddleDOD2 = GetTimeNearStatePaddle(day.AetrDODStart, Places, VRT.ki());
                // No candidate: the time cell shows the not-found text in red and the count cell
                // is emptied and switched off.
                if (TimeStatePaddle1.Count == 0)
                {
                    this.SetValue(VRT.ks(), VRT.k1(), (string)REPLNG.nenalezen);
                    this.SetValue(VRT.ks(), VRT.k3(), Color.Red);
                    this.SetValue(VRT.kt(), VRT.k1(), string.Empty);
                    this.SetValue(VRT.kt(), VRT.k4(), false);
                }
                else
                {
                    TimeSpan timeWP = new TimeSpan();
                    if (TimeStatePaddle1.Count == 1)
                    {
                        this.SetValue(VRT.ks(), VRT.k1(), rXXX.DateFinal(TimeStatePaddle1[0].Time, m_TimeUTC).ToString());
                        this.SetValue(VRT.ks(), VRT.k3(), Color.Black);
                        // Deviation is place time minus day start. A start at 08:00 and a place at
                        // 09:30 give +1:30, which is shown; a place at 07:30 gives -0:30, which
                        // stays hidden.
                        timeWP = TimeStatePaddle1[0].Time - day.AetrStart;
                        if (timeWP > new TimeSpan(1, 0, 0) || timeWP < new TimeSpan(-1, 0, 0))
                        {
                            // Custom TimeSpan formats print no sign, so the format prefix is
                            // chosen by whether the value is negative.
                            string dateFormat = (timeWP < TimeSpan.Zero ? VRT.hm() : VRT.hl()) + VRT.ki3();
                            this.SetValue(VRT.kr(), VRT.k1(), timeWP.ToString(dateFormat));
                        }
                        this.SetValue(VRT.kt(), VRT.k1(), string.Empty);
                        this.SetValue(VRT.kt(), VRT.k4(), false);
                    }
                    else if (TimeStatePaddle1.Count > 1)
                    {
                        // With several candidates the count cell shows VRT.io() followed by the
                        // number of extra entries; for example, 3 candidates show 2.
                        this.SetValue(VRT.kt(), VRT.k1(), VRT.io() + (TimeStatePaddle1.Count - 1).ToString());
                        this.SetValue(VRT.kt(), VRT.k4(), true);
                        StatePD nearest = TimeStatePaddle1[0];
                        foreach (StatePD state in TimeStatePaddle1)
                        {
                            // Nearest by absolute distance; the strict comparison keeps the
                            // earlier entry on a tie, since the list follows the sorted order of
                            // Places.
                            if ((state.Time - day.AetrStart).Duration() < (nearest.Time - day.AetrStart).Duration())
                            {
                                nearest = state;
                            }
                        }
                        this.SetValue(VRT.ks(), VRT.k1(), rXXX.DateFinal(nearest.Time, m_TimeUTC).ToString());
                        this.SetValue(VRT.ks(), VRT.k3(), Color.Black);
                        timeWP = (nearest.Time - day.AetrStart);
                        if (timeWP > new TimeSpan(1, 0, 0) || timeWP < new TimeSpan(-1, 0, 0))
                        {
                            string dateFormat = (timeWP < TimeSpan.Zero ? VRT.hm() : VRT.hl()) + VRT.ki3();
                            this.SetValue(VRT.kr(), VRT.k1(), timeWP.ToString(dateFormat));
                        }
                    }
                }
                if (TimeStatePaddleDOD2.Count == 0)
                {
                    this.SetValue(VRT.ku(), VRT.k1(), (string)REPLNG.nenalezen);
                    this.SetValue(VRT.ku(), VRT.k3(), Color.Red);
                    this.SetValue(VRT.kp(), VRT.k1(), string.Empty);
                    this.SetValue(VRT.kp(), VRT.k4(), false);
                }
                else
                {
                    TimeSpan timeDOD = new TimeSpan();
                    if (TimeStatePaddleDOD2.Count == 1)
                    {
                        this.SetValue(VRT.ku(), VRT.k1(), rXXX.DateFinal(TimeStatePaddleDOD2[0].Time, m_TimeUTC).ToString());
                        this.SetValue(VRT.ku(), VRT.k3(), Color.Black);
                        // The sign here is reversed from the start check: DOD start minus place
                        // time. A DOD start at 18:00 and a place at 16:30 give +1:30.
                        timeDOD = (day.AetrDODStart - TimeStatePaddleDOD2[0].Time);
                        if (timeDOD > new TimeSpan(1, 0, 0) || timeDOD < new TimeSpan(-1, 0, 0))
                        {
                            string dateFormat = (timeDOD < TimeSpan.Zero ? VRT.hm() : VRT.hl()) + VRT.ki3();
                            this.SetValue(VRT.kq(), VRT.k1(), timeDOD.ToString(dateFormat));
                        }
                        this.SetValue(VRT.kp(), VRT.k1(), string.Empty);
                        this.SetValue(VRT.kp(), VRT.k4(), false);
                    }
                    else if (TimeStatePaddleDOD2.Count > 1)
                    {
                        this.SetValue(VRT.kp(), VRT.k1(), VRT.io() + (TimeStatePaddleDOD2.Count - 1).ToString());
                        this.SetValue(VRT.kp(), VRT.k4(), true);
                        StatePD nearest = TimeStatePaddleDOD2[0];
                        foreach (StatePD state in TimeStatePaddleDOD2)
                        {
                            if ((state.Time - day.AetrDODStart).Duration() < (nearest.Time - day.AetrDODStart).Duration())
                            {
                                nearest = state;
                            }
                        }
                        this.SetValue(VRT.ku(), VRT.k1(), rXXX.DateFinal(nearest.Time, m_TimeUTC).ToString());
                        this.SetValue(VRT.ku(), VRT.k3(), Color.Black);
                        timeDOD = (day.AetrDODStart - nearest.Time);
                        if (timeDOD > new TimeSpan(1, 0, 0) || timeDOD < new TimeSpan(-1, 0, 0))
                        {
                            string dateFormat = (timeDOD < TimeSpan.Zero ? VRT.hm() : VRT.hl()) + VRT.ki3();
                            this.SetValue(VRT.kq(), VRT.k1(), timeDOD.ToString(dateFormat));
                        }
                        // Lists the other DOD candidates in local time, leaving out any with the
                        // same time as the nearest; the first entry has no prefix, and each later
                        // one is added with VRT.kf() in front and a line break after it.
                        StringBuilder log = new StringBuilder();
                        foreach (StatePD statePaddel in TimeStatePaddleDOD2)
                        {
                            if (statePaddel.Time == nearest.Time)
                            {
                                continue;
                            }
                            if (log.Length > 0)
                            {
                                log.AppendLine(VRT.kf() + statePaddel.Time.ToLocalTime().ToString());
                            }
                            else
                            {
                                log.Append(statePaddel.Time.ToLocalTime().ToString());
                            }
                        }
                        // The list of other times goes into the VRT.ky() property of the DOD time
                        // cell.
                        this.SetValue(VRT.ku(), VRT.ky(), log.ToString());
                    }
                }
            }
            // User values are set again after all day blocks have been added.
            r9XX.UserSet(this, m_UserData);
        }
        /// <summary>
        /// Only the image name VRT.k5() gives an image; any other name gives null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == VRT.k5())
            {
                return IMG.Rb2();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Working lists filled by UpdateReport and cleared at its start; Places holds the merged,
        /// sorted place entries used by GetTimeNearStatePaddle.
        /// </summary>
        List<StatePD> Places = new List<StatePD>();
        List<AetrDay> aetrNorms = new List<AetrDay>();
        List<ValbevoPlaceRecord> G1_Places = new List<ValbevoPlaceRecord>();
        List<ValbevoPlaceRecord_G2> G2_Places = new List<ValbevoPlaceRecord_G2>();
        /// <summary>
        /// Returns the places within 180 minutes either side of the time, both ends included (for
        /// example, 07:00 to 13:00 around 10:00), keeping only the two place types that belong to
        /// the given type key. A key matching neither branch gives an empty list.
        /// </summary>
        private List<StatePD> GetTimeNearStatePaddle(DateTime time, List<StatePD> Places, string Type)
        {
            List<StatePD> result = new List<StatePD>();
            foreach (StatePD Place in Places)
            {
                if (Place.Time >= time.AddMinutes(-180) && Place.Time <= time.AddMinutes(180))
                {
                    if (Type == VRT.k9())
                    {
                        if (Place.Type == VRT.k_() || Place.Type == VRT.k0())
                        {
                            result.Add(Place);
                        }
                    }
                    if (Type == VRT.ki())
                    {
                        if (Place.Type == VRT.la() || Place.Type == VRT.lc())
                        {
                            result.Add(Place);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Each item name calls its own r9XX or rXXX handler; several may run when names coincide.
        /// Those handlers change settings or user data and can set m_GenerateReport, which the
        /// following UpdateReport acts on.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == VRT.p2())
            {
                rXXX.XTextDB(m_Info, m_UserData, VRT.p2(), ref m_GenerateReport);
            }
            //RIDIC
            if (item.Name == VRT.pf())
            {
                rXXX.XTextDB(m_Info, m_UserData, VRT.p9(), ref m_GenerateReport);
            }
            if (item.Name == VRT.pe())
            {
                r9XX.ItemDeleteDB(m_Info, m_UserData, VRT.p9(), ref m_GenerateReport);
            }
            if (item.Name == VRT.pc())
            {
                r9XX.XComboUTC(m_KontrolaRidic, this.ReportID);
            }
            if (item.Name == VRT.la2())
            {
                rXXX.XSet(new string[] { VRT.hp1(), VRT.hp2(), VRT.hp3(), VRT.hp4() }, ref m_bXHelp);
            }
            if (item.Name == this.ReportID + VRT.p5())
            {
                r9XX.XCheckDB(m_Info, m_UserData, item.Name, ref m_GenerateReport);
            }
            if (item.Name == VRT.p3())
            {
                rXXX.XTextDB(m_Info, m_UserData, item.Name, ref m_GenerateReport);
            }
            if (item.Name == VRT.p4())
            {
                rXXX.XTextDB(m_Info, m_UserData, item.Name, ref m_GenerateReport);
            }
            if (item.Name == VRT.lb())
            {
                r9XX.ItemDeleteDB(m_Info, m_UserData, VRT.p3(), ref m_GenerateReport);
            }
            if (item.Name == VRT.p_())
            {
                r9XX.ItemDeleteDB(m_Info, m_UserData, VRT.p4(), ref m_GenerateReport);
            }
            if (item.Name == VRT.lh())
            {
                rXXX.XHelp(VRT.hp5(), ref m_bXHelp);
            }
            if (item.Name == VRT.li())
            {
                rXXX.XHelp(VRT.hp6(), ref m_bXHelp);
            }
            // A help item sets m_bXHelp, so the document is left as it is for that click and the
            // flag is cleared for the next one.
            if (!m_bXHelp)
            {
                this.UpdateReport();
            }
            else
            {
                m_bXHelp = false;
            }
        }
    }
}
