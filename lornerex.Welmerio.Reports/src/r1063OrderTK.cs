/*
 * Fills an RTF report template, loaded from resources, with data about a control, the vehicle
 * checked, its driver and the current user. MakeReport takes the control objects from the report
 * parameters and loads the user, driver and vehicle. On first use it seeds the protocol's stored
 * values, then reloads the template and renders it. ActiveItemClicked responds to clicks on
 * template items: it raises host events, edits stored Params or user data, or sets change flags.
 * It then calls UpdateReport, which applies any pending car, user or driver changes before
 * clearing and rewriting the whole document.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class r1063OrderTK : milaBexReport
    {
        /// <summary>
        /// This constructor does not load a template; MakeReport loads one itself, so it still
        /// works after this constructor.
        /// </summary>
        public r1063OrderTK() { }
        /// <summary>
        /// Loads and localizes the template as soon as the object is created.
        /// </summary>
        public r1063OrderTK(lornerex.App.bbLng lng)
        {
            mstDesTipTags();
        }
        /// <summary>
        /// Assigned only in MakeReport, and every r9XX update in UpdateReport uses it, so
        /// MakeReport must run before UpdateReport or ActiveItemClicked.
        /// </summary>
        private lornerex.Welmerio.Bussiness.bbDBAppInfo dbzcinfo;
        private lornerex.Welmerio.Objects.bbKONTROLA dbolControl;
        private lornerex.Welmerio.Objects.bbKONTROLARIDICI dbolDriver;
        private lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA dbolControlCar;
        private lornerex.Welmerio.Objects.bbVOZIDLO dbolCar = new lornerex.Welmerio.Objects.bbVOZIDLO();
        /// <summary>
        /// Set by clicks on vehicle items and passed by ref to UpdateVOZIDLO, which can reset it.
        /// </summary>
        private bool changeCar = false;
        private lornerex.Welmerio.Data.bbDataIVVozidlo dbIVVozidlo = new lornerex.Welmerio.Data.bbDataIVVozidlo();
        private lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL user;
        private bool changeUser = false;
        private bool changeDriver = false;
        /// <summary>
        /// Driver ID recorded by LoadDriver; UpdateReport compares it with dbolControlCar.ID_KRIDIC
        /// to detect that the control's driver has changed.
        /// </summary>
        private long olddriver = 0;
        /// <summary>
        /// Each call replaces Template with a fresh copy from resources, dropping any content
        /// written into the previous one.
        /// </summary>
        private void mstDesTipTags()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.rtfReport1063);
            //Localize template - strings in form [:xxxxx:]
            Template.Localize(base.GetType(), null);
        }
        #region - Create report -

        /// <summary>
        /// ReportID also prefixes keys in dbolControlCar.Params, so changing it leaves earlier
        /// stored values unreachable under the new keys.
        /// </summary>
        public override string ReportID { get { return REPLNG.bmRepr1064(); } }
        //Report name
        public override string ReportName { get { return (string)REPLNG.r956OrderTK; } }
        //Report description
        public override string ReportDescription { get { return REPLNG.bmRepr1065(); } }
        // Report group
        public override milaBexReportGroupInfo ReportGroup { get { return new grpPCR(); } }
        // Report for workgroups
        public override string[] WorkGroups { get { return new string[] { REPLNG.bmRepr1066() }; } }
        /// <summary>
        /// Returns true for one language code and false for every other.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == REPLNG.bmRepr1072(); //only in czech
        }

        public override System.Drawing.Image ReportIcon { get { return Properties.Resources.xMiniMoneyEmpty; } }
        /// <summary>
        /// These are the three parameters MakeReport reads: Info, Kontrola and KontrolaVozidla.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaVozidla }; } }

        //=========================================
        // Create report ... MakeReport(milaBexReportParams reportparams)
        //=========================================
        // Make report
        public override void MakeReport(milaBexReportParams reportparams)
        {

            dbzcinfo = reportparams.Info;
            dbolControl = reportparams.Kontrola;
            dbolControlCar = reportparams.KontrolaVozidla;
            // The commander is disposed once the three loads finish; later updates go through
            // dbzcinfo instead.
            using (var c = dbzcinfo.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c, dbolControl);
                // olddriver is passed by ref so the loaded driver's ID becomes the baseline for
                // change detection.
                dbolDriver = r9XX.LoadDriver(c, dbolControlCar, ref olddriver);
                dbolCar = lornerex.Welmerio.Objects.bbVOZIDLO.LoadByID(c, dbolControlCar.ID_VOZIDLA);
            }

            // An empty marker value means this protocol was never initialized; after the user text
            // is set up, the marker is written, so this branch runs only once per vehicle control.
            if (dbolControlCar.Params.GetString(ReportID + REPLNG.bmRepr1093()) == string.Empty) //novy protokol
            {
                r9XX.FirstInitText(dbzcinfo, dbolControl, user, new string[] { REPLNG.bmRepr1015() }, ref changeUser);
                dbolControlCar.Params.SetString(ReportID + REPLNG.bmRepr1093(), REPLNG.bmRepr1078());
            }

            //create template
            mstDesTipTags();

            // The template was reloaded just above, so UpdateReport renders into a fresh copy.
            UpdateReport();
        }
        /// <summary>
        /// Applies pending changes in a fixed order (car, user, driver), then clears the pages and
        /// writes every value again. It runs after each click, so output always mirrors the current
        /// state.
        /// </summary>
        public void UpdateReport()
        {
            //zmena Vozidlo
            if (changeCar)
            {
                r9XX.UpdateVOZIDLO(dbzcinfo, dbolControlCar, ref dbolCar, ref changeCar);
            }
            //upravit udaje o uzivateli - policista
            if (changeUser)
            {
                r9XX.UpdateUser(dbzcinfo, ref user, ref changeUser);
            } //konec zmeny uzivatele

            //zmena ridice 
            if (olddriver != dbolControlCar.ID_KRIDIC)
            {
                // The ref arguments let the helper replace the driver and update olddriver and
                // changeDriver.
                r9XX.UpdateDriver(dbzcinfo, dbolControlCar, ref dbolDriver, ref olddriver, ref changeDriver);
            }

            //pri zmene u zaznamu a stisknuti tlacitka OK na zaznamu Driver
            if (changeDriver && dbolDriver != null)
            {
                // Covers edits to the same driver, which leave the ID unchanged but set
                // changeDriver.
                r9XX.UpdateDriver(dbzcinfo, dbolControlCar, ref dbolDriver, ref olddriver, ref changeDriver);
            }

            //Vápis datumu
            Pages.ClearDocument();
            // The block is added right after the clear, before any value is set.
            AddBlock(REPLNG.bmRepr1081());

            r9XX.SetValue(this, user, REPLNG.bmRepr1084());
            // If no date is stored yet (MinValue), the control time in local time is saved, so the
            // value persists and can be edited later through the click handler.
            if (dbolControlCar.Params.GetDateTime(ReportID + REPLNG.bmRepr1077()) == DateTime.MinValue)
            {
                dbolControlCar.Params.SetDateTime(ReportID + REPLNG.bmRepr1077(), dbolControl.CAS.ToLocalTime());
            }
            r9XX.SetValueDateTime(this, dbolControlCar, ReportID + REPLNG.bmRepr1077());
            r9XX.SetValue(this, dbolControlCar, ReportID + REPLNG.bmRepr1090());

            // With no driver loaded, none of the driver fields are set.
            if (dbolDriver != null)
            {
                SetValue(REPLNG.bmRepr1010(), REPLNG.bmRepr1019(), dbolDriver.PRIJMENI);
                SetValue(REPLNG.bmRepr1095(), REPLNG.bmRepr1019(), dbolDriver.JMENO);
                r9XX.SetValueTable(this, REPLNG.bmRepr1019013(), dbolDriver.DATNAROZ);
                // The address is passed as street, city and postal code, in that order.
                r9XX.SetValueTable(this, REPLNG.bmRepr1024049(), new string[] { dbolDriver.ULICE, dbolDriver.MESTO, dbolDriver.PSC }); ;
                SetValue(REPLNG.bmRepr1010059(), REPLNG.bmRepr1019(), dbolDriver.STR_RIDIC);
            }
            SetValue(REPLNG.bmRepr1022011(), REPLNG.bmRepr1019(), dbolControlCar.SPZ);
            r9XX.SetValueTable(this, REPLNG.bmRepr1008010(), new string[] { dbolControlCar.ZNACKA, dbolControlCar.TYP });
            rXXX.SetValue(this, dbolControlCar, REPLNG.bmRepr1015036());

            SetValue(REPLNG.bmRepr1079008(), REPLNG.bmRepr1019(), dbolControl.MISTO_KONTROLY);


            // CAS-ODEJITI-132-31
            if (dbolControl.Params.GetDateTime(REPLNG.bmRepr1031()) == DateTime.MinValue)
            {
                // With no stored time, both fields show the control time in local time and the
                // flag is false. Once a time is stored, both show that time and the flag is true.
                SetValue(REPLNG.bmRepr1032(), REPLNG.bmRepr1019(), dbolControl.CAS.ToLocalTime().ToString(REPLNG.bmRepr1016()));
                SetValue(REPLNG.bmRepr1031(), REPLNG.bmRepr1019(), dbolControl.CAS.ToLocalTime().ToString(REPLNG.bmRepr1030()));
                SetValue(REPLNG.bmRepr1067008(), REPLNG.bmRepr1017(), false);
            }
            else
            {
                SetValue(REPLNG.bmRepr1032(), REPLNG.bmRepr1019(), dbolControl.Params.GetDateTime(REPLNG.bmRepr1031()).ToString(REPLNG.bmRepr1016()));
                SetValue(REPLNG.bmRepr1031(), REPLNG.bmRepr1019(), dbolControl.Params.GetDateTime(REPLNG.bmRepr1031()).ToString(REPLNG.bmRepr1030()));
                SetValue(REPLNG.bmRepr1067008(), REPLNG.bmRepr1017(), true);

            }

            // Runs last, after all other values are written.
            r9XX.UserSet(this, user);
        }

        /// <summary>
        /// The checks are separate ifs rather than else-ifs, so every matching branch runs before
        /// the final UpdateReport.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            //zmena ridice
            if (item.Name == REPLNG.bmRepr1095() || item.Name == REPLNG.bmRepr1010() || item.Name == REPLNG.bmRepr1019013() || item.Name == REPLNG.bmRepr1024049())
            {
                // Only raises an event and changes no state here; a new driver is picked up on the
                // next UpdateReport through ID_KRIDIC.
                DoReportEvent(REPLNG.bmRepr1027(), null);
            }

            //zmena SPZ
            if (item.Name == REPLNG.bmRepr1024() || item.Name == REPLNG.bmRepr1008010())
            {
                DoReportEvent(REPLNG.bmRepr1017027(), null);
                // Makes the UpdateReport call at the end of this method run UpdateVOZIDLO.
                changeCar = true;
            }
            if (item.Name == REPLNG.bmRepr1079008())
            {
                DoReportEvent(REPLNG.bmRepr1037(), null);
            }
            // tlacitko ENow
            if (item.Name == REPLNG.bmRepr1006())
            {
                // Stores the current local time; UpdateReport then shows it and sets the flag item
                // to true.
                dbolControl.Params.SetDateTime(REPLNG.bmRepr1031(), DateTime.Now);
            }

            // This check matches on LockID, not Name.
            if (item.LockID == REPLNG.bmRepr1031())
            {
                r9XX.XDate(dbolControl, item.LockID, REPLNG.bmRepr1031017());
            }
            //nastaveni nemerene skutecnosti
            if (item.Name == REPLNG.bmRepr1067008())
            {
                // Clearing the stored time makes UpdateReport show the control time again and set
                // the flag to false.
                r9XX.XDateClear(dbolControl, REPLNG.bmRepr1031());
            }
            //zmena identity policisty
            if (item.Name == REPLNG.bmRepr1084())
            {
                // changeUser is passed by ref so the helper can mark the user for saving in
                // UpdateReport.
                rXXX.XTextDB(dbzcinfo, user, item.Name, ref changeUser);
            }

            //comments
            if (item.Name == REPLNG.bmRepr1094072())
            {
                rXXX.XTextDB(dbzcinfo, user, item.Name, ref changeUser);
            }
            if (item.Name == ReportID + REPLNG.bmRepr1090())
            {
                // Edits the Params entry prefixed by ReportID, which UpdateReport shows at its
                // next render.
                rXXX.XText(dbolControlCar, ReportID + REPLNG.bmRepr1090());
            }
            if (item.Name == ReportID + REPLNG.bmRepr1077())
            {
                r9XX.XDate(dbolControlCar, ReportID + REPLNG.bmRepr1077());
            }
            if (item.Name == REPLNG.bmRepr1015036())
            {
                rXXX.XText(dbolControlCar, item.Name);
            }
            if (item.Name == REPLNG.bmRepr1008011())
            {
                // Edits the user text under the same key that MakeReport initializes on first use.
                rXXX.XTextDB(dbzcinfo, user, REPLNG.bmRepr1015(), ref changeUser);
            }
            if (item.Name == REPLNG.bmRepr1018003())
            {
                r9XX.ItemDeleteDB(dbzcinfo, user, REPLNG.bmRepr1015(), ref changeUser);
            }
            // Re-renders the document so each click's effect becomes visible at once.
            UpdateReport();
        }
        #endregion - Create report -

    }
}
