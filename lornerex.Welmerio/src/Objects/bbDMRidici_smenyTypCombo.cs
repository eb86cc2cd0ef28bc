/*
 * Supplies a fixed choice list for a combo box: six type codes from a.cz, each shown with the
 * label that bbRIDICI_SMENY.TYP_STR_STAT returns for it.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Core;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace lornerex.Welmerio.Objects
{
    public class bbDMRidici_smenyTypCombo : bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            // Value and label come from the same a.cz call, so each entry's label always belongs
            // to the code stored with it.
            Values.Add(new bbDMComboValue(a.cz.늪닖(), bbRIDICI_SMENY.TYP_STR_STAT(a.cz.늪닖())));
            Values.Add(new bbDMComboValue(a.cz.늪늬(), bbRIDICI_SMENY.TYP_STR_STAT(a.cz.늪늬())));
            Values.Add(new bbDMComboValue(a.cz.늪뉭(), bbRIDICI_SMENY.TYP_STR_STAT(a.cz.늪뉭())));
            Values.Add(new bbDMComboValue(a.cz.늪는(), bbRIDICI_SMENY.TYP_STR_STAT(a.cz.늪는())));
            Values.Add(new bbDMComboValue(a.cz.늪닔(), bbRIDICI_SMENY.TYP_STR_STAT(a.cz.늪닔())));
            Values.Add(new bbDMComboValue(a.cz.늪닁(), bbRIDICI_SMENY.TYP_STR_STAT(a.cz.늪닁())));
        }
    }

}
