/*
 * Supplies picklist contents for inspection records: static bbL text fields, each built from a
 * Czech label and strNO_LNG, and four combo-value attributes for inspection type, state, company
 * country and road type. Each attribute appends code and label pairs to the list it is given. The
 * label for each code comes from the matching bbKONTROLA static method. The using static directive
 * lets the classes name the code constants without a type prefix.
 */
using lornerex.App;
using lornerex.Libs.DataModel;
using static lornerex.Welmerio.Objects.bbKONTROLA_LNG;

namespace lornerex.Welmerio.Objects;


public static partial class bbKONTROLA_LNG
{
    /// <summary>
    /// Public static fields set during type initialization; the combo classes below do not read
    /// them directly.
    /// </summary>
    public static bbL strTypFiremni = new bbL("Firemní kontrola", strNO_LNG);
    public static bbL strTypSilnicni = new bbL("Silniční kontrola", strNO_LNG);
    public static bbL strFirZeme_EU = new bbL("EU", strNO_LNG);
    public static bbL strFirZeme_TretiZeme = new bbL("Tretí země", strNO_LNG);
    public static bbL strFirZeme_ZemeKontroly = new bbL("Země", strNO_LNG);
    public static bbL strStavRozpracovana = new bbL("Rozpracovaná kontrola", strNO_LNG);
    public static bbL strStavSynchronizovana = new bbL("Kontrola je synchronizována", strNO_LNG);
    public static bbL strStavUzamcena = new bbL("Kontrola je uzamčena", strNO_LNG);
    public static bbL strTypSilnice_DalniceRychlostniSilnice = new bbL("Dálnice a rychlostní silnice", strNO_LNG);
    public static bbL strTypSilnice_MistniKomunikace = new bbL("Místní komunikace", strNO_LNG);
    public static bbL strTypSilnice_Ostatni = new bbL("Ostatní", strNO_LNG);
    public static bbL strTypSilnice_Silnice12Tridy = new bbL("Silnice 1,2,3 tříd", strNO_LNG);

}


/// <summary>
/// Two inspection types, firm then road, each labelled through TYP_STR_STAT.
/// </summary>
public class bbDMKontrolaTypCombo : bbDMComboValuesAttribute
{

    /// <summary>
    /// Appends to the caller's list without clearing it, so calling this twice on one list yields
    /// duplicate entries; a null list throws on the first Add.
    /// </summary>
    public override void GetComboValues(List<bbDMComboValue> Values)
    {
        Values.Add(new bbDMComboValue(strTYP_KONTROLY_FIRMA, bbKONTROLA.TYP_STR_STAT(strTYP_KONTROLY_FIRMA)));
        Values.Add(new bbDMComboValue(strTYP_KONTROLY_SILNIC, bbKONTROLA.TYP_STR_STAT(strTYP_KONTROLY_SILNIC)));
    }

}


/// <summary>
/// Inspection state picklist. Each code gets its label from STAV_STR_STAT.
/// </summary>
public class bbDMKontrolaStavCombo : bbDMComboValuesAttribute
{

    public override void GetComboValues(List<bbDMComboValue> Values)
    {
        // Entries appear in the order ROZPRACOVANA, SYNCHRO, UZAMCENA.
        Values.Add(new bbDMComboValue(strSTAV_KONTROLY_ROZPRACOVANA, bbKONTROLA.STAV_STR_STAT(strSTAV_KONTROLY_ROZPRACOVANA)));
        Values.Add(new bbDMComboValue(strSTAV_KONTROLY_SYNCHRO, bbKONTROLA.STAV_STR_STAT(strSTAV_KONTROLY_SYNCHRO)));
        Values.Add(new bbDMComboValue(strSTAV_KONTROLY_UZAMCENA, bbKONTROLA.STAV_STR_STAT(strSTAV_KONTROLY_UZAMCENA)));
    }

}

public class bbKontrolaFirZemeCombo : bbDMComboValuesAttribute
{

    public override void GetComboValues(List<bbDMComboValue> Values)
    {
        Values.Add(new bbDMComboValue(strKONTROLA_FIR_ZEME_EU, bbKONTROLA.FIR_ZEME_STR_STAT(strKONTROLA_FIR_ZEME_EU)));
        // The middle entry takes its code from cz.T instead of a strKONTROLA_FIR_ZEME constant,
        // and the same value goes to FIR_ZEME_STR_STAT for its label.
        Values.Add(new bbDMComboValue(cz.T, bbKONTROLA.FIR_ZEME_STR_STAT(cz.T)));
        Values.Add(new bbDMComboValue(strKONTROLA_FIR_ZEME_ZEME, bbKONTROLA.FIR_ZEME_STR_STAT(strKONTROLA_FIR_ZEME_ZEME)));
    }


}

public class bbKontrolaTypSilniceCombo : bbDMComboValuesAttribute
{

    /// <summary>
    /// Four road types, appended in the alphabetical order of their constant names: DALNICE,
    /// MISTNI, OSTATNI, SILNICE.
    /// </summary>
    public override void GetComboValues(List<bbDMComboValue> Values)
    {
        Values.Add(new bbDMComboValue(strTYP_SILNICE_DALNICE, bbKONTROLA.TYP_SILNICE_STR_STAT(strTYP_SILNICE_DALNICE)));
        Values.Add(new bbDMComboValue(strTYP_SILNICE_MISTNI, bbKONTROLA.TYP_SILNICE_STR_STAT(strTYP_SILNICE_MISTNI)));
        Values.Add(new bbDMComboValue(strTYP_SILNICE_OSTATNI, bbKONTROLA.TYP_SILNICE_STR_STAT(strTYP_SILNICE_OSTATNI)));
        Values.Add(new bbDMComboValue(strTYP_SILNICE_SILNICE, bbKONTROLA.TYP_SILNICE_STR_STAT(strTYP_SILNICE_SILNICE)));
    }


}
