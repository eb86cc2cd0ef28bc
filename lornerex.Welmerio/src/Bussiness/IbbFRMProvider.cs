/*
 * Declares the form operations that business code calls to obtain a driver, vehicle, company,
 * centre or new card record, or an item chosen from a list, each shown over a given parent form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Bussiness
{
    /// <summary>Opens the forms that pick or create records (set by the program: bbFRM.Provider).</summary>
    public interface IbbFRMProvider
    {
        bbRIDIC GetRidic(bbDBAppInfo info, bool SelectOrNew, Form parent);
        bbVOZIDLO GetVozidlo(bbDBAppInfo info, bool SelectOrNew, long ID_VOZIDLA, Form parent);
        bbFIRMA GetFirma(bbDBAppInfo info, bool SelectOrNew, long ID_FIRMY, Form parent);
        bbSTREDISKO GetStredisko(bbDBAppInfo info, Form parent);
        bbKKARTY NewKKarta(bbDBAppInfo info, string chipid, Form parent);
        /// <summary>
        /// Takes the items as plain objects with column descriptions and returns an untyped object,
        /// so the caller must cast it back.
        /// </summary>
        object GetComboItem(IEnumerable<object> inputList, IEnumerable<bbFRMComboColumn> columsPropertiesNames, Form parent);
    }
}
