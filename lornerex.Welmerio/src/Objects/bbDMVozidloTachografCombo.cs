/*
 * Supplies five combo choices for a combo-value attribute; unlike the text-field pairs in
 * bbDMVozidloDruhCombo, each entry's second argument is computed by bbVOZIDLO.STR_TACHOGRAF_KOD
 * from the same a.cz value used as its first.
 */
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
    public class bbDMVozidloTachografCombo : bbDMComboValuesAttribute
    {

        public override void GetComboValues(System.Collections.Generic.List<bbDMComboValue> Values)
        {
            Values.Add( new bbDMComboValue(a.cz.늦(), bbVOZIDLO.STR_TACHOGRAF_KOD(a.cz.늦())));
            Values.Add(new bbDMComboValue(a.cz.닌늽(), bbVOZIDLO.STR_TACHOGRAF_KOD(a.cz.닌늽())));
            Values.Add(new bbDMComboValue(a.cz.뉬(), bbVOZIDLO.STR_TACHOGRAF_KOD(a.cz.뉬())));
            Values.Add(new bbDMComboValue(a.cz.닌늺(), bbVOZIDLO.STR_TACHOGRAF_KOD(a.cz.닌늺())));
            Values.Add(new bbDMComboValue(a.cz.뉷(), bbVOZIDLO.STR_TACHOGRAF_KOD(a.cz.뉷())));
        }
    }
}
