/*
 * Supplies the fixed list of choices for a combo-value attribute: GetComboValues appends twelve
 * entries, each pairing a value from a.cz with the matching text field of bbVOZIDLA_LNG, from M1
 * through R.
 */
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
    public class bbDMVozidloDruhCombo : bbDMComboValuesAttribute
    {

        public override void GetComboValues(System.Collections.Generic.List<bbDMComboValue> Values)
        {
            // Entries are only appended, never cleared or sorted, so they appear in this call
            // order after anything Values already held.
            Values.Add( new bbDMComboValue(a.cz.뉺늅(),bbVOZIDLA_LNG.M1));
            Values.Add(new bbDMComboValue(a.cz.뉺늎(), bbVOZIDLA_LNG.M2));
            Values.Add(new bbDMComboValue(a.cz.뉺늒(), bbVOZIDLA_LNG.M3));
            Values.Add(new bbDMComboValue(a.cz.뉺닎(), bbVOZIDLA_LNG.N1));
            Values.Add(new bbDMComboValue(a.cz.뉺늏(), bbVOZIDLA_LNG.N2));
            Values.Add(new bbDMComboValue(a.cz.뉺닑(), bbVOZIDLA_LNG.N3));
            Values.Add(new bbDMComboValue(a.cz.뉺닉(), bbVOZIDLA_LNG.O1));
            Values.Add(new bbDMComboValue(a.cz.뉺뉪(), bbVOZIDLA_LNG.O2));
            Values.Add(new bbDMComboValue(a.cz.뉺늣(), bbVOZIDLA_LNG.O3));
            Values.Add(new bbDMComboValue(a.cz.뉺늂(), bbVOZIDLA_LNG.O4));
            Values.Add(new bbDMComboValue(a.cz.닌늺(), bbVOZIDLA_LNG.T));
            Values.Add(new bbDMComboValue(a.cz.늋(), bbVOZIDLA_LNG.R));
        }
    }
}
