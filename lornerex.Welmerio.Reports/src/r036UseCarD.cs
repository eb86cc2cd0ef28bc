/*
 * Lists a vehicle's card sessions within a period, with odometer readings matched to each
 * session's start and end. It shows the distance driven in driver-slot sessions, the gap in
 * kilometres between consecutive driver sessions, and a total. MakeReport loads the vehicle, its
 * odometer readings and its card sessions once and sorts the sessions. UpdateReport then redraws
 * the page from these fields and is called again after each click without reloading. Readings are
 * matched by exact timestamp in DoKmEnd, so a session with no reading at its exact start or end
 * time gets 0 there.
 */
using System;
using lornerex.Libs.Report;
using System.Windows.Forms;
using Img = Resources.R036;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using System.Drawing;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Utils;
using lornerex.Calc;
namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report used car in date interval
    /// </summary>
    public class r036UseCarD : milaBexReport
    {
        // Work data
        private bbDBAppInfo db_info;
        /// <summary>
        /// Period bounds. MakeReport takes them as given, while the parameter constructor adds one
        /// day to the end.
        /// </summary>
        private DateTime casOd = DateTime.MinValue;
        private DateTime casDo = DateTime.MinValue;
        /// <summary>
        /// Starts as an empty object and is replaced by the database record in MakeReport.
        /// </summary>
        private bbVOZIDLO car = new bbVOZIDLO();
        private long vozidlo;

        // Is UTC
        private bool ok_UTC=false;

        // km
        private object[] vozKM;

        // info of ridic
        private object[] vozKarty;

        /// <summary>
        /// Odometer readings for the start and end of the session being drawn, as returned by
        /// DoKmEnd.
        /// </summary>
        private int kmOd = 0;
        private int kmDo = 0;

        /// <summary>
        /// oldKmDo is the last positive reading of the previous driver-slot session, and suma is
        /// the summed driver distance. Both are reset at the start of each UpdateReport so that
        /// rebuilds do not add up.
        /// </summary>
        private int oldKmDo = 0;
        private int suma = 0;

        /// <summary>
        /// No auto create, all handled
        /// </summary>
        public r036UseCarD()
            : base()
        {
        }

        /// <summary>
        /// Constructor with language engine
        /// </summary>
        /// <param name="lng"></param>
        public r036UseCarD(lornerex.App.bbLng lng)
            : base()
        {
            // Loads the template only, without building any content.
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Each call replaces Template with a fresh localized copy from the resource.
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Img.r036_distance_);
            // Localize
            Template.Localize(GetType());
        }

        /// <summary>
        /// Return report identifier
        /// </summary>
        public override string ReportID
        {
            get
            {
                return milaBexReportInfo.r036UseCarDID;
            }
        }

        /// <summary>
        /// Return report name
        /// </summary>
        public override string ReportName
        {
            get
            {
                return REPLNG.r036;
            }
        }

        /// <summary>
        /// Return report description
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return REPLNG.strdigital;
            }
        }

        /// <summary>
        /// Return report group info. If report group info is null, grpNone used.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpCar();
            }
        }

        /// <summary>
        /// Return report workgroup list
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[] {
                    milaBexReport.WorkgroupDrive
                    };
            }
        }

        /// <summary>
        /// Return report icon
        /// </summary>
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Img.select_res;
            }
        }

        #region Report methods

        /// <summary>
        /// Return required parameter types
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads Info, CAS_OD, CAS_DO and ID_VOZIDLA from these parameters.
                return new milaBexReportParams.ReportParamType[] { 
                    milaBexReportParams.ReportParamType.AppInfo, 
                    milaBexReportParams.ReportParamType.Interval, 
                    milaBexReportParams.ReportParamType.Vozidlo
                    };
            }
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        public r036UseCarD(lornerex.Welmerio.Bussiness.bbDBAppInfo info, DateTime casod, DateTime casdo, long id_car): base()
        {
            // Only stores the values and loads nothing; MakeReport overwrites all four fields from
            // its parameters.
            db_info = info;
            casOd = casod;
            // The end is moved one day later, e.g. 31 March 00:00 becomes 1 April 00:00.
            casDo = casdo.AddDays(1);
            vozidlo = id_car;
        }

        /// <summary>
        /// Create report
        /// </summary>
        /// <param name="reportparams"></param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            db_info= reportparams.Info;
            casOd= reportparams.CAS_OD;
            casDo = reportparams.CAS_DO;
            vozidlo= reportparams.ID_VOZIDLA;

            // The template is reloaded so each MakeReport starts from the unmodified layout.
            LoadTemplate();
            // Readings are loaded from ten days before the period start, e.g. from 1 March for a
            // period starting 11 March, while sessions are loaded for the period itself. One
            // commander serves all three reads.
            using (bbDBCommander c = db_info.Database.CreateCommander())
            {
                // info of car
                car = bbVOZIDLO.LoadByID(c, vozidlo);
                // km for car
                vozKM = bbVOZ_KM.Load(c, vozidlo, casOd.AddDays(-10), casDo);
                // ridic for car
                vozKarty = bbVOZ_KARTY.Load(c, vozidlo, 0, casOd, casDo, string.Empty);

                // Sort interval data
                bbPropertyComparer sort = new bbPropertyComparer(r036UseCarDNames.INTERVAL_OD, true);
                // Sessions are sorted by their INTERVAL_OD property. The gap and oldKmDo logic in
                // UpdateReport compares each driver session with the one before it, so it depends
                // on this order.
                vozKarty=sort.SortArray(vozKarty);
            }
            // Draws the page right after loading.
            UpdateReport();
        }

        /// <summary>
        /// Update report
        /// </summary>
        public void UpdateReport()
        {
            // Clear block list and names
            Pages.ClearDocument();
            oldKmDo = 0;
            suma = 0;

            // The header block comes first and is filled with the service data.
            AddBlock(r036UseCarDBlocks.Head);
            rXXX.HeadService(this, db_info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            // Constant service
            if (db_info.Mode == milaBexMode.REAL)
            {
                SetValue(r035JizCardOutNames.StampOriginal, r035JizCardOutNames.FgColor, System.Drawing.Color.Transparent);
                SetValue(r035JizCardOutNames.StampPrepared, r035JizCardOutNames.FgColor, System.Drawing.Color.Transparent);
            }
            else
            {
                SetValue(r035JizCardOutNames.FirmName, r035JizCardOutNames.Interpol, false);
                SetValue(r035JizCardOutNames.FirmName, r035JizCardOutNames.FgColor, System.Drawing.Color.Transparent);
                SetValue(r035JizCardOutNames.StampPrepared, r035JizCardOutNames.Interpol, true);
            }

            //UTC
            if (REPParams.GetParam(r036UseCarDNames.timeUTC) == r035JizCardOutNames.YesCross)
            {
                // UTC is chosen only when the timeUTC parameter equals YesCross.
                ok_UTC = true;
                SetValue(r035JizCardOutNames.UTCtime, r035JizCardOutNames.TxtLabel, REPLNG.strUTCtime);
            }
            else
            {
                ok_UTC = false;
                SetValue(r035JizCardOutNames.UTCtime, r035JizCardOutNames.TxtLabel, REPLNG.strLOCALtime);
            }

            if (ok_UTC)
                Fmt.SetReportIntervalUTC(this, casOd, casDo);
            else
                Fmt.SetReportInterval(this, casOd, casDo); 
            
            // Names
            SetValue(r035JizCardOutNames.StampPrepared, r035JizCardOutNames.TxtLabel, REPParams.GetParam(r035JizCardOutNames.StampPrepared));

            // Vehicle plate, VIN and registration country go into the header.
            SetValue(r035JizCardOutNames.CarSPZ, r035JizCardOutNames.TxtLabel, car.SPZ);
            SetValue(r035JizCardOutNames.CarVIN, r035JizCardOutNames.TxtLabel, car.VYRCISVIN);
            SetValue(r035JizCardOutNames.CarCountry, r035JizCardOutNames.TxtLabel, car.STATEVID);

            // Footer
            rXXX.FootService(this, db_info);

            // Load data for all days
            foreach (bbVOZ_KARTY ridic in vozKarty)
            {
                // Each session's start and end readings are a positive value, -1 for a reading at
                // or over the limit, or 0 when no reading has that exact time.
                kmOd = DoKmEnd(vozKM, ridic.CAS_OD);
                kmDo = DoKmEnd(vozKM, ridic.CAS_DO);
                // driver
                if (ridic.Slot == bbVOZ_KARTY.SlotType.Driver)
                {
                    // Diffs between trip
                    if (kmOd > 0 && kmOd != oldKmDo && oldKmDo != 0)
                    {
                        // A gap row appears when this driver session's start reading differs from
                        // the previous one's end. For example, if the previous session ended at
                        // 120500 and this one starts at 120530, the gap is 30 km; a lower start
                        // gives a negative value. The first driver session never gets a gap row
                        // because oldKmDo is still 0.
                        AddBlock(r036UseCarDBlocks.Diff);
                        SetValue(r036UseCarDNames.REMARK, r035JizCardOutNames.TxtLabel, (kmOd - oldKmDo)+ Fmt.TimeDivider+ REPLNG.km);
                    }

                    AddBlock(r036UseCarDBlocks.TRows);
                    // oldKmDo takes the end reading, or the start reading when the end is missing;
                    // -1 and 0 never replace it since neither is positive.
                    if (kmDo > 0)
                        oldKmDo = kmDo;
                    else
                        if(kmOd>0)
                            oldKmDo=kmOd;
                    // Distance counts only with a positive start and an end not below it; e.g.
                    // 120000 to 120250 shows 250 and adds it to suma. An end of 0 or -1 falls
                    // below the start and shows the default text.
                    if (kmOd > 0 && kmDo >= kmOd)
                    {
                        SetValue(r036UseCarDNames.TXT, r035JizCardOutNames.TxtLabel, (kmDo - kmOd).ToString());
                        suma += kmDo - kmOd;
                    }
                    else
                        SetValue(r036UseCarDNames.TXT, r035JizCardOutNames.TxtLabel, REPLNG.defaultdist);
                }
                else
                {
                    //other
                    AddBlock(r036UseCarDBlocks.outTRows);
                    // Sessions in other slots show the else_ text, add nothing to the total and
                    // leave oldKmDo as it is.
                    SetValue(r036UseCarDNames.TXT, r035JizCardOutNames.TxtLabel, r035JizCardOutNames.else_);
                }

                // The day of week of the session start goes into the row's REMARK.
                SetValue(r036UseCarDNames.REMARK, r035JizCardOutNames.TxtLabel, Fmt.GetDOW(ridic.CAS_OD));
                // TIME gets the start and DATE the end, raw in UTC mode or converted to local time
                // otherwise.
                if (ok_UTC)
                {
                    SetValue(r036UseCarDNames.TIME, r035JizCardOutNames.TxtLabel, ridic.CAS_OD.ToString());
                    SetValue(r036UseCarDNames.DATE, r035JizCardOutNames.TxtLabel, ridic.CAS_DO.ToString());
                }
                else
                {
                    SetValue(r036UseCarDNames.TIME, r035JizCardOutNames.TxtLabel, ridic.CAS_OD.ToLocalTime().ToString());
                    SetValue(r036UseCarDNames.DATE, r035JizCardOutNames.TxtLabel, ridic.CAS_DO.ToLocalTime().ToString());
                }

                SetValue(r036UseCarDNames.PEOPLE, r035JizCardOutNames.TxtLabel, ridic.STR_RIDIC);
                // FROM and TO call DoKmEnd again and show its raw result, so 0 and -1 appear as
                // numbers.
                SetValue(r036UseCarDNames.FROM, r035JizCardOutNames.TxtLabel, DoKmEnd(vozKM, ridic.CAS_OD).ToString());
                SetValue(r036UseCarDNames.TO, r035JizCardOutNames.TxtLabel, DoKmEnd(vozKM, ridic.CAS_DO).ToString());
                // DISTANCE holds the session's duration as TimeSpan text, not kilometres; e.g.
                // 08:00 to 10:30 shows 02:30:00.
                SetValue(r036UseCarDNames.DISTANCE, r035JizCardOutNames.TxtLabel, (ridic.CAS_DO - ridic.CAS_OD).ToString());

            }

            // Suma
            AddBlock(r036UseCarDBlocks.Suma);
            // Total of the driver-slot distances counted above.
            SetValue(r036UseCarDNames.TOTAL, r035JizCardOutNames.TxtLabel, suma.ToString());

        }

        /// <summary>
        /// Search km with cas
        /// </summary>
        /// <param name="o"></param>
        /// <param name="cas"></param>
        /// <returns></returns>
        private int DoKmEnd(object[] o, DateTime cas)
        {
            // Linear search that returns the first reading whose time equals cas exactly. Values
            // up to 15999999 are returned as is, 16000000 or more give -1, and no match gives 0.
            foreach (bbVOZ_KM kmSearch in o)
            {
                if (kmSearch.CAS == cas)
                {
                    if (kmSearch.STAV_KM < 16000000)
                        // return result without second part
                        return (kmSearch.STAV_KM);
                    else
                        return (-1);
                }

            }
            return (0);
        }

        /// <summary>
        /// Return image from resource by name
        /// <para>Button images has name with strButton_ prefix</para>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override System.Drawing.Image GetImage(string name)
        {
            // Only the print button has an image.
            if (name == r035JizCardOutNames.ActiveButton2)
                return (Img.print);
            return null;
        }

        /// <summary>
        /// Dropdown
        /// </summary>
        /// <param name="item"></param>
        /// <param name="data"></param>
        private void DoDropDown(string item, string[] data)
        {
            // Stores the combo's NUM value when the dialog is closed with OK.
            using (frmReportCombo f = new frmReportCombo(item, data))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(item, f.NUM);
                }
            }
        }

        /// <summary>
        /// Event handler for all active items
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userParams"></param>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // Each click edits a stored parameter through ReportHelper. UpdateReport then redraws
            // from the already loaded data without a new database read.
            if (item.Name == r035JizCardOutNames.FirmName)
                ReportHelper.EditTextParam(db_info, item.Name);
            if (item.Name == r035JizCardOutNames.StampPrepared)
                ReportHelper.EditTextParam(db_info, item.Name);
            // UTC format
            if (item.Name == r035JizCardOutNames.UTCtime)
                ReportHelper.SelectComboParam(db_info, r036UseCarDNames.timeUTC, REPLNG.strshowutccase, true);

            UpdateReport();
        }

        #endregion
    }
}
