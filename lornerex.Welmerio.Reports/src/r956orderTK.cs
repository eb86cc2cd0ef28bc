/*
 * Fills a one-page form about an inspected vehicle and its driver, covering driver, vehicle,
 * control-place, entry-date and _Arrest time fields. MakeReport loads the user, the driver with
 * its id and the vehicle record once, then calls UpdateReport. UpdateReport refreshes whatever its
 * flags mark as changed, then clears and refills the page. ActiveItemClicked sets those flags or
 * stores edited values, and always ends by calling UpdateReport. The entry date and the _local
 * time are stored in the vehicle's and the control's Params, so they persist between rebuilds.
 */
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using System;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public class r956OrderTK : milaBexReport
    {
        private bbDBAppInfo aktApp;
        private bbKONTROLA aktKontroka;
        private bbKONTROLARIDICI bbKridici;
        private bbKONTROLAVOZIDLA aktVozidlo;
        private bbVOZIDLO aktCar = new bbVOZIDLO();
        /// <summary>
        /// Set when a vehicle field is clicked, so the next UpdateReport reloads the vehicle
        /// through r9XX.UpdateVOZIDLO.
        /// </summary>
        private bool bUpOneVEH;
        /// <summary>
        /// When true, the next UpdateReport reloads the user.
        /// </summary>
        private bool bUEvent = false;
        private bbKONTROLAUZIVATEL aktPouzivatel;
        private bbDataIVVozidlo aktDataCar = new bbDataIVVozidlo();
        /// <summary>
        /// Filled by r9XX.UpdateDriver; when true and a driver is loaded, UpdateReport calls
        /// UpdateDriver a second time.
        /// </summary>
        private bool bAUpdate = false;
        /// <summary>
        /// Id of the driver currently loaded; when it differs from the vehicle's ID_KRIDIC,
        /// UpdateReport reloads the driver.
        /// </summary>
        private long aktDoesRid;

        public r956OrderTK() : base()
        {

        }
        public r956OrderTK(bbLng lng) : base()
        {
            LoadTemplate();
        }
        private void LoadTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r956OrderTK);
            Template.Localize(GetType());
        }
        public override string ReportID
        {
            get { return REPLNG._id_Order; }
        }
        public override string ReportName
        {
            get { return REPLNG.r956OrderTK; }
        }
        public override string ReportDescription
        {
            get { return REPLNG.EndTK; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { REPLNG.strKontrola }; }
        }
        protected override bool LanguageEnabledCode(string language)
        {
            return language == REPLNG.CZ;
        }
        public override Image ReportIcon
        {
            get { return Properties.Resources.NOK_BMP; }
        }
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla
                };
            }
        }
        public override void MakeReport(milaBexReportParams reportparams)
        {
            aktApp = reportparams.Info;
            aktKontroka = reportparams.Kontrola;
            aktVozidlo = reportparams.KontrolaVozidla;
            using (bbDBCommander command = aktApp.Database.CreateCommander())
            {
                aktPouzivatel = r9XX.LoadUser(command, aktKontroka);
                // Loads the driver and, by ref, the id it belongs to, which later rebuilds compare
                // against ID_KRIDIC.
                bbKridici = r9XX.LoadDriver(command, aktVozidlo, ref aktDoesRid);
                aktCar = bbVOZIDLO.LoadByID(command, aktVozidlo.ID_VOZIDLA);
            }

            // An empty flag marks the first run for this vehicle: the report text is initialised
            // once and the flag is stored as YES.
            if (aktVozidlo.Params.GetString(ReportID + REPLNG._usereditFIRST) == string.Empty)
            {
                r9XX.FirstInitText(aktApp, aktKontroka, aktPouzivatel, new string[] { REPLNG.report_TEXT_ID }, ref bUEvent);
                aktVozidlo.Params.SetString(ReportID + REPLNG._usereditFIRST, REPLNG.YES);
            }
            LoadTemplate();
            UpdateReport();
        }
        public void UpdateReport()
        {
            // The reloads run before the page is cleared, so the fields below are filled from
            // current data.
            if (bUpOneVEH)
                r9XX.UpdateVOZIDLO(aktApp, aktVozidlo, ref aktCar, ref bUpOneVEH);
            if (bUEvent)
                r9XX.UpdateUser(aktApp, ref aktPouzivatel, ref bUEvent);
            if (aktDoesRid != aktVozidlo.ID_KRIDIC)
                r9XX.UpdateDriver(aktApp, aktVozidlo, ref bbKridici, ref aktDoesRid, ref bAUpdate);
            if (bAUpdate == true && bbKridici != null)
                r9XX.UpdateDriver(aktApp, aktVozidlo, ref bbKridici, ref aktDoesRid, ref bAUpdate);

            Pages.ClearDocument();
            AddBlock(REPLNG.ReportPart);
            r9XX.SetValue(this, aktPouzivatel, REPLNG.user_Edit);
            // The entry date defaults to the control time converted to local time and is stored in
            // Params, so it is set only once and later edits through the date item are kept.
            if (aktVozidlo.Params.GetDateTime(ReportID + REPLNG._entry_date) == DateTime.MinValue)
                aktVozidlo.Params.SetDateTime(ReportID + REPLNG._entry_date, aktKontroka.CAS.ToLocalTime());
            r9XX.SetValueDateTime(this, aktVozidlo, ReportID + REPLNG._entry_date);
            r9XX.SetValue(this, aktVozidlo, ReportID + REPLNG._licence_test);
            // The driver fields stay unfilled when no driver was loaded.
            if (bbKridici != null)
            {
                SetValue(REPLNG.driver_Last_name, REPLNG.Backgroun_Valuepole, bbKridici.PRIJMENI);
                SetValue(REPLNG.driver_First_name, REPLNG.Backgroun_Valuepole, bbKridici.JMENO);
                r9XX.SetValueTable(this, REPLNG.driver_date_of_birth, bbKridici.DATNAROZ);
                r9XX.SetValueTable(this, REPLNG.driver_Place_of_Birth, new string[] { bbKridici.ULICE, bbKridici.MESTO, bbKridici.PSC });
                SetValue(REPLNG.driver_card_nu, REPLNG.Backgroun_Valuepole, bbKridici.STR_RIDIC);
            }
            SetValue(REPLNG.vehicleRegNumber, REPLNG.Backgroun_Valuepole, aktVozidlo.SPZ);
            r9XX.SetValueTable(this, REPLNG.carStatusTachNumber, new string[] { aktVozidlo.ZNACKA, aktVozidlo.TYP });
            rXXX.SetValue(this, aktVozidlo, REPLNG.vehicle_identification);
            SetValue(REPLNG.Signature_of_the_ITE, REPLNG.Backgroun_Valuepole, aktKontroka.MISTO_KONTROLY);
            // With _local unset, both _Arrest cells show the control time in local time, formatted
            // with REPLNG.datum and REPLNG.cas, and the radio value is false; once set, the stored
            // time is shown and the radio value is true.
            if (aktKontroka.Params.GetDateTime(REPLNG._local) == DateTime.MinValue)
            {
                SetValue(REPLNG._Arrest_from_Date, REPLNG.Backgroun_Valuepole, aktKontroka.CAS.ToLocalTime().ToString(REPLNG.datum));
                SetValue(REPLNG._Arrest_to_Date, REPLNG.Backgroun_Valuepole, aktKontroka.CAS.ToLocalTime().ToString(REPLNG.cas));
                SetValue(REPLNG._local, REPLNG._radioButton_value, false);
            }
            else
            {
                SetValue(REPLNG._Arrest_from_Date, REPLNG.Backgroun_Valuepole, aktKontroka.Params.GetDateTime(REPLNG._local).ToString(REPLNG.datum));
                SetValue(REPLNG._Arrest_to_Date, REPLNG.Backgroun_Valuepole, aktKontroka.Params.GetDateTime(REPLNG._local).ToString(REPLNG.cas));
                SetValue(REPLNG._local, REPLNG._radioButton_value, true);
            }
            r9XX.UserSet(this, aktPouzivatel);
        }
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.driver_First_name || item.Name == REPLNG.driver_Last_name || item.Name == REPLNG.driver_date_of_birth || item.Name == REPLNG.driver_Place_of_Birth)
            {
                DoReportEvent(REPLNG.reshods, null);
            }
            if (item.Name == REPLNG.vehicleRegNumber || item.Name == REPLNG.carStatusTachNumber)
            {
                DoReportEvent(REPLNG.kont_vozidlo, null);
                bUpOneVEH = true;
            }
            if (item.Name == REPLNG.Signature_of_the_ITE)
            {
                DoReportEvent(REPLNG.ko_vozidla, null);
            }
            if (item.Name == REPLNG.Arrest_time)
            {
                // Stores the current local time under _local, which switches the _Arrest cells to
                // that time on the rebuild.
                aktKontroka.Params.SetDateTime(REPLNG._local, DateTime.Now);
            }
            // Matched by LockID rather than by Name, so this branch can run together with a name
            // match for the same item.
            if (item.LockID == REPLNG._local)
            {
                r9XX.XDate(aktKontroka, item.LockID, REPLNG.local);
            }
            if (item.Name == REPLNG._radioButton_value)
            {
                // Clearing _local sends the _Arrest cells back to the control time.
                r9XX.XDateClear(aktKontroka, REPLNG._local);
            }
            if (item.Name == REPLNG.user_Edit)
                rXXX.XTextDB(aktApp, aktPouzivatel, item.Name, ref bUEvent);
            if (item.Name == REPLNG.report_TEXT_ID_DB)
                rXXX.XTextDB(aktApp, aktPouzivatel, item.Name, ref bUEvent);
            if (item.Name == ReportID + REPLNG._licence_test)
                rXXX.XText(aktVozidlo, ReportID + REPLNG._licence_test);
            if (item.Name == ReportID + REPLNG._entry_date)
                r9XX.XDate(aktVozidlo, ReportID + REPLNG._entry_date);
            if (item.Name == REPLNG.vehicle_identification)
                rXXX.XText(aktVozidlo, item.Name);
            if (item.Name == REPLNG.report_TEXT_EDIT)
                rXXX.XTextDB(aktApp, aktPouzivatel, REPLNG.report_TEXT_ID, ref bUEvent);
            if (item.Name == REPLNG.report_TEXT_ID_CLEAR)
                r9XX.ItemDeleteDB(aktApp, aktPouzivatel, REPLNG.report_TEXT_ID, ref bUEvent);
            // Every click rebuilds the page, even one that matches no branch.
            UpdateReport();
        }
    }
}
