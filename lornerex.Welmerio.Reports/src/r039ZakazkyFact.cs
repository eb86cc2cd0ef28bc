/*
 * Builds a per-vehicle statement of the orders in a period, listing each order's stops, optional
 * driver contacts and a price converted into a home currency. DoMakeReport first writes the header
 * and one row for each other currency with its exchange rate. It then walks every vehicle, adding
 * its orders and a vehicle subtotal, and finishes with a grand total. MakeReport wraps that build
 * so the progress window is hidden even when the build throws. Clicks on report items edit
 * parameters, or an exchange rate through a dialog, and then rebuild the report. The one exception
 * is a click whose handler sets the error flag, which cancels that single rebuild.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r039ZakazkyFact : bbReport
    {
        /// <summary>
        /// Application context used for database access, user data and parameter edits.
        /// </summary>
        bbDBAppInfo rep_info;
        DateTime rep_DOD = DateTime.MinValue;
        DateTime rep_DDO = DateTime.MinValue;
        /// <summary>
        /// Progress window fed with each vehicle's plate during the build and hidden by MakeReport.
        /// </summary>
        TG_WAIT wait = new TG_WAIT();
        /// <summary>
        /// Set when the rate dialog is cancelled or by rXXX.XSet; ActiveItemClicked then skips one
        /// rebuild and clears it.
        /// </summary>
        bool rep_rep_error = false;

        /// <summary>
        /// Home currency from the last build; XNumeric reads its key, so it must have been set by a
        /// build first.
        /// </summary>
        bbDMComboValue mena;

        /// <summary>
        /// Passed as the second argument of the rate dialog in XNumeric.
        /// </summary>
        private double kMenaJednotka = 0.05;
        /// <summary>
        /// Running sum of the current vehicle's order prices in the home currency, cleared after
        /// its subtotal block is written.
        /// </summary>
        private double rep_mena_za_kurz = 0;

        /// <summary>
        /// Grand total across vehicles, zeroed at the end of each build so repeated builds do not
        /// add up.
        /// </summary>
        private double rep_celkem = 0;
        /// <summary>
        /// Key and display text of the home currency; they stay empty when no home currency is
        /// found.
        /// </summary>
        private string repMenaKey = string.Empty;
        private string repMenaValue = string.Empty;

        /// <summary>
        /// Unlike the plan report, the period is taken as given, without clamping.
        /// </summary>
        public r039ZakazkyFact(bbDBAppInfo info, DateTime casod, DateTime casdo)
        {
            rep_info = info;
            rep_DOD = casod;
            rep_DDO = casdo;
            MakeReport();
        }

        /// <summary>
        /// Only loads and localizes the template, with no database context or period.
        /// </summary>
        public r039ZakazkyFact(bbLng lng)
        {
            PrepareLoadResources();
        }

        private void PrepareLoadResources()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.fact_zak);
            Template.Localize(GetType());
        }

        /// <summary>
        /// Centrální metoda zakládající generovaní reportu.
        /// </summary>
        public void MakeReport()
        {
            try
            {
                DoMakeReport();
            }
            finally
            {
                // Runs even when the build throws, so the progress window is closed on failure
                // too.
                wait.Hide();
            }
        }

        public void DoMakeReport()
        {
            // Drops pages from the previous build before the template is reloaded.
            Pages.ClearDocument();

            using (bbDBCommander sln_db = rep_info.Database.CreateCommander())
            {
                PrepareLoadResources();

                AddBlock(bm.Report);

                if (REPParams.GetParam(bm.REP_PARAM_FIRM) == string.Empty)
                {
                    SetValue(bm.REP_PARAM_FIRM, bm.cStrValue, REPLNG.initFirmName);
                }
                else
                {
                    SetValue(bm.REP_PARAM_FIRM, bm.cStrValue, REPParams.GetParam(bm.REP_PARAM_FIRM));
                }
                SetValue(bm.REP_PARAM_SHOW_DRIVER, bm.cStrValue, REPParams.GetParam(bm.REP_PARAM_SHOW_DRIVER_FACT));
                // The hide-empty item displays the REPORT_SHOW_PLUS parameter, which the vehicle
                // loop reads to skip vehicles without orders.
                SetValue(bm.REP_PARAM_HIDE_EMPTY, bm.cStrValue, REPParams.GetParam(bm.REPORT_SHOW_PLUS));

                Fmt.SetReportInterval(this, rep_DOD, rep_DDO);
                rXXX.FootService(this, rep_info);

                // The selected currency is the home currency of the report settings, and all totals are expressed in it.
                mena = GetVALUThome();

                // For every currency in the combo list other than the home one, a block shows its
                // key, its name and the rate from the home currency to it.
                if (mena != null)
                {
                    System.Collections.Generic.List<bbDMComboValue> list = new System.Collections.Generic.List<bbDMComboValue>();
                    new bbDM_MENA_COMBO().GetComboValues(list);

                    foreach (bbDMComboValue cv in list)
                    {
                        if (cv.Key.ToString() != mena.Key.ToString())
                        {
                            AddBlock(bm.BLOCK_MENA);

                            SetValue(bm.REP_PARAM_MENA_COMBO_KEY, bm.cStrValue, cv.Key.ToString());
                            SetValue(bm.REP_PARAM_MENA_COMBO_VALUE, bm.cStrValue, cv.Value.ToString());

                            // The rate is looked up from the home currency to the listed one, the
                            // same direction XNumeric edits.
                            double kurz = bbKURZY.GET_KURZ(sln_db, mena.Key.ToString(), cv.Key.ToString().ToString());

                            SetValue(bm.REP_PARAM_MENA_KURZ, bm.cStrValue, kurz.ToString(bm.rep_NumberFormat));
                            // Attaches the currency key to the rate item; XNumeric reads it back
                            // as item.LockID when that item is clicked.
                            SetValue(bm.REP_PARAM_MENA_KURZ, bm.cLockObject, cv.Key);
                            SetValue(bm.REP_PARAM_MENA_SELECTED, bm.cStrValue, mena.Value.ToString());
                        }
                    }
                }

                // Stored as strings so each price row can compare the order's currency code
                // against the key.
                if (mena != null)
                {
                    repMenaKey = mena.Key.ToString();
                    repMenaValue = mena.Value.ToString();
                }

                int x = 0;
                object[] vozidla = bbVOZIDLO.Load(sln_db, rep_info, false, -1);
                foreach (bbVOZIDLO vozidlo in vozidla)
                {
                    // Reports progress as position x out of the vehicle count, labelled by plate.
                    wait.Log(vozidlo.SPZ, 0, vozidla.Length, ++x);

                    // Orders of this vehicle for the period, sorted ascending by order id.
                    object[] data = bbZAKAZKY.Load(sln_db, vozidlo.ID_VOZIDLA, 0, rep_DOD, rep_DDO);
                    bbPropertyComparer comparer = new bbPropertyComparer();
                    comparer.Add(bm.ID_ZAKAZKY, true);
                    object[] zakazky = comparer.SortArray(data.ToArray());

                    // With the hide-empty parameter empty, every vehicle gets a block; with it
                    // set, only vehicles that have orders do.
                    if (REPParams.GetParam(bm.REPORT_SHOW_PLUS) == string.Empty || data.Length != 0)
                    {
                        AddBlock(bm.BLOCK_VEHICLE);
                        SetValue(bm.REP_PARAM_ZAKAZKA_VOZIDLO, bm.cStrValue, vozidlo.SPZ);
                        // Driver and phone on the vehicle row are blanked; driver contacts appear
                        // instead in separate blocks per order.
                        SetValue(bm.REP_PARAM_DRIVER, bm.cStrValue, string.Empty);
                        SetValue(bm.REP_PARAM_TEL, bm.cStrValue, string.Empty);

                        if (zakazky.Length > 0)
                        {
                            foreach (bbZAKAZKY zakazka in zakazky)
                            {
                                // Shifts cover the order's own time window and are listed only
                                // when the show-driver parameter is set.
                                data = bbRIDICI_PLAN.Load(sln_db, 0, zakazka.ID_VOZIDLA, zakazka.CAS_OD, zakazka.CAS_DO);

                                if (data.Length != 0 && REPParams.GetParam(bm.REP_PARAM_SHOW_DRIVER_FACT) != string.Empty)
                                {
                                    foreach (bbRIDICI_PLAN ridic_plan in data)
                                    {
                                        AddBlock(bm.REP_PARAM_PARAMS_RIDIC);
                                        SetValue(bm.REP_PARAM_RIDIC, bm.cStrValue, ridic_plan.STR_RIDIC);

                                        // Each shift's driver record is loaded to show its phone
                                        // number.
                                        bbRIDIC ridic = bbRIDIC.LoadByID(sln_db, ridic_plan.ID_RIDICI);

                                        SetValue(bm.REP_PARAM_RIDIC_TEL, bm.cStrValue, ridic.TELEFON);
                                    }
                                }

                                data = bbZAKAZKY_DATA.Load(sln_db, zakazka.ID_ZAKAZKY);
                                // The detail rows are the order's stops, split by type below.
                                bbZAKAZKY_DATA[] daty = (bbZAKAZKY_DATA[])data;

                                // Destinations of the user's web group supply city names for those
                                // stops.
                                data = bbDESTINACE.Load(sln_db, rep_info.Uzivatel.ID_WEBGROUP);
                                object[] destinaceShiping = data;

                                StringBuilder items = new StringBuilder();
                                StringBuilder extras = new StringBuilder();

                                if (daty.Length > 0)
                                {
                                    foreach (bbZAKAZKY_DATA zakazka_data in daty)
                                    {
                                        // Rows of the rep_ZAKAZKAMEZIKROK_TYPE type go into the
                                        // first list and all other types into the second.
                                        if (zakazka_data.TYP == bm.rep_ZAKAZKAMEZIKROK_TYPE)
                                        {
                                            AddItem(items, GetShipping(destinaceShiping, zakazka_data));
                                        }
                                        else
                                        {
                                            AddItem(extras, GetShipping(destinaceShiping, zakazka_data));
                                        }
                                    }
                                }

                                // An empty list gets placeholder text, so both halves of the info
                                // cell have content. For example, a single stop A of the first
                                // type with no other stops gives A, the separator, then the second
                                // placeholder.
                                if (items.Length == 0)
                                {
                                    AddItem(items, REPLNG.strnakladkanenalezena);
                                }

                                if (extras.Length == 0)
                                {
                                    AddItem(extras, REPLNG.strvykladkanenalezena);
                                }


                                AddBlock(bm.BLOCK_COST);

                                // Orders in the cStavZakTudyprojel state get the success marker
                                // and all others the gray one; GetImage maps both names to icons.
                                if (zakazka.STAV == bm.cStavZakTudyprojel)
                                {
                                    SetValue(bm.REP_PARAM_COST_MARKER, bm.cImage, bm.rep_success);

                                }
                                else
                                {
                                    SetValue(bm.REP_PARAM_COST_MARKER, bm.cImage, bm.rep_Gray);
                                }

                                // Shows start and end dates in the repMD format, joined by the
                                // separator.
                                SetValue(bm.REP_PARAM_COST, bm.cStrValue, zakazka.CAS_OD.ToLocalTime().ToString(bm.repMD) + bm.rep_Separator + zakazka.CAS_DO.ToLocalTime().ToString(bm.repMD));
                                SetValue(bm.REP_PARAM_ZAKAZKA_FIRMA, bm.cStrValue, zakazka.STR_FIRMA + bm.rep_Space1 + zakazka.POZNAMKA + bm.rep_Space2);
                                SetValue(bm.REP_PARAM_COST_INFO, bm.cStrValue, items.ToString() + bm.rep_Separator + extras.ToString());

                                // Pricing precedence: a positive fixed price wins, then a positive
                                // per-km price. With neither, the cost cell is empty and nothing
                                // joins the subtotal.
                                if (zakazka.CENA > 0)
                                {
                                    if (zakazka.MENA != repMenaKey)
                                    {
                                        // A foreign price is multiplied by the rate from the home
                                        // currency to the order's currency, so 100 at a rate of 25
                                        // adds 2500. The cell shows the original amount followed
                                        // by the converted one.
                                        rep_mena_za_kurz += zakazka.CENA * bbKURZY.GET_KURZ(sln_db, repMenaKey, zakazka.MENA);

                                        SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cStrValue,
                                        zakazka.CENA + bm.rep_Space3 + zakazka.MENA + bm.rep_Space1 +
                                            (zakazka.CENA * bbKURZY.GET_KURZ(sln_db, repMenaKey, zakazka.MENA)).ToString(bm.rep_NumberFormat) + repMenaValue + bm.rep_Space2);
                                    }
                                    else
                                    {
                                        // Home-currency prices are added unchanged.
                                        rep_mena_za_kurz += zakazka.CENA;
                                        SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cStrValue, zakazka.CENA + bm.rep_Space3 + zakazka.MENA);
                                    }
                                }
                                else if (zakazka.CENA_KM > 0)
                                {
                                    // A per-km price counts only when a distance is known: 2 per
                                    // km over 150 km adds 300, converted if the currency differs.
                                    if (zakazka.KM > 0)
                                    {
                                        if (zakazka.MENA != repMenaKey)
                                        {
                                            rep_mena_za_kurz += zakazka.CENA_KM * zakazka.KM * bbKURZY.GET_KURZ(sln_db, repMenaKey, zakazka.MENA);

                                            SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cStrValue,
                                                zakazka.CENA_KM + bm.rep_Space3 + zakazka.MENA + bm.rep_Space1 +
                                                (zakazka.CENA_KM * zakazka.KM * bbKURZY.GET_KURZ(sln_db, repMenaKey, zakazka.MENA)).ToString(bm.rep_NumberFormat) + repMenaValue + bm.rep_Space2);
                                        }
                                        else
                                        {
                                            rep_mena_za_kurz += (zakazka.CENA_KM * zakazka.KM);

                                            SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cStrValue,
                                                (zakazka.CENA_KM * zakazka.KM).ToString(bm.rep_NumberFormat) + bm.rep_Space3 + zakazka.MENA);
                                        }
                                    }
                                    else
                                    {
                                        // Without a distance, the per-km rate is shown in gray as
                                        // a bare rate and adds nothing to the subtotal.
                                        SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cForeColor, Color.Gray);

                                        if (zakazka.MENA != repMenaKey)
                                        {
                                            SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cStrValue,
                                                zakazka.CENA_KM + bm.rep_Space3 + zakazka.MENA + bm.rep_WithSpace +
                                                (zakazka.CENA_KM * bbKURZY.GET_KURZ(sln_db, repMenaKey, zakazka.MENA)).ToString(bm.rep_NumberFormat) + repMenaValue + bm.rep_WithSpaceKm);
                                        }
                                        else
                                        {
                                            SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cStrValue, zakazka.CENA_KM + bm.rep_Space3 + zakazka.MENA + bm.rep_WahtoutSpaceKm);
                                        }
                                    }
                                }
                                else
                                {
                                    SetValue(bm.REP_PARAM_COSTS_ZAK, bm.cStrValue, string.Empty);
                                }

                                // Closing block written after each order.
                                AddBlock(bm.REP_PARAM_FOOTER_SECOND);
                            }
                        }

                        // A vehicle whose orders summed to zero or less gets no subtotal row.
                        // Otherwise its subtotal joins the grand total and the running sum is
                        // cleared for the next vehicle.
                        if (rep_mena_za_kurz > 0)
                        {
                            AddBlock(bm.REP_PARAM_FOOTER_VEHICLE);
                            SetValue(bm.REP_PARAM_COSTS_VEHICLE, bm.cStrValue, rep_mena_za_kurz.ToString(bm.rep_NumberFormat) + bm.rep_Space3 + repMenaValue);
                            rep_celkem += rep_mena_za_kurz;
                            rep_mena_za_kurz = 0;
                        }
                    }
                }

                // The final block carries the grand total, which is zeroed afterwards so the next
                // rebuild starts from nothing.
                AddBlock(bm.REP_PARAM_DUMMY);

                SetValue(bm.REP_PARAM_COSTS_VEHICLE, bm.cStrValue, rep_celkem.ToString(bm.rep_NumberFormat) + bm.rep_Space3 + repMenaValue);
                rep_celkem = 0;
            }
        }

        private void AddItem(StringBuilder items, string strings)
        {
            // Puts rep_Dash only between entries: appending A then B gives A, the dash, then B.
            if (items.Length == 0)
            {
                items.Append(strings);
                return;
            }
            else
            {
                items.Append(bm.rep_Dash);
                items.Append(strings);
            }
        }

        private string GetShipping(object[] destinace, bbZAKAZKY_DATA destinaceSearch)
        {
            // Returns the destination's city when the IDs match and the city is non-empty.
            // Otherwise it keeps searching and finally falls back to the destination name stored
            // on the detail row.
            foreach (bbDESTINACE destination in destinace)
            {
                if (destination.ID_DESTINACE == destinaceSearch.ID_DESTINACE)
                {
                    if (destination.ADRESA_MESTO != string.Empty)
                    {
                        return destination.ADRESA_MESTO;
                    }
                }
            }
            return destinaceSearch.DESTINACE_NAZEV;
        }

        private bbRIDIC GetDriver(object[] drivers, bbVOZIDLO vozidlo)
        {
            // Returns the first driver whose vehicle ID matches, or null when none does.
            foreach (bbRIDIC driver in drivers)
            {
                if (driver.ID_VOZIDLA == vozidlo.ID_VOZIDLA)
                {
                    return driver;
                }
            }
            return null;
        }

        public override System.Drawing.Image GetImage(string name)
        {
            // Maps the marker names set on cost rows, plus the info name, to embedded icons; other
            // names yield no image.
            if (name == bm.rep_success)
            {
                return Resources.yes;
            }
            if (name == bm.rep_Gray)
            {
                return Resources.no;
            }

            if (name == bm.REP_INFO)
            {
                return Resources.infoicon;
            }
            return null;
        }

        #region Costs

        public void XNumeric(bbReportItem item)
        {
            // Opens the rate dialog preloaded with the current rate from the home currency to the
            // clicked item's currency.
            using (bbDBCommander sln_db = rep_info.Database.CreateCommander())
            {
                using (frmReportNumeric frmnum = new frmReportNumeric(bbKURZY.GET_KURZ(sln_db, mena.Key.ToString(), item.LockID),
                                                    kMenaJednotka,
                                                    bm.rep_ZadejKurz))
                {
                    DialogResult res = frmnum.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        // On OK, the value read from the dialog's TIMESPAN property is stored as
                        // the new rate for that currency pair.
                        bbKURZY.SET_KURZ(sln_db, mena.Key.ToString(), item.LockID, frmnum.TIMESPAN);
                    }
                    if (res == DialogResult.Cancel)
                    {
                        // Cancel sets the error flag so the caller skips the rebuild that would
                        // otherwise follow.
                        rep_rep_error = true;
                        frmnum.Close();
                    }
                }
            }
        }

        #endregion
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Each matching item runs its action. Afterwards the report rebuilds unless an action
            // raised the error flag, which is then reset so the next click rebuilds normally.
            if (item.Name == bm.REP_PARAM_FIRM)
            {
                ReportHelper.EditTextParam(rep_info, item.Name);
            }

            if (item.Name == bm.REP_PARAM_SHOW_DRIVER)
            {
                ReportHelper.ToggleParam(rep_info, bm.REP_PARAM_SHOW_DRIVER_FACT);
            }

            if (item.Name == bm.REP_PARAM_HIDE_EMPTY)
            {
                ReportHelper.ToggleParam(rep_info, bm.REPORT_SHOW_PLUS);
            }

            if (item.Name == bm.REP_PARAM_MENA_KURZ)
            {
                XNumeric(item); 
            }

            if (item.Name == bm.REP_PARAM_MENA_OPEN_EMBEDED)
            {
                // XSet receives the flag by reference and can set it to suppress the rebuild.
                rXXX.XSet(rep_info, bm.REP_PARAM_MENA_OPEN, ref rep_rep_error);
            }

            if (!rep_rep_error)
            {
                MakeReport();
            }
            else
            {
                rep_rep_error = false;
            }
        }
    }
}
