/*
 * Renders and edits a form for one vehicle check. MakeReport copies the app info, check, vehicle
 * check and vehicle data from the params. It loads the user, the linked driver and the vehicle
 * through one database commander, then runs a one-time text initialization guarded by a flag in
 * the vehicle check's Params. It then reloads the template and calls UpdateReport. UpdateReport
 * first applies changes signalled by the isVehicleChange, isSettingsLanguageChange and
 * isDriverChange flags, then clears the document and refills BLOCK_1. ActiveItemClicked turns a
 * clicked item into an event or a stored edit and may raise a flag. It always ends with
 * UpdateReport, which reads the fields MakeReport sets, so MakeReport must run first.
 */
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Text;

namespace lornerex.Welmerio.Reports
{
    public class r1043SealRemove : milaBexReport
    {
        #region Properties
        public override string ReportID { get { return ReportStrings.FORM_1043; } }
        public override string ReportName { get { return ReportStrings.text_1043; } }
        public override string ReportDescription { get { return string.Empty; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpPCR(); } }
        public override string[] WorkGroups { get { return new string[] { ReportStrings.WORK_GROUP }; } }

        protected override bool LanguageEnabledCode(string language) { return language == ReportStrings.LANGUAGE_CODE; }

        public override System.Drawing.Image ReportIcon { get { return lornerex.Welmerio.Reports.Properties.Resources.DocumentFootprint; } }

        /// <summary>
        /// MakeReport reads exactly these four entries; the driver is not passed in but resolved
        /// from the vehicle check.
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
                milaBexReportParams.ReportParamType.DataVozidlo,                
            };
            }
        }
        #endregion Properties

        #region Vars
        private lornerex.Welmerio.Bussiness.bbDBAppInfo k_appinfo;
        private bbKONTROLA k_cas_pr;
        private bbKONTROLARIDICI k_KRidic;
        private bbKONTROLAVOZIDLA k_KVozidlo;
        private bbKONTROLAUZIVATEL k_uzivatel;
        /// <summary>
        /// Replaced by reportparams.DataCar in MakeReport; the instance created here lives only
        /// until then.
        /// </summary>
        private lornerex.Welmerio.Data.bbDataIVVozidlo k_DataVozidlo = new bbDataIVVozidlo();
        /// <summary>
        /// Replaced in MakeReport by the record loaded for ID_VOZIDLA; its VYRCISVIN fills the VIN
        /// cell.
        /// </summary>
        private bbVOZIDLO vozidlo = new bbVOZIDLO();
        /// <summary>
        /// Raised when the registration or VIN item is clicked; UpdateReport passes it by ref to
        /// UpdateVOZIDLO, which can reset it.
        /// </summary>
        private bool isVehicleChange;
        /// <summary>
        /// Can be raised by FirstInitText and by the user-text handlers; while it is true,
        /// UpdateReport reloads k_uzivatel through UpdateUser.
        /// </summary>
        private bool isSettingsLanguageChange = false;
        private bool isDriverChange;
        /// <summary>
        /// Driver ID last resolved into k_KRidic, written by ref in LoadDriver and UpdateDriver.
        /// UpdateReport compares it with k_KVozidlo.ID_KRIDIC to notice that the vehicle check now
        /// points to another driver.
        /// </summary>
        private long dbActiveDriverID;
        private bbRIDIC dbActiveDriver;
        #endregion Vars

        public r1043SealRemove()
        {

        }

        /// <summary>
        /// The lng argument is not read; only the template is loaded.
        /// </summary>
        public r1043SealRemove(lornerex.App.bbLng lng)
        {
            this.CreateTemplate();
        }

        /// <summary>
        /// Replaces Template with a new copy of the cz_vozidlo resource and localizes it for this
        /// report type, dropping any earlier document state.
        /// </summary>
        private void CreateTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.cz_vozidlo);
            Template.Localize(GetType(), null);
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            k_appinfo = reportparams.Info;
            k_cas_pr = reportparams.Kontrola;
            k_KVozidlo = reportparams.KontrolaVozidla;
            k_DataVozidlo = reportparams.DataCar;
            // All loads share this commander, which is disposed when the block ends.
            using (lornerex.DBII.bbDBCommander c = k_appinfo.Database.CreateCommander())
            {
                k_uzivatel = r9XX.LoadUser(c, k_cas_pr);
                k_uzivatel.ParamsLoad(c);
                // k_KRidic may come back null when no driver is linked, hence the check before
                // loading the full driver record.
                k_KRidic = r9XX.LoadDriver(c, k_KVozidlo, ref dbActiveDriverID);
                vozidlo = bbVOZIDLO.LoadByID(c, k_KVozidlo.ID_VOZIDLA);

                if (k_KRidic != null)
                    dbActiveDriver = bbRIDIC.LoadByID(c, k_KRidic.ID_RIDICI);            
            }
            // An empty value under ReportID + DO_NOT_USE_INIT marks a vehicle check this report
            // has not initialized yet. Writing OK afterwards makes later MakeReport calls skip
            // FirstInitText. The flag passed by ref lets the first UpdateReport reload the user if
            // FirstInitText raised it.
            if (k_KVozidlo.Params.GetString(this.ReportID + ReportStrings.DO_NOT_USE_INIT) == string.Empty)
            {
                r9XX.FirstInitText(k_appinfo, k_cas_pr, k_uzivatel, new string[] { ReportStrings.PO_POLICISTA, this.ReportID + ReportStrings.AUTOR_ZAPISU }, ref isSettingsLanguageChange);

                k_KVozidlo.Params.SetString(this.ReportID + ReportStrings.DO_NOT_USE_INIT, ReportStrings.OK);
            }
            CreateTemplate();
            UpdateReport();
        }

        #region Methods
        public void UpdateReport()
        {
            if (isVehicleChange)
                r9XX.UpdateVOZIDLO(k_appinfo, k_KVozidlo, ref vozidlo, ref isVehicleChange);
            if (isSettingsLanguageChange)
                r9XX.UpdateUser(k_appinfo, ref k_uzivatel, ref isSettingsLanguageChange);

            // Example: LoadDriver stored ID 5 and the vehicle check now holds ID_KRIDIC 7.
            // UpdateDriver then reloads k_KRidic, dbActiveDriver and the stored ID through its ref
            // arguments.
            if (dbActiveDriverID != k_KVozidlo.ID_KRIDIC)
            {
                r9XX.UpdateDriver(k_appinfo, k_KVozidlo, ref k_KRidic, ref dbActiveDriver, ref dbActiveDriverID, ref isDriverChange);

            }
            // Covers a click on the driver item when the ID itself has not changed, as long as a
            // driver is loaded.
            if (isDriverChange && k_KRidic != null)
            {
                r9XX.UpdateDriver(k_appinfo, k_KVozidlo, ref k_KRidic, ref dbActiveDriver, ref dbActiveDriverID, ref isDriverChange);

            }
            // The page is rebuilt from scratch on every update, so each SetValue below must come
            // after AddBlock.
            Pages.ClearDocument();
            AddBlock(ReportStrings.BLOCK_1);
            rXXX.SetValueNoEmpty(this, k_KVozidlo, ReportStrings.Edit_Misto);
            r9XX.SetValue(this, k_uzivatel, ReportStrings.Var_uzivatel);
            SetValue(ReportStrings.Btn_uzivatel, ReportStrings.Edit_STR_VOD, k_uzivatel.Params.GetString(ReportStrings.Edit_puvod));
            r9XX.UserSet(this, k_uzivatel);
            // DateTime.MinValue stands for no stored date, so the field is blanked and its clear
            // checkbox disabled. Any other value is shown in FormatDateTime with the checkbox
            // enabled.
            if (k_KVozidlo.Params.GetDateTime(ReportStrings.Edit_DatumCas) == DateTime.MinValue)
            {
                SetValue(ReportStrings.Edit_DatumCas, ReportStrings.Edit_STR_VOD, string.Empty);
                SetValue(ReportStrings.Chk_Teto_Edit_DatumCas, ReportStrings.Chk_Enabled, false);
            }
            else
            {
                SetValue(ReportStrings.Edit_DatumCas, ReportStrings.Edit_STR_VOD, k_KVozidlo.Params.GetDateTime(ReportStrings.Edit_DatumCas).ToString(ReportStrings.FormatDateTime));
                SetValue(ReportStrings.Chk_Teto_Edit_DatumCas, ReportStrings.Chk_Enabled, true);
            }
            rXXX.SetValue(this, k_KVozidlo, ReportStrings.Edit_K_Popis);
            SetValue(ReportStrings.Edit_MistoKontroly, ReportStrings.Edit_STR_VOD, k_cas_pr.MISTO_KONTROLY);
            SetValue(ReportStrings.Edit_SPZ, ReportStrings.Edit_STR_VOD, k_KVozidlo.SPZ);
            rXXX.SetValueTable(this, ReportStrings.Eti_VIN, vozidlo.VYRCISVIN);
            rXXX.SetValue(this, k_KVozidlo, ReportStrings.Edit_K_Ostat);
            rXXX.SetValue(this, k_KVozidlo, ReportStrings.Edit_K_SPZ1);
            rXXX.SetValue(this, k_KVozidlo, ReportStrings.Edit_K_SPZ);
            rXXX.SetValue(this, k_KVozidlo, ReportStrings.Edit_K_typ);
            rXXX.SetValueDateShort(this, k_KVozidlo, ReportStrings.Edit_K_Dat);
            rXXX.SetValue(this, k_KVozidlo, ReportStrings.Edit_K_neodst);
            // Without a driver, the Edit_PodoseII item is left as the block provides it.
            if (k_KRidic != null)
                SetValue(ReportStrings.Edit_PodoseII, ReportStrings.Edit_STR_VOD, k_KRidic.STR_RIDIC);
        }

        /// <summary>
        /// Each test is a separate if rather than else-if. UpdateReport always runs at the end, so
        /// every click re-renders the page with the values just stored.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == ReportStrings.Edit_PodoseII)
            {
                DoReportEvent(ReportStrings.RE_DRIVER, null);
                isDriverChange = true;
            }

            if (item.Name == ReportStrings.Edit_SPZ || item.Name == ReportStrings.Eti_VIN)
            {
                DoReportEvent(ReportStrings.RE_VEHICLE, null);
                isVehicleChange = true;
            }
            if (item.Name == ReportStrings.Edit_MistoKontroly)
            {
                DoReportEvent(ReportStrings.RE_MISTO_KONTROLY, null);
            }
            if (item.Name == ReportStrings.Var_uzivatel)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, item.Name, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Save_uzivatel)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, ReportStrings.PO_POLICISTA, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Del_uzivatel)
            {
                r9XX.ItemDeleteDB(k_appinfo, k_uzivatel, ReportStrings.PO_POLICISTA, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Btn_uzivatel)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, ReportStrings.Edit_puvod, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Edit_DatumCas)
            {
                rXXX.XDate(k_KVozidlo, item.Name, ReportStrings.t_003Datum);
            }

            // Stores the current local time; the following UpdateReport shows it and enables the
            // clear checkbox.
            if (item.Name == ReportStrings.add_Edit_Actual_DateTime)
            {
                k_KVozidlo.Params.SetDateTime(ReportStrings.Edit_DatumCas, DateTime.Now);
            }
            // Clearing the stored date makes UpdateReport blank the field and disable this
            // checkbox.
            if (item.Name == ReportStrings.Chk_Teto_Edit_DatumCas)
            {
                rXXX.XDateClear(k_KVozidlo, ReportStrings.Edit_DatumCas);
            }

            if (item.Name == ReportStrings.Edit_K_Popis)
            {
                rXXX.XText(k_KVozidlo, item.Name);
            }
            if (item.Name == ReportStrings.Edit_K_Ostat)
            {
                rXXX.XText(k_KVozidlo, item.Name);
            }
            if (item.Name == ReportStrings.Edit_K_SPZ1)
            {
                rXXX.XText(k_KVozidlo, item.Name);
            }
            if (item.Name == ReportStrings.Edit_K_SPZ)
            {
                rXXX.XText(k_KVozidlo, item.Name);
            }
            if (item.Name == ReportStrings.Edit_K_typ)
            {
                rXXX.XText(k_KVozidlo, item.Name);
            }
            if (item.Name == ReportStrings.Edit_K_Dat)
            {
                rXXX.XDate(k_KVozidlo, item.Name, ReportStrings.f_Datum);
            }
            if (item.Name == ReportStrings.Edit_K_neodst)
            {
                rXXX.XText(k_KVozidlo, item.Name);
            }
            UpdateReport();
        }
        #endregion Methods
    }
}
