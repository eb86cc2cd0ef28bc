/*
 * Gives a combo list the four datablock type values. Each is paired with display text from
 * bbDATABLOCK.TYP_STR_STAT for that same value, and the list order is the order added.
 */
using System.Collections.Generic;
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
  public class bbDMDatablockTypCombo : bbDMComboValuesAttribute
  {
    public override void GetComboValues(List<bbDMComboValue> Values)
    {
      Values.Add(new bbDMComboValue(bbStr.D(), bbDATABLOCK.TYP_STR_STAT(bbStr.D())));
      Values.Add(new bbDMComboValue(bbStr.TypValue2(), bbDATABLOCK.TYP_STR_STAT(bbStr.TypValue2())));
      Values.Add(new bbDMComboValue(bbStr.TypValue3(), bbDATABLOCK.TYP_STR_STAT(bbStr.TypValue3())));
      Values.Add(new bbDMComboValue(bbStr.V(), bbDATABLOCK.TYP_STR_STAT(bbStr.V())));
    }
  }
}
