/*
 * Builds a Czech-only form page for one check and driver and lets clicks change what it shows.
 * MakeReport copies the check, driver check and app info from the parameters, loads the user,
 * reloads the template and calls UpdateReport; every click in ActiveItemClicked ends with another
 * UpdateReport. The reportCommand field is appended to every block name, so switching it between
 * empty and rBAIL_CMD makes the rebuild pick a different set of template blocks and flips the
 * yes/no value shown.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using R = lornerex.Welmerio.Global.Resources;
using System;
using System.Text;

namespace lornerex.Welmerio.Reports
{
    public class r938BAILInfo : milaBexReport
    {
        #region Common
        public r938BAILInfo()
        {

        }
        public r938BAILInfo(lornerex.App.bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(R.r938BAILInfo());
            this.Template.Localize(this.GetType(), null);
        }
        #endregion
        #region Properties
        public override string ReportID
        {
            get { return ConstID.rBAILINFO_ID(); }
        }
        public override string ReportName
        {
            get { return REPLNG.r938BAILInfo; }
        }
        public override string ReportDescription
        {
            get { return ConstID.rBAILINFO_DESC(); }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { ConstID.MAIN_GROUP() }; }
        }
        public override System.Drawing.Image ReportIcon
        {
            get { return Icons.ico_unk(); }
        }
        /// <summary>
        /// The report is offered only when the language code equals cs_CzechRep.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == ConstID.cs_CzechRep();
        }
        #endregion
        #region Parameters Required
        /// <summary>
        /// Only app info, check and driver check are requested; MakeReport reads nothing else.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { 
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici,
            }; }
        }
        #endregion

        bbKONTROLA kontrola;
        bbKONTROLARIDICI kontrolaridici;
        bbKONTROLAUZIVATEL user;
        bool bIsUserUpdated = false;
        bbDBAppInfo info;

        #region Load Report
        public override void MakeReport(milaBexReportParams reportparams)
        {
            kontrola = reportparams.Kontrola;
            kontrolaridici = reportparams.KontrolaRidici;
            info = reportparams.Info;
            using (DBII.bbDBCommander c = info.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c,kontrola);
            }
            LoadTemplate();
            UpdateReport();
        }
        #endregion
        #region UpdateReport
        /// <summary>
        /// Either empty or rBAIL_CMD(); set by clicks and kept across rebuilds, since UpdateReport
        /// only reads it.
        /// </summary>
        string reportCommand = string.Empty;
        public void UpdateReport()
        {
            // The page is cleared and rebuilt in full on every call.
            this.Pages.ClearDocument();

            if (bIsUserUpdated == true)
            {
                r9XX.UpdateUser(info, ref user, ref bIsUserUpdated);
            }
            AddBlock(ConstID.JdiasClabel() + reportCommand);
            SetValue(ConstID.J_Subject(), ConstID.ITEM(), user.Params.GetString(ConstID.J_Subject()));
            SetValue(ConstID.rAZ_CJ(), ConstID.ITEM(), kontrola.CJ);

            // With the command set, the yes value is shown and the D_JdiascC6_F item is visible;
            // clicking that item clears the command and clicking DiascLabelJ6_F sets it, so the
            // two toggle each other.
            if (reportCommand == ConstID.rBAIL_CMD())
            {
                SetValue(ConstID.DiascLabelJ6_F(), ConstID.JdiascC6_F_ITEM_VALUE(), ConstID.rdiasCYes());
                SetValue(ConstID.D_JdiascC6_F(), ConstID.ITEM_VISIBLE(), true);
            }
            else
            {
                SetValue(ConstID.DiascLabelJ6_F(), ConstID.JdiascC6_F_ITEM_VALUE(), ConstID.rdiasCNo());
                SetValue(ConstID.D_JdiascC6_F(), ConstID.ITEM_VISIBLE(), false);
            }
            AddBlock(ConstID.Jdiasc1() + reportCommand);
            AddBlock(ConstID.Jdiasc2() + reportCommand);
            AddBlock(ConstID.Jdiasc3() + reportCommand);
            AddBlock(ConstID.Jdiasc4() + reportCommand);
            AddBlock(ConstID.Jdiasc5() + reportCommand);
            AddBlock(ConstID.JdiascA6() + reportCommand);
            AddBlock(ConstID.Jdiasc6() + reportCommand);
            AddBlock(ConstID.Jdiasc7() + reportCommand);
            AddBlock(ConstID.Jdiasc8() + reportCommand);
            SetValue(ConstID.RSTR_RIDIC(), ConstID.ITEM(), kontrolaridici.STR_RIDIC);
            // DateTime.MinValue means no date is stored: the check's own time, converted to local
            // time, is shown and the clear item is hidden; once a date is stored it is shown as
            // is, with the clear item visible.
            if (kontrola.Params.GetDateTime(ConstID.chDATUM()) == DateTime.MinValue)
            {
                SetValue(ConstID.chDiascDate(), ConstID.ITEM(), kontrola.CAS.ToLocalTime().ToString(ConstID.FDATER()));
                SetValue(ConstID.chDiascDateClr(), ConstID.ITEM_VISIBLE(),false);
            }
            else
            {
                SetValue(ConstID.chDiascDate(), ConstID.ITEM(), kontrola.Params.GetDateTime(ConstID.chDATUM()).ToString(ConstID.FDATER()));
                SetValue(ConstID.chDiascDateClr(), ConstID.ITEM_VISIBLE(), true);
            }
        }
        #endregion

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == ConstID.RSTR_RIDIC())
            {
                DoReportEvent(ConstID.RE_CARD_VERFY(), null);
            }
            if (item.Name == ConstID.rAZ_CJ())
            {
                DoReportEvent(ConstID.RASHOW_CARDSERIES_LIST(), null);
            }
            if (item.Name == ConstID.J_Subject())
            {
                rXXX.XTextDB(info, this.user, ConstID.J_Subject(), ref bIsUserUpdated);
            }
            if (item.Name == ConstID.chDiascDateSet())
            {
                // Stores the current local time as the check date; the rebuild at the end then
                // shows it.
                kontrola.Params.SetDateTime(ConstID.chDATUM(), DateTime.Now);
            }

            #region Datum Synchronizece a Smaz
            // Matched on LockID rather than Name, so any item locked to chDATUM opens the date
            // edit.
            if (item.LockID == ConstID.chDATUM())
            {
                r9XX.XDate(kontrola, item.LockID, ConstID.NK_OAC());
            }
            if (item.Name == ConstID.chDiascDateClr())
            {
                r9XX.XDateClear(kontrola, ConstID.chDATUM());
            }
            #endregion
            if (item.Name == ConstID.D_JdiascC6_F())
            {
                reportCommand = string.Empty;
            }
            if (item.Name == ConstID.DiascLabelJ6_F())
            {
                reportCommand = ConstID.rBAIL_CMD();
            }
            // Every click, whether a handler matched or not, rebuilds the page.
            this.UpdateReport();
        }

    }
}
