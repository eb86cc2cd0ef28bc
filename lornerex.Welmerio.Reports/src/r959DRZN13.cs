/*
 * Builds a fillable report page for one control record and redraws it as the user clicks its
 * items. MakeReport takes the app info, the control and the driver control from its parameters,
 * loads the user, tractor and trailer records through one database commander, and then draws the
 * page. UpdateReport clears the pages and redraws everything from the held fields, first
 * refreshing the user and vehicle data when the change fields ask for it. ActiveItemClicked turns
 * a clicked item name into an edit or a report event, then redraws. MakeReport must run before
 * UpdateReport or any click, because both dereference the records it loads.
 */
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Text;

namespace lornerex.Welmerio.Reports
{
    public class r959DRZN13 : milaBexReport
    {
        /// <summary>
        /// The control passed in the report parameters; it supplies the reference number and the
        /// department name and address.
        /// </summary>
        private bbKONTROLA pridanaKontrola;
        private bbDBAppInfo AppInfo;
        /// <summary>
        /// The driver control; its Params bag stores most of the editable values (dates, texts, the
        /// combo choice and the first-run marker).
        /// </summary>
        private bbKONTROLARIDICI vlastnikKontrola;
        private bbKONTROLAVOZIDLA TahacKontrola;
        private bbKONTROLAVOZIDLA NaczipKontrola;
        private bbKONTROLAUZIVATEL UzivatelKontrola;
        private bool TrailerChange = false;
        private bool userChange = false;
        /// <summary>
        /// IDs filled by reference from the load and update helpers; UpdateReport compares
        /// TahacChange with vlastnikKontrola.ID_KVOZIDLO to decide whether to refresh the tractor.
        /// </summary>
        private long TahacChange = 0;
        private long NaczipChange = 0;
        /// <summary>
        /// Set by the XHelp calls; when true, the next click skips the redraw and only resets the
        /// flag.
        /// </summary>
        private bool EditMode = false;
        /// <summary>
        /// Suffix appended to my.lARe for the last block: empty after a click on lBRs, my.lPrO
        /// after a click on lCBP.
        /// </summary>
        private string RadekReportu = String.Empty;

        public r959DRZN13() : base() { }
        /// <summary>
        /// Loads the template at once. The parameterless constructor leaves Template unset until
        /// MakeReport calls Load.
        /// </summary>
        public r959DRZN13(bbLng lng) :base()
        {
            Load();
        }
        private void Load()
        {
            // Takes a fresh template from resources on every call. MakeReport calls it again so
            // that each build starts from the unmodified template.
            Template = bbReportItemDocument.LoadFromResource(ResourceReport.report);
            Template.Localize(this.GetType(), null);
        }

        #region Report Overrides

        public override string ReportID
        {
            get
            {
                return my.Name;
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r959DRZN13;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return my.Description;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { my.GroupID };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return ResourceReport.NEWBLUNK16to24_16c;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match, so only the single language my.Language enables this
        /// report.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == my.Language;
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // These are the three parameters MakeReport reads: Info, Kontrola and
                // KontrolaRidici.
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            AppInfo = reportparams.Info;
            pridanaKontrola = reportparams.Kontrola;
            vlastnikKontrola = reportparams.KontrolaRidici;

            // The commander is disposed at the end of the using block, so the user, car and
            // trailer loads all share it.
            using (bbDBCommander c = AppInfo.Database.CreateCommander())
            {
                UzivatelKontrola = r9XX.LoadUser(c, pridanaKontrola);

                TahacKontrola = r9XX.LoadCar(c, vlastnikKontrola, ref TahacChange);
                NaczipKontrola = r9XX.LoadTrailer(c, vlastnikKontrola, ref NaczipChange);
            }

            // First-run marker keyed by ReportID plus my.lZah. While it is empty, FirstInitText
            // runs once for the lOka, lKon and lUmi texts; storing my.lTru afterwards keeps later
            // builds from repeating it.
            if (vlastnikKontrola.Params.GetString(ReportID + my.lZah) == string.Empty)
            {
                r9XX.FirstInitText(AppInfo, pridanaKontrola, UzivatelKontrola, new string[] { my.lOka, my.lKon, my.lUmi }, ref userChange);

                vlastnikKontrola.Params.SetString(ReportID + my.lZah, my.lTru);
            }
            Load();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clears the old content first so that a redraw does not stack on the previous page.
            Pages.ClearDocument();


            if (userChange)
            {
                r9XX.UpdateUser(AppInfo, ref UzivatelKontrola, ref userChange);
            }

            // Refreshes the tractor whenever the stored ID differs from the control's vehicle ID.
            // For example, if TahacChange is 0 and ID_KVOZIDLO is 5, UpdateCar runs.
            if (TahacChange != vlastnikKontrola.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(AppInfo, vlastnikKontrola, ref TahacKontrola, ref TahacChange, ref TrailerChange);
            }

            // A second, independent check. After a vehicle click sets TrailerChange, UpdateCar
            // runs again if a tractor is loaded, so both calls can happen in one pass.
            if (TrailerChange == true && TahacKontrola != null)
            {
                r9XX.UpdateCar(AppInfo, vlastnikKontrola, ref TahacKontrola, ref TahacChange, ref TrailerChange);
            }

            // Blocks are added in page order, from the title block to the closing block at the
            // end.
            AddBlock(my.lTit);
            SetValue(my.lPoj, my.lNum, UzivatelKontrola.Params.GetString(my.lPoj));
            SetValue(my.lCJk, my.lNum, pridanaKontrola.CJ);


            r9XX_RidicVlastnik();

            r9XX_AutoVlstnik();

            r9XX_Policista();

            r9XX_Only10();

            r9XX.UserSet(this, UzivatelKontrola);

            AddBlock(my.lARe + RadekReportu);
        }

        private void r9XX_RidicVlastnik()
        {
            SetValue(my.lNaK, my.lNum, vlastnikKontrola.STR_RIDIC);
            r9XX.SetValueTable(this, my.lDat, vlastnikKontrola.DATNAROZ);
            r9XX.SetValueTable(this, my.lAdr, new string[] {vlastnikKontrola.ULICE, vlastnikKontrola.MESTO,
            vlastnikKontrola.PSC, vlastnikKontrola.STR_STAT});
        }

        private void r9XX_Policista()
        {
            SetValue(my.lDep, my.lNum, pridanaKontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, my.lAdD, new string[]{pridanaKontrola.FRM_ULICE, pridanaKontrola.FRM_MESTO,
                pridanaKontrola.FRM_PSC, pridanaKontrola.FRM_STAT_STR});
        }

        /// <summary>
        /// With no tractor, the plate is blanked and the make/type table is deactivated rather than
        /// filled.
        /// </summary>
        private void r9XX_AutoVlstnik()
        {
            if (TahacKontrola != null)
            {
                SetValue(my.lSPZ, my.lNum, TahacKontrola.SPZ);
                r9XX.SetValueTable(this, my.lTab, new string[] {TahacKontrola.ZNACKA, TahacKontrola.TYP,});
            }
            else
            {
                SetValue(my.lSPZ, my.lNum, string.Empty);
                r9XX.SetValueDeActive(this, new string[] { my.lTab, });
            }
        }

        /// <summary>
        /// Chooses one of two label sets depending on whether the lPlY parameter equals my.lPOs. It
        /// then writes the numeric, text, location and user values, and finally the three optional
        /// dates.
        /// </summary>
        private void r9XX_Only10()
        {

            if (vlastnikKontrola.Params.GetString(my.lPlY) == my.lPOs)
            {
                SetValue(my.lTem, my.lNum, my.lsOs);
                SetValue(my.lTer, my.lNum, my.lsSr);
                SetValue(my.lZtr, my.lNum, my.lsZr);
            }
            else
            {
                SetValue(my.lTem, my.lNum, my.lsVo);
                SetValue(my.lTer, my.lNum, my.lsSt);
                SetValue(my.lZtr, my.lNum, my.lsZt);
            }

            r9XX.SetValueDouble(this, vlastnikKontrola, my.lPet);
            r9XX.SetValue(this, vlastnikKontrola, my.lCes);
            // The lPoP and lMis values are written only when stored; otherwise the template's
            // content stays as it is.
            if (vlastnikKontrola.Params.GetString(my.lPoP) != string.Empty)
                r9XX.SetValue(this, vlastnikKontrola, my.lPoP);
            if (vlastnikKontrola.Params.GetString(my.lMis) != string.Empty)
                r9XX.SetValue(this, vlastnikKontrola, my.lMis);
            r9XX.LokalitaSet(this, my.lLok, vlastnikKontrola, pridanaKontrola);
            r9XX.SetValue(this, UzivatelKontrola, new string[] { my.lOka, my.lKon });
            // DateTime.MinValue means unset. A set date fills its fields and ticks lCb1; an unset
            // one empties the fields and clears the tick.
            if (vlastnikKontrola.Params.GetDateTime(my.lDa1) != DateTime.MinValue)
            {
                SetValue(my.lDa1, my.lNum, vlastnikKontrola.Params.GetDateTime(my.lDa1).ToShortDateString());
                SetValue(my.lTi1, my.lNum, vlastnikKontrola.Params.GetDateTime(my.lDa1).ToShortTimeString());
                SetValue(my.lCb1, my.lVal, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { my.lDa1, my.lTi1 });
                SetValue(my.lCb1, my.lVal, false);
            }

            // The second date shows only the date part, while the first and third also show the
            // time.
            if (vlastnikKontrola.Params.GetDateTime(my.lDA2) != DateTime.MinValue)
            {
                SetValue(my.lDA2, my.lNum, vlastnikKontrola.Params.GetDateTime(my.lDA2).ToShortDateString());
                SetValue(my.lCB2, my.lVal, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, my.lDA2);
                SetValue(my.lCB2, my.lVal, false);
            }

            if (vlastnikKontrola.Params.GetDateTime(my.lDA3) != DateTime.MinValue)
            {
                SetValue(my.lDA3, my.lNum, vlastnikKontrola.Params.GetDateTime(my.lDA3).ToShortDateString());
                SetValue(my.lTA3, my.lNum, vlastnikKontrola.Params.GetDateTime(my.lDA3).ToShortTimeString());
                SetValue(my.lCB3, my.lVal, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { my.lDA3, my.lTA3 });
                SetValue(my.lCB3, my.lVal, false);
            }
        }

        #endregion

        #region Report OnEvent
        /// <summary>
        /// Each check is a separate if, not else-if, so a name matching several checks runs all of
        /// them. Every branch only changes state or raises an event; the redraw at the end shows
        /// the result.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == my.lBRs)
            {
                RadekReportu = string.Empty;
            }

            if (item.Name == my.lCBP)
            {
                RadekReportu = my.lPrO;
            }

            // Driver, vehicle, department, lDSt and reference-number items raise a report event
            // and do not edit values here.
            if (item.Name == my.lNaK || item.Name == my.lDat || item.Name == my.lAdr)
            {
                DoReportEvent(my.lORK, null);
            }

            if (item.Name == my.lSPZ || item.Name == my.lTab)
            {
                DoReportEvent(my.lOAV, null);
                // Makes the next UpdateReport call UpdateCar again for the loaded tractor.
                TrailerChange = true;
            }

            if (item.Name == my.lDep || item.Name == my.lAdD)
            {
                DoReportEvent(my.lOPK, null);
            }

            if (item.Name == my.lDSt)
            {
                DoReportEvent(my.lODS, null);
            }

            if (item.Name == my.lCJk)
            {
                DoReportEvent(my.lOKT, null);
            }

            if (item.Name == my.lPoj)
            {
                // The lPoj, lKon, lOka and lWee edits go through XTextDB with userChange, and
                // UpdateReport checks that flag to call UpdateUser.
                rXXX.XTextDB(AppInfo, UzivatelKontrola, item.Name, ref userChange);
            }

            // Any of the three label items edits the single lPlY choice that r9XX_Only10 uses to
            // pick the label set.
            if (item.Name == my.lTem || item.Name == my.lTer || item.Name == my.lZtr)
            {
                r9XX.XCombo(vlastnikKontrola, my.lPlY);
            }

            if (item.Name == my.lPet)
            {
                r9XX.XNumeric(vlastnikKontrola, item.Name);
            }

            if (item.Name == my.lCes)
            {
                rXXX.XText(vlastnikKontrola, item.Name);
            }

            if (item.Name == my.lPoP)
            {
                rXXX.XText(vlastnikKontrola, item.Name);
            }

            if (item.Name == my.lLok)
            {
                rXXX.XText(vlastnikKontrola, item.Name);
            }

            if (item.Name == my.lWis)
            {
                r9XX.LokalitaClear(vlastnikKontrola, my.lLok);
            }

            if (item.Name == my.lMis)
            {
                rXXX.XText(vlastnikKontrola, item.Name);
            }

            if (item.Name == my.lKon)
            {
                rXXX.XTextDB(AppInfo, UzivatelKontrola, item.Name, ref userChange);
            }

            if (item.Name == my.lOka)
            {
                rXXX.XTextDB(AppInfo, UzivatelKontrola, item.Name, ref userChange);
            }

            // lNow, lTMD and lTUD stamp the current time into their dates. lCb1, lCB2 and lCB3
            // reset them to DateTime.MinValue, which r9XX_Only10 shows as unset.
            if (item.Name == my.lNow)
            {
                vlastnikKontrola.Params.SetDateTime(my.lDa1, DateTime.Now);
            }

            if (item.Name == my.lCb1)
            {
                vlastnikKontrola.Params.SetDateTime(my.lDa1, DateTime.MinValue);
            }

            if (item.Name == my.lDa1 || item.Name == my.lTi1)
            {
                // Both the date and time items of the first and third dates edit the same stored
                // value with the my.lDTF format; the second date uses my.lDAT.
                r9XX.XDate(vlastnikKontrola, my.lDa1, my.lDTF);
            }

            if (item.Name == my.lTMD)
            {
                vlastnikKontrola.Params.SetDateTime(my.lDA2, DateTime.Now);
            }

            if (item.Name == my.lCB2)
            {
                vlastnikKontrola.Params.SetDateTime(my.lDA2, DateTime.MinValue);
            }

            if (item.Name == my.lDA2)
            {
                r9XX.XDate(vlastnikKontrola, my.lDA2, my.lDAT);
            }

            if (item.Name == my.lTUD)
            {
                vlastnikKontrola.Params.SetDateTime(my.lDA3, DateTime.Now);
            }

            if (item.Name == my.lCB3)
            {
                vlastnikKontrola.Params.SetDateTime(my.lDA3, DateTime.MinValue);
            }

            if (item.Name == my.lDA3 || item.Name == my.lTA3)
            {
                r9XX.XDate(vlastnikKontrola, my.lDA3, my.lDTF);
            }

            if (item.Name == my.lWee)
            {
                rXXX.XTextDB(AppInfo, UzivatelKontrola, my.lUmi, ref userChange);
            }

            if (item.Name == my.lItD)
            {
                r9XX.ItemDeleteDB(AppInfo, UzivatelKontrola, my.lUmi, ref userChange);
            }

            if (item.Name == my.lB01)
            {
                rXXX.XHelp(my.lH01, ref EditMode);
            }

            if (item.Name == my.lBav)
            {
                rXXX.XHelp(my.lAvH, ref EditMode);
            }

            // Matched on LockID rather than Name, so any item carrying that lock ID opens help
            // under its own ID.
            if (item.LockID == my.lLog)
            {
                rXXX.XHelp(item.LockID, ref EditMode);
            }

            // Redraws after every click unless a help call set EditMode; in that case it only
            // clears the flag, so the following click redraws again.
            if (EditMode == false)
            {
                UpdateReport();
            }
            else
            {
                EditMode = false;
            }
        }
        #endregion

    }
}
