/*
 * Maps rows of the DUPLICITY_RIDICU table to objects and checks new driver data against them.
 * Insert and Update first rebuild SEARCH_DATA from surname, first name and birth date, with
 * diacritics stripped and text lowercased. The filtered Load normalizes its search terms the same
 * way, so they line up with that stored text. Check runs two lookups through that Load, card
 * number first and then name plus birth date. It returns false on the first hit and can show a
 * warning built from the static localized strings.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using lornerex.Libs.Utils;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DUPLICITY_RIDICU")]
    [bbDBExportFullMarked()]
    public class bbDUPLICITY_RIDICU : bbTABLE_BASE, IbbDBIIImportable
    {
        private long _idDuplicityRidicu;
        /// <summary>
        /// Returns the first row whose ten listed properties all equal this object's values, or
        /// whatever SelectFirst yields when none matches; Insert treats a null result as no
        /// duplicate. ORP, POZNAMKA and SEARCH_DATA are not compared, so two rows that differ only
        /// there count as the same.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, false);
            p.Condition.AndEquals(a.cz.늿뉩(), PRIJMENI);
            p.Condition.AndEquals(a.cz.늿늸(), JMENO);
            p.Condition.AndEquals(a.cz.늿늲(), MESTO);
            p.Condition.AndEquals(a.cz.늿늱(), CISLO_RP);
            p.Condition.AndEquals(a.cz.늿늠(), NAROZEN);
            p.Condition.AndEquals(a.cz.늿느(), CISLO_KARTY);
            p.Condition.AndEquals(a.cz.늿닜(), PLATNOST_OD);
            p.Condition.AndEquals(a.cz.늿늗(), PLATNOST_DO);
            p.Condition.AndEquals(a.cz.늿닀(), STAV_KARTY);
            p.Condition.AndEquals(a.cz.늿뉲(), STAV_ZADOSTI);
            return cmd.SelectFirst<bbDUPLICITY_RIDICU>(p);
        }
        /// <summary>
        /// Identity key of the row; it is not among the fields AllreadyExists compares.
        /// </summary>
        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_DUPLICITY_RIDICU
        {
            get { return this._idDuplicityRidicu; }
            set { this._idDuplicityRidicu = value; }
        }
        private string _prijmeni = string.Empty;
        [bbDBFieldValue(35)]
        [bbDMCaption("PRIJMENI")]
        [bbDMValueSizeAttibute(35)]
        [bbDMMeasureValue("Příjmení řidiče")]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string PRIJMENI
        {
            get { return this._prijmeni; }
            set { this._prijmeni = value; }
        }
        private string _jmeno = string.Empty;
        [bbDBFieldValue(35)]
        [bbDMCaption("JMENO")]
        [bbDMValueSizeAttibute(35)]
        [bbDMMeasureValue("Jméno řidiče")]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string JMENO
        {
            get { return this._jmeno; }
            set { this._jmeno = value; }
        }
        private string _mesto = string.Empty;
        [bbDBFieldValue(50)]
        [bbDMCaption("MESTO")]
        [bbDMValueSizeAttibute(50)]
        [bbDMMeasureValue("Název města")]
        [bbDMEnableNull(true)]
        [Category("Main")]
        public string MESTO
        {
            get { return this._mesto; }
            set { this._mesto = value; }
        }
        private string _cisloRp = string.Empty;
        [bbDBFieldValue(20)]
        [bbDMCaption("CISLO_RP")]
        [bbDMValueSizeAttibute(20)]
        [bbDMMeasureValue("Čísla a písmena")]
        [bbDMEnableNull(true)]
        [Category("Main")]
        public string CISLO_RP
        {
            get { return this._cisloRp; }
            set { this._cisloRp = value; }
        }
        /// <summary>
        /// Formatted into SEARCH_DATA by UpdateSearchData, so a change here reaches the search
        /// column only on the next Insert or Update.
        /// </summary>
        private DateTime _narozen = DateTime.MinValue;
        [bbDBFieldValue()]
        [bbDMCaption("NAROZEN")]
        [bbDMFormatAttribute("dd.MM.yyyy")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMEnableNull(false, "1900-01-01")]
        [bbDMDateTimeRangeAttibute("1900-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(false)]
        [Category("Main")]
        public DateTime NAROZEN
        {
            get { return this._narozen; }
            set { this._narozen = value; }
        }
        private string _cisloKarty = string.Empty;
        [bbDBFieldValue(20)]
        [bbDMCaption("CISLO_KARTY")]
        [bbDMValueSizeAttibute(20)]
        [bbDMMeasureValue("01234567890123456")]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string CISLO_KARTY
        {
            get { return this._cisloKarty; }
            set { this._cisloKarty = value; }
        }
        private DateTime _platnostOd = DateTime.MinValue;
        [bbDBFieldValue()]
        [bbDMCaption("PLATNOST_OD")]
        [bbDMFormatAttribute("dd.MM.yyyy")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1900-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(false)]
        [Category("Main")]
        public DateTime PLATNOST_OD
        {
            get { return this._platnostOd; }
            set { this._platnostOd = value; }
        }
        private DateTime _platnostDo = DateTime.MinValue;
        [bbDBFieldValue()]
        [bbDMCaption("PLATNOST_DO")]
        [bbDMFormatAttribute("dd.MM.yyyy")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1900-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(false)]
        [Category("Main")]
        public DateTime PLATNOST_DO
        {
            get { return this._platnostDo; }
            set { this._platnostDo = value; }
        }
        private string _stavKarty = string.Empty;
        [bbDBFieldValue(30)]
        [bbDMCaption("STAV_KARTY")]
        [bbDMValueSizeAttibute(30)]
        [bbDMMeasureValue("Popis stavu karty")]
        [bbDMEnableNull(true)]
        [Category("Main")]
        public string STAV_KARTY
        {
            get { return this._stavKarty; }
            set { this._stavKarty = value; }
        }
        private string _stavZadosti = string.Empty;
        [bbDBFieldValue(30)]
        [bbDMCaption("STAV_ZADOSTI")]
        [bbDMValueSizeAttibute(30)]
        [bbDMMeasureValue("Popis stavu zadosti")]
        [bbDMEnableNull(true)]
        [Category("Main")]
        public string STAV_ZADOSTI
        {
            get { return this._stavZadosti; }
            set { this._stavZadosti = value; }
        }
private string _orp = string.Empty;
[bbDBFieldValue(50)]
[bbDMCaption("ORP")]
[bbDMValueSizeAttibute(50)]
[bbDMMeasureValue("Nevim")]
[bbDMEnableNull(true)]
[Category("Main")]
public string ORP
{
    get { return this._orp; }
    set { this._orp = value; }
}
private string _poznamka = string.Empty;
[bbDBFieldValue(100)]
[bbDMCaption("Poznámka")]
[bbDMValueSizeAttibute(100)]
[bbDMMeasureValue("Jakykoliv znak")]
[bbDMEnableNull(true)]
[Category("Main")]
public string POZNAMKA
{
    get { return this._poznamka; }
    set { this._poznamka = value; }
}
/// <summary>
/// Derived column rebuilt by UpdateSearchData at the start of every Insert and Update, so a value
/// set directly is overwritten then.
/// </summary>
private string _searchData = string.Empty;
[bbDBFieldValue(128)]
[bbDMValueSizeAttibute(128)]
public string SEARCH_DATA
{
    get { return this._searchData; }
    set { this._searchData = value; }
}
/// <summary>
/// Read-only display value: surname, the separator string, then first name, with outer whitespace
/// trimmed; it carries no database field attribute.
/// </summary>
[bbDMCaption("Řidič")]
[bbDMMeasureValue("Josef Emanuel Zapotocky ml.")]
[Category("Main")]
public string STR_RIDIC { get { return (PRIJMENI + a.cz.닌늣() + JMENO).Trim(); } }

public static bbDUPLICITY_RIDICU[] Load(bbDBCommander cmd)
{
    return cmd.Select<bbDUPLICITY_RIDICU>();
}

/// <summary>
/// Builds an AND of LIKE conditions. The card number adds one condition, uppercased, when it is not
/// blank. Each non-blank search term adds one more, and the birth date adds one when it is after
/// 1.1.1900. cislokarty and each element of search are trimmed, so they must be non-null; search
/// itself may be null.
/// </summary>
public static bbDUPLICITY_RIDICU[] Load(bbDBCommander cmd, string cislokarty, string[] search, DateTime narozen)
{
    bbDBSelectParams p = new bbDBSelectParams(false, true);
    if (cislokarty.Trim() != a.cz.늍())
    {
        p.Condition.AndLike(a.cz.늿느(), a.cz.늿뉥() + cislokarty.ToUpper() + a.cz.늿뉥());
    }
    if (search != null)
    {
        foreach (string s in search)
        {
            if (s.Trim() != a.cz.늍())
            {
                // Terms pass through RemoveDiacritics and ToLower, the same normalization
                // UpdateSearchData applies, so "Dvořák" becomes "dvorak". Each term gets its own
                // condition, so every term must match, in any order.
                p.Condition.AndLike(a.cz.늿뉳(), a.cz.늿뉥() + RemoveDiacritics(s).ToLower() + a.cz.늿뉥());
            }
        }
    }
    // Strictly after 1.1.1900, so DateTime.MinValue, which Check passes for the card lookup, and
    // 1.1.1900 itself add no date condition.
    if (narozen > new DateTime(1900, 1, 1))
    {
        // Uses the same format call as UpdateSearchData, so the date text matches what was stored.
        p.Condition.AndLike(a.cz.늿뉳(), a.cz.늿뉥() + narozen.ToString(a.cz.늿늯()) + a.cz.늿뉥());
    }
    return cmd.Select<bbDUPLICITY_RIDICU>(p);
}

/// <summary>
/// FormD splits a letter such as "ř" into "r" plus a combining caron, and every NonSpacingMark is
/// then dropped, so "Žluťoučký" gives "Zlutoucky". Letters with no decomposition, such as "ł", pass
/// through unchanged.
/// </summary>
public static string RemoveDiacritics(string s)
{
    s = s.Normalize(NormalizationForm.FormD);
    StringBuilder sb = new StringBuilder();
    for (int i = 0; i < s.Length; i++)
    {
        if (CharUnicodeInfo.GetUnicodeCategory(s[i]) != UnicodeCategory.NonSpacingMark)
        {
            sb.Append(s[i]);
        }
    }
    return sb.ToString();
}

/// <summary>
/// Joins surname, first name and formatted birth date with separators, strips diacritics, then
/// lowercases the result.
/// </summary>
public void UpdateSearchData()
{
    SEARCH_DATA = RemoveDiacritics(PRIJMENI + a.cz.닌늣() + JMENO + a.cz.닌늣() + NAROZEN.ToString(a.cz.늿늯())).ToLower();
}

/// <summary>
/// Refreshes SEARCH_DATA, then inserts only when AllreadyExists finds no matching row. A duplicate
/// is skipped silently: no exception is thrown and no ID is copied back.
/// </summary>
public void Insert(bbDBCommander cmd)
{
    this.UpdateSearchData();
    if (this.AllreadyExists(cmd) == null)
    {
        cmd.Insert(this);
    }
}

/// <summary>
/// Refreshes SEARCH_DATA, then updates without any duplicate lookup.
/// </summary>
public void Update(bbDBCommander cmd)
{
    this.UpdateSearchData();
    cmd.Update(this, true);
}

/// <summary>
/// Returns true when neither lookup finds a row. The card lookup runs only for a non-blank card
/// number, and a hit returns false before names are checked. The name lookup runs when first name
/// plus surname is not blank, and it also filters by narozen when that is after 1.1.1900. message
/// decides only whether TG_MESSAGE.Show is called before returning false.
/// </summary>
public static bool Check(bbDBCommander cmd, string cardNumber, string jmeno, string prijmeni, DateTime narozen, bool message)
{
    if (cardNumber.Trim() != a.cz.늍())
    {
        bbDUPLICITY_RIDICU[] r1 = bbDUPLICITY_RIDICU.Load(cmd, cardNumber, null, DateTime.MinValue);
        if (r1 != null && r1.Length > 0)
        {
            if (message == true)
            {
                TG_MESSAGE.Show((string)strUpozorneni, (string)strCisloKartyNalezenoVSeznamu + a.cz.늿늁() + cardNumber + a.cz.늿뉧(), (string)strOK, null);
            }
            return false;
        }
    }
    // Concatenating before Trim means one filled name is enough to run the lookup; Load drops the
    // blank term.
    if ((jmeno + prijmeni).Trim() != a.cz.늍())
    {
        bbDUPLICITY_RIDICU[] r2 = bbDUPLICITY_RIDICU.Load(cmd, a.cz.늍(), new string[] { jmeno, prijmeni }, narozen);
        if (r2 != null && r2.Length > 0)
        {
            if (message == true)
            {
                // narozen.ToString() uses the current culture's default format, unlike the fixed
                // format sent to the query.
                TG_MESSAGE.Show((string)strUpozorneni, (string)strJmenoNalezenoVSeznamu + a.cz.늿늁() + jmeno + a.cz.닌늣() + prijmeni + a.cz.닌늣() + narozen.ToString() + a.cz.늿뉧(), (string)strOK, null);
            }
            return false;
        }
    }
    return true;
}

/// <summary>
/// Localized message texts, cast to string when Check passes them to TG_MESSAGE.Show.
/// </summary>
public static bbL strCisloKartyNalezenoVSeznamu = new bbL(a.cz.늿닍(), a.cz.늍());

public static bbL strJmenoNalezenoVSeznamu = new bbL(a.cz.늿뉵(), a.cz.늍());

 public static bbL strOK = new bbL(a.cz.닑(), a.cz.늍());

 public static bbL strUpozorneni = new bbL(a.cz.늿뉦(), a.cz.늍());
    } /* class end*/

} /* namespace end*/
