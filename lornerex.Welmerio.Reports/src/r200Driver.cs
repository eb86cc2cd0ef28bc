/*
 * Builds a detail report for one driver. The constructor that takes database info and a driver
 * builds the report at once. Blocks are filled in order from the driver's own fields: header,
 * footer, identification, organisation and card. It ends with one row per norm record loaded from
 * the database for that driver.
 */
using System;
using System.Drawing;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r200Driver : bbReport
    {

        private bbDBAppInfo database;
        private bbRIDIC ridicAKTUALNI;

        /// <summary>
        /// Stores both inputs first because MakeReport reads them from the fields.
        /// </summary>
        public r200Driver(bbDBAppInfo info, bbRIDIC driver)
        {
            this.database = info;
            this.ridicAKTUALNI = driver;
            MakeReport();
        }

        /// <summary>
        /// Loads only the localized template; with no driver set, a later MakeReport returns at
        /// once.
        /// </summary>
        public r200Driver(App.bbLng lng)
        {
            createReport();
        }

        void createReport()
        {
            // set report template
            this.Template = bbReportItemDocument.LoadFromResource(lornerex.Reports.REPBLL.r200Driver);
            this.Template.Localize(this.GetType());
        }

        public void MakeReport()
        {
            // With no driver nothing is added and the template is not even loaded.
            if (ridicAKTUALNI == null) return;

            createReport();
            AddBlock(BLLCommon.bm.Document);
            SetValue(BLLCommon.bm.OsobaFirma, BLLCommon.bm.Value, BLLCommon.bm.ReportData);
            SetValue(BLLCommon.bm.strRidicID, BLLCommon.bm.Value, ridicAKTUALNI.STR_RIDIC);

            AddBlock(BLLCommon.bm.ReportFooter);
            // The build date is today's date in long date format.
            SetValue(BLLCommon.bm.ReportBuildDate, BLLCommon.bm.Value, System.DateTime.Today.ToLongDateString());

            AddBlock(BLLCommon.bm.OsobaIdentifikace);
            SetValue(BLLCommon.bm.strOSOBNICISLO, BLLCommon.bm.Value, ridicAKTUALNI.OSOBNICISLO);
            // The birth date goes through Fmt.NearStartOfTheDay before it is formatted as a short
            // date.
            SetValue(BLLCommon.bm.strOSOBBIRTHDAY, BLLCommon.bm.Value, Fmt.NearStartOfTheDay(ridicAKTUALNI.DATNAROZ).ToShortDateString());
            SetValue(BLLCommon.bm.strOSOBROZLISENI, BLLCommon.bm.Value, ridicAKTUALNI.STR_STATPRISL);
            SetValue(BLLCommon.bm.strOSOBOP, BLLCommon.bm.Value, ridicAKTUALNI.CISLO_OP);
            SetValue(BLLCommon.bm.strOSOBRP, BLLCommon.bm.Value, ridicAKTUALNI.CISLO_RP);
            SetValue(BLLCommon.bm.strOSOBPASU, BLLCommon.bm.Value, ridicAKTUALNI.CISLOPASU);
            SetValue(BLLCommon.bm.OsobaTelefon, BLLCommon.bm.Value, ridicAKTUALNI.TELEFON);
            SetValue(BLLCommon.bm.strOSOBMESTO, BLLCommon.bm.Value, ridicAKTUALNI.MESTO);
            SetValue(BLLCommon.bm.strOSOBULICE, BLLCommon.bm.Value, ridicAKTUALNI.ULICE);
            SetValue(BLLCommon.bm.strOSOBPSC, BLLCommon.bm.Value, ridicAKTUALNI.PSC);
            SetValue(BLLCommon.bm.strOSOBSTAT, BLLCommon.bm.Value, ridicAKTUALNI.STR_STAT);

            AddBlock(BLLCommon.bm.OsobaOrganizace);
            SetValue(BLLCommon.bm.strOSOBIDENT, BLLCommon.bm.Value, ridicAKTUALNI.IDENT);
            SetValue(BLLCommon.bm.strVehName, BLLCommon.bm.Value, ridicAKTUALNI.STR_VOZIDLO);
            SetValue(BLLCommon.bm.OsobaFirma, BLLCommon.bm.Value, ridicAKTUALNI.STR_FIRMA);
            SetValue(BLLCommon.bm.strOSOBNASTUP, BLLCommon.bm.Value, ridicAKTUALNI.DAT_NASTUPU.ToShortDateString());
            SetValue(BLLCommon.bm.OsobaPoznamka, BLLCommon.bm.Value, ridicAKTUALNI.POZNAMKA);

            AddBlock(BLLCommon.bm.KartaIdentifikace);
            SetValue(BLLCommon.bm.strKartaCislo, BLLCommon.bm.Value, ridicAKTUALNI.CISLOKARTY);
            // The card renewal and read-out dates are converted to local time before formatting;
            // the start date above is formatted as stored.
            SetValue(BLLCommon.bm.strKartaObnova, BLLCommon.bm.Value, ridicAKTUALNI.DAT_OBNOVY.ToLocalTime().ToShortDateString());
            SetValue(BLLCommon.bm.strKartaNacteni, BLLCommon.bm.Value, ridicAKTUALNI.DAT_VYCTENI.ToLocalTime().ToShortDateString());

            AddBlock(BLLCommon.bm.KartaNormyHeader);
            // The norms header is added even when the driver has no norms. The commander is
            // disposed once the rows are written.
            using (bbDBCommander myCMD = database.Database.CreateCommander())
            {
                // Loads the norm records for this driver id with 0 as the second argument; each
                // one becomes a row with its code, time zone and source texts.
                object[] NORMY = bbRIDICI_NORMY.Load(myCMD, ridicAKTUALNI.ID_RIDICI, 0);
                foreach (bbRIDICI_NORMY norma in NORMY)
                {
                    AddBlock(BLLCommon.bm.KartaNormyRow);
                    SetValue(BLLCommon.bm.strKartaNormaKod, BLLCommon.bm.Value, norma.KOD_NORMY_STR);
                    SetValue(BLLCommon.bm.KartaNormaPasmo, BLLCommon.bm.Value, norma.CASOVE_PASMO_STR);
                    SetValue(BLLCommon.bm.KartaNormaZdroj, BLLCommon.bm.Value, norma.ZDROJ_STR);
                }
            }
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
