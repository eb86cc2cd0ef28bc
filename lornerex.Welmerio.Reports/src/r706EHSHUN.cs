/*
 * Builds a summary report of checks over a date range, filling a localized template with counts,
 * day totals, vehicle-size bands and error sums. UpdateReport clears the pages, zeroes every
 * counter, adds four template blocks and calls LoadData. LoadData loads the check records for the
 * user's web group and sorts each one into counter fields through AddCheck, AddErrors and
 * CountVehicles. UpdateReport then writes those fields into items of the selected block, and
 * FillUser fills the last block with user details. The counters are shared field state, so
 * ResetCounters must run before LoadData, and LoadData must finish before any SetValue call reads
 * the counters. Clicking an editable item opens a text or date dialog, stores the result in
 * REPParams and rebuilds the report.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report over a stored range and user context. The many int fields are accumulators rebuilt on
    /// every UpdateReport call, not persistent data.
    /// </summary>
    public class r706EHSHUN : lornerex.Libs.Report.bbReport
    {
        /// <summary>
        /// Kept so ActiveItemClicked can rebuild the report after an edit. LoadData and FillUser
        /// read appInfo.Database and appInfo.Uzivatel directly, so UpdateReport needs a non-null
        /// info.
        /// </summary>
        private lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo = null;
        /// <summary>
        /// DateTime.MinValue marks an unset bound; MakeReport refuses to fill data while either
        /// bound still has it.
        /// </summary>
        private DateTime dateFrom = DateTime.MinValue;
        private DateTime dateTo = DateTime.MinValue;

        // kontroly firem - pocty
        private int countOtherPersons;
        /// <summary>
        /// With countOtherPersons above, these nine fields form a 3x3 grid for company checks: rows
        /// by FIR_ZEME (Other, CountryB, CountryA) and columns by the persons/goods/mixed flag
        /// split made in LoadData.
        /// </summary>
        private int countOtherGoods;
        private int countOtherMixed;
        private int countCountryBPersons;
        private int countCountryBGoods;
        private int countCountryBMixed;
        private int countCountryAPersons;
        private int countCountryAGoods;
        private int countCountryAMixed;

        // kontroly firem - dny
        private int daysOtherPersons;
        /// <summary>
        /// Same 3x3 grid as the counts, but each cell sums ZKONTROL_DNU of the checks counted in
        /// the matching count field.
        /// </summary>
        private int daysOtherGoods;
        private int daysOtherMixed;
        private int daysCountryBPersons;
        private int daysCountryBGoods;
        private int daysCountryBMixed;
        private int daysCountryAPersons;
        private int daysCountryAGoods;
        private int daysCountryAMixed;

        // kontroly vozidel - pocty
        private int countVehiclePersons;
        /// <summary>
        /// Filled only for records whose TYP matches the second type tested in LoadData. One record
        /// can add to several of these, for example to Goods, Own and Domestic at once.
        /// </summary>
        private int countVehicleGoods;
        private int countVehicleOwn;
        private int countVehicleForeign;
        private int countVehicleDomestic;
        private int countVehicleInternational;

        // kontroly vozidel - dny
        private int daysVehiclePersons;
        /// <summary>
        /// Day sums paired one-to-one with the vehicle count fields above, added by the same
        /// AddCheck calls.
        /// </summary>
        private int daysVehicleGoods;
        private int daysVehicleOwn;
        private int daysVehicleForeign;
        private int daysVehicleDomestic;
        private int daysVehicleInternational;

        // pocty vozidel firmy
        private int vehicles0to20;
        /// <summary>
        /// Size bands filled by CountVehicles, once per vehicle-type record, from FIR_VOZIDEL. Each
        /// record lands in exactly one band.
        /// </summary>
        private int vehicles21to40;
        private int vehicles41to60;
        private int vehicles61to80;
        private int vehicles81to100;
        private int vehicles101to120;
        private int vehicles121to140;
        private int vehicles141to160;
        private int vehicles161to180;
        private int vehiclesOver180;

        // chyby
        private int errOtherPersons1;
        /// <summary>
        /// Seven error kinds for six cells (Other, CountryB, CountryA by Persons and Goods). There
        /// are no Mixed error fields: LoadData adds a mixed record's errors into the Goods fields
        /// of its row, and vehicle-type records add into the Other fields.
        /// </summary>
        private int errCountryBPersons1;
        private int errCountryAPersons1;
        private int errOtherGoods1;
        private int errCountryBGoods1;
        private int errCountryAGoods1;
        private int errOtherPersons2;
        private int errCountryBPersons2;
        private int errCountryAPersons2;
        private int errOtherGoods2;
        private int errCountryBGoods2;
        private int errCountryAGoods2;
        private int errOtherPersons3;
        private int errCountryBPersons3;
        private int errCountryAPersons3;
        private int errOtherGoods3;
        private int errCountryBGoods3;
        private int errCountryAGoods3;
        private int errOtherPersons4;
        private int errCountryBPersons4;
        private int errCountryAPersons4;
        private int errOtherGoods4;
        private int errCountryBGoods4;
        private int errCountryAGoods4;
        private int errOtherPersons5;
        private int errCountryBPersons5;
        private int errCountryAPersons5;
        private int errOtherGoods5;
        private int errCountryBGoods5;
        private int errCountryAGoods5;
        private int errOtherPersons6;
        private int errCountryBPersons6;
        private int errCountryAPersons6;
        private int errOtherGoods6;
        private int errCountryBGoods6;
        private int errCountryAGoods6;
        private int errOtherPersons7;
        private int errCountryBPersons7;
        private int errCountryAPersons7;
        private int errOtherGoods7;
        private int errCountryBGoods7;
        private int errCountryAGoods7;

        /// <summary>
        /// The fields are set before MakeReport validates its arguments, so they keep the given
        /// values even when MakeReport returns early without filling data.
        /// </summary>
        public r706EHSHUN(lornerex.Welmerio.Bussiness.bbDBAppInfo info,
            DateTime cas_od, DateTime cas_do)
        {
            // Stored so a later click can rebuild with the same range through UpdateReport.
            dateFrom = cas_od;
            dateTo = cas_do;

            appInfo = info;
            // MakeReport loads the template again and fills data only if all four of its guards
            // pass.
            MakeReport(info, cas_od, cas_do);
        }
        // prototyp
        public r706EHSHUN(lornerex.App.bbLng lng)
        {
            // Loads and localizes only the template. appInfo stays null and both dates stay
            // MinValue, so this instance shows no data until MakeReport or UpdateReport is called
            // with real arguments.
            this.LoadTemplate();
        }
        //nacte nebo znovu nacte sestavu
        private void LoadTemplate()
        {
            // Replaces Template with a new document read from an embedded resource. Any earlier
            // template state is therefore dropped on each call.
            this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(
                global::춧.췇.췧췠());

            // Passes the runtime type, not a fixed type, to Localize, so a derived class would
            // localize under its own type.
            this.Template.Localize(this.GetType());
        }

        /// <summary>
        /// Always reloads the template first, even when the input is rejected. A rejected call
        /// therefore leaves a bare template rather than stale figures.
        /// </summary>
        public void MakeReport(lornerex.Welmerio.Bussiness.bbDBAppInfo info,
            DateTime cas_od, DateTime cas_do)
        {
            this.LoadTemplate();
            // Returns without data for a null info, an unset bound, or a start later than the end.
            // Equal start and end pass and are handed to UpdateReport as they are.
            if (info == null) { return; }
            if (cas_od == DateTime.MinValue) { return; }
            if (cas_do == DateTime.MinValue) { return; }
            if (cas_od > cas_do) { return; }

            UpdateReport(info, cas_od, cas_do);
        }

        //info, cas_od, cas_do - pozadavky reportu
        public void UpdateReport(lornerex.Welmerio.Bussiness.bbDBAppInfo info,
            DateTime cas_od, DateTime cas_do)
        {
            // Clears the pages first, so the four AddBlock calls below start from an empty
            // document on every rebuild, including rebuilds after clicks.
            this.Pages.ClearDocument();
            // All counters grow by addition. Without this reset, each rebuild triggered by
            // ActiveItemClicked would add the same records again: a count of 3 would show 6 after
            // one click and 9 after two.
            ResetCounters();
            // LoadData reads these fields rather than the method arguments, so they must be
            // assigned before LoadData runs.
            appInfo = info;
            dateFrom = cas_od;
            dateTo = cas_do;
            // The four blocks are added in this order. Later SelectBlock calls switch among them
            // before each group of SetValue calls.
            this.AddBlock(a.bm.췎춞());
            this.AddBlock(a.bm.췎충());
            this.AddBlock(a.bm.춻춒());
            this.AddBlock(a.bm.춻춘());
            // Must run after ResetCounters and before the SetValue calls below, because those
            // calls read the counters it fills.
            LoadData();

            #region Hlavicka

            // Header items show text stored in REPParams under the item's own name.
            // ActiveItemClicked lets the user edit the same keys through XText, so an edit appears
            // on the rebuild that follows.
            this.SelectBlock(a.bm.췎춞());

            this.SetValue(a.bm.췇춾(), a.bm.췥(), REPParams.GetParam(a.bm.췇춾()));
            // The bounds go through ToLocalTime before formatting. A value of kind Unspecified is
            // treated as UTC by .NET, and the short date pattern follows the current culture.
            this.SetValue(a.bm.춺춢(), a.bm.췥(),
                    cas_od.ToLocalTime().ToShortDateString());
            this.SetValue(a.bm.춺춍(), a.bm.췥(),
                    cas_do.ToLocalTime().ToShortDateString());
            this.SetValue(a.bm.췇춛(), a.bm.췥(), REPParams.GetParam(a.bm.췇춛()));
            this.SetValue(a.bm.췇츂(), a.bm.췥(), REPParams.GetParam(a.bm.췇츂()));
            this.SetValue(a.bm.췇췒(), a.bm.췥(), REPParams.GetParam(a.bm.췇췒()));
            this.SetValue(a.bm.췇춊(), a.bm.췥(), REPParams.GetParam(a.bm.췇춊()));
            #endregion

            #region Vyhodnoceni

            // Count items alternate with items that always receive the same fixed value a.bm.췖췽();
            // those items have no computed figure behind them.
            this.SetValue(a.bm.췇췲(), a.bm.췥(), countOtherPersons.ToString());
            this.SetValue(a.bm.췇춈(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춑(), a.bm.췥(), countCountryBPersons.ToString());
            this.SetValue(a.bm.췇춞(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇충(), a.bm.췥(), countCountryAPersons.ToString());
            this.SetValue(a.bm.췇췐(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춿(), a.bm.췥(), countOtherGoods.ToString());
            this.SetValue(a.bm.췇춋(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췀(), a.bm.췥(), countCountryBGoods.ToString());
            this.SetValue(a.bm.췇춦(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췂(), a.bm.췥(), countCountryAGoods.ToString());
            this.SetValue(a.bm.췇췝(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췘(), a.bm.췥(), countOtherMixed.ToString());
            this.SetValue(a.bm.췇춲(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춯(), a.bm.췥(), countCountryBMixed.ToString());
            this.SetValue(a.bm.췇췉(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췻(), a.bm.췥(), countCountryAMixed.ToString());
            this.SetValue(a.bm.췇춠(), a.bm.췥(), a.bm.췖췽());
            // Row totals add the three columns of each region. For example, Other with 3 persons,
            // 2 goods and 1 mixed shows 6.
            this.SetValue(a.bm.췇춏(), a.bm.췥(),
                    (countOtherPersons + countOtherGoods + countOtherMixed).ToString());
            this.SetValue(a.bm.췇춱(), a.bm.췥(),
                    (countCountryBPersons + countCountryBGoods + countCountryBMixed).ToString());
            this.SetValue(a.bm.췇췕(), a.bm.췥(),
                    (countCountryAPersons + countCountryAGoods + countCountryAMixed).ToString());
            // This run of items all gets the same fixed value; no counter feeds them.
            this.SetValue(a.bm.췇췵(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춹(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춒(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춘(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춐(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춵(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇츃(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췷(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췮(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췦(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춝(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춢(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇춍(), a.bm.췥(), a.bm.췖췽());
            // Vehicle counts are written as pairs of Persons/Goods, Foreign/Own and
            // International/Domestic, each followed by a fixed-value item. The order differs from
            // the field declarations, so match fields by name when editing.
            this.SetValue(a.bm.췇췣(), a.bm.췥(), countVehiclePersons.ToString());
            this.SetValue(a.bm.췇췩(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췴(), a.bm.췥(), countVehicleGoods.ToString());
            this.SetValue(a.bm.췇췫(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췋(), a.bm.췥(), countVehicleForeign.ToString());
            this.SetValue(a.bm.췇췅(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췺(), a.bm.췥(), countVehicleOwn.ToString());
            this.SetValue(a.bm.췇춓(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췼(), a.bm.췥(), countVehicleInternational.ToString());
            this.SetValue(a.bm.췇췈(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췇췙(), a.bm.췥(), countVehicleDomestic.ToString());

            #endregion

            #region KontrolaIN

            // The second block receives the size bands, the company day grid with its row totals,
            // and the vehicle day sums.
            this.SelectBlock(a.bm.췎충());

            this.SetValue(a.bm.췇춸(), a.bm.췥(), vehicles0to20.ToString());
            this.SetValue(a.bm.췇춪(), a.bm.췥(), vehicles21to40.ToString());
            this.SetValue(a.bm.췇췃(), a.bm.췥(), vehicles41to60.ToString());
            this.SetValue(a.bm.췇취(), a.bm.췥(), vehicles61to80.ToString());
            this.SetValue(a.bm.췇춉(), a.bm.췥(), vehicles81to100.ToString());
            this.SetValue(a.bm.췇췬(), a.bm.췥(), vehicles101to120.ToString());
            this.SetValue(a.bm.췇춬(), a.bm.췥(), vehicles121to140.ToString());
            this.SetValue(a.bm.췇춰(), a.bm.췥(), vehicles141to160.ToString());
            this.SetValue(a.bm.췇췤(), a.bm.췥(), vehicles161to180.ToString());
            this.SetValue(a.bm.췇춗(), a.bm.췥(), vehiclesOver180.ToString());
            this.SetValue(a.bm.췇추(), a.bm.췥(), daysOtherPersons.ToString());
            this.SetValue(a.bm.췇츁(), a.bm.췥(), daysCountryBPersons.ToString());
            this.SetValue(a.bm.췇췪(), a.bm.췥(), daysCountryAPersons.ToString());
            this.SetValue(a.bm.췇춭(), a.bm.췥(), daysOtherGoods.ToString());
            this.SetValue(a.bm.췇춙(), a.bm.췥(), daysCountryBGoods.ToString());
            this.SetValue(a.bm.췇췛(), a.bm.췥(), daysCountryAGoods.ToString());
            this.SetValue(a.bm.춴춧(), a.bm.췥(), daysOtherMixed.ToString());
            this.SetValue(a.bm.춴췧(), a.bm.췥(), daysCountryBMixed.ToString());
            this.SetValue(a.bm.춴췓(), a.bm.췥(), daysCountryAMixed.ToString());
            // Same row totals as for the counts, but over days. For example, 10 + 4 + 0 shows 14.
            this.SetValue(a.bm.춴췜(), a.bm.췥(),
                    (daysOtherPersons + daysOtherGoods + daysOtherMixed).ToString());
            this.SetValue(a.bm.춴췾(), a.bm.췥(),
                    (daysCountryBPersons + daysCountryBGoods + daysCountryBMixed).ToString());
            this.SetValue(a.bm.춴췍(), a.bm.췥(),
                    (daysCountryAPersons + daysCountryAGoods + daysCountryAMixed).ToString());
            this.SetValue(a.bm.춴췳(), a.bm.췥(), daysVehiclePersons.ToString());
            this.SetValue(a.bm.춴춫(), a.bm.췥(), daysVehicleGoods.ToString());
            this.SetValue(a.bm.춴츅(), a.bm.췥(), daysVehicleForeign.ToString());
            this.SetValue(a.bm.춴춌(), a.bm.췥(), daysVehicleOwn.ToString());
            this.SetValue(a.bm.춴췥(), a.bm.췥(), daysVehicleInternational.ToString());
            this.SetValue(a.bm.춴춺(), a.bm.췥(), daysVehicleDomestic.ToString());

            // The third block receives the error sums for kinds 1 to 3, then 4, then 6 and 7, each
            // in Other/B/A Persons then Goods order. The items in between get the fixed value.
            this.SelectBlock(a.bm.춻춒());

            this.SetValue(a.bm.춴췖(), a.bm.췥(), errOtherPersons1.ToString());
            this.SetValue(a.bm.춴췰(), a.bm.췥(), errCountryBPersons1.ToString());
            this.SetValue(a.bm.춴췎(), a.bm.췥(), errCountryAPersons1.ToString());
            this.SetValue(a.bm.춴춻(), a.bm.췥(), errOtherGoods1.ToString());
            this.SetValue(a.bm.춴췊(), a.bm.췥(), errCountryBGoods1.ToString());
            this.SetValue(a.bm.춴춳(), a.bm.췥(), errCountryAGoods1.ToString());
            this.SetValue(a.bm.춴췇(), a.bm.췥(), errOtherPersons2.ToString());
            this.SetValue(a.bm.춴춴(), a.bm.췥(), errCountryBPersons2.ToString());
            this.SetValue(a.bm.춴췆(), a.bm.췥(), errCountryAPersons2.ToString());
            this.SetValue(a.bm.춴췗(), a.bm.췥(), errOtherGoods2.ToString());
            this.SetValue(a.bm.춴췱(), a.bm.췥(), errCountryBGoods2.ToString());
            this.SetValue(a.bm.춴췏(), a.bm.췥(), errCountryAGoods2.ToString());
            this.SetValue(a.bm.춴축(), a.bm.췥(), errOtherPersons3.ToString());
            this.SetValue(a.bm.춴췔(), a.bm.췥(), errCountryBPersons3.ToString());
            this.SetValue(a.bm.춴춽(), a.bm.췥(), errCountryAPersons3.ToString());
            this.SetValue(a.bm.춴췭(), a.bm.췥(), errOtherGoods3.ToString());
            this.SetValue(a.bm.춴춶(), a.bm.췥(), errCountryBGoods3.ToString());
            this.SetValue(a.bm.춴춣(), a.bm.췥(), errCountryAGoods3.ToString());
            this.SetValue(a.bm.춴춤(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춆(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춡(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췽(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췡(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췄(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춷(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췹(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춖(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췟(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췑(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춎(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췌(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춚(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴츄(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췢(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췶(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춼(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췸(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춥(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췿(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춟(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췞(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췯(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴출(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췁(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춨(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴츀(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췠(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춇(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췚(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춮(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춾(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춛(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴츂(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췒(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춊(), a.bm.췥(), errOtherPersons4.ToString());
            this.SetValue(a.bm.춴췲(), a.bm.췥(), errCountryBPersons4.ToString());
            this.SetValue(a.bm.춴춈(), a.bm.췥(), errCountryAPersons4.ToString());
            this.SetValue(a.bm.춴춑(), a.bm.췥(), errOtherGoods4.ToString());
            this.SetValue(a.bm.춴춞(), a.bm.췥(), errCountryBGoods4.ToString());
            this.SetValue(a.bm.춴충(), a.bm.췥(), errCountryAGoods4.ToString());
            this.SetValue(a.bm.춴췐(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춿(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춋(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췀(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춦(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췂(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췝(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췘(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춲(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춯(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췉(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췻(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춠(), a.bm.췥(), errOtherPersons6.ToString());
            this.SetValue(a.bm.춴춏(), a.bm.췥(), errCountryBPersons6.ToString());
            this.SetValue(a.bm.춴춱(), a.bm.췥(), errCountryAPersons6.ToString());
            this.SetValue(a.bm.춴췕(), a.bm.췥(), errOtherGoods6.ToString());
            this.SetValue(a.bm.춴췵(), a.bm.췥(), errCountryBGoods6.ToString());
            this.SetValue(a.bm.춴춹(), a.bm.췥(), errCountryAGoods6.ToString());
            this.SetValue(a.bm.춴춒(), a.bm.췥(), errOtherPersons7.ToString());
            this.SetValue(a.bm.춴춘(), a.bm.췥(), errCountryBPersons7.ToString());
            this.SetValue(a.bm.춴춐(), a.bm.췥(), errCountryAPersons7.ToString());
            this.SetValue(a.bm.춴춵(), a.bm.췥(), errOtherGoods7.ToString());
            this.SetValue(a.bm.춴츃(), a.bm.췥(), errCountryBGoods7.ToString());
            this.SetValue(a.bm.춴췷(), a.bm.췥(), errCountryAGoods7.ToString());
            this.SetValue(a.bm.춴췮(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췦(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춝(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춢(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춍(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췣(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췩(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췴(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췫(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췋(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췅(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췺(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춓(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췼(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췈(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췙(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춸(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춪(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췃(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴취(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춉(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췬(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춬(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춰(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췤(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춗(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴추(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴츁(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췪(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춭(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴춙(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.춴췛(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆춧(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췧(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췓(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췜(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췾(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췍(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췳(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆춫(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆츅(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆춌(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췥(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆춺(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췖(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췰(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆췎(), a.bm.췥(), a.bm.췖췽());
            this.SetValue(a.bm.췆춻(), a.bm.췥(), a.bm.췖췽());

            #endregion

            // FillUser writes into this last selected block, so the selection must come before the
            // call.
            this.SelectBlock(a.bm.춻춘());

            FillUser();
        }

        // nacte kontroly za obdobi a secte hodnoty
        private void LoadData()
        {
            // The range comes from the dateFrom and dateTo fields, which UpdateReport sets from
            // its arguments before calling this.
            using (lornerex.DBII.bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                // Loads records for the current user's ID_WEBGROUP between dateFrom and dateTo.
                // Each element is cast to bbKONTROLA, so an element of any other type throws
                // InvalidCastException.
                object[] items = lornerex.Welmerio.Objects.bbKONTROLA.Load(cmd,
                    appInfo.Uzivatel.ID_WEBGROUP, dateFrom, dateTo,
                    string.Empty, 0L, 0L, 0L, 0L, 0L);
                for (int i = 0; i < items.Length; i++)
                {
                    lornerex.Welmerio.Objects.bbKONTROLA k = (lornerex.Welmerio.Objects.bbKONTROLA)items[i];

                    // When both flags hold a recognized value, exactly one of the three holds.
                    // Set/unset gives persons, unset/set gives goods, and both unset or both set
                    // gives mixed. If either flag matches neither IsSet nor IsUnset, all three are
                    // false and the record adds nothing to the company grids.
                    bool persons = IsSet(k.FIR_OSOBY) && IsUnset(k.FIR_ZBOZI);
                    bool goods = IsUnset(k.FIR_OSOBY) && IsSet(k.FIR_ZBOZI);
                    bool mixed = (IsUnset(k.FIR_OSOBY) && IsUnset(k.FIR_ZBOZI))
                        || (IsSet(k.FIR_OSOBY) && IsSet(k.FIR_ZBOZI));

                    // Company-type records go to one of three rows by FIR_ZEME: the first marker
                    // gives CountryA, a.bm.췾() gives CountryB, and anything else, including
                    // unmatched values, gives Other.
                    if (k.TYP == a.bm.췾())
                    {
                        if (k.FIR_ZEME == a.bm.췧췺())
                        {
                            if (persons)
                            {
                                AddCheck(k, ref countCountryAPersons, ref daysCountryAPersons);
                                AddErrors(k, ref errCountryAPersons1, ref errCountryAPersons2,
                                    ref errCountryAPersons3, ref errCountryAPersons4,
                                    ref errCountryAPersons5, ref errCountryAPersons6,
                                    ref errCountryAPersons7);
                            }
                            if (goods)
                            {
                                AddCheck(k, ref countCountryAGoods, ref daysCountryAGoods);
                                AddErrors(k, ref errCountryAGoods1, ref errCountryAGoods2,
                                    ref errCountryAGoods3, ref errCountryAGoods4,
                                    ref errCountryAGoods5, ref errCountryAGoods6,
                                    ref errCountryAGoods7);
                            }
                            if (mixed)
                            {
                                AddCheck(k, ref countCountryAMixed, ref daysCountryAMixed);
                                AddErrors(k, ref errCountryAGoods1, ref errCountryAGoods2,
                                    ref errCountryAGoods3, ref errCountryAGoods4,
                                    ref errCountryAGoods5, ref errCountryAGoods6,
                                    ref errCountryAGoods7);
                            }
                        }
                        else if (k.FIR_ZEME == a.bm.췾())
                        {
                            if (persons)
                            {
                                AddCheck(k, ref countCountryBPersons, ref daysCountryBPersons);
                                AddErrors(k, ref errCountryBPersons1, ref errCountryBPersons2,
                                    ref errCountryBPersons3, ref errCountryBPersons4,
                                    ref errCountryBPersons5, ref errCountryBPersons6,
                                    ref errCountryBPersons7);
                            }
                            if (goods)
                            {
                                AddCheck(k, ref countCountryBGoods, ref daysCountryBGoods);
                                AddErrors(k, ref errCountryBGoods1, ref errCountryBGoods2,
                                    ref errCountryBGoods3, ref errCountryBGoods4,
                                    ref errCountryBGoods5, ref errCountryBGoods6,
                                    ref errCountryBGoods7);
                            }
                            if (mixed)
                            {
                                AddCheck(k, ref countCountryBMixed, ref daysCountryBMixed);
                                AddErrors(k, ref errCountryBGoods1, ref errCountryBGoods2,
                                    ref errCountryBGoods3, ref errCountryBGoods4,
                                    ref errCountryBGoods5, ref errCountryBGoods6,
                                    ref errCountryBGoods7);
                            }
                        }
                        else
                        {
                            if (persons)
                            {
                                AddCheck(k, ref countOtherPersons, ref daysOtherPersons);
                                AddErrors(k, ref errOtherPersons1, ref errOtherPersons2,
                                    ref errOtherPersons3, ref errOtherPersons4,
                                    ref errOtherPersons5, ref errOtherPersons6,
                                    ref errOtherPersons7);
                            }
                            if (goods)
                            {
                                AddCheck(k, ref countOtherGoods, ref daysOtherGoods);
                                AddErrors(k, ref errOtherGoods1, ref errOtherGoods2,
                                    ref errOtherGoods3, ref errOtherGoods4,
                                    ref errOtherGoods5, ref errOtherGoods6,
                                    ref errOtherGoods7);
                            }
                            if (mixed)
                            {
                                AddCheck(k, ref countOtherMixed, ref daysOtherMixed);
                                AddErrors(k, ref errOtherGoods1, ref errOtherGoods2,
                                    ref errOtherGoods3, ref errOtherGoods4,
                                    ref errOtherGoods5, ref errOtherGoods6,
                                    ref errOtherGoods7);
                            }
                        }
                    }
                    // A separate if rather than else-if, so this test runs for every record.
                    // Vehicle-type records are banded by fleet size before any flag test, so a
                    // record with unrecognized flags still counts in a band.
                    if (k.TYP == a.bm.췳췆())
                    {
                        CountVehicles(k.FIR_VOZIDEL);
                        if (persons)
                        {
                            AddCheck(k, ref countVehiclePersons, ref daysVehiclePersons);
                            // Vehicle checks have no error fields of their own; their errors add
                            // into the Other Persons fields shared with company checks.
                            AddErrors(k, ref errOtherPersons1, ref errOtherPersons2,
                                ref errOtherPersons3, ref errOtherPersons4,
                                ref errOtherPersons5, ref errOtherPersons6,
                                ref errOtherPersons7);
                        }
                        // Mixed vehicle records are counted together with goods, so
                        // countVehiclePersons plus countVehicleGoods equals the number of vehicle
                        // records whose flags are recognized.
                        if (goods || mixed)
                        {
                            AddCheck(k, ref countVehicleGoods, ref daysVehicleGoods);
                            AddErrors(k, ref errOtherGoods1, ref errOtherGoods2,
                                ref errOtherGoods3, ref errOtherGoods4,
                                ref errOtherGoods5, ref errOtherGoods6,
                                ref errOtherGoods7);
                        }
                        // Own requires FIR_VLASTNI set and FIR_CIZI unset.
                        if (IsSet(k.FIR_VLASTNI) && IsUnset(k.FIR_CIZI))
                        {
                            AddCheck(k, ref countVehicleOwn, ref daysVehicleOwn);
                        }
                        // Counts whenever FIR_VLASTNI is unset and FIR_CIZI holds any recognized
                        // value. A record with both flags set counts in neither Own nor Foreign.
                        if (IsUnset(k.FIR_VLASTNI) && (IsSet(k.FIR_CIZI) || IsUnset(k.FIR_CIZI)))
                        {
                            AddCheck(k, ref countVehicleForeign, ref daysVehicleForeign);
                        }
                        // Domestic requires FIR_VNITROSTATNI set and FIR_MEZINARODNI unset.
                        if (IsSet(k.FIR_VNITROSTATNI) && IsUnset(k.FIR_MEZINARODNI))
                        {
                            AddCheck(k, ref countVehicleDomestic, ref daysVehicleDomestic);
                        }
                        // Like the foreign test: counts when FIR_VNITROSTATNI is unset and
                        // FIR_MEZINARODNI holds any recognized value.
                        if (IsUnset(k.FIR_VNITROSTATNI)
                            && (IsSet(k.FIR_MEZINARODNI) || IsUnset(k.FIR_MEZINARODNI)))
                        {
                            AddCheck(k, ref countVehicleInternational, ref daysVehicleInternational);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive string equality against a single marker value.
        /// </summary>
        private static bool IsSet(string value)
        {
            return value == a.bm.췎춿();
        }

        /// <summary>
        /// Two different marker values both count as unset. A value equal to neither this pair nor
        /// the IsSet marker is treated as neither set nor unset.
        /// </summary>
        private static bool IsUnset(string value)
        {
            return value == a.bm.췧춾() || value == a.bm.췖춦();
        }

        // rozdeli firmy podle poctu vozidel
        private void CountVehicles(int vehicles)
        {
            // The bounds split all integers with no gaps or overlaps. 20 goes to 0to20, 21 to
            // 21to40, 180 to 161to180 and 181 to Over180. Zero and negative values fall into
            // 0to20.
            if (vehicles < 21) { vehicles0to20++; }
            if (vehicles > 20 && vehicles < 41) { vehicles21to40++; }
            if (vehicles > 40 && vehicles < 61) { vehicles41to60++; }
            if (vehicles > 60 && vehicles < 81) { vehicles61to80++; }
            if (vehicles > 80 && vehicles < 101) { vehicles81to100++; }
            if (vehicles > 100 && vehicles < 121) { vehicles101to120++; }
            if (vehicles > 120 && vehicles < 141) { vehicles121to140++; }
            if (vehicles > 140 && vehicles < 161) { vehicles141to160++; }
            if (vehicles > 160 && vehicles < 181) { vehicles161to180++; }
            if (vehicles > 180) { vehiclesOver180++; }
        }

        /// <summary>
        /// Takes its targets by ref, so one method serves every grid cell. Each call adds 1 to the
        /// count and the record's ZKONTROL_DNU to the days; for example, two checks of 3 and 5 days
        /// give count 2 and days 8.
        /// </summary>
        private void AddCheck(lornerex.Welmerio.Objects.bbKONTROLA kontrola, ref int count, ref int days)
        {
            count = count + 1;
            days = days + kontrola.ZKONTROL_DNU;
        }

        /// <summary>
        /// Adds ERR_1 to ERR_7 of the record to the seven fields passed by ref, in order. The
        /// caller picks which cell's fields receive them.
        /// </summary>
        private void AddErrors(lornerex.Welmerio.Objects.bbKONTROLA kontrola, ref int err1, ref int err2,
            ref int err3, ref int err4, ref int err5, ref int err6, ref int err7)
        {
            err1 = err1 + kontrola.ERR_1;
            err2 = err2 + kontrola.ERR_2;
            err3 = err3 + kontrola.ERR_3;
            err4 = err4 + kontrola.ERR_4;
            err5 = err5 + kontrola.ERR_5;
            err6 = err6 + kontrola.ERR_6;
            err7 = err7 + kontrola.ERR_7;
        }

        // doplni udaje o uzivateli
        private void FillUser()
        {
            // When ID_UZIVATEL is 0, nothing is written here, so the user items keep whatever the
            // freshly added block holds.
            if (appInfo.Uzivatel.ID_UZIVATEL != 0L)
            {
                using (lornerex.DBII.bbDBCommander cmd = appInfo.Database.CreateCommander())
                {
                    lornerex.Welmerio.Objects.bbUZIVATEL user =
                        lornerex.Welmerio.Objects.bbUZIVATEL.LoadByID(cmd, appInfo.Uzivatel.ID_UZIVATEL);
                    // A missing user record blanks all six items instead of leaving them unset.
                    if (user != null)
                    {
                        this.SetValue(a.bm.췆췊(), a.bm.췥(), user.STR_UZIVATEL);
                        this.SetValue(a.bm.췎췁(), a.bm.췥(), user.POZICE);
                        // City and street are joined with the separator a.bm.췍() into one item.
                        this.SetValue(a.bm.췰췳(), a.bm.췥(), user.MESTO + a.bm.췍() + user.ULICE);
                        this.SetValue(a.bm.췆춳(), a.bm.췥(), user.TELEFON);
                        // These two items come from REPParams: the first is edited through XText
                        // and the second through the date dialog in ActiveItemClicked.
                        this.SetValue(a.bm.췆췇(), a.bm.췥(), REPParams.GetParam(a.bm.췆췇()));
                        this.SetValue(a.bm.췆춴(), a.bm.췥(), REPParams.GetParam(a.bm.췆춴()));
                    }
                    else
                    {
                        this.SetValue(a.bm.췆췊(), a.bm.췥(), string.Empty);
                        this.SetValue(a.bm.췎췁(), a.bm.췥(), string.Empty);
                        this.SetValue(a.bm.췰췳(), a.bm.췥(), string.Empty);
                        this.SetValue(a.bm.췆춳(), a.bm.췥(), string.Empty);
                        this.SetValue(a.bm.췆췇(), a.bm.췥(), string.Empty);
                        this.SetValue(a.bm.췆춴(), a.bm.췥(), string.Empty);
                    }
                }
            }
        }

        // vynuluje pocitadla
        private void ResetCounters()
        {
            // Zeroes every accumulator, including the fifth error set. It leaves appInfo and the
            // date range untouched.
            countOtherPersons = 0;
            countOtherGoods = 0;
            countOtherMixed = 0;
            countCountryBPersons = 0;
            countCountryBGoods = 0;
            countCountryBMixed = 0;
            countCountryAPersons = 0;
            countCountryAGoods = 0;
            countCountryAMixed = 0;
            daysOtherPersons = 0;
            daysOtherGoods = 0;
            daysOtherMixed = 0;
            daysCountryBPersons = 0;
            daysCountryBGoods = 0;
            daysCountryBMixed = 0;
            daysCountryAPersons = 0;
            daysCountryAGoods = 0;
            daysCountryAMixed = 0;
            countVehiclePersons = 0;
            countVehicleGoods = 0;
            countVehicleOwn = 0;
            countVehicleForeign = 0;
            countVehicleDomestic = 0;
            countVehicleInternational = 0;
            daysVehiclePersons = 0;
            daysVehicleGoods = 0;
            daysVehicleOwn = 0;
            daysVehicleForeign = 0;
            daysVehicleDomestic = 0;
            daysVehicleInternational = 0;
            vehicles0to20 = 0;
            vehicles21to40 = 0;
            vehicles41to60 = 0;
            vehicles61to80 = 0;
            vehicles81to100 = 0;
            vehicles101to120 = 0;
            vehicles121to140 = 0;
            vehicles141to160 = 0;
            vehicles161to180 = 0;
            vehiclesOver180 = 0;
            errOtherPersons1 = 0;
            errCountryBPersons1 = 0;
            errCountryAPersons1 = 0;
            errOtherGoods1 = 0;
            errCountryBGoods1 = 0;
            errCountryAGoods1 = 0;
            errOtherPersons2 = 0;
            errCountryBPersons2 = 0;
            errCountryAPersons2 = 0;
            errOtherGoods2 = 0;
            errCountryBGoods2 = 0;
            errCountryAGoods2 = 0;
            errOtherPersons3 = 0;
            errCountryBPersons3 = 0;
            errCountryAPersons3 = 0;
            errOtherGoods3 = 0;
            errCountryBGoods3 = 0;
            errCountryAGoods3 = 0;
            errOtherPersons4 = 0;
            errCountryBPersons4 = 0;
            errCountryAPersons4 = 0;
            errOtherGoods4 = 0;
            errCountryBGoods4 = 0;
            errCountryAGoods4 = 0;
            errOtherPersons5 = 0;
            errCountryBPersons5 = 0;
            errCountryAPersons5 = 0;
            errOtherGoods5 = 0;
            errCountryBGoods5 = 0;
            errCountryAGoods5 = 0;
            errOtherPersons6 = 0;
            errCountryBPersons6 = 0;
            errCountryAPersons6 = 0;
            errOtherGoods6 = 0;
            errCountryBGoods6 = 0;
            errCountryAGoods6 = 0;
            errOtherPersons7 = 0;
            errCountryBPersons7 = 0;
            errCountryAPersons7 = 0;
            errOtherGoods7 = 0;
            errCountryBGoods7 = 0;
            errCountryAGoods7 = 0;
        }

        #region IBbReport Members

        /// <summary>
        /// Returns an image only for the one matching name and null for any other name.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
                return global::춧.춌.췡();
            return null;
        }

        /// <summary>
        /// The dialog opens preset to the given date. Only OK stores dlg.DATE under paramName;
        /// Cancel leaves the stored value as it was.
        /// </summary>
        private void SelectDate(string paramName, DateTime date)
        {
            using (frmReportDate dlg = new frmReportDate(date))
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    REPParams.SetParam(paramName, dlg.DATE);
            }
        }

        //uzivatelska metoda pro zpracovani udalosti pri kliknuti do sestavy
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item,
            object userParams)
        {
            #region Texty

            // These six text items share one action: each opens XText for its own name. The header
            // reads five of the keys and FillUser reads the last one.
            if (item.Name == a.bm.췇춾())
            {
                XText(item.Name);
            }
            if (item.Name == a.bm.췇춛())
            {
                XText(item.Name);
            }
            if (item.Name == a.bm.췇츂())
            {
                XText(item.Name);
            }
            if (item.Name == a.bm.췇췒())
            {
                XText(item.Name);
            }
            if (item.Name == a.bm.췇춊())
            {
                XText(item.Name);
            }
            if (item.Name == a.bm.췆췇())
            {
                XText(item.Name);
            }
            #endregion

            if (item.Name == a.bm.췆춴())
            {
                // Seeds an empty value with today's long date string, so Convert.ToDateTime has
                // text to parse. Both use the current culture, so the seeded value parses back.
                // Text that does not parse as a date throws FormatException.
                if (REPParams.GetParam(item.Name) == string.Empty)
                {
                    REPParams.SetParam(item.Name,
                        DateTime.Now.ToLongDateString());
                }
                SelectDate(item.Name, Convert.ToDateTime(REPParams.GetParam(item.Name)));
            }
            // Runs after every click, including clicks on items handled by none of the branches
            // above. It calls UpdateReport directly rather than MakeReport, so the template is not
            // reloaded and the range guards are not repeated.
            this.UpdateReport(appInfo, dateFrom, dateTo);

        }

        /// <summary>
        /// Opens the edit dialog prefilled with the stored text. Only OK writes dlg.TEXT back. The
        /// caller rebuilds the report afterwards, so the new text shows at once.
        /// </summary>
        public void XText(string name)
        {
            using (lornerex.Libs.Report.frmbbReportEditText dlg =
                new lornerex.Libs.Report.frmbbReportEditText(REPParams.GetParam(name)))
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    REPParams.SetParam(name, dlg.TEXT);
            }
        }

        #endregion
    }
}
