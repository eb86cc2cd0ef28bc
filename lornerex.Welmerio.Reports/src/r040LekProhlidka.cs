/*
 * Builds a one-page form filled with a single driver's stored personal data. The constructor loads
 * the driver by ID and builds the page only when a non-zero ID was given and the driver exists;
 * otherwise the report stays without pages. MakeReport fills in the name, birth date, one identity
 * document number and the address, plus a partner firm name when that parameter is set.
 */
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r040LekProhlidka : bbReport
    {
        
        /// <summary>
        /// Application context, used here only to open the database commander.
        /// </summary>
        bbDBAppInfo rProhlidka;
        long id_driver;
        bbRIDIC ridic = null;

        public r040LekProhlidka(bbDBAppInfo info, long id_driver)
        {
            rProhlidka = info;
            this.id_driver = id_driver;

            // An ID of 0 leaves the report without pages.
            if (id_driver == 0)
            {
                return;
            }
                
            using (bbDBCommander sln_db = info.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(sln_db, id_driver);
            }

            // An unknown ID likewise stops before building.
            if (ridic == null)
            {
                return;
            }

            MakeReport(info);
        }

        public void MakeReport(bbDBAppInfo info)
        {
            Pages.ClearDocument();

            Template = bbReportItemDocument.LoadFromResource(Resources.lekprohlidka_page);
            Template.Localize(GetType());

            AddBlock(bm.REP_INPUT);

            // The partner firm line is set only when its parameter is non-empty.
            if (REPParams.GetParam(bm.REP_PARAM_PART_FIRM) != string.Empty)
            {
                SetValue(bm.REP_PARAM_PART_FIRM_NAME, bm.cStrValue, REPParams.GetParam(bm.REP_PARAM_PART_FIRM));
            }

            // Jméno JPŘ
            SetValue(bm.REP_PARAM_RIDIC, bm.cStrValue, ridic.STR_RIDIC);
            // Datum narození
            SetValue(bm.REP_PARAM_NAR, bm.cStrValue, ridic.DATNAROZ.ToShortDateString());

            // Osobní doklady buď OP nebo RP nebo PAS nebo PP
            if (ridic.CISLO_OP != string.Empty)
            {
                // Takes the first non-empty number in the order CISLO_OP, CISLO_RP, CISLOPASU,
                // CISLO_PP; with all of them empty, the field is blank.
                SetValue(bm.REP_PARAM_OP, bm.cStrValue, ridic.CISLO_OP);
            }
            else if (ridic.CISLO_RP != string.Empty)
            {
                SetValue(bm.REP_PARAM_OP, bm.cStrValue, ridic.CISLO_RP);
            }
            else if (ridic.CISLOPASU != string.Empty)
            {
                SetValue(bm.REP_PARAM_OP, bm.cStrValue, ridic.CISLOPASU);
            }
            else if (ridic.CISLO_PP != string.Empty)
            {
                SetValue(bm.REP_PARAM_OP, bm.cStrValue, ridic.CISLO_PP);
            }
            else 
            {
                SetValue(bm.REP_PARAM_OP, bm.cStrValue, string.Empty);
            }

            // The address is postal code, city and street joined by rep_Space3.
            SetValue(bm.REP_PARAM_ADRESA, bm.cStrValue, ridic.PSC + bm.rep_Space3 + ridic.MESTO + bm.rep_Space3 + ridic.ULICE);

            // Unlike the other reports, the footer is added without the application context.
            rXXX.FootService(this);

        }

        public override Image GetImage(string name)
        {
            // Resolves the info icon by name; other names give no image.
            if (name == bm.REP_INFO)
            {
                return Resources.lekinfo;
            }
            return null;
        }
    }
}
