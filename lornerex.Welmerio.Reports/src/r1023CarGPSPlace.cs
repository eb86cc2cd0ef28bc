/*
 * Builds a vehicle report of recorded positions: a header with the control, user, registration,
 * state and interval, then one table row per position with its time, driver, co-driver,
 * coordinates, source, status and odometer. MakeReport copies the parameter objects, loads the
 * user and the data blocks for the vehicle interval, seeds first-run settings and calls
 * UpdateReport, which clears the page and rebuilds from the fields. While adding rows,
 * UpdateReport compares each VUDataFile row's previous state with the state of the row before it
 * and colours the status cells red on a mismatch. ActiveItemClicked sends clicks to helper calls
 * and then always rebuilds.
 */
using System.Collections.Generic;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Header of report r1023
    /// </summary>
    public class r1023CarGPSPlace : milaBexReport
    {
        #region Constructor
        /// <summary>
        /// Filled in MakeReport; UpdateReport and ActiveItemClicked need them set first.
        /// </summary>
        bbDBAppInfo           db_info;

        bbKONTROLA            k_controla;
        bbKONTROLAVOZIDLA     kv_voz;
        bbDataIVVozidlo       d_iv;

        bbKONTROLAUZIVATEL    k_uziv;

        /// <summary>
        /// Passed by ref to the text-editing helpers; while true, the next UpdateReport reloads
        /// k_uziv through UpdateUser.
        /// </summary>
        private bool          DataCity;
        /// <summary>
        /// Flipped on each strOldicitToggle click; the rebuild runs whatever value it holds.
        /// </summary>
        private bool          ExportOff;

        private bool          UTC;
        /// <summary>
        /// Set when a state mismatch is found before a row is added, and cleared once that row's
        /// status cell is coloured, so it carries the mark into exactly one new row.
        /// </summary>
        private bool          cState  = false;

        List<string>          txtIcit = new List<string>();
        /// <summary>
        /// Cleared at the start of each UpdateReport.
        /// </summary>
        List<WorkPeriod>      workPer = new List<WorkPeriod>();

        string                temp = string.Empty;

        public r1023CarGPSPlace()
        {
        }

        public r1023CarGPSPlace(bbLng lng)
        {
            this.InitReport();
        }

        private void InitReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Properties.Resources.report_r1023);
            this.Template.Localize(this.GetType(), null);
        }
        #endregion

        #region réšenŽ reportu

        public override string    ReportID             { get { return REPLNG.r1023ID; } }

        public override string    ReportName           { get { return REPLNG.r1023; } }

        public override string    ReportDescription    { get { return REPLNG.r1022CardGPSPlaceDesc; } }

        public override milaBexReportGroupInfo ReportGroup { get { return new grpVUData(); } }

        public override string[] WorkGroups
        {
            get
            {
                return new string[]
                {
                    REPLNG.strVUDataFileHex
                };
            }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Resources.big_trips; }
        }

        /// <summary>
        /// MakeReport reads Info, Kontrola, KontrolaVozidla and DataCar, so these four kinds must
        /// be supplied.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                };
            }
        }

        public override void MakeReport(milaBexReportParams reppar)
        {
            this.db_info     = reppar.Info;
            this.k_controla  = reppar.Kontrola;
            this.kv_voz      = reppar.KontrolaVozidla;
            this.d_iv        = reppar.DataCar;

            using (bbDBCommander db = this.db_info.Database.CreateCommander())
            {
                this.k_uziv  = r9XX.LoadUser(db, this.k_controla);

                // Loads the data blocks inside the same commander as the user, over the vehicle's
                // CAS_OD to CAS_DO interval, for this vehicle and this control.
                bbDATABLOCK.Load(db,
                                 this.db_info,
                                 this.k_controla.ID_WEBGROUP,
                                 this.kv_voz.CAS_OD,
                                 this.kv_voz.CAS_DO,
                                 0,                      //ID_RIDIC
                                 this.kv_voz.ID_VOZIDLA,
                                 this.k_controla.ID_KONTROLA,
                                 string.Empty);
            }

            // An empty UTC combo setting marks the first run for this vehicle control: the cities
            // and user texts are seeded and strUTCyes is stored, so the seeding runs once.
            if (this.kv_voz.Params.GetString(this.ReportID + REPLNG.strUTCcombo) == string.Empty)
            {
                r9XX.FirstInitText(this.db_info,
                                   this.k_controla,
                                   this.k_uziv,
                                   new string[] { REPLNG.strINITcities, REPLNG.strINITuser },
                                    ref this.DataCity);
                this.kv_voz.Params.SetString(this.ReportID + REPLNG.strUTCcombo, REPLNG.strUTCyes);
            }

            // The template is reloaded so the first rebuild starts from a clean document.
            this.InitReport();
            this.UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole page from the stored fields; it is called from MakeReport and after
        /// every click.
        /// </summary>
        public void UpdateReport()
        {
            this.Pages.ClearDocument();

            this.workPer.Clear();

            if (this.DataCity == true)
                r9XX.UpdateUser(this.db_info, ref this.k_uziv, ref this.DataCity);

            // Holds the Stat of the previous position row; it is empty before the first row, so
            // the first row, and any row after one with an empty Stat, is not compared.
            string last_Scraft = string.Empty;
            
            this.AddBlock(REPLNG.strHead);
            this.SetValue(REPLNG.strKontrolaNumberCJ, REPLNG.strTextMono, this.k_controla.CJ);
            r9XX.UserSet(this, this.k_uziv);
            r9XX.SetValue(this, this.k_uziv, REPLNG.strINITuser);
            this.SetValue(REPLNG.strKontrola, REPLNG.strTextMono, this.k_controla.FRM_NAZEV);
            this.SetValue(REPLNG.strRZText, REPLNG.strTextMono, this.kv_voz.SPZ);
            this.SetValue(REPLNG.strVstatText, REPLNG.strTextMono, this.kv_voz.STATEVID_STR);

            // Reads the strUTCparamDB key; any value other than strUTCyes gives local time for the
            // interval and each row's time.
            if (this.kv_voz.Params.GetString(this.ReportID + REPLNG.strUTCparamDB) == REPLNG.strUTCyes)
            {
                this.UTC = true;
                this.SetValue(REPLNG.strUTC, REPLNG.strTextMono, REPLNG.strUTCtime);
            }
            else
            {
                this.UTC = false;
                this.SetValue(REPLNG.strUTC, REPLNG.strTextMono, REPLNG.strLOCALtime);
            }

            Fmt.SetReportInterval(this,
                                  this.kv_voz.CAS_OD,
                                  this.kv_voz.CAS_DO,
                                  this.UTC);

            this.AddBlock(REPLNG.strGPSPlaceHead);
            rXXX.FootService(this, this.db_info);

            // With no positions, only the TableAll block is added in place of rows.
            if (this.d_iv.Polohy.Items.Count > 0)
            {
                foreach (lornerex.Welmerio.Digitach.bbDigitachPolohaVozidla Mresti in this.d_iv.Polohy.Items)
                {
                    if (last_Scraft != string.Empty)
                    {
                        // Example: the previous row has Stat A and this VUDataFile row has
                        // PredchoziStat B, so the colour is set now, before AddBlock(Table), and
                        // cState carries it into the new row's status cell as well. Rows from
                        // other sources are never compared.
                        if (Mresti.Source.ToString() == "VUDataFile" && last_Scraft != Mresti.PredchoziStat)
                        {
                            this.SetValue(REPLNG.strGPSPlaceStatus, "FillColor", "Red");
                            this.SetValue(REPLNG.strGPSPlaceStatus, "FillColor", System.Drawing.Color.Red);
                            this.cState = true;
                        }
                    }

                    this.AddBlock("Table");
                    
                    this.SetValue(REPLNG.strGPSQueryData, REPLNG.strTextMono, rXXX.DateFinal(Mresti.Cas, this.UTC).ToString());
                    this.SetValue(REPLNG.strGPSPlaceDriver, REPLNG.strTextMono, Mresti.Ridic);
                    this.SetValue(REPLNG.strGPSPlaceSpolujezdec, REPLNG.strTextMono, Mresti.Spolujezdec);
                    this.SetValue(REPLNG.strGPSPlaceLAT, REPLNG.strTextMono, Mresti.LAT.ToString(REPLNG.strGPSLatLgnFormat));
                    this.SetValue(REPLNG.strGPSPlaceLON, REPLNG.strTextMono, Mresti.LON.ToString(REPLNG.strGPSLatLgnFormat));
                    this.SetValue("Scraft", REPLNG.strTextMono, Mresti.Source.ToString());

                    // VUDataFile rows show the transition, such as B ==> C; other sources show
                    // only Stat.
                    if (Mresti.Source.ToString() == "VUDataFile")
                        this.SetValue(REPLNG.strGPSPlaceStatus, REPLNG.strTextMono, Mresti.PredchoziStat + " ==> " + Mresti.Stat);
                    else
                        this.SetValue(REPLNG.strGPSPlaceStatus, REPLNG.strTextMono, Mresti.Stat);

                    this.SetValue(REPLNG.strGPStacho, REPLNG.strTextMono, Mresti.Tacho.ToString());

                    // Applies a mismatch found above to this row's status cell and clears the
                    // flag, so the next row starts unmarked.
                    if (cState == true)
                    {
                        this.SetValue(REPLNG.strGPSPlaceStatus, "FillColor", "Red");
                        this.SetValue(REPLNG.strGPSPlaceStatus, "FillColor", System.Drawing.Color.Red);
                        this.cState = false;
                    }

                    // Remembered for the comparison on the next row.
                    last_Scraft = Mresti.Stat;
                }
            }
            else
            {
                this.AddBlock("TableAll");
            }
        }
        #endregion

        #region Kliknutí a zmŕna v reportu

        /// <summary>
        /// Supplies the logo only for strMainLogo; any other name returns null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REPLNG.strMainLogo)
                return Resources.bitmap_logo_welmerio;

            return null;
        }

        /// <summary>
        /// Each item name is tested on its own, so a click runs the actions whose names match
        /// before the rebuild at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.strKontrola)
                base.DoReportEvent(REPLNG.strRequestContrl, null);

            if (item.Name == REPLNG.strKontrolaNumberCJ)
                base.DoReportEvent(REPLNG.strRequestArchtv, null);

            // These helpers take DataCity by ref; if it is true afterwards, the rebuild below
            // reloads the user.
            if (item.Name == REPLNG.strINITuser)
                rXXX.XTextDB(this.db_info,
                             this.k_uziv,
                             REPLNG.strINITuser,
                             ref this.DataCity);

            if (item.Name == REPLNG.strINITcity)
                rXXX.XTextDB(this.db_info,
                             this.k_uziv,
                             REPLNG.strINITcities,
                             ref this.DataCity);

            if (item.Name == REPLNG.strINITdel)
                r9XX.ItemDeleteDB(this.db_info,
                                  this.k_uziv,
                                  REPLNG.strINITcities,
                                  ref this.DataCity);

            // Changes the time mode stored in the vehicle control parameters; the rebuild below
            // applies it.
            if (item.Name == REPLNG.strUTC)
                r9XX.XComboUTC(this.kv_voz, this.ReportID);

            if (item.Name == REPLNG.strOldicitToggle)
                this.ExportOff = !this.ExportOff;

                // Runs after every click, whichever item was clicked and whatever ExportOff holds.
                this.UpdateReport();
        }

        #endregion
    }
}
