/*
 * Writes and reads an audit trail in which each row records which user of which web group did what
 * and when. The action is stored as a short code taken from the K_ fields. Write inserts one row
 * with the current UTC time and a note cut to the column width. Load and Erase always restrict to
 * the current user's web group. KODToString and KOD_STR turn stored codes into display text from
 * bbLOG_LNG, and the joined UZIVATEL fields supply the user's names for display.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using System.Windows.Forms;

namespace lornerex.Welmerio.Objects;

[bbDBTable("LOG")]
public class bbLOG : bbTABLE_BASE, IbbDBIIImportable
{
    /// <summary>
    /// Maps a code to its text by comparing it in order against the current K_ values; kod must not
    /// be null. Trimming lets a padded stored value still match. The bbL fields are returned where
    /// a string is expected, so a conversion from bbL to string is applied.
    /// </summary>
    public static string KODToString(string kod)
    {
        kod = kod.Trim();
        if (kod == K_Login)
        {
            return bbLOG_LNG.strPrihlaseniUzivatele;
        }
        else
        if (kod == K_Logout)
        {
            return bbLOG_LNG.strOdhlaseniUzivatele;
        }
        else
        if (kod == K_UlozeniKarty)
        {
            return bbLOG_LNG.strUlozeniKarty;
        }
        else
        if (kod == K_UlozeniDatVozidla)
        {
            return bbLOG_LNG.strUlozeniDatVozidla;
        }
        else
        if (kod == K_OdstraneniKartyVozidla)
        {
            return bbLOG_LNG.strOdstraneniDatKartyNeboVozidla;
        }
        else
        if (kod == K_UlozeniKotoucku)
        {
            return bbLOG_LNG.strUlozeniKotoucku;
        }
        else
        if (kod == K_OpravaKotoucku)
        {
            return bbLOG_LNG.strOpravaKotoucku;
        }
        else
        if (kod == K_OdstraneniDatRidice)
        {
            return bbLOG_LNG.strOdstraneniDatRidice;
        }
        else
        if (kod == K_UlozeniRucnichDat)
        {
            return bbLOG_LNG.strUlozeniRucnihoZapisu;
        }
        else
        if (kod == K_OpravaRucnichDat)
        {
            return bbLOG_LNG.strOpravaRucnihoZapisu;
        }
        else
        if (kod == K_UlozeniDokladu)
        {
            return bbLOG_LNG.strUlozeniDokladu;
        }
        else
        if (kod == K_OpravaDokladu)
        {
            return bbLOG_LNG.strOpravaDokladu;
        }
        else
        if (kod == K_OdstraneniDokladu)
        {
            return bbLOG_LNG.strOdstraneniDokladu;
        }
        else
        if (kod == K_UlozeniRidice)
        {
            return bbLOG_LNG.strUlozeniRidice;
        }
        else
        if (kod == K_OpravaRidice)
        {
            return bbLOG_LNG.strOpravaRidice;
        }
        else
        if (kod == K_OdstraneniRidice)
        {
            return bbLOG_LNG.strOdstraneniRidice;
        }
        else
        if (kod == K_SlouceniRidice)
        {
            return bbLOG_LNG.strSlouceniRidice;
        }
        else
        if (kod == K_UlozeniVozidla)
        {
            return bbLOG_LNG.strUlozeniVozidla;
        }
        else
        if (kod == K_OpravaVozidla)
        {
            return bbLOG_LNG.strOpravaVozidla;
        }
        else
        if (kod == K_OdstraneniVozidla)
        {
            return bbLOG_LNG.strOdstraneniVozidla;
        }
        else
        if (kod == K_SlouceniVozidla)
        {
            return bbLOG_LNG.strSlouceniVozidla;
        }
        else
        if (kod == K_UlozeniFirmy)
        {
            return bbLOG_LNG.strUlozeniFirmy;
        }
        else
        if (kod == K_OpravaFirmy)
        {
            return bbLOG_LNG.strOpravaFirmy;
        }
        else
        if (kod == K_OdstraneniFirmy)
        {
            return bbLOG_LNG.strOdstraneniFirmy;
        }
        else
        if (kod == K_UlozeniKontroly)
        {
            return bbLOG_LNG.strUlozeniKontroly;
        }
        else
        if (kod == K_OpravaKontroly)
        {
            return bbLOG_LNG.strOpravaKontroly;
        }
        else
        if (kod == K_OdstraneniKontroly)
        {
            return bbLOG_LNG.strOdstraneniKontroly;
        }
        else
        if (kod == K_UzamceniKontroly)
        {
            return bbLOG_LNG.strUzamceniKontroly;
        }
        else
        if (kod == K_OdemceniKontroly)
        {
            return bbLOG_LNG.strOdemceniKontroly;
        }
        else
        if (kod == K_SyncTo)
        {
            return bbLOG_LNG.strSynchronizaceNaServer;
        }
        else
        if (kod == K_SyncFrom)
        {
            return bbLOG_LNG.strSynchronizaceZeServeru;
        }
        else
        {
            // Codes not in the list come back trimmed but otherwise unchanged, so "XYZ " returns
            // "XYZ".
            return kod;
        }
    }

    /// <summary>
    /// A row counts as already present when user, timestamp and code all match; ID_LOG and the note
    /// play no part.
    /// </summary>
    public object AllreadyExists(bbDBCommander cmd)
    {
        bbDBSelectParams sp = new bbDBSelectParams(false);
        sp.Condition.AndEqualsRef(bbLOG_COL.ID_UZIVATEL, ID_UZIVATEL);
        sp.Condition.AndEquals(bbLOG_COL.CAS, CAS);
        sp.Condition.AndEqualsRef(bbLOG_COL.KOD, KOD);
        return cmd.SelectFirst<bbLOG>(sp);
    }

    long id_log = 0;
    [bbDBFieldIdentity]
    public long ID_LOG
    {
        get { return id_log; }
        set { id_log = value; }
    }

    long id_uzivatel = 0;
    [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_LOG_UZIVATEL")]
    public long ID_UZIVATEL
    {
        get { return id_uzivatel; }
        set { id_uzivatel = value; }
    }

    /// <summary>
    /// Load and Erase both filter on this column, which scopes log rows per web group.
    /// </summary>
    long id_webgroup = 0;
    [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_LOG_WEBGROUP")]
    public long ID_WEBGROUP
    {
        get { return id_webgroup; }
        set { id_webgroup = value; }
    }

    /// <summary>
    /// Write stores UTC time here.
    /// </summary>
    DateTime cas = DateTime.MinValue;
    [bbDBFieldValue(true)]
    public DateTime CAS
    {
        get { return cas; }
        set { cas = value; }
    }

    /// <summary>
    /// The column holds six ASCII characters, and the longest K_ code, LOGOUT, fits exactly. Write
    /// does not shorten codes.
    /// </summary>
    string kod = string.Empty;
    [bbDBFieldValue(6, bbDBStringType.STRING_ASCII, true)]
    public string KOD
    {
        get { return kod; }
        set { kod = value; }
    }

    /// <summary>
    /// Write cuts notes to 32 characters to fit this column.
    /// </summary>
    string poznamka = string.Empty;
    [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
    public string POZNAMKA
    {
        get { return poznamka; }
        set { poznamka = value; }
    }

    /// <summary>
    /// Taken from UZIVATEL.JMENO through the join attribute; STR_UZIVATEL combines it with the
    /// other two joined names.
    /// </summary>
    string uzivatel_jmeno = string.Empty;
    [bbDBJoinedField("UZIVATEL", "JMENO")]
    public string UZIVATEL_JMENO
    {
        get { return uzivatel_jmeno; }
        set { uzivatel_jmeno = value; }
    }

    string uzivatel_prijmeni = string.Empty;
    [bbDBJoinedField("UZIVATEL", "PRIJMENI")]
    public string UZIVATEL_PRIJMENI
    {
        get { return uzivatel_prijmeni; }
        set { uzivatel_prijmeni = value; }
    }

    string uzivatel_pripis = string.Empty;
    [bbDBJoinedField("UZIVATEL", "PRIPIS")]
    public string UZIVATEL_PRIPIS
    {
        get { return uzivatel_pripis; }
        set { uzivatel_pripis = value; }
    }

    /// <summary>
    /// Joins surname, first name and PRIPIS with commas and keeps empty parts, so "A", "B", ""
    /// gives "A,B,". The setter writes only the surname field.
    /// </summary>
    public string STR_UZIVATEL
    {
        get { return uzivatel_prijmeni + "," + uzivatel_jmeno + "," + uzivatel_pripis; }
        set { uzivatel_prijmeni = value; }
    }

    public string KOD_STR
    {
        // Display text for the stored code, produced by KODToString.
        get { return KODToString(kod); }
    }

    public static object[] Load(bbDBCommander cmd, bbDBAppInfo info, DateTime CAS_OD, DateTime CAS_DO, long ID_UZIVATEL)
    {
        // The web-group condition is always applied. The time range is used only when CAS_OD is
        // later than DateTime.MinValue, and then CAS_DO is applied as well, with both bounds
        // inclusive and compared against the stored UTC values. An ID_UZIVATEL of 0 or less means
        // all users of the group.
        bbDBSelectParams sp = new bbDBSelectParams(false, true);
        sp.Condition.AndEqualsRef(bbLOG_COL.ID_WEBGROUP, info.Uzivatel.ID_WEBGROUP);

        //filrace casu
        if (CAS_OD > DateTime.MinValue)
        {
            sp.Condition.AndGreaterEquals(bbLOG_COL.CAS, CAS_OD);
            sp.Condition.AndLowerEquals(bbLOG_COL.CAS, CAS_DO);
        }

        if (ID_UZIVATEL > 0)
        {
            sp.Condition.AndEqualsRef(bbLOG_COL.ID_UZIVATEL, ID_UZIVATEL);
        }

        return cmd.Select<bbLOG>(sp, -1);
    }

    public static bbVersionText ver001 = new bbVersionText("1", "1.0.9");
    /// <summary>
    /// Opens its own commander and disposes it after the insert. Any exception, including database
    /// errors, is caught and shown through TG_MESSAGE, so callers never see a logging failure.
    /// </summary>
    public static void Write(bbDBAppInfo info, string kod, string poznamka)
    {
        try
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Keeps the note within the 32-character POZNAMKA column; a 40-character note
                // keeps only its first 32.
                if (poznamka.Length > 32)
                {
                    poznamka = poznamka.Substring(0, 32);
                }

                bbLOG record = new bbLOG();
                record.ID_UZIVATEL = info.Uzivatel.ID_UZIVATEL;
                record.KOD = kod;
                // DateTime.Now converted to UTC, which gives the same instant as DateTime.UtcNow.
                record.CAS = DateTime.Now.ToUniversalTime();
                record.POZNAMKA = poznamka;
                record.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
                cmd.Insert(record);
            }
        }
        catch (Exception ex)
        {
            TG_MESSAGE.Show("Insert Log error", ex.Message, "ERR", null);
        }
    }

    /// <summary>
    /// Builds the same record as the other overload, but takes the user and group explicitly and
    /// uses the caller's commander, which is neither created nor disposed here. Failures are again
    /// only shown, not rethrown.
    /// </summary>
    public static void Write(bbDBCommander cmd, long ID_UZIVATEL, long ID_WEBGROUP, string kod, string poznamka)
    {
        try
        {
            if (poznamka.Length > 32)
            {
                poznamka = poznamka.Substring(0, 32);
            }

            bbLOG record = new bbLOG();
            record.ID_UZIVATEL = ID_UZIVATEL;
            record.KOD = kod;
            record.CAS = DateTime.Now.ToUniversalTime();
            record.POZNAMKA = poznamka;
            record.ID_WEBGROUP = ID_WEBGROUP;
            cmd.Insert(record);
        }
        catch (Exception ex)
        {
            TG_MESSAGE.Show("Insert Log error", ex.Message, "ERR", null);
        }
    }

    /// <summary>
    /// Deletes every log row of the current user's web group, across all users and all times; no
    /// other condition is added.
    /// </summary>
    public static void Erase(bbDBAppInfo info)
    {
        using (bbDBCommander cmd = info.Database.CreateCommander())
        {
            bbDBSelectParams sp = new bbDBSelectParams(false);
            sp.Condition.AndEqualsRef(bbLOG_COL.ID_WEBGROUP, info.Uzivatel.ID_WEBGROUP);
            cmd.Delete<bbLOG>(sp.Condition);
        }
    }

    /// <summary>
    /// These codes are written to KOD and matched by KODToString. They are public static and not
    /// readonly, so changing one at run time changes both the writing and the matching. A code must
    /// stay at most six characters to fit the column.
    /// </summary>
    public static string K_Login = "LOGIN";
    public static string K_Logout = "LOGOUT";
    public static string K_UlozeniKarty = "INSC";
    public static string K_UlozeniDatVozidla = "INSV";
    public static string K_OdstraneniKartyVozidla = "DELC";
    public static string K_UlozeniKotoucku = "INSR";
    public static string K_OpravaKotoucku = "UPDR";
    public static string K_OdstraneniDatRidice = "DELD";
    public static string K_UlozeniRucnichDat = "INSM";
    public static string K_OpravaRucnichDat = "UPDM";
    public static string K_UlozeniDokladu = "INSK";
    public static string K_OpravaDokladu = "UPDK";
    public static string K_OdstraneniDokladu = "DELK";
    public static string K_UlozeniRidice = "INSD";
    public static string K_OpravaRidice = "UPDD";
    public static string K_SlouceniRidice = "JNID";
    public static string K_OdstraneniRidice = "DELF";
    public static string K_UlozeniVozidla = "INSA";
    public static string K_OpravaVozidla = "UPDA";
    public static string K_SlouceniVozidla = "JNIA";
    public static string K_OdstraneniVozidla = "DELE";
    public static string K_UlozeniFirmy = "INSB";
    public static string K_OpravaFirmy = "UPDB";
    public static string K_OdstraneniFirmy = "DELB";
    public static string K_UlozeniKontroly = "INSP";
    public static string K_OpravaKontroly = "UPDP";
    public static string K_OdstraneniKontroly = "DELP";
    public static string K_UzamceniKontroly = "LOCP";
    public static string K_OdemceniKontroly = "UNLP";
    public static string K_SyncTo = "SYT";
    public static string K_SyncFrom = "SYF";
}
