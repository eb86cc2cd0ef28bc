/*
 * Gives a combo list its two slot choices. Each stored value is paired with display text from
 * bbDATABLOCK.SLOT_STR_STAT, and the choices are added in a fixed order.
 */
using System.Collections.Generic;
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
  public class bbDMDatablockSlotCombo : bbDMComboValuesAttribute
  {
    public override void GetComboValues(List<bbDMComboValue> Values)
    {
      Values.Add(new bbDMComboValue(bbStr.ID1(), bbDATABLOCK.SLOT_STR_STAT(bbStr.ID1())));
      Values.Add(new bbDMComboValue(bbStr.ID2(), bbDATABLOCK.SLOT_STR_STAT(bbStr.ID2())));
    }
  }
}
