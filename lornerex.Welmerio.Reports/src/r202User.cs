/*
 * Builds a detail report for one user. The constructor that takes database info and a user builds
 * it immediately. The user's identification, position, group, centre, note and address fields are
 * written into the template's blocks in a fixed order.
 */
using System;
using System.Drawing;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r202User : bbReport
    {
        /// <summary>
        /// Stores both inputs first because MakeReport reads them from the fields.
        /// </summary>
        public r202User(bbDBAppInfo info, bbUZIVATEL user)
        {
            this.database = info;
            this.userAKTUALNI = user;
            MakeReport();
        }

        /// <summary>
        /// Loads only the localized template; with no user set, MakeReport returns at once.
        /// </summary>
        public r202User(bbLng lng)
        {
            createReport();
        }
        private bbDBAppInfo database;
        private bbUZIVATEL userAKTUALNI;

        void createReport()
        {
            // set report template
            this.Template = bbReportItemDocument.LoadFromResource(lornerex.Reports.REPBLL.r202User);
            this.Template.Localize(this.GetType());
        }

        public void MakeReport()
        {
            // A null user adds nothing and leaves the template unloaded.
            if (userAKTUALNI == null) return;

            createReport();
            AddBlock(BLLCommon.bm.Document);
            // The OsobaFirma item in the header is filled with the ReportData text, not with a
            // firm of the user.
            SetValue(BLLCommon.bm.OsobaFirma, BLLCommon.bm.Value, BLLCommon.bm.ReportData);
            SetValue(BLLCommon.bm.strUserName, BLLCommon.bm.Value, userAKTUALNI.STR_UZIVATEL);

            AddBlock(BLLCommon.bm.ReportFooter);
            // The footer's build date is today's date in long date format.
            SetValue(BLLCommon.bm.ReportBuildDate, BLLCommon.bm.Value, System.DateTime.Today.ToLongDateString());

            AddBlock(BLLCommon.bm.OsobaIdentifikace);
            SetValue(BLLCommon.bm.strOSOBNICISLO, BLLCommon.bm.Value, userAKTUALNI.OSOBNICISLO);
            SetValue(BLLCommon.bm.OsobaTelefon, BLLCommon.bm.Value, userAKTUALNI.TELEFON);
            SetValue(BLLCommon.bm.strOsobaPozice, BLLCommon.bm.Value, userAKTUALNI.POZICE);
            SetValue(BLLCommon.bm.strOsobaSkupina, BLLCommon.bm.Value, userAKTUALNI.STR_SKUPINA);
            SetValue(BLLCommon.bm.strOsobaStredisko, BLLCommon.bm.Value, userAKTUALNI.STR_STREDISKO);
            SetValue(BLLCommon.bm.OsobaPoznamka, BLLCommon.bm.Value, userAKTUALNI.POZNAMKA);

            SetValue(BLLCommon.bm.strOSOBMESTO, BLLCommon.bm.Value, userAKTUALNI.MESTO);
            SetValue(BLLCommon.bm.strOSOBULICE, BLLCommon.bm.Value, userAKTUALNI.ULICE);
            SetValue(BLLCommon.bm.strOSOBPSC, BLLCommon.bm.Value, userAKTUALNI.PSC);
            SetValue(BLLCommon.bm.strOSOBSTAT, BLLCommon.bm.Value, userAKTUALNI.STR_STAT);
        }

        /// <summary>
        /// Only rmImage1 maps to an icon, the driver icon; other names get null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == BLLCommon.bm.rmImage1)
            {
                return REPICO.DriverIcon;
            }
            return null;
        }


    }
}
