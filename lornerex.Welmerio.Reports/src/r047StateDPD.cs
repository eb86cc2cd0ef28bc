/*
 * Builds a report of a driver's daily work period place entries within a chosen interval.
 * MakeReport stores the parameters, loads the driver record and the interval's data through one
 * database commander, and then calls UpdateReport. UpdateReport collects place records from
 * Generation 1 and Generation 2 driver card downloads and adds or updates entries from vehicle
 * unit shift records. It then fills in missing vehicle plates from AETR vehicle intervals and
 * prints one data block per entry. The report keeps the loaded data in fields, so item clicks
 * rebuild the output from it without querying again.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public class r047StateDPD : milaBexReport
    {
        /// <summary>
        /// Set in MakeReport and later used by the header, footer and click handling, so
        /// UpdateReport must not run before MakeReport has set it.
        /// </summary>
        private bbDBAppInfo INFO;
        private bbRIDIC SEL_RIDIC;
        private long ID_RIDIC;
        /// <summary>
        /// Created once per report instance and filled by Load in MakeReport, and UpdateReport only
        /// reads it, so a rebuild uses the same loaded data.
        /// </summary>
        private bbDataIVRidic DXX = new bbDataIVRidic();
        /// <summary>
        /// Inclusive bounds: every filter below keeps a time equal to either end.
        /// </summary>
        private DateTime CAS_OD = DateTime.MinValue, CAS_DO = DateTime.MinValue;
        /// <summary>
        /// Rows to print, cleared at the start of each UpdateReport so repeated rebuilds do not
        /// duplicate them.
        /// </summary>
        private List<StatePD> states = new List<StatePD>();
        private List<AetrDay> aetrs = new List<AetrDay>();
        /// <summary>
        /// Card place records that fall inside the interval, with duplicates removed through
        /// List.Contains, which uses the record type's equality.
        /// </summary>
        private List<ValbevoPlaceRecord> cards_g1 = new List<ValbevoPlaceRecord>();
        private List<ValbevoPlaceRecord_G2> cards_g2 = new List<ValbevoPlaceRecord_G2>();

        public r047StateDPD()
        {
        }

        //---------------------------------------------------------------------
        public r047StateDPD(bbLng lng)
        {
            // The lng argument is not used, and only the template is loaded here.
            Init_Report();
        }

        //-----------------------------------------------------------------------
        private void Init_Report()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.A1270000045);
            Template.Localize(this.GetType());
        }

        //---------------------------------------------------------------------  
        public override string ReportID
        {
            get { return RESP.mdDPD; }
        }

        //---------------------------------------------------------------------
        public override string ReportName
        {
            get { return REPLNG.r047StateDPD; }
        }

        //---------------------------------------------------------------------
        public override string ReportDescription
        {
            get { return string.Empty; }
        }

        //---------------------- ---------------------------------------------
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpErr(); }
        }

        public override string[] WorkGroups
        {
            // Users in these three work groups can open this report.
            get { return new string[] { RESP.Spravce, RESP.Provoz, RESP.Ridic }; }
        }

        //---------------------------------------------------------------------
        public override Image ReportIcon
        {
            get
            {
                return Properties.Resources.Tip;
            }
        }

        //---------------------------------------------------------------------
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads the application info, the interval, and the driver id from
                // these parameters.
                return new milaBexReportParams.ReportParamType[]
                {
                     milaBexReportParams.ReportParamType.AppInfo,
                     milaBexReportParams.ReportParamType.Interval,
                     milaBexReportParams.ReportParamType.Ridic,
                     milaBexReportParams.ReportParamType.DataRidic,
                };
            }
        }

        //---------------------------------------------------------------------
        public override void MakeReport(milaBexReportParams reportparams)
        {
            INFO = reportparams.Info;
            CAS_OD = reportparams.CAS_OD;
            CAS_DO = reportparams.CAS_DO;
            ID_RIDIC = reportparams.ID_RIDICI;
            // The driver and the interval data are loaded with the same commander, which is
            // disposed before any report output is built.
            using (var c = reportparams.Info.Database.CreateCommander())
            {
                SEL_RIDIC = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
                DXX.Load(c, CAS_OD, CAS_DO, ID_RIDIC, 0);
            }
            // If no driver matches the id, the method returns before the template is reloaded and
            // before any output is built.
            if (SEL_RIDIC == null)
                return;
            // Reloading the template resets it before each new build from fresh parameters.
            Init_Report();
            UpdateReport();
        }

        //---------------------------------------------------------------------  
        public void UpdateReport()
        {
            // Clearing the pages and the working lists makes UpdateReport safe to call again, for
            // example after a click.
            Pages.ClearDocument();
            states.Clear();
            cards_g1.Clear();
            cards_g2.Clear();

            // Horní blok:
            AddBlock(TREPL.Blk_Head);
            rXXX.HeadService((milaBexReport)this, INFO, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            // Blok období:
            Fmt.SetReportInterval(this, CAS_OD, CAS_DO);

            // Blok údaje o žadateli:
            SetValue(TREPL.lbl_uzivatel, TREPL.sfStandard, INFO.Uzivatel.STR_UZIVATEL);
            SetValue(TREPL.ridic, TREPL.sfStandard, SEL_RIDIC.STR_RIDIC);
            SetValue(TREPL.karta, TREPL.sfStandard, SEL_RIDIC.CISLOKARTY);

            // Dolní blok:
            AddBlock(TREPL.Blk_Foot);
            rXXX.FootService(this, INFO);

            // Načtení informací o PD:
            foreach (var r in DXX.VycteniKaret.Items)
            {
                // Only imports whose card data is a driver card are scanned, and other card types
                // are skipped without error.
                var imp = r.GetImport();
                if (imp.Zdroj.DataKarty is dtCardII_DriverCard)
                {
                    var kk = imp.Zdroj.DataKarty as dtCardII_DriverCard;
                    // A card can carry Generation 1 data, Generation 2 data or both, so each part
                    // is checked for null separately.
                    if (kk.G1 is not null)
                    {
                        foreach (ValbevoPlaceRecord nr in kk.G1.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                        {
                            // Uses the same inclusive check as the vehicle records: an entry
                            // stamped exactly at CAS_DO is kept.
                            if (nr.EntryTime.Value >= CAS_OD && nr.EntryTime.Value <= CAS_DO)
                            {
                                if (!cards_g1.Contains(nr))
                                    cards_g1.Add(nr);
                            }
                        }
                    }
                    if (kk.G2 is not null)
                    {
                        foreach (ValbevoPlaceRecord_G2 nr in kk.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                        {
                            if (nr.EntryTime.Value >= CAS_OD && nr.EntryTime.Value <= CAS_DO)
                            {
                                if (!cards_g2.Contains(nr))
                                    cards_g2.Add(nr);
                            }
                        }
                    }
                }
            }
            // Card entries start with the no-plate marker, an odometer of 0 and two empty strings.
            // The plate may be filled in later from vehicle data or AETR intervals.
            if (cards_g1.Count > 0)
            {
                foreach (var r in cards_g1)
                {
                    // A record is skipped when rXXX.Exists reports it against the entries already
                    // collected, which also applies across the G1 and G2 lists.
                    if (!rXXX.Exists(r, states))
                    {
                        states.Add(new StatePD(
                            r.EntryTime.Value,
                            r.EntryTypeDailyWorkPeriod.ToString(),
                            r.DailyWorkPeriodCountry.ToStateCode(),
                            rXXX.GetRegion(r.DailyWorkPeriodRegion.ToRegionCode()),
                            TREPL.RZ_NON,
                            0,
                            string.Empty, string.Empty
                            ));
                    }
                }
            }
            if (cards_g2.Count > 0)
            {
                foreach (var r in cards_g2)
                {
                    if (!rXXX.Exists(r, states))
                    {
                        states.Add(new StatePD(
                            r.EntryTime.Value,
                            r.EntryTypeDailyWorkPeriod.ToString(),
                            r.DailyWorkPeriodCountry.ToStateCode(),
                            rXXX.GetRegion(r.DailyWorkPeriodRegion.ToRegionCode()),
                            TREPL.RZ_NON,
                            0,
                            string.Empty, string.Empty));
                    }
                }
            }
            // Sorted with StatePD's default ordering before the vehicle records are merged in.
            states.Sort();

            // Informace o PD z Digi:
            foreach (var dig in DXX.VycteniVozidel)
            {
                foreach (var smn in dig.Smeny.Items)
                {
                    // Shifts are matched to the selected driver by comparing the driver name
                    // strings, not ids.
                    if (smn.Ridic.DBRidic.STR_RIDIC == DXX.Ridic.STR_RIDIC)
                    {
                        if (smn.Cas >= CAS_OD && smn.Cas <= CAS_DO)
                        {
                            // With no card entries at all, the first matching shift is added
                            // directly. The loop below then finds it by its own time and rewrites
                            // the same plate and odometer.
                            if (states.Count == 0)
                                states.Add(new StatePD(
                                   smn.Cas,
                                   smn.Typ.ToString(),
                                   smn.Stat.ToStateCode(),
                                   smn.Region.ToRegionCode(),
                                   dig.Vozidlo.DBVozidlo.SPZ,
                                   smn.Tachometr,
                                   TREPL.PSTR_CTENO,
                                   string.Empty
                                   ));
                            // Walks the states in order. At the first state whose Time equals the
                            // shift time, it copies the odometer and plate onto that state and
                            // stops. At a state with a different time, it adds the shift as a new
                            // entry when rXXX.Exists does not report it, and otherwise moves on to
                            // the next state.
                            foreach (var s in states)
                            {
                                if (smn.Cas == s.Time)
                                {
                                    // Card entries have no odometer, so a vehicle record with the
                                    // same timestamp supplies the odometer reading and the
                                    // registration.
                                    s.Odo = smn.Tachometr;
                                    s.Car = dig.Vozidlo.DBVozidlo.SPZ;
                                    break;
                                }
                                else
                                {
                                    if (!rXXX.Exists(smn, states))
                                    {
                                        states.Add(new StatePD(
                                           smn.Cas,
                                           smn.Typ.ToString(),
                                           smn.Stat.ToStateCode(),
                                           smn.Region.ToRegionCode(),
                                           dig.Vozidlo.DBVozidlo.SPZ,
                                           smn.Tachometr,
                                           TREPL.PSTR_CTENO,
                                           string.Empty
                                           ));
                                        // This break is required because adding to states while
                                        // enumerating it would make the next MoveNext throw
                                        // InvalidOperationException.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Sorted again because entries taken from vehicle records were appended at the end.
            states.Sort();

            // Doplnění SPZ vozu podle pozic v AETR:
            foreach (var p in states)
            {
                // Only entries that still carry the no-plate marker are updated, so plates already
                // taken from vehicle records are kept.
                if (p.Car == TREPL.RZ_NON)
                {
                    foreach (var a in DXX.Aetr.Vozidla)
                    {
                        // The first AETR vehicle interval containing the time wins, and its end is
                        // widened by 59 seconds. For example, with an interval ending 10:15:00, an
                        // entry at 10:15:40 still matches, while one at 10:16:00 does not.
                        if (p.Time >= a.CAS_OD && p.Time <= a.CAS_DO.AddSeconds(59))
                        {
                            p.Car = a.RZ;
                            break;
                        }
                    }
                }
            }

            // Tisk:
            foreach (var r in states)
            {
                // Start and end entries use the info block layout, and every other type uses the
                // normal data block.
                if (r.Type == TREPL.mftOnStart || r.Type == TREPL.mftOnEnd)
                    AddBlock(TREPL.Blk_Data_Info);
                else
                    AddBlock(TREPL.Blk_Data);
                // Times are converted to local time for display only, and the stored values are
                // left as they are.
                SetValue(TREPL.datum, TREPL.sfStandard, r.Time.ToLocalTime().ToString());
                SetValue(TREPL.stav, TREPL.sfStandard, bbSTAT.STR_STAT(r.State));
                // The no-region marker is printed as an empty cell.
                if (r.Region == TREPL.RGN_NON)
                    SetValue(TREPL.region, TREPL.sfStandard, string.Empty);
                else
                    SetValue(TREPL.region, TREPL.sfStandard, r.Region);
                SetValue(TREPL.zdroj, TREPL.sfStandard, r.Type);
                SetValue(TREPL.vozidlo, TREPL.sfStandard, r.Car);
                // An odometer of 0 means no vehicle reading was found, so the no-plate marker text
                // is printed instead of the number.
                if (r.Odo == 0)
                    SetValue(TREPL.tachometr, TREPL.sfStandard, TREPL.RZ_NON);
                else
                    SetValue(TREPL.tachometr, TREPL.sfStandard, r.Odo.ToString());
            }
        }

        //----------------------------------------------------------------------
        public override Image GetImage(string name)
        {
            // Only the logo item gets an image, and every other name returns null.
            if (name == TREPL.Logo1) { return Properties.Resources.button_kontakty_small; }
            return null;
        }

        //---------------------------------------------------------------------
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Toggles the save parameter or opens the UTC selection, depending on the clicked
            // item.
            if (item.Name == TREPL.lbl_Save) { ReportHelper.ToggleParam(INFO, item.Name); }
            if (item.Name == TREPL.FD3DTM) { r9XX.XComboUTC(INFO, ReportID); }
            // Every click rebuilds the whole report from the already loaded data, including clicks
            // on items not handled above.
            UpdateReport();
        }
    }
}
