/*
 * Builds a report for one vehicle that lists the specific-condition intervals found in its
 * downloaded vehicle-unit data for a chosen time span. MakeReport stores the parameters and the
 * loaded vehicle record in fields. UpdateReport then clears the document and rebuilds the header,
 * the vehicle details and one value line per interval from those fields. ActiveItemClicked handles
 * clicks on template items and calls UpdateReport again afterwards, so each rebuild reuses the
 * stored fields and the current UTC setting. UpdateReport depends on MakeReport having run first,
 * because that is where info and objCar are set.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r354CarSpecificCondition : milaBexReport
    {
        private bbDBAppInfo info;
        private long idvozidla = 0;
        private bbDataIVVozidlo dataiv = new bbDataIVVozidlo();
        private bbVOZIDLO objCar = new bbVOZIDLO();
        private DateTime datum_od = DateTime.MinValue;
        private DateTime datum_do = DateTime.MinValue;
        private bool IsUTCTime;


        public r354CarSpecificCondition()
        {
        }

        public r354CarSpecificCondition(bbLng lng)
        {
            CreateTemplate();
        }


        private void CreateTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Reports.Properties.Resources.r354);
            Template.Localize(GetType());
        }
       
        public override string ReportID
        {
            get { return tagRepStat_x354.REP_ID; }
        }

        public override string ReportName
        {
            get { return REPLNG.r964CarSpecificCondition; }
        }

        public override string ReportDescription
        {
            get { return tagRepStat_x354.REP_DESC; }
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
            // Application info, a time interval, a vehicle and that vehicle's downloaded data must
            // all be supplied, and MakeReport reads each of them from the parameters object.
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
            // The template is reloaded only after the vehicle check succeeds, so every successful
            // run starts from a fresh layout.
            CreateTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // UpdateReport also runs after every click, so the document must be cleared first or
            // each rebuild would append another copy of the report.
            this.Pages.ClearDocument();
            this.AddBlock(tagRepStat_x354.PAGE);
            rXXX.HeadService(this, info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            this.SetValue(tagRepStat_x354.LBLUser, tagRepStat_x354.VALUE, info.Uzivatel.STR_UZIVATEL);
            // The UTC choice is read from a stored parameter keyed by the report ID, so a change
            // made through the UTC combo takes effect on the next rebuild. Any stored value other
            // than TRUE means local time.
            if (REPParams.GetParam(ReportID + tagRepStat_x354.PAR_IsUTC) == tagRepStat_x354.TRUE)
            {
                IsUTCTime = true;
                this.SetValue(tagRepStat_x354.TIMEUTC, tagRepStat_x354.VALUE, REPLNG.strUTCtime);
            }
            else
            {
                IsUTCTime = false;
                this.SetValue(tagRepStat_x354.TIMEUTC, tagRepStat_x354.VALUE, REPLNG.strLOCALtime);

            }

            Fmt.SetReportInterval(this, datum_od, datum_do, IsUTCTime);
            this.SetValue(tagRepStat_x354.SPZ, tagRepStat_x354.VALUE,objCar.SPZ);
            this.SetValue(tagRepStat_x354.VIN, tagRepStat_x354.VALUE, objCar.VYRCISVIN + tagRepStat_x354.strVIN1+ objCar.STR_STATEVID);

            this.AddBlock(tagRepStat_x354.PAGE_END);
            rXXX.FootService(this, info);

            // When there are no vehicle downloads, the header and footer are still written and are
            // followed by the NO_DRIVER block instead of value lines.
            if (dataiv.VycteniVozidel.Count == 0)
            {
                AddBlock(tagRepStat_x354.NO_DRIVER);
                return;
            }


            List<NormInterval>intervals= new List<NormInterval>();

            intervals = rXXX.GetSpecificsCar(dataiv.VycteniVozidel);

            List<lornerex.Welmerio.Digitach.bbDigitachDoklad> doklady = new List<lornerex.Welmerio.Digitach.bbDigitachDoklad>();

            foreach (lornerex.Welmerio.Digitach.bbDigitachImportII di in dataiv.VycteniVozidel)
            {
                foreach (lornerex.Welmerio.Digitach.bbDigitachDoklad dok in di.Doklady.Items)
                {
                    if (!doklady.Contains(dok))
                    {
                        doklady.Add(dok);
                    }
                }
            }


            // Each interval adds one VALUE_LINE block, and the SetValue calls that follow fill the
            // fields of that newest line.
            foreach (NormInterval iv in intervals)
            {
                AddBlock(tagRepStat_x354.VALUE_LINE);
               
                // A zero-length interval marks a single moment. Only the EntryOrExit group gets
                // its time and an empty duration; lines for other zero-length groups keep just the
                // note.
                if (iv.CAS_OD == iv.CAS_DO)
                {
                    
                    if (iv.GROUP == ValbevoSpecificConditionType.EntryOrExit.ToString())
                    {
                        this.SetValue(tagRepStat_x354.TILL, tagRepStat_x354.VALUE, rXXX.DateFinal(iv.CAS_OD, IsUTCTime).ToString());
                        this.SetValue(tagRepStat_x354.DURATION, tagRepStat_x354.VALUE, ""); 
                    }
                }
                else
                {
                    // For example, an interval from 08:00 to 09:30 shows both converted times
                    // joined by strOD. The duration is the 1 h 30 min TimeSpan of the unconverted
                    // times, so it does not depend on the UTC setting.
                    this.SetValue(tagRepStat_x354.TILL, tagRepStat_x354.VALUE, rXXX.DateFinal(iv.CAS_OD, IsUTCTime) + tagRepStat_x354.strOD + rXXX.DateFinal(iv.CAS_DO, IsUTCTime) );
                    this.SetValue(tagRepStat_x354.DURATION, tagRepStat_x354.VALUE, Fmt.DateTimeToHhMmString(iv.CAS_DO - iv.CAS_OD));
                }
                this.SetValue(tagRepStat_x354.RECORD, tagRepStat_x354.VALUE, (iv.Note));
            }
        }
        
        public override System.Drawing.Image GetImage(string name)
        {
            // Only IMGD maps to an image; every other name gets null.
            if (name == tagRepStat_x354.IMGD)
            {
                return Properties.Resources.D_Logo;
            }
      
            else
            {
                return null;
            }
        }

       
        /// <summary>
        /// Whatever was clicked, matched or not, the report is rebuilt at the end so that setting
        /// changes show at once.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == tagRepStat_x354.SETTING)
            {
                DoReportEvent(REPLNG.Config, null);
            }
            if (item.Name == tagRepStat_x354.DOWNLOAD)
            {
                DoReportEvent(REPLNG.DataDownload, null);
            }
            if (item.Name == tagRepStat_x354.LBLNote)
            {
                rXXX.XText(info, item.Name);
            }
            if (item.Name == tagRepStat_x354.TIMEUTC)
            {
                r9XX.XComboUTC(info, ReportID);
            }

            UpdateReport();
        }
    }
}
