/*
 * Renders and edits a notice form for one driver check, together with the car and trailer linked
 * to it. MakeReport loads the user, the full driver record and the car and trailer vehicle checks
 * through one commander, writing the vehicle IDs into dbActiveCarID and dbActiveTrailerID. It runs
 * a one-time initialization that seeds the start date from the check time, then reloads the
 * template and calls UpdateReport. UpdateReport refreshes whatever the change flags or ID
 * comparisons mark as stale. It then rebuilds the page in a fixed order: BLOCK_2 with Block_01,
 * BLOCK_1 with Block_02, Block_04, Block_05 and Block_06, BLOCK_3 with free text and remark, and
 * BLOCK_4 with user fields. ActiveItemClicked stores edits or raises events, and re-renders unless
 * a help window was opened.
 */
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Text;

namespace lornerex.Welmerio.Reports
{
    public class r1045OZNPRST : milaBexReport
    {
        #region Properties
        public override string ReportID { get { return ReportStrings.FORM_1045; } }
        /// <summary>
        /// The name comes from REPLNG; the description is the same string the FORM_1044 report
        /// uses.
        /// </summary>
        public override string ReportName { get { return REPLNG.r1026OZNPRT; } }
        public override string ReportDescription { get { return ReportStrings.FORM_1044_0; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpPCR(); } }
        public override string[] WorkGroups { get { return new string[] { ReportStrings.WORK_GROUP_LIST_1 }; } }
        public override System.Drawing.Image ReportIcon { get { return lornerex.Welmerio.Reports.Properties.Resources.DocumentFootprint; } }
        protected override bool LanguageEnabledCode(string language) { return language == ReportStrings.LANGUAGE_CODE; }
        /// <summary>
        /// Car and trailer are not passed in; MakeReport resolves them from the driver check.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
            {
                milaBexReportParams.ReportParamType.AppInfo,                
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici,
            };
            }
        }
        #endregion Properties

        #region Vars
        private lornerex.Welmerio.Bussiness.bbDBAppInfo k_appinfo;
        private bbKONTROLA cas_pr;
        private bbKONTROLARIDICI k_ridic;
        private bbRIDIC ridic;
        private bool isDriverChange;
        /// <summary>
        /// Car vehicle check linked to k_ridic; it is null when none is linked, which Block_05
        /// handles.
        /// </summary>
        private bbKONTROLAVOZIDLA k_kVozidlo;
        /// <summary>
        /// Trailer vehicle check, handled the same way by Block_06.
        /// </summary>
        private bbKONTROLAVOZIDLA k_kPrives;
        private bbKONTROLAUZIVATEL k_uzivatel;
        private bool isSettingsLanguageChange;
        private bool isHelpWindow;
        private bool isVehicleChange;
        private bool isTrailerChange;
        /// <summary>
        /// ID of the loaded car vehicle check, compared with k_ridic.ID_KVOZIDLO in UpdateReport to
        /// notice a different car.
        /// </summary>
        private long dbActiveCarID;
        /// <summary>
        /// Same role for the trailer, compared against k_ridic.ID_KPRIVES.
        /// </summary>
        private long dbActiveTrailerID;
        #endregion Vars

        public r1045OZNPRST()
        { }

        /// <summary>
        /// The lng argument is not read; only the template is loaded.
        /// </summary>
        public r1045OZNPRST(lornerex.App.bbLng lng)
        {
            this.CreateTemplate();
        }

        #region Methods
        private void CreateTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.cz_oznameni);
            Template.Localize(GetType(), null);
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            cas_pr = reportparams.Kontrola;
            k_appinfo = reportparams.Info;
            k_ridic = reportparams.KontrolaRidici;
            using (lornerex.DBII.bbDBCommander c = k_appinfo.Database.CreateCommander())
            {
                k_uzivatel = r9XX.LoadUser(c, cas_pr);
                // A record already held from an earlier MakeReport is kept; driver changes are
                // reloaded in UpdateReport instead.
                if (ridic == null)
                {
                    ridic = bbRIDIC.LoadByID(c, k_ridic.ID_RIDICI);
                }
                // LoadCar and LoadTrailer return the linked vehicle checks, possibly null, and
                // store their IDs by ref.
                k_kVozidlo = r9XX.LoadCar(c, k_ridic, ref dbActiveCarID);
                k_kPrives = r9XX.LoadTrailer(c, k_ridic, ref dbActiveTrailerID);
            }
            // Writing OK under ReportID + DO_NOT_USE_INIT makes this block run once per driver
            // check. The start date is seeded only when none is stored, from the check's CAS
            // converted with ToLocalTime, which treats an Unspecified kind as UTC.
            if (k_ridic.Params.GetString(this.ReportID + ReportStrings.DO_NOT_USE_INIT) == string.Empty)
            {
                k_ridic.Params.SetString(this.ReportID + ReportStrings.DO_NOT_USE_INIT, ReportStrings.OK);
                if (k_ridic.Params.GetDateTime(ReportStrings.Edit_Yr_CasOd2) == DateTime.MinValue)
                    k_ridic.Params.SetDateTime(ReportStrings.Edit_Yr_CasOd2, cas_pr.CAS.ToLocalTime());
            }
            CreateTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Reloads the full driver record by the driver check's current ID after a driver item
            // was clicked.
            if (isDriverChange)
            {
                using (lornerex.DBII.bbDBCommander c = k_appinfo.Database.CreateCommander())
                {
                    ridic = bbRIDIC.LoadByID(c, k_ridic.ID_RIDICI);
                }
            }
            #region On Change
            if (isSettingsLanguageChange)
                r9XX.UpdateUser(k_appinfo, ref k_uzivatel, ref isSettingsLanguageChange);
            // Example: the car was loaded with ID 12 and the driver check now holds ID_KVOZIDLO
            // 15. UpdateCar then replaces k_kVozidlo and the stored ID through its ref arguments.
            if (dbActiveCarID != k_ridic.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(k_appinfo, k_ridic, ref k_kVozidlo, ref dbActiveCarID, ref isVehicleChange);
            }
            // Handles a click on the car item when the linked ID has not changed, provided a car
            // is loaded.
            if (isVehicleChange && k_kVozidlo != null)
            {
                
                r9XX.UpdateCar(k_appinfo, k_ridic, ref k_kVozidlo, ref dbActiveCarID, ref isVehicleChange);   
            }
            // Trailer counterpart of the two car steps above, keyed on ID_KPRIVES and
            // isTrailerChange.
            if (dbActiveTrailerID != k_ridic.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(k_appinfo, k_ridic, ref k_kPrives, ref dbActiveTrailerID, ref isTrailerChange);             
            }
            if (isTrailerChange && k_kPrives != null)
            {
                r9XX.UpdateTrailer(k_appinfo, k_ridic, ref k_kPrives, ref dbActiveTrailerID, ref isTrailerChange);
            }
            #endregion
            #region WriteMode
            // The page is rebuilt from scratch; each group of fill calls follows the AddBlock for
            // the block whose items it sets.
            Pages.ClearDocument();
            AddBlock(ReportStrings.BLOCK_2);
            Block_01();
            AddBlock(ReportStrings.BLOCK_1);
            Block_02();
            Block_04();
            Block_05();
            Block_06();
            AddBlock(ReportStrings.BLOCK_3);
            // The free text is only written when something is stored; otherwise the block's
            // default stays.
            if (k_ridic.Params.GetString(ReportStrings.Edit_Text_Cz6) != string.Empty)
            {
                SetValue(ReportStrings.Edit_Text_Cz6, ReportStrings.Edit_STR_VOD, k_ridic.Params.GetString(ReportStrings.Edit_Text_Cz6));
            }
            rXXX.SetValue(this, k_ridic, ReportStrings.f_Remark);
            AddBlock(ReportStrings.BLOCK_4);
            r9XX.UserSet(this, k_uzivatel);
            r9XX.SetValue(this, k_uzivatel, new string[] { ReportStrings.Edit_Ridic_Pod });
            #endregion
        }

        /// <summary>
        /// Header values: the user text, the check's CJ, the area text and the start date in short
        /// form.
        /// </summary>
        private void Block_01()
        {
            r9XX.SetValue(this, k_uzivatel, ReportStrings.Var_uzivatel);
            SetValue(ReportStrings.Edit_System, ReportStrings.Edit_STR_VOD, cas_pr.CJ);
            rXXX.SetValue(this, k_ridic, ReportStrings.Edit_Area);
            rXXX.SetValueDateShort(this, k_ridic, ReportStrings.Edit_Yr_CasOd2);
        }

        /// <summary>
        /// Nothing is written for the supervision items when Var_Supervize is empty. In the police
        /// branch, Chk_POLCIE's text is set twice and the second call wins. That second value is
        /// Chk_POLCIE_2 when the stored choice equals Chk_POLCIE_Other, otherwise Chk_POLCIE_1. Any
        /// other supervision value gives Chk_POLCIE_0.
        /// </summary>
        private void Block_02()
        {
            if (k_ridic.Params.GetString(ReportStrings.Var_Supervize) != string.Empty)
            {
                r9XX.SetValue(this, k_ridic, ReportStrings.Var_Supervize);
                if (k_ridic.Params.GetString(ReportStrings.Var_Supervize) == ReportStrings.Var_Supervize_Police)
                {
                    SetValue(ReportStrings.Chk_POLCIE, ReportStrings.Edit_STR_VOD, ReportStrings.Chk_POLCIE_Active);
                    SetValue(ReportStrings.Chk_POLCIE, ReportStrings.Chk_Enabled, true);
                    if (k_ridic.Params.GetString(ReportStrings.Chk_POLCIE) == ReportStrings.Chk_POLCIE_Other)
                    {
                        SetValue(ReportStrings.Chk_POLCIE, ReportStrings.Edit_STR_VOD, ReportStrings.Chk_POLCIE_2);
                    }
                    else
                    {
                        SetValue(ReportStrings.Chk_POLCIE, ReportStrings.Edit_STR_VOD, ReportStrings.Chk_POLCIE_1);
                    }
                }
                else
                {
                    SetValue(ReportStrings.Chk_POLCIE, ReportStrings.Edit_STR_VOD, ReportStrings.Chk_POLCIE_0);
                }
            }


            // With no stored end time, the check's CAS in local time is shown and the clear
            // checkbox Chk_Yr_TIME is disabled. A stored value is shown with the checkbox enabled.
            if (k_ridic.Params.GetDateTime(ReportStrings.Edit_Yr_CasDo2) == DateTime.MinValue)
            {
                SetValue(ReportStrings.Edit_Yr_CasDo2, ReportStrings.Edit_STR_VOD, cas_pr.CAS.ToLocalTime().ToString(ReportStrings.FormatDateTime));
                SetValue(ReportStrings.Chk_Yr_TIME, ReportStrings.Chk_Enabled, false);
            }
            else
            {
                SetValue(ReportStrings.Edit_Yr_CasDo2, ReportStrings.Edit_STR_VOD, k_ridic.Params.GetDateTime(ReportStrings.Edit_Yr_CasDo2).ToString(ReportStrings.FormatDateTime));
                SetValue(ReportStrings.Chk_Yr_TIME, ReportStrings.Chk_Enabled, true);
            }
            SetValue(ReportStrings.Edit_Place, ReportStrings.Edit_STR_VOD, cas_pr.MISTO_KONTROLY);
            rXXX.SetValue(this, k_ridic, new string[] { ReportStrings.Edit_Yr_Time, ReportStrings.Edit_Yr_City });
            rXXX.SetValueNoEmpty(this, k_ridic, new string[] { ReportStrings.Edit_STR_ST, ReportStrings.Edit_STR_POST, ReportStrings.Edit_STR_ULI });
            rXXX.SetValueNoEmpty(this, k_ridic, new string[] { ReportStrings.Edit_STR_CP, ReportStrings.Edit_STR_EVc });
        }

        private void Block_04()
        {
            SetValue(ReportStrings.Edit_Yr_NameAA, ReportStrings.Edit_STR_VOD, k_ridic.JMENO);
            SetValue(ReportStrings.Edit_Yr_PersSurName, ReportStrings.Edit_STR_VOD, k_ridic.PRIJMENI);
            // A null RODNECISLO is not equal to string.Empty and so takes this branch. Only an
            // empty one falls back to the date of birth passed through Fmt.NearStartOfTheDay.
            if (ridic.RODNECISLO != string.Empty)
            {
                r9XX.SetValueTable(this, ReportStrings.Edit_Yr_Born_At_2, ridic.RODNECISLO);
            }
            else
            {
                r9XX.SetValueTable(this, ReportStrings.Edit_Yr_Born_At_2, Fmt.NearStartOfTheDay(k_ridic.DATNAROZ));
            }
            r9XX.SetValueTable(this, ReportStrings.Eti_STATE, k_ridic.STR_STAT);
            // Address parts are passed in the order street, city, postcode.
            r9XX.SetValueTable(this, ReportStrings.Eti_FullAdress, new string[] { k_ridic.ULICE, k_ridic.MESTO, k_ridic.PSC });
            r9XX.SetValueTable(this, ReportStrings.Edit_DocOP, k_ridic.CISLO_OP);
            r9XX.SetValueTable(this, ReportStrings.Edit_DocRP, k_ridic.CISLO_RP);
            r9XX.SetValueTable(this, ReportStrings.Edit_Phone, k_ridic.TELEFON);
            r9XX.SetValue(this, k_ridic, new string[] { ReportStrings.Edit_OtherData, ReportStrings.Edit_OtherDataA, ReportStrings.Edit_OtherDataAA});
        }
        /// <summary>
        /// The car is shown as DRUH and SPZ joined by ReportStrings.Separator; without a car the
        /// item is emptied.
        /// </summary>
        private void Block_05()
        {
            if (k_kVozidlo != null)
            {
                SetValue(ReportStrings.Edit_Yr_PrimaryCar, ReportStrings.Edit_STR_VOD, k_kVozidlo.DRUH + ReportStrings.Separator + k_kVozidlo.SPZ);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { ReportStrings.Edit_Yr_PrimaryCar });
            }
        }

        private void Block_06()
        {
            if (k_kPrives != null)
            {
                SetValue(ReportStrings.Edit_Yr_TrailerCar, ReportStrings.Edit_STR_VOD, k_kPrives.DRUH + ReportStrings.Separator + k_kPrives.SPZ);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { ReportStrings.Edit_Yr_TrailerCar });
            }
        }

        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // Any of these identity items raises RE_DRIVER and flags the driver record for
            // reloading.
            if (item.Name == ReportStrings.Edit_Yr_NameAA || item.Name == ReportStrings.Edit_Yr_PersSurName || item.Name == ReportStrings.Eti_STATE ||
                 item.Name == ReportStrings.Eti_FullAdress || item.Name == ReportStrings.Edit_DocOP || item.Name == ReportStrings.Edit_DocRP || item.Name == ReportStrings.Edit_Yr_Born_At_2 ||
                 item.Name == ReportStrings.Edit_Phone)
            {
                DoReportEvent(ReportStrings.RE_DRIVER, null);
                isDriverChange = true;
            }

            // Clicking the car or trailer item raises its event and sets the flag UpdateReport
            // uses to refresh that vehicle check.
            if (item.Name == ReportStrings.Edit_Yr_PrimaryCar)
            {
                DoReportEvent(ReportStrings.RE_VEHICLE, null);
                isVehicleChange = true;
            }
            if (item.Name == ReportStrings.Edit_Yr_TrailerCar)
            {
                DoReportEvent(ReportStrings.RE_TRAILER, null);
                isTrailerChange = true;
            }
            if (item.Name == ReportStrings.Edit_Place)
            {
                DoReportEvent(ReportStrings.RE_MISTO_KONTROLY, null);
            }
            // Edit_System shows the check's CJ, so its click raises RE_KONTROLA.
            if (item.Name == ReportStrings.Edit_System)
            {
                DoReportEvent(ReportStrings.RE_KONTROLA, null);
            }

            if (item.Name == ReportStrings.Var_uzivatel)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, item.Name, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Edit_Yr_CasDo2)
            {
                r9XX.XDate(k_ridic, ReportStrings.Edit_Yr_CasDo2, ReportStrings.t_003Datum);
            }
            // Stores the current local time as the end time.
            if (item.Name == ReportStrings.add_Edit_Yr_CasDo2)
            {
                k_ridic.Params.SetDateTime(ReportStrings.Edit_Yr_CasDo2, DateTime.Now);
            }

            // Clearing the end time makes Block_02 fall back to the check's CAS.
            if (item.Name == ReportStrings.Chk_Yr_TIME)
            {
                r9XX.XDateClear(k_ridic, ReportStrings.Edit_Yr_CasDo2);
            }
            // Var_Supervize goes through r9XX.XCombo without an option list; Chk_POLCIE goes
            // through rXXX.XCombo limited to the Other and Own values.
            if (item.Name == ReportStrings.Var_Supervize)
            {
                r9XX.XCombo(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Chk_POLCIE)
            {
                rXXX.XCombo(k_ridic, item.Name, new List<string>() { ReportStrings.Chk_POLCIE_Other, ReportStrings.Chk_POLCIE_Own });
            }
            // Each text item passes its own name as the key, the same key the Block methods and
            // UpdateReport read back.
            if (item.Name == ReportStrings.Edit_Area)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            // Unlike the end time, the start date is edited through r9XX.XDate without a format
            // argument.
            if (item.Name == ReportStrings.Edit_Yr_CasOd2)
            {
                r9XX.XDate(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_OtherDataA)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_OtherData)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_OtherDataAA)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_STR_ST)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_Yr_Time)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_STR_POST)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_Yr_City)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_STR_ULI)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_STR_CP)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_STR_EVc)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.Edit_Text_Cz6)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.f_Remark)
            {
                rXXX.XText(k_ridic, item.Name);
            }

            if (item.Name == ReportStrings.Save_uzivatel)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, ReportStrings.PO_POLICISTA, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Del_uzivatel)
            {
                r9XX.ItemDeleteDB(k_appinfo, k_uzivatel, ReportStrings.PO_POLICISTA, ref isSettingsLanguageChange);
            }

            // The signature text is stored with the user record, not in k_ridic.Params.
            if (item.Name == ReportStrings.Edit_Ridic_Pod)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, item.Name, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Help_Edit_Autor)
            {
                rXXX.XHelp(ReportStrings.HELP_01, ref isHelpWindow);
            }
            // A help click sets isHelpWindow, so the page is not rebuilt for it; the flag is reset
            // for the next click.
            if (!isHelpWindow)
            {
                UpdateReport();
            }
            else
            {
                isHelpWindow = false;
            }
        }
        #endregion Methods
    }
}
