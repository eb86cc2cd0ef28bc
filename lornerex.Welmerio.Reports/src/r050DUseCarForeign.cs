/*
 * Lists vehicles from the driver's loaded data whose use overlaps the chosen period and whose RZ
 * matches none of the vehicles loaded by bbVOZIDLO.Load. MakeReport loads the driver, the interval
 * data and the vehicle list once, and UpdateReport renders from those fields. A stored per-report
 * parameter picks UTC or local time, and that choice sets the period heading, the overlap test and
 * every displayed date. Clicks re-run UpdateReport unless m_AllreadyRecalledReport is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;

namespace lornerex.Welmerio.Reports
{
    public class r050DUseCarForeign : milaBexReport
    {
        private bbRIDIC ridic;

        private DateTime DtFrom = DateTime.MinValue;

        private DateTime DtTo = DateTime.MinValue;

        private bbDataIVRidic iVGR = new bbDataIVRidic();

        private bbDBAppInfo dbinfo;

        private long driverID;

        /// <summary>
        /// When true, the next click skips UpdateReport once and resets the flag.
        /// </summary>
        private bool m_AllreadyRecalledReport;

        private bbVOZIDLO[] vehicles;

        /// <summary>
        /// Refilled on each UpdateReport with the vehicles overlapping the period, after being
        /// cleared first.
        /// </summary>
        private List<AetrVehicle> lstvehShouldBeIn = new List<AetrVehicle>();

        /// <summary>
        /// A list copy of vehicles, used as the lookup set for List.Exists.
        /// </summary>
        private List<bbVOZIDLO> lstvehVozidlo = new List<bbVOZIDLO>();

        private bool utc;

        public r050DUseCarForeign()
        {
        }

        public r050DUseCarForeign(bbLng lng)
        {
            InitTemplate();
        }

        private void InitTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(Resources.Rep050_DUseCarForeign);
            base.Template.Localize(base.GetType(), null);
        }

        public override string ReportID => "050";

        public override string ReportName => REPLNG.r050DUseCarForeign;

        public override string ReportDescription => REPLNG.LOC_vykazy_ridice;

        public override milaBexReportGroupInfo ReportGroup => new grpDriver();

        public override string[] WorkGroups => new string[3] { "11", "12", "13" };

        public override Image ReportIcon => Resources.imgReport_043_cizinec_jizda;

        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[4]
        {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Interval,
            milaBexReportParams.ReportParamType.Ridic,
            milaBexReportParams.ReportParamType.DataRidic
        };

        /// <summary>
        /// Loads the driver, the interval data and all vehicles inside one commander scope, then
        /// renders from a fresh template.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
            dbinfo = reppar.Info;
            driverID = reppar.ID_RIDICI;
            DtFrom = reppar.CAS_OD;
            DtTo = reppar.CAS_DO;
            using (bbDBCommander dB = dbinfo.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(dB, driverID);
                iVGR.Load(dB, DtFrom, DtTo, driverID, 0L);
                vehicles = bbVOZIDLO.Load(dB, dbinfo, false, -1);
                lstvehVozidlo = vehicles.ToList();
            }
            InitTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            base.Pages.ClearDocument();
            lstvehShouldBeIn.Clear();
            AddBlock("hlavicka");
            rXXX.HeadService(this, dbinfo, LicenseInfo.MULTILICENSE);
            SetValue("operator.Nazev", "InnerText", dbinfo.Uzivatel.STR_UZIVATEL);
            SetValue("driver.Name", "InnerText", ridic.STR_RIDIC);
            SetValue("driver.Number", "InnerText", ridic.CISLOKARTY);
            // The key is ReportID followed by "utc". Only the exact string "true" selects UTC, and
            // any other value or a missing value selects local time.
            if (REPParams.GetParam(ReportID + "utc") == "true")
            {
                utc = true;
                SetValue("XUTClocal", "InnerText", REPLNG.strUTCtime);
            }
            else
            {
                utc = false;
                SetValue("XUTClocal", "InnerText", REPLNG.strLOCALtime);
            }
            Fmt.SetReportInterval(this, DtFrom, DtTo, utc);
            rXXX.FootService(this, dbinfo);
            foreach (AetrVehicle vozidlo in iVGR.Aetr.Vozidla)
            {
                // This is a strict overlap test: a vehicle whose CAS_DO equals DtFrom, or whose
                // CAS_OD equals DtTo, is left out.
                if (rXXX.DateFinal(vozidlo.CAS_OD, utc) < rXXX.DateFinal(DtTo, utc) && rXXX.DateFinal(vozidlo.CAS_DO, utc) > rXXX.DateFinal(DtFrom, utc))
                {
                    lstvehShouldBeIn.Add(vozidlo);
                }
            }
            // When vehicles overlap the period but every one is found among the loaded vehicles,
            // no block is added at all.
            if (lstvehShouldBeIn.Count > 0)
            {
                foreach (AetrVehicle item in lstvehShouldBeIn)
                {
                    // rXXX.ExistsCar builds the predicate for each RZ, and a block is added only
                    // when no loaded vehicle satisfies it.
                    if (!lstvehVozidlo.Exists(rXXX.ExistsCar(item.RZ)))
                    {
                        AddBlock("odcizinecBrano");
                        SetValue("od.Content", "InnerText", rXXX.DateFinal(item.CAS_OD, utc).ToString());
                        SetValue("do.Content", "InnerText", rXXX.DateFinal(item.CAS_DO, utc).ToString());
                        SetValue("tachoStart.Content", "InnerText", item.TACHOSTART.ToString());
                        SetValue("tachoEnd.Content", "InnerText", item.TACHOEND.ToString());
                        // A distance is shown only when TACHOSTART is above -1 and TACHOEND is
                        // above 0. For example, 1200 and 1350 show 150 followed by REPLNG.km, and
                        // any other pair shows gen.n_a.
                        if (item.TACHOSTART > -1 && item.TACHOEND > 0)
                        {
                            SetValue("jizda.Content", "InnerText", (item.TACHOEND - item.TACHOSTART) + " " + REPLNG.km);
                        }
                        else
                        {
                            SetValue("jizda.Content", "InnerText", gen.n_a);
                        }
                        SetValue("spz.Content", "InnerText", item.RZ);
                    }
                }
            }
            else
            {
                AddBlock("nenilzvozidladonevozidla");
            }
        }

        public override Image GetImage(string name)
        {
            if (name == "logoA4")
            {
                return Resources.ok;
            }
            return null;
        }

        /// <summary>
        /// XText and XUTClocal hand off to their editors, and then the page is rebuilt so a changed
        /// UTC setting takes effect.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == "XText")
            {
                rXXX.XText(dbinfo, item.Name);
            }
            if (item.Name == "XUTClocal")
            {
                r9XX.XComboUTC(dbinfo, ReportID);
            }
            if (!m_AllreadyRecalledReport)
            {
                UpdateReport();
            }
            else
            {
                m_AllreadyRecalledReport = false;
            }
        }
    }
}
