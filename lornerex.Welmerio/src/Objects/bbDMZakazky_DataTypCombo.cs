/*
 * Supplies the two choices for a stop's TYP field, loading first and unloading second, each
 * labelled through bbZAKAZKY_DATA.TYP_STR_KOD so the combo shows the same text as the TYP_STR
 * column.
 */
using System.Collections.Generic;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
    public class bbDMZakazky_DataTypCombo : bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            Values.Add(new bbDMComboValue(bbZAKAZKY_DATA.TYP_NAKLADKA, bbZAKAZKY_DATA.TYP_STR_KOD(bbZAKAZKY_DATA.TYP_NAKLADKA)));
            Values.Add(new bbDMComboValue(bbZAKAZKY_DATA.TYP_VYKLADKA, bbZAKAZKY_DATA.TYP_STR_KOD(bbZAKAZKY_DATA.TYP_VYKLADKA)));
        }
    }
}
