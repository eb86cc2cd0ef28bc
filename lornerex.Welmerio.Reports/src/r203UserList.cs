/*
 * Lists users, one row per user, under a header with the firm name from the stored report
 * parameters. An empty firm name falls back to a default caption. Clicking the firm name lets it
 * be edited, and any click rebuilds the list.
 */
using System;
using System.Drawing;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{

    public class r203UserList : bbReport
    {

        private bbDBAppInfo database;
        private object[] usersAKTUALNI;

        /// <summary>
        /// A null array leaves the fields set but builds nothing.
        /// </summary>
        public r203UserList(bbDBAppInfo info, object[] users)
        {
            this.database = info;
            this.usersAKTUALNI = users;
            if (users == null) return;
            MakeReport();
        }

        /// <summary>
        /// Loads only the localized template, with no users to list.
        /// </summary>
        public r203UserList(bbLng lng)
        {
            createReport();
        }

        void createReport()
        {
            // set report template
            this.Template = bbReportItemDocument.LoadFromResource(lornerex.Reports.REPBLL.r203UserList);
            this.Template.Localize(this.GetType());
        }

        public void MakeReport()
        {
            createReport();
            AddBlock(BLLCommon.bm.Document);
            // An empty stored firm name shows the REPLNG.initFirmName default instead.
            if (REPParams.GetParam(BLLCommon.bm.strFirmName) == string.Empty)
            {
                SetValue(BLLCommon.bm.strFirmName, BLLCommon.bm.Value, REPLNG.initFirmName);
            }
            else
            {
                SetValue(BLLCommon.bm.strFirmName, BLLCommon.bm.Value, REPParams.GetParam(BLLCommon.bm.strFirmName));
            }

            AddBlock(BLLCommon.bm.ReportFooter);
            SetValue(BLLCommon.bm.ReportBuildDate, BLLCommon.bm.Value, System.DateTime.Today.ToLongDateString());

            // Uzivatele
            foreach (bbUZIVATEL user in usersAKTUALNI)
            {
                // Each element is cast to bbUZIVATEL and gets a row with name, personal number,
                // group and position, in array order.
                AddBlock(BLLCommon.bm.RowItemDriver);
                SetValue(BLLCommon.bm.strUserName, BLLCommon.bm.Value, user.STR_UZIVATEL);
                SetValue(BLLCommon.bm.strOSOBNICISLO, BLLCommon.bm.Value, user.OSOBNICISLO);
                SetValue(BLLCommon.bm.strOsobaSkupina, BLLCommon.bm.Value, user.STR_SKUPINA);
                SetValue(BLLCommon.bm.strOsobaPozice, BLLCommon.bm.Value, user.POZICE);
            }
        }

        public override Image GetImage(string name)
        {
            if (name == BLLCommon.bm.rmImage1)
            {
                return REPICO.DriverIcon;
            }
            return null;
        }


        /// <summary>
        /// A firm-name click edits the stored parameter through rXXX.XText; every click then
        /// rebuilds so the header reflects it.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == BLLCommon.bm.strFirmName)
            {
                rXXX.XText(database, item.Name);
            }
            MakeReport();
        }


    }
}
