/*
 * Builds a report for one vehicle that lists the GPS positions in its downloaded data, one line
 * each with time, driver, co-driver, coordinates, source, country and odometer. MakeReport stores
 * the parameters and loads the vehicle record. UpdateReport rebuilds the whole document from those
 * fields, both on the first run and after each click handled by ActiveItemClicked. While writing
 * the rows, UpdateReport carries the previous row's country in a field so it can compare
 * consecutive positions. It colours the status bar red with a warning when a position from the
 * OMEZENAPOLOHA source does not continue from the country before it.
 */
using System;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r355CarGPSPlace : milaBexReport
    {
        private bbDBAppInfo info;
        private long idvozidla = 0;
        private bbDataIVVozidlo dataiv = new bbDataIVVozidlo();
        private bbVOZIDLO objCar = new bbVOZIDLO();
        private DateTime datum_od = DateTime.MinValue;
        private DateTime datum_do = DateTime.MinValue;
        /// <summary>
        /// Holds the country of the previous row during the position loop. It is reset to empty at
        /// the start of each rebuild, so the first row is never compared.
        /// </summary>
        private string poloha=string.Empty;
        /// <summary>
        /// Set when the country check fires for the current row. The row code repeats the warning
        /// and then clears the flag, so it never carries over to later rows.
        /// </summary>
        private bool mesto;
        private bool IsUTCTime;

        public r355CarGPSPlace()
        {
        }

        public r355CarGPSPlace(bbLng lng)
        {
            CreateTemplate();
        }


        private void CreateTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Reports.Properties.Resources.r355);
            Template.Localize(GetType());
        }
       
        public override string ReportID
        {
            get { return tagRepStat_x355.REP_ID; }
        }

        public override string ReportName
        {
            get { return REPLNG.r355CarGPSPlace; }
        }

        public override string ReportDescription
        {
            get { return tagRepStat_x355.REP_DESC; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpCarDigi(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { WORKGROUP.CARDDRIVER_LOCAL, WORKGROUP.CARDDRIVER_IMPORT }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return lornerex.Welmerio.Reports.Properties.Resources.Stat_ico; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Vozidlo, milaBexReportParams.ReportParamType.DataVozidlo }; }
        }

        /// <summary>
        /// Copies the parameters, loads the vehicle record and builds the report. When the
        /// vehicle ID finds no record, a message box is shown and nothing is built.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            datum_od = reportparams.CAS_OD;
            datum_do = reportparams.CAS_DO;
            idvozidla = reportparams.ID_VOZIDLA;
            dataiv = reportparams.DataCar;
            using (lornerex.DBII.bbDBCommander cmd = info.Database.CreateCommander())
            {
                objCar = bbVOZIDLO.LoadByID(cmd, reportparams.ID_VOZIDLA);
            }
            if (objCar == null)
            {
                System.Windows.Forms.MessageBox.Show(REPLNG.NoCar, REPLNG.CaptionNoCar, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            CreateTemplate();
           
            UpdateReport();
        }
      
        public void UpdateReport()
        {
            this.Pages.ClearDocument();
            this.AddBlock(tagRepStat_x355.PAGE);
            rXXX.HeadService(this, info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            this.SetValue(tagRepStat_x355.LBLUser, tagRepStat_x355.VALUE, info.Uzivatel.STR_UZIVATEL);
            // The UTC choice comes from a stored parameter keyed by the report ID, which is how
            // the UTC combo in ActiveItemClicked affects the next rebuild. Any value other than
            // TRUE means local time.
            if (REPParams.GetParam(ReportID + tagRepStat_x355.PAR_IsUTC) == tagRepStat_x355.TRUE)
            {
                IsUTCTime = true;
                this.SetValue(tagRepStat_x355.TIMEUTC, tagRepStat_x355.VALUE, REPLNG.strUTCtime);
            }
            else
            {
                IsUTCTime = false;
                this.SetValue(tagRepStat_x355.TIMEUTC, tagRepStat_x355.VALUE, REPLNG.strLOCALtime);

            }

            Fmt.SetReportInterval(this, datum_od, datum_do, IsUTCTime);
            this.SetValue(tagRepStat_x355.SPZ, tagRepStat_x355.VALUE, objCar.SPZ);
            this.SetValue(tagRepStat_x355.VIN, tagRepStat_x355.VALUE, objCar.VYRCISVIN + tagRepStat_x355.strVIN1 + objCar.STR_STATEVID);

            this.AddBlock(tagRepStat_x355.PAGE_END);
            rXXX.FootService(this, info);

            // When there are no positions, only the header, the footer and the NO_DRIVER block are
            // produced.
            if (dataiv.Polohy.Items.Count == 0)
            {
                AddBlock(tagRepStat_x355.NO_DRIVER);
                return;
            }

            if (dataiv.Polohy.Items.Count > 0)
            {
                poloha = string.Empty;
                foreach (bbDigitachPolohaVozidla polohy in dataiv.Polohy.Items)
                {
                    // An empty poloha means either that there is no previous row yet or that the
                    // previous row had an empty country; in both cases the check is skipped.
                    if (poloha != string.Empty)
                    {
                        // For example, if the previous row's country is A and an OMEZENAPOLOHA row
                        // has PredchoziStat B, the status bar turns red with WARNING because A
                        // differs from B. If PredchoziStat were A, nothing would change.
                        if ((polohy.Source.ToString() == tagRepStat_x355.OMEZENAPOLOHA)&&(poloha!=polohy.PredchoziStat))
                        {
                            this.SetValue(tagRepStat_x355.STATUSBAR, tagRepStat_x355.TEXT, tagRepStat_x355.WARNING);
                            this.SetValue(tagRepStat_x355.STATUSBAR, tagRepStat_x355.BACK_COLOR, (System.Drawing.Color.Red));
                            mesto = true;
                        }
                    }
                    // Each position adds one VALUE_LINE block, and the SetValue calls that follow
                    // fill that newest line.
                    AddBlock(tagRepStat_x355.VALUE_LINE);
                    this.SetValue(tagRepStat_x355.CAS, tagRepStat_x355.VALUE, rXXX.DateFinal(polohy.Cas, IsUTCTime).ToString());
                    this.SetValue(tagRepStat_x355.RIDIC, tagRepStat_x355.VALUE, polohy.Ridic);
                    this.SetValue(tagRepStat_x355.SPOLUJEZDEC, tagRepStat_x355.VALUE, polohy.Spolujezdec);
                    // Latitude and longitude both use the same FORMATGPS pattern.
                    this.SetValue(tagRepStat_x355.LAT, tagRepStat_x355.VALUE, polohy.LAT.ToString(tagRepStat_x355.FORMATGPS));
                    this.SetValue(tagRepStat_x355.LON, tagRepStat_x355.VALUE, polohy.LON.ToString(tagRepStat_x355.FORMATGPS));
                    this.SetValue(tagRepStat_x355.SOURCE, tagRepStat_x355.VALUE, polohy.Source.ToString());
                    // For an OMEZENAPOLOHA row the country column shows the previous country, then
                    // the STRCESTUJETDO text, then the new country. Rows from other sources show
                    // only the country.
                    if (polohy.Source.ToString() == tagRepStat_x355.OMEZENAPOLOHA)
                    {
                        this.SetValue(tagRepStat_x355.POLOHA, tagRepStat_x355.VALUE, polohy.PredchoziStat + tagRepStat_x355.STRCESTUJETDO + polohy.Stat);
                    }
                    else
                    {
                        this.SetValue(tagRepStat_x355.POLOHA, tagRepStat_x355.VALUE, polohy.Stat);
                    }
                    this.SetValue(tagRepStat_x355.TACHO, tagRepStat_x355.VALUE, polohy.Tacho.ToString());
                    // If the check fired, the warning is set again after the row has been written
                    // and the flag is cleared. Nothing in the loop resets the status bar, so once
                    // it is red it stays red for the rest of this rebuild.
                    if (mesto) { this.SetValue(tagRepStat_x355.STATUSBAR, tagRepStat_x355.TEXT,tagRepStat_x355.WARNING); this.SetValue(tagRepStat_x355.STATUSBAR, tagRepStat_x355.BACK_COLOR, (System.Drawing.Color.Red)); mesto = false; } 
                    // Kept for the next row, whose PredchoziStat is compared against it.
                    poloha = polohy.Stat;
                }
            }
            else
            {
                AddBlock(tagRepStat_x355.NO_DRIVER);    
            }
        }

        public override System.Drawing.Image GetImage(string name)
        {
            // Only IMGD maps to an image; every other name gets null.
            if (name == tagRepStat_x355.IMGD)
            {
                return Properties.Resources.D_Logo;
            }

            else
            {
                return null;
            }
        }


        /// <summary>
        /// The settings and download items raise report events and the note and UTC items open
        /// their editors. Any click then rebuilds the report.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == tagRepStat_x355.SETTING)
            {
                DoReportEvent(REPLNG.Config, null);
            }
            if (item.Name == tagRepStat_x355.DOWNLOAD)
            {
                DoReportEvent(REPLNG.DataDownload, null);
            }
            if (item.Name == tagRepStat_x355.LBLNote)
            {
                rXXX.XText(info, item.Name);
            }
            if (item.Name == tagRepStat_x355.TIMEUTC)
            {
                r9XX.XComboUTC(info, ReportID);
            }

            UpdateReport();
        }
    }
}
