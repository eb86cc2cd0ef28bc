/*
 * Fills the combo for the order's three-character MENA field with five currencies in fixed order:
 * CZK, EUR, GBP, PLN and USD. Each KOD is the stored value and each STR is the text shown.
 */
using System.Collections.Generic;
using lornerex.Libs.DataModel;
using lornerex.App;

namespace lornerex.Welmerio.Objects
{
    public partial class bbDM_MENA_COMBO : bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            Values.Add(new bbDMComboValue(bbL.CZK.KOD, bbL.CZK.STR));
            Values.Add(new bbDMComboValue(bbL.EUR.KOD, bbL.EUR.STR));
            Values.Add(new bbDMComboValue(bbL.GBP.KOD, bbL.GBP.STR));
            Values.Add(new bbDMComboValue(bbL.PLN.KOD, bbL.PLN.STR));
            Values.Add(new bbDMComboValue(bbL.USD.KOD, bbL.USD.STR));
        }
    }
}
