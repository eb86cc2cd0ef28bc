/*
 * Builds a table of the country and region entries recorded for one driver between kr.CAS_OD and
 * kr.CAS_DO. UpdateReport first collects G1 and G2 place records from driver card downloads, then
 * merges in the shift entries of vehicle unit downloads for the same driver. It sorts the StatePD
 * list, fills missing registrations from the Aetr vehicle periods and writes one block per entry.
 * ActiveItemClicked always ends with UpdateReport, so each click rebuilds the table from emptied
 * lists. Times appear in UTC or local time, following a per-driver param edited from the report.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using a;
using static lornerex.Welmerio.Data.bbDataIV;

namespace lornerex.Welmerio.Reports
{
    public class r1050StateDPD : milaBexReport
    {
        bbDBAppInfo info;
        bbKONTROLA kontrola;
        bbKONTROLARIDICI kr;
        bbDataIVRidic drdata;
        bbRIDIC driver = new bbRIDIC();
        bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Raised by FirstInitText or the officer text edits; UpdateReport reloads the user while
        /// it is true.
        /// </summary>
        bool vychozi = false;
        /// <summary>
        /// Merged rows from cards and vehicle shifts. Card rows start with bm.spz() as Car and 0 as
        /// Odo until a later pass fills them.
        /// </summary>
        List<StatePD> mycard = new List<StatePD>();
        List<ValbevoPlaceRecord> vycCard = new List<ValbevoPlaceRecord>();
        List<ValbevoPlaceRecord_G2> vycCardG2 = new List<ValbevoPlaceRecord_G2>();
        /// <summary>
        /// Chosen on each redraw from kr.Params and used for the interval and every row time.
        /// </summary>
        bool convertUTC;

        public r1050StateDPD()
        {
        }

        public r1050StateDPD(bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Loads the embedded r047StateDPD layout and localizes it by this report's type.
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r047StateDPD);
            Template.Localize(this.GetType());
        }

        public override string ReportID => bm.r1050StateDPD();

        public override string ReportName => (string)REPLNG.r047StateDPD;

        public override string ReportDescription => bm.r1050StateDPDdesc();

        public override milaBexReportGroupInfo ReportGroup => new grpOther();

        public override string[] WorkGroups => new string[] { bm.r1050StateDPDg() };

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Properties.Resources.fri;
            }
                
        }

        /// <summary>
        /// MakeReport and UpdateReport read Info, Kontrola, KontrolaRidici and DataRidic, so all
        /// four must be supplied.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic};

        public override void MakeReport(milaBexReportParams reppar)
        {
            info = reppar.Info;
            kontrola = reppar.Kontrola;
            kr = reppar.KontrolaRidici;
            drdata = reppar.DataDriver;

            // Only the user and driver record come from the database; card and vehicle data arrive
            // already parsed in drdata.
            using (lornerex.DBII.bbDBCommander cmdr = info.Database.CreateCommander())
            {
                //Nacteme pracovnika
                user = r9XX.LoadUser(cmdr, kontrola);

                // Nacteme ridice
                driver = bbRIDIC.LoadByID(cmdr, kr.ID_RIDICI);
            }


            // nastavime kontrolorovi vychozi hodnotu textu      

            if (kr.Params.GetString(ReportID + bm.office()) == string.Empty)
            {

                // The marker param ReportID + bm.office() is empty only before the first build for
                // this driver check. Default texts are seeded here, and the marker is then set to
                // bm.A() so that later builds skip this step.
                r9XX.FirstInitText(info, kontrola, user, new string[] { bm.oZfN(), bm.oro() },
                    ref vychozi);

                kr.Params.SetString(ReportID + bm.office(), bm.A());
            }

            LoadTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Vycistí dokument...
            Pages.ClearDocument();
            mycard.Clear();
            vycCard.Clear();
            vycCardG2.Clear();

            // A user flagged by FirstInitText or an officer text edit is reloaded before its
            // values are written.
            if (vychozi == true)
            {
                r9XX.UpdateUser(info, ref user, ref vychozi);
            }

            // Zapne blok Stat PD
            AddBlock(bm.BlokStateBlock());


            SetValue(bm.Branch(), bm.SetALL_AUTO(), kontrola.CJ);
            r9XX.UserSet(this, user);
            r9XX.SetValue(this, user, bm.oro());

            SetValue(bm.loc(), bm.SetALL_AUTO(), kontrola.FRM_NAZEV);

            // Prevod na UTC nebo Local cas
            if (kr.Params.GetString(ReportID + bm.driverUTCtime()) == bm.A())
            {
                // Only the value bm.A() selects UTC; any other value, including empty, selects
                // local time.
                convertUTC = true;
                SetValue(bm.csor(), bm.SetALL_AUTO(), (string)REPLNG.strUTCtime);
            }
            else
            {
                convertUTC = false;
                SetValue(bm.csor(), bm.SetALL_AUTO(), (string)REPLNG.strLOCALtime);
            }

            // Vypise RIDIC
            SetValue(bm.driverName(), bm.SetALL_AUTO(), kr.STR_RIDIC);

            // Vypise Cislo karty
            SetValue(bm.cisloKa(), bm.SetALL_AUTO(), kr.CISLOKARTY);

            // Interval
            Fmt.SetReportInterval(this, kr.CAS_OD, kr.CAS_DO, convertUTC);

            // FOOTER
            AddBlock(bm.BlokFooter());
            rXXX.FootService(this, info);

            // Vycte z DDD souboru data Digitach.G1 a G2
            foreach (bbDataIVImport i in drdata.VycteniKaret.Items)
            {
                bbDigitachImportII vycdig = i.GetImport();

                var prvniden = vycdig.DataRange.CAS_OD;

                // Imports whose card data is not a dtCardII_DriverCard contribute nothing.
                if (vycdig.Zdroj.DataKarty is dtCardII_DriverCard)
                {
                    dtCardII_DriverCard dcard = (vycdig.Zdroj.DataKarty as dtCardII_DriverCard);
                    // Projet G1
                    if (dcard.G1 != null)
                    {
                        foreach (ValbevoPlaceRecord g1 in dcard.G1.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                        {
                            // Both bounds are inclusive, so a record at exactly kr.CAS_DO is kept.
                            if (g1.EntryTime.Value >= kr.CAS_OD && g1.EntryTime.Value <= kr.CAS_DO)
                            {
                                // vycCard, vycCardG2 and mycard are emptied at the start of
                                // UpdateReport; the Contains and rXXX.Exists checks hold back
                                // repeats within one call.
                                if (!vycCard.Contains(g1))
                                {
                                    vycCard.Add(g1);
                                }
                            }
                        }
                    }

                    // Projet G2
                    if (dcard.G2 != null)
                    {
                        foreach (ValbevoPlaceRecord_G2 g2 in dcard.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                        {
                            if (g2.EntryTime.Value >= kr.CAS_OD && g2.EntryTime.Value <= kr.CAS_DO)
                            {
                                if (!vycCardG2.Contains(g2))
                                {
                                    vycCardG2.Add(g2);
                                }
                            }
                        }
                    }
                }
            }

            // Zapsat data Digitach.G1
            if (vycCard.Count > 0)
            {
                foreach (ValbevoPlaceRecord g11 in vycCard)
                {
                    if (rXXX.Exists(g11, mycard) == false)
                    {
                        // Card rows get bm.spz() as car and 0 as odometer. The shift merge and the
                        // Aetr pass below may replace these.
                        mycard.Add(new StatePD(g11.EntryTime.Value, g11.EntryTypeDailyWorkPeriod.ToString(),
                            g11.DailyWorkPeriodCountry.ToStateCode(), rXXX.GetRegion(g11.DailyWorkPeriodRegion.ToRegionCode()), bm.spz(), 0, string.Empty, string.Empty));
                    }
                }
            }

            // Zapsat data Digitach.G2
            if (vycCardG2.Count > 0)
            {
                foreach (ValbevoPlaceRecord_G2 g21 in vycCardG2)
                {
                    if (rXXX.Exists(g21, mycard) == false)
                    {
                        mycard.Add(new StatePD(g21.EntryTime.Value, g21.EntryTypeDailyWorkPeriod.ToString(),
                            g21.DailyWorkPeriodCountry.ToStateCode(), rXXX.GetRegion(g21.DailyWorkPeriodRegion.ToRegionCode()), bm.spz(), 0, string.Empty, string.Empty));
                    }
                }
            }

            // Seradi
            mycard.Sort();

            // Zapis z DDD souboru data Digitach.Smeny
            foreach (bbDigitachImportII i in drdata.VycteniVozidel)
            {
                foreach (bbDigitachSmena s in i.Smeny.Items)
                {
                    // Shifts recorded for other drivers on the same vehicle unit are skipped by
                    // comparing STR_RIDIC with the checked driver.
                    if (s.Ridic.DBRidic.STR_RIDIC == drdata.Ridic.STR_RIDIC)
                    {
                        if (s.Cas >= kr.CAS_OD && s.Cas <= kr.CAS_DO)
                        {                          
                            // When the list is empty, the shift is added first. The loop below
                            // then finds it by time and rewrites the same odometer and
                            // registration.
                            if (mycard.Count == 0)
                            {
                                mycard.Add(new StatePD(s.Cas, s.Typ.ToString(), s.Stat.ToStateCode(), s.Region.ToRegionCode(),
                                i.Vozidlo.DBVozidlo.SPZ, s.Tachometr, bm.geodata(), string.Empty));
                            }

                            // In sorted order, the first entry with an equal time takes the
                            // shift's odometer and registration. At an entry with another time,
                            // the shift is added unless rXXX.Exists finds it already; if it
                            // exists, the walk continues. The break after Add is needed: changing
                            // a List<T> during foreach throws InvalidOperationException on the
                            // next step.
                            foreach (StatePD m in mycard)
                            {
                                if (s.Cas == m.Time)
                                {
                                    m.Odo = s.Tachometr;

                                    m.Car = i.Vozidlo.DBVozidlo.SPZ;
                                    
                                    break;
                                }
                                else
                                {
                                    if (rXXX.Exists(s, mycard) == false)
                                    {
                                        mycard.Add(new StatePD(s.Cas, s.Typ.ToString(), s.Stat.ToStateCode(), s.Region.ToRegionCode(),
                                        i.Vozidlo.DBVozidlo.SPZ, s.Tachometr, bm.geodata(), string.Empty));
                                        break;
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // Seradi
            mycard.Sort();

            // Doplní SPZ auta z aetr.RZ
            foreach (StatePD i in mycard)
            {
                // Only rows still holding bm.spz() are looked up. The first Aetr vehicle period
                // containing the row time supplies the registration, with the period's end
                // extended by 59 seconds. Example: a period ending at 10:15:00 still matches a row
                // at 10:15:40.
                if (i.Car == bm.spz())
                {
                    foreach (AetrVehicle v in drdata.Aetr.Vozidla)
                    {
                        if (i.Time >= v.CAS_OD && i.Time <= v.CAS_DO.AddSeconds(59))
                        {
                            i.Car = v.RZ;
                            break;
                        }
                    }
                }

                // Types equal to bm.BezrazeniP() or bm.PrepisR() get the bm.BlocPrep() block; all
                // others get bm.B().
                if (i.Type == bm.BezrazeniP() || i.Type == bm.PrepisR())
                {
                    AddBlock(bm.BlocPrep());
                }
                else
                {
                    AddBlock(bm.B());
                }

                SetValue(bm.cas(), bm.SetALL_AUTO(),
                    rXXX.DateFinal(i.Time, convertUTC).ToString());
                
                SetValue(bm.stat(), bm.SetALL_AUTO(), bbSTAT.STR_STAT(i.State));

                // A region equal to bm.RE() is printed blank.
                if (i.Region == bm.RE())
                {
                    SetValue(bm.regions(), bm.SetALL_AUTO(), string.Empty);
                }
                else
                {
                    SetValue(bm.regions(), bm.SetALL_AUTO(), i.Region);
                }

                SetValue(bm.statMy(), bm.SetALL_AUTO(), i.Type + bm.medzera() + i.MyType);
                SetValue(bm.rz(), bm.SetALL_AUTO(), i.Car);

                // An odometer of 0, as on rows that came only from cards, prints bm.spz() instead
                // of a number.
                if (i.Odo == 0)
                {
                    SetValue(bm.geData(), bm.SetALL_AUTO(), bm.spz());
                }
                else
                {
                    SetValue(bm.geData(), bm.SetALL_AUTO(), i.Odo.ToString());
                }

            }
        }


        public override Image GetImage(string name)
        {
            // Only the name bm.t() has an image; every other name gets null.
            if (name == bm.t())
            {
                return Properties.Resources.t3;
            }
            return null;
        }


        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The loc and Branch items only raise report events; the redraw at the end still
            // follows.
            if (item.Name == bm.loc())
            {
                DoReportEvent(bm.frm(), null);
            }

            if (item.Name == bm.Branch())
            {
                DoReportEvent(bm.r953DrzASPIS(), null);
            }

            // Oficer
            if (item.Name == bm.oro())
            {
                rXXX.XTextDB(info, user, bm.oro(), ref vychozi);
            }
            if (item.Name == bm.osdelete())
            {
                rXXX.XTextDB(info, user, bm.oZfN(), ref vychozi);
            }
            if (item.Name == bm.osdeldate())
            {
                r9XX.ItemDeleteDB(info, user, bm.oZfN(), ref vychozi);
            }
            if (item.Name == bm.csor())
            {
                // UpdateReport reads the UTC or local choice from kr.Params under ReportID +
                // bm.driverUTCtime().
                r9XX.XComboUTC(kr, ReportID);
            }
            // Runs after every click, matched or not, and rebuilds the table from the cleared
            // lists.
            UpdateReport();
        }
    }
}
