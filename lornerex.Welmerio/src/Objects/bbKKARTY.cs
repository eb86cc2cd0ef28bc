/*
 * Maps the KKARTY table to a card object with an identity key, a reference to WEBGROUP, the card
 * identification and number, and the customer's surname, first name, control body and address.
 * Static loaders fetch one card by ID, one card by CIPID, or every card of a web group.
 * AllreadyExists serves the import interface with the same CIPID condition. Two computed strings
 * join the stored fields for display and carry only caption and measure attributes.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.ComponentModel;

namespace lornerex.Welmerio.Objects;



[bbDBTable("KKARTY")]
[bbDBExportFullMarked]
public partial class bbKKARTY : bbTABLE_BASE, IbbDBIIImportable
{
    
    /// <summary>
    /// Import check that returns the first card whose CIPID matches this object's CIPID. It builds
    /// the same condition as LoadByCIPID, but passes false instead of true as the second
    /// bbDBSelectParams argument.
    /// </summary>
    public object AllreadyExists(bbDBCommander cmd)
    {
        var P = new bbDBSelectParams(false, false);                                                 // vytvoření parametrů výběru
        // The column name is nameof(CIPID) followed by nameof(bbOBJECT.жсклмнЛлл), so the
        // condition targets that combined name rather than the bare CIPID.
        P.Condition.AndEquals(nameof(CIPID) + nameof(bbOBJECT.жсклмнЛлл), CIPID);        //    podmínka podle identifikace karty

        return cmd.SelectFirst<bbKKARTY>(P);                                        //    načtení prvního záznamu podle podmínek
    }


    #region identifikace (ID, CIPID)

    private long idKkarty;
    /// <summary>
    /// Identity column; LoadByID passes a value of this key to SelectFirst.
    /// </summary>
    [bbDBFieldIdentity()]
    [Category("ID")]
    public long ID_KKARTY
    {
        get
        {
            return idKkarty;
        }
        set
        {
            idKkarty = value;
        }
    }

    private long idWebgroup;
    /// <summary>
    /// Reference to WEBGROUP.ID_WEBGROUP through foreign key FK_KKARTY_WEBGROUP; Load filters cards
    /// by this column.
    /// </summary>
    [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_KKARTY_WEBGROUP")]
    [Category("ID")]
    public long ID_WEBGROUP
    {
        get
        {
            return idWebgroup;
        }
        set
        {
            idWebgroup = value;
        }
    }


    /// <summary>
    /// Starts as strNO_LNG, as KORGAN and ADRESA do, while CISLOKARTY, PRIJMENI and JMENO start as
    /// string.Empty.
    /// </summary>
    private string cipid = strNO_LNG;
    [bbDBFieldValue(32)]
    [bbDMCaption("Identifikace karty")]
    [bbDMMeasureValue("Hodnedlouheprijmeni")]
    [bbDMValueSize(32)]
    [Category("Main")]
    public string CIPID
    {
        get { return cipid; }
        set { cipid = value; }
    }

    private string cisloKarty = string.Empty;
    /// <summary>
    /// Unlike CIPID, this field carries bbDMEnableNull(false), as PRIJMENI does.
    /// </summary>
    [bbDBFieldValue(32)]
    [bbDMCaption("Číslo karty")]
    [bbDMMeasureValue("Hodnedlouheprijmeni")]
    [bbDMValueSize(32)]
    [bbDMEnableNull(false)]
    [Category("Main")]
    public string CISLOKARTY
    {
        get { return cisloKarty; }
        set { cisloKarty = value; }
    }

    #endregion identifikace (ID, CIPID)
    #region udaje o zakaznikovi

    private string prijmeni = string.Empty;
    [bbDBFieldValue(32)]
    [bbDMCaption("Příjmení")]
    [bbDMMeasureValue("Hodnedlouheprijmeni")]
    [bbDMValueSize(32)]
    [bbDMEnableNull(false)]
    [Category("Main")]
    public string PRIJMENI
    {
        get { return prijmeni; }
        set { prijmeni = value; }
    }


    private string jmeno = string.Empty;
    [bbDBFieldValue(32)]
    [bbDMCaption("Jméno")]
    [bbDMMeasureValue("Dlouhejmeno")]
    [bbDMValueSize(32)]
    [Category("Main")]
    public string JMENO
    {
        get { return jmeno; }
        set { jmeno = value; }
    }


    private string korgan = strNO_LNG;
    [bbDBFieldValue(64)]
    [bbDMCaption("Kontrolní orgán")]
    [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
    [bbDMValueSize(64)]
    [Category("Main")]
    public string KORGAN
    {
        get { return korgan; }
        set { korgan = value; }
    }
    private string adresa = strNO_LNG;
    [bbDBFieldValue(256)]
    [bbDMCaption("Adresa")]
    [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
    [bbDMValueSize(256)]
    [Category("Main")]
    public string ADRESA
    {
        get { return adresa; }
        set { adresa = value; }
    }


    #endregion udaje o zakaznikovi

    #region browsovatelne hodnoty
    

    /// <summary>
    /// Joins card number, surname, first name, control body and address with strSPACE, with
    /// strSPACEx2 between surname and first name. Nothing is trimmed, so empty parts keep their
    /// separators: an empty JMENO gives PRIJMENI, strSPACEx2, strSPACE, then KORGAN.
    /// </summary>
    [bbDMCaption("Kontrolní karta")]
    [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
    public string STR_KKARTA => CISLOKARTY + strSPACE + PRIJMENI + strSPACEx2 + JMENO + strSPACE + KORGAN + strSPACE + ADRESA;

    /// <summary>
    /// Only surname and first name, joined by strSPACEx2; Trim drops leading and trailing
    /// whitespace, which STR_KKARTA keeps. Both properties share the caption Kontrolní karta.
    /// </summary>
    [bbDMCaption("Kontrolní karta")]
    [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
    public string STR_JMENO => (PRIJMENI + strSPACEx2 + JMENO).Trim();




    #endregion
    

    #region static nacteni jedne karty

    public static bbKKARTY LoadByID(bbDBCommander cmd, long ID_KKARTY)
    {
        return cmd.SelectFirst<bbKKARTY>(ID_KKARTY, true, true);                    // načtení jednoho záznamu podle ID
    }

    public static bbKKARTY LoadByCIPID(bbDBCommander cmd, string CIPID)
    {
        // Same column condition as AllreadyExists, but this call passes true as the second
        // bbDBSelectParams argument.
        var P = new bbDBSelectParams(false, true);                                                  // vytvoření parametrů výběru
        P.Condition.AndEquals(nameof(CIPID) + nameof(bbOBJECT.жсклмнЛлл), CIPID);        //    podmínka podle identifikace karty

        return cmd.SelectFirst<bbKKARTY>(P);                                        //    načtení prvního záznamu podle podmínek
    }

    #endregion static nacteni jedne karty

    /// <summary>
    /// Uses AndEqualsRef on the reference column instead of AndEquals, and returns an array of
    /// every match rather than the first one.
    /// </summary>
    public static bbKKARTY[] Load(bbDBCommander cmd, long ID_WEBGROUP)
    {
        var A = new bbDBSelectParams(false, true);                                                  // vytvoření parametrů výběru
        // The reference column name comes from nameof, giving "ID_WEBGROUP".
        A.Condition.AndEqualsRef(nameof(ID_WEBGROUP), ID_WEBGROUP);
        return cmd.Select<bbKKARTY>(A, -1);                                      // načtení všech karet skupiny
    }
}
