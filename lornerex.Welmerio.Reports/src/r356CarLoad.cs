/*
 * Builds a report for one vehicle that lists the load and unload operations recorded in its
 * downloaded vehicle-unit data. MakeReport stores the parameters, empties the collected records
 * and loads the vehicle, then calls UpdateReport. UpdateReport gathers the vehicle's imports
 * without repeats and orders them. It then walks their activity entries and collects each
 * load/unload record once into the Loads field. Finally it writes one block per record with time,
 * operation type, odometer, GNSS position and the driver and co-driver card slots.
 * ActiveItemClicked reruns UpdateReport, which reuses Loads rather than starting it afresh.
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
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r356CarLoad : milaBexReport
    {
        private bbDBAppInfo info;
        private long idvozidla;
        private bbVOZIDLO objCar;
        private DateTime datum_od = DateTime.MinValue;
        private DateTime datum_do = DateTime.MinValue;
        private bbDataIVVozidlo dataiv = new bbDataIVVozidlo();
        private TG_WAIT w = new TG_WAIT();
        /// <summary>
        /// Holds the load/unload records collected across all imports. It is emptied only in
        /// MakeReport, so it persists between click-driven rebuilds, and the Contains check keeps
        /// those rebuilds from adding the same record twice.
        /// </summary>
        private List<ValbevoVuLoadUnloadRecord_G2_2> Loads = new List<ValbevoVuLoadUnloadRecord_G2_2>();
        private bool IsUTCTime;
     

        public r356CarLoad()
        {
        }

        public r356CarLoad(bbLng lng)
        {
            CreateTemplate();
        }


        private void CreateTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Reports.Properties.Resources.r356);
            Template.Localize(GetType());
        }
       
       
        public override string ReportID
        {
            get { return tagRepStat_x356.REP_ID; }
        }

        public override string ReportName
        {
            get { return REPLNG.r1067CarLoadUnload; }
        }

        public override string ReportDescription
        {
            get { return tagRepStat_x356.REP_DESC; }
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
            get { return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Vozidlo, milaBexReportParams.ReportParamType.DataVozidlo}; }
        }

        public override void MakeReport(milaBexReportParams reppar)
        {
            info = reppar.Info;
            datum_od = reppar.CAS_OD;
            datum_do = reppar.CAS_DO;
            idvozidla = reppar.ID_VOZIDLA;
            dataiv = reppar.DataCar;
            Loads.Clear();
          
            using (lornerex.DBII.bbDBCommander cmd = info.Database.CreateCommander())
            {
                objCar = bbVOZIDLO.LoadByID(cmd, idvozidla);
            }
            CreateTemplate();
          
            UpdateReport();
        }
      

        public void UpdateReport()
        {
                 // UpdateReport also runs after clicks, so the document must be cleared first or
                 // each rebuild would append another copy.
                 this.Pages.ClearDocument();
                 this.AddBlock(tagRepStat_x356.PAGE);
                 rXXX.HeadService(this, info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

                 this.SetValue(tagRepStat_x356.LBLUser, tagRepStat_x356.VALUE, info.Uzivatel.STR_UZIVATEL);
                 // The UTC choice is read from a stored parameter keyed by the report ID. Any
                 // value other than TRUE selects local time for every time column written below.
                 if (REPParams.GetParam(ReportID + tagRepStat_x356.PAR_IsUTC) == tagRepStat_x356.TRUE)
                 {
                     IsUTCTime = true;
                     this.SetValue(tagRepStat_x356.TIMEUTC, tagRepStat_x356.VALUE, REPLNG.strUTCtime);
                 }
                 else
                 {
                     IsUTCTime = false;
                     this.SetValue(tagRepStat_x356.TIMEUTC, tagRepStat_x356.VALUE, REPLNG.strLOCALtime);

                 }
                 Fmt.SetReportInterval(this, datum_od, datum_do, IsUTCTime);
                 this.SetValue(tagRepStat_x356.SPZ, tagRepStat_x356.VALUE, objCar.SPZ);
                 this.SetValue(tagRepStat_x356.VIN, tagRepStat_x356.VALUE, objCar.VYRCISVIN + tagRepStat_x356.strVIN1 + objCar.STR_STATEVID);
                 // The header values and footer are set before any record block is added.
                 rXXX.FootService(this, info);

                 List<bbDigitachImportII> dataivSort = new List<bbDigitachImportII>();
                 List<bbDigitachImportII> dataivCar = new List<bbDigitachImportII>();

                // The imports are copied into a local list, and de-duplication and sorting work on
                // that list.
                foreach (bbDigitachImportII di in dataiv.VycteniVozidel)
                {
                    dataivCar.Add(di);
                } 

                foreach (bbDigitachImportII di in dataivCar)
                   {
                         // rXXX.ImportII(di) supplies the predicate that Exists uses. An import
                         // for which it matches an entry already in dataivSort is skipped, so only
                         // the first such import contributes records.
                         if (!dataivSort.Exists(rXXX.ImportII(di)))
                         {
                               dataivSort.Add(di);
                         }
                   }

                // The second Sort reorders the whole list, so the imports end up ordered by
                // DataRange.CAS_DO, and Loads receives its records in that import order.
                dataivSort.Sort(delegate(bbDigitachImportII c, bbDigitachImportII d) { return c.DataRange.CAS_OD.CompareTo(d.DataRange.CAS_OD); });
                dataivSort.Sort(delegate(bbDigitachImportII c, bbDigitachImportII d) { return c.DataRange.CAS_DO.CompareTo(d.DataRange.CAS_DO); });

                foreach (bbDigitachImportII di in dataivSort)
                {
                    if (di.Zdroj.DataVozidla.VuActivities_G2_2.Count > 0)
                    {
                        for (int i = 0; i < di.Zdroj.DataVozidla.VuActivities_G2_2.Count; i++)
                        {
                            object o = di.Zdroj.DataVozidla.VuActivities_G2_2[i];
                            // Only objects of type ValbevoDDP_030_VuActivities_G2_2 carry load
                            // records. Any other item in the list is skipped.
                            if (o is ValbevoDDP_030_VuActivities_G2_2)
                            {
                                foreach (ValbevoVuLoadUnloadRecord_G2_2 valbevo in (o as ValbevoDDP_030_VuActivities_G2_2).VuLoadUnloadRecordArray.Records)
                                {
                                    // Contains keeps each record in Loads only once, including
                                    // when a later UpdateReport call walks the same imports again.
                                    if (!Loads.Contains(valbevo))
                                    {                          
                                        Loads.Add(valbevo);
                                    }
                                }
                            }
                        }
                    }
                }

                // Records are written in the order they were collected. When none were found, the
                // NO_DRIVER block is shown instead.
                if (Loads.Count > 0)
                {
                    foreach (ValbevoVuLoadUnloadRecord_G2_2 d in Loads)
                    {
                        // Each record adds its own PAGE_END block, and the SetValue calls that
                        // follow fill that block.
                        AddBlock(tagRepStat_x356.PAGE_END);
                        // Both the operation time and the GNSS fix time pass through
                        // rXXX.DateFinal with the current UTC flag, so switching the setting
                        // changes both columns.
                        this.SetValue(tagRepStat_x356.CAS, tagRepStat_x356.VALUE, rXXX.DateFinal(d.timeStamp.Value, IsUTCTime).ToString());
                        this.SetValue(tagRepStat_x356.OPERETATION_TYPE, tagRepStat_x356.VALUE, Fmt.GetLoadUnload(d.operationType.Value.ToString()));
                        // The odometer is shown as the raw value, then the rozdelovacTACHO
                        // separator, then the localized km unit.
                        this.SetValue(tagRepStat_x356.TACHO, tagRepStat_x356.VALUE, d.vehicleOdometerValue.Value + tagRepStat_x356.rozdelovacTACHO + REPLNG.km);
                        this.SetValue(tagRepStat_x356.VALUE_LAT, tagRepStat_x356.VALUE, d.gnssPlaceAuthRecord.geoCoordinates.Latitude.ToString(tagRepStat_x356.FORMATGPS));
                        this.SetValue(tagRepStat_x356.VALUE_LON, tagRepStat_x356.VALUE, d.gnssPlaceAuthRecord.geoCoordinates.Longitude.ToString(tagRepStat_x356.FORMATGPS));
                      
                        this.SetValue(tagRepStat_x356.TIMEGPS, tagRepStat_x356.VALUE, rXXX.DateFinal(d.gnssPlaceAuthRecord.timeStamp.Value, IsUTCTime).ToString());
                        this.SetValue(tagRepStat_x356.CARDD_NUMBER, tagRepStat_x356.VALUE, d.cardNumberAndGenDriverSlot.FullCardNumber.CardNumber.ToString());
                        // A generation value of 255 shows the EMPTYGEN text instead of a number,
                        // and any other value is printed as it is. The co-driver slot below
                        // follows the same rule.
                        if (d.cardNumberAndGenDriverSlot.Generation.Value == 255)
                        { this.SetValue(tagRepStat_x356.CARDD_GENERATION, tagRepStat_x356.VALUE, tagRepStat_x356.EMPTYGEN); }
                        else
                        {
                            this.SetValue(tagRepStat_x356.CARDD_GENERATION, tagRepStat_x356.VALUE, d.cardNumberAndGenDriverSlot.Generation.Value.ToString());
                        }
                        this.SetValue(tagRepStat_x356.CARDD_TYPE_NR, tagRepStat_x356.VALUE, d.cardNumberAndGenDriverSlot.FullCardNumber.CardType.ToString());
                        this.SetValue(tagRepStat_x356.CARDD_STATE, tagRepStat_x356.VALUE, d.cardNumberAndGenDriverSlot.FullCardNumber.CardIssuingMemberState.ToString());
                        this.SetValue(tagRepStat_x356.CARDC_NUMBER, tagRepStat_x356.VALUE, d.cardNumberAndGenCodriverSlot.FullCardNumber.CardNumber.ToString());
                        if (d.cardNumberAndGenCodriverSlot.Generation.Value == 255)
                        { this.SetValue(tagRepStat_x356.CARDC_GENERATION, tagRepStat_x356.VALUE, tagRepStat_x356.EMPTYGEN); }
                        else
                        {
                            this.SetValue(tagRepStat_x356.CARDC_GENERATION, tagRepStat_x356.VALUE, d.cardNumberAndGenCodriverSlot.Generation.Value.ToString());
                        }
                        this.SetValue(tagRepStat_x356.CARDC_TYPE_NR, tagRepStat_x356.VALUE, d.cardNumberAndGenCodriverSlot.FullCardNumber.CardType.ToString());
                        this.SetValue(tagRepStat_x356.CARDC_STATE, tagRepStat_x356.VALUE, d.cardNumberAndGenCodriverSlot.FullCardNumber.CardIssuingMemberState.ToString());
                      }
                  }
                else
                {
                       AddBlock(tagRepStat_x356.NO_DRIVER);
                }
         }

        public override System.Drawing.Image GetImage(string name)
        {
            if (name == tagRepStat_x356.IMGD)
            {
                return Properties.Resources.D_Logo;
            }

            else
            {
                return null;
            }
        }





        /// <summary>
        /// Only the note label and the UTC item have handlers, and any click, matched or not,
        /// rebuilds the report.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == tagRepStat_x356.LBLNote)
            {
                rXXX.XText(info, item.Name);
            }
            if (item.Name == tagRepStat_x356.TIMEUTC)
            {
                r9XX.XComboUTC(info, ReportID);
            }

            UpdateReport();
        }
    }
}
