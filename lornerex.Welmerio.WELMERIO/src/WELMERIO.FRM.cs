/*
 * Opens the modal picker and editor dialogs of the FastII namespace for drivers, vehicles,
 * companies, documents, orders, cards and other records, and returns their results to callers.
 * Each helper builds its form in a using block and shows it modally over the given parent. It then
 * returns the form's chosen object, or true, only when the dialog ends with OK, and otherwise null
 * or false. The result is read before the using block disposes the form. FRMProvider forwards a
 * subset of these helpers through IbbFRMProvider, and it is only placed in bbFRM.Provider once
 * Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.WELMERIO
{
    public static class FRM
    {
        /// <summary>
        /// Overwrites whatever bbFRM.Provider held with a new FRMProvider; calling it again
        /// installs another instance that behaves the same way.
        /// </summary>
        public static void Initialize()
        {
            bbFRM.Provider = new FRMProvider();
        }

        /// <summary>
        /// Passes null as the form's second constructor argument; returns the selected bbNORMA on
        /// OK, null when the dialog is cancelled or closed.
        /// </summary>
        public static bbNORMA GetNorma(bbDBAppInfo info, Form parent)
        {
            using (var f = new FastII.frmFastIINormy(info, null))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Norma;
                else
                    return null;
        }

        /// <summary>
        /// Only in Large mode does ID_RIDIC reach the form. Example: Mode Large, SelectOrNew true
        /// and ID 42 opens frmFastIIRidiciLarge(info, true, 42); any other mode opens
        /// frmFastIIRidici(info, true) and ignores the 42.
        /// </summary>
        public static bbRIDIC GetRidic(bbDBAppInfo info, bool SelectOrNew, long ID_RIDIC, Form parent)
        {
            if (info.Mode == milaBexMode.Large)
            {
                using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIRidiciLarge(info, SelectOrNew, ID_RIDIC))
                    if (f.ShowDialog(parent) == DialogResult.OK)
                        return f.Ridic;
                    else
                        return null;
            }
            else
            {
                using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIRidici(info, SelectOrNew))
                    if (f.ShowDialog(parent) == DialogResult.OK)
                        return f.Ridic;
                    else
                        return null;
            }
        }

        /// <summary>
        /// Same mode split as GetRidic: ID_VOZIDLA is passed only to the Large vehicle form and is
        /// ignored otherwise.
        /// </summary>
        public static bbVOZIDLO GetVozidlo(bbDBAppInfo info, bool SelectOrNew, long ID_VOZIDLA, Form parent)
        {
            if (info.Mode == milaBexMode.Large)
            {
                using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIVozidlaLarge(info, SelectOrNew, ID_VOZIDLA))
                    if (f.ShowDialog(parent) == DialogResult.OK)
                        return f.Vozidlo;
                    else
                        return null;
            }
            else
            {
                using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIVozidla(info, SelectOrNew))
                    if (f.ShowDialog(parent) == DialogResult.OK)
                        return f.Vozidlo;
                    else
                        return null;
            }
        }

        /// <summary>
        /// In non-Large mode neither SelectOrNew nor ID_FIRMY is passed on; the small company form
        /// receives info alone.
        /// </summary>
        public static bbFIRMA GetFirma(bbDBAppInfo info, bool SelectOrNew, long ID_FIRMY, Form parent)
        {
            if (info.Mode == milaBexMode.Large)
            {
                using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIFirmyLarge(info, SelectOrNew, ID_FIRMY))
                    if (f.ShowDialog(parent) == DialogResult.OK)
                        return f.Firma;
                    else
                        return null;
            }
            else
            {
                using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIFirmy(info))
                    if (f.ShowDialog(parent) == DialogResult.OK)
                        return f.Firma;
                    else
                        return null;
            }
        }

        /// <summary>
        /// Plain picker without a mode split; null on anything but OK.
        /// </summary>
        public static bbSTREDISKO GetStredisko(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIStrediska(info))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Stredisko;
                else
                    return null;
        }

        /// <summary>
        /// Opens the driver form by ID for editing, always the small frmFastIIRidici whatever
        /// info.Mode is. Only the OK outcome is reported; the edited record is not returned.
        /// </summary>
        public static bool EditRidic(bbDBAppInfo info, long ID_RIDICI, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIRidici(info, ID_RIDICI))
                return f.ShowDialog(parent) == DialogResult.OK;
        }

        /// <summary>
        /// The constructor receives ID_KONTROLA before filterID_RIDICI, the reverse of this
        /// method's parameter order, so reordering the arguments here would change which value the
        /// form treats as the driver filter. disableDriverChange is passed through unchanged.
        /// </summary>
        public static bbDOKLAD GetDoklad(bbDBAppInfo info, Form parent, DateTime filterCAS_OD, DateTime filterCAS_DO, long filterID_RIDICI, long ID_KONTROLA, bool disableDriverChange)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIDoklady(info, filterCAS_OD, filterCAS_DO, ID_KONTROLA, filterID_RIDICI, disableDriverChange))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Doklad;
                else
                    return null;
        }

        public static bbSTAT GetStat(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIStaty(info))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Stat;
                else
                    return null;
        }

        /// <summary>
        /// Edit overload of the document form, selected by ID_DOKLAD; the caller learns only
        /// whether OK was pressed.
        /// </summary>
        public static bool EditDoklad(bbDBAppInfo info, long ID_DOKLAD, long ID_KONTROLA, bool disableDriverChange, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIDoklady(info, ID_DOKLAD, ID_KONTROLA, disableDriverChange))
                return f.ShowDialog(parent) == DialogResult.OK;
        }

        /// <summary>
        /// Insert overload: the form starts from defaultValues, and its Doklad is returned on OK,
        /// otherwise null.
        /// </summary>
        public static bbDOKLAD InsertDoklad(bbDBAppInfo info, bbDOKLAD defaultValues, bool disableDriverChange, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIDoklady(info, defaultValues, disableDriverChange))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Doklad;
                else
                    return null;
        }

        public static bbDESTINACE GetDestinace(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIDestinace(info))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Destinace;
                else
                    return null;
        }
        public static bbUZIVATEL GetUzivatel(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIUzivatel(info))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Uzivatel;
                else
                    return null;
        }

        /// <summary>
        /// Always passes false as the groups form's second constructor argument.
        /// </summary>
        public static bbSKUPINA GetSkupina(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIISkupiny(info, false))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Skupina;
                else
                    return null;
        }

        /// <summary>
        /// The dialog result is discarded, so callers cannot tell whether the rights were confirmed
        /// or the dialog was cancelled.
        /// </summary>
        public static void UzivatelPrava(bbDBAppInfo info, Form parent, long ID_UZIVATEL)
        {
            using (var f = new frmUzivatelPrava(info, ID_UZIVATEL))
                f.ShowDialog(parent);
        }

        public static bbWD_TYPE GetWD_TYPE(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIWatchDogTypes(info))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.WDType;
                else
                    return null;
        }

        /// <summary>
        /// frmFastIIZakazky has three entry points here: by order ID for editing (bool result), by
        /// defaultValues for inserting, and by info alone for picking.
        /// </summary>
        public static bool EditZakazka(bbDBAppInfo info, long ID_ZAKAZKY, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIZakazky(info, ID_ZAKAZKY))
                return f.ShowDialog(parent) == DialogResult.OK;
        }

        public static bbZAKAZKY InsertZakazka(bbDBAppInfo info, bbZAKAZKY defaultValues, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIZakazky(info, defaultValues))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Zakazka;
                else
                    return null;
        }

        public static bbZAKAZKY GetZakazka(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIZakazky(info))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Zakazka;
                else
                    return null;
        }

        /// <summary>
        /// The order data form is edited by both the parent order ID and the data row ID.
        /// </summary>
        public static bool EditZakazkaData(bbDBAppInfo info, long ID_ZAKAZKY, long ID_ZAKAZKY_DATA, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIZakazkyData(info, ID_ZAKAZKY, ID_ZAKAZKY_DATA))
                return f.ShowDialog(parent) == DialogResult.OK;
        }

        /// <summary>
        /// Insert overload seeded from defaultValues; the form's ZakazkaData is returned on OK.
        /// </summary>
        public static bbZAKAZKY_DATA InsertZakazkaData(bbDBAppInfo info, bbZAKAZKY_DATA defaultValues, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIZakazkyData(info, defaultValues))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.ZakazkaData;
                else
                    return null;
        }

        /// <summary>
        /// Picker overload that receives only the parent order ID alongside info.
        /// </summary>
        public static bbZAKAZKY_DATA GetZakazkaData(bbDBAppInfo info, long ID_ZAKAZKY, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIZakazkyData(info, ID_ZAKAZKY))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.ZakazkaData;
                else
                    return null;
        }

        /// <summary>
        /// Passes NOT_ID_RIDICI_PLAN and the CAS_OD..CAS_DO range unchanged to
        /// frmFastIIRidiciAktivni and returns its Ridic on OK.
        /// </summary>
        public static bbRIDIC GetRidicAktivni(bbDBAppInfo info, long NOT_ID_RIDICI_PLAN, DateTime CAS_OD, DateTime CAS_DO, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIRidiciAktivni(info, NOT_ID_RIDICI_PLAN, CAS_OD, CAS_DO))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Ridic;
                else
                    return null;
        }

        public static bool EditRidiciPlan(bbDBAppInfo info, long ID_RIDICI_PLAN, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIRidiciPlan(info, ID_RIDICI_PLAN))
                return f.ShowDialog(parent) == DialogResult.OK;
        }

        /// <summary>
        /// Card form overload that receives the chip id; GetKKarta below uses the overload without
        /// it.
        /// </summary>
        public static bbKKARTY NewKKarta(bbDBAppInfo info, string chipid, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIKkarty(info, chipid))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.KKarta;
                else
                    return null;

        }

        public static bbKKARTY GetKKarta(bbDBAppInfo info, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIKkarty(info))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.KKarta;
                else
                    return null;
        }

        /// <summary>
        /// Generic picker: shows arbitrary objects with the columns described by
        /// columsPropertiesNames and returns the chosen item typed as object, or null, so callers
        /// must cast it to the type they supplied.
        /// </summary>
        public static object GetComboItem(IEnumerable<object> inputList, IEnumerable<bbFRMComboColumn> columsPropertiesNames, Form parent)
        {
            using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIICombo(inputList, columsPropertiesNames))
                if (f.ShowDialog(parent) == DialogResult.OK)
                    return f.Value;
                else
                    return null;
        }
    }

    /// <summary>
    /// Adapter that exposes FRM through IbbFRMProvider; every method forwards its arguments
    /// unchanged, except GetRidic, which supplies the missing ID.
    /// </summary>
    public class FRMProvider : IbbFRMProvider
    {
        /// <summary>
        /// The interface signature carries no driver ID, so 0 is passed; in Large mode the large
        /// driver form therefore receives ID 0.
        /// </summary>
        public bbRIDIC GetRidic(bbDBAppInfo info, bool SelectOrNew, Form parent)
        {
            return FRM.GetRidic(info, SelectOrNew, 0, parent);
        }

        public bbVOZIDLO GetVozidlo(bbDBAppInfo info, bool SelectOrNew, long ID_VOZIDLA, Form parent)
        {
            return FRM.GetVozidlo(info, SelectOrNew, ID_VOZIDLA, parent);
        }

        public bbFIRMA GetFirma(bbDBAppInfo info, bool SelectOrNew, long ID_FIRMY, Form parent)
        {
            return FRM.GetFirma(info, SelectOrNew, ID_FIRMY, parent);
        }

        public bbSTREDISKO GetStredisko(bbDBAppInfo info, Form parent)
        {
            return FRM.GetStredisko(info, parent);
        }

        public bbKKARTY NewKKarta(bbDBAppInfo info, string chipid, Form parent)
        {
            return FRM.NewKKarta(info, chipid, parent);
        }

        public object GetComboItem(IEnumerable<object> inputList, IEnumerable<bbFRMComboColumn> columsPropertiesNames, Form parent)
        {
            return FRM.GetComboItem(inputList, columsPropertiesNames, parent);
        }
    }
}
