/*
 * Stores named parameter values attached to a KONTROLA row, one row per (ID_KONTROLA, KOD) pair,
 * and each row can hold a number, a text, a date and a binary blob. The static helpers read or
 * write one typed value directly against the database. Every setter builds a fresh object and
 * passes it to SetParam, which updates the existing row for that pair or inserts a new one. Every
 * getter goes through LoadByKod and falls back to a value the caller supplies when no row exists.
 * AllreadyExists finds the stored row for the same pair.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.ComponentModel;

namespace lornerex.Welmerio.Objects;

[bbDBTable("KONTROLA_PAR")]
public class bbKONTROLA_PAR : bbTABLE_BASE, IbbDBIIImportable
{
    /// <summary>
    /// Returns the first stored row with the same KOD and ID_KONTROLA as this instance, the same
    /// pair that SetParam uses as the row's identity.
    /// </summary>
    public object AllreadyExists(bbDBCommander cmd)
    {
        var sp = new bbDBSelectParams(false);
        sp.Condition.AndEquals(bbKONTROLA_PAR_COL.KOD, KOD);
        sp.Condition.AndEqualsRef(bbKONTROLA_PAR_COL.ID_KONTROLA, ID_KONTROLA);
        return cmd.SelectFirst<bbKONTROLA_PAR>(sp);
    }

    /// <summary>
    /// Objects built by the Set* helpers leave this at 0, and SetParam never copies it onto a
    /// loaded row, so updates keep the stored row's key.
    /// </summary>
    long id_kontrola_par = 0;
    [bbDBFieldIdentity]
    [Category("ID")]
    [bbDMEnableNull(false)]
    public long ID_KONTROLA_PAR
    {
        get { return id_kontrola_par; }
        set { id_kontrola_par = value; }
    }

    long id_kontrola = 0;
    [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_KONTROLA_PAR_KONTROLA")]
    [Category("ID")]
    [bbDMEnableNull(false)]
    public long ID_KONTROLA
    {
        get { return id_kontrola; }
        set { id_kontrola = value; }
    }

    string kod = string.Empty;
    [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
    [bbDMValueSizeAttibute(64)]
    [Category("Main")]
    public string KOD
    {
        get { return kod; }
        set { kod = value; }
    }

    double hod_cislo = 0;
    [bbDBFieldValue(true)]
    [Category("Main")]
    public double HOD_CISLO
    {
        get { return hod_cislo; }
        set { hod_cislo = value; }
    }

    string hod_znaky = string.Empty;
    [bbDBFieldValue(0, bbDBStringType.STRING, true)]
    [bbDMValueSizeAttibute(1024)]
    [Category("Main")]
    public string HOD_ZNAKY
    {
        get { return hod_znaky; }
        set { hod_znaky = value; }
    }

    /// <summary>
    /// Null until set; GetBlobText turns a null blob into its nullValue.
    /// </summary>
    byte[] hod_blob = null;
    [bbDBFieldValue(true)]
    [Category("Main")]
    public byte[] HOD_BLOB
    {
        get { return hod_blob; }
        set { hod_blob = value; }
    }

    /// <summary>
    /// Starts at DateTime.MinValue, so a row written by SetDouble, SetString or SetBlobText carries
    /// that date.
    /// </summary>
    DateTime hod_datum = DateTime.MinValue;
    [bbDBFieldValue(true)]
    [bbDMFormat("dd.MM.yyyy HH:mm")]
    [bbDMEnableNull(false, "1990-01-01")]
    [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01")]
    [Category("Main")]
    public DateTime HOD_DATUM
    {
        get { return hod_datum; }
        set { hod_datum = value; }
    }

    /// <summary>
    /// Returns all parameters of one KONTROLA row; bbKONTROLA_PARS fills its list from this.
    /// </summary>
    public static bbKONTROLA_PAR[] Load(bbDBCommander cmd, long ID_KONTROLA)
    {
        var sp = new bbDBSelectParams(true, true);
        sp.Condition.AndEqualsRef(bbKONTROLA_PAR_COL.ID_KONTROLA, ID_KONTROLA);
        return cmd.Select<bbKONTROLA_PAR>(sp, -1);
    }

    /// <summary>
    /// Returns the first row for the pair, or null when there is none; SetParam and every getter
    /// branch on that null.
    /// </summary>
    public static bbKONTROLA_PAR LoadByKod(bbDBCommander cmd, long ID_KONTROLA, string kod)
    {
        var sp = new bbDBSelectParams(true, true);
        sp.Condition.AndEqualsRef(bbKONTROLA_PAR_COL.ID_KONTROLA, ID_KONTROLA);
        sp.Condition.AndEquals(bbKONTROLA_PAR_COL.KOD, kod);
        return cmd.SelectFirst<bbKONTROLA_PAR>(sp);
    }

    /// <summary>
    /// Upsert keyed on (ID_KONTROLA, KOD): when a row exists, all four value fields are copied from
    /// param, not only the one the caller meant to change. For example, SetDouble(cmd, 5, "X", 2.5)
    /// on an existing row with HOD_ZNAKY "abc" leaves HOD_ZNAKY empty, HOD_BLOB null and HOD_DATUM
    /// at DateTime.MinValue. When no row exists, param itself is inserted.
    /// </summary>
    public static void SetParam(bbDBCommander cmd, bbKONTROLA_PAR param)
    {
        bbKONTROLA_PAR item = LoadByKod(cmd, param.ID_KONTROLA, param.KOD);
        if (item == null)
        {
            cmd.Insert(param);
        }
        else
        {
            item.HOD_CISLO = param.HOD_CISLO;
            item.HOD_DATUM = param.HOD_DATUM;
            item.HOD_ZNAKY = param.HOD_ZNAKY;
            item.HOD_BLOB = param.HOD_BLOB;
            cmd.Update(item);
        }
    }

    /// <summary>
    /// Each typed setter fills only its own value field and relies on SetParam, so the other three
    /// fields keep their defaults.
    /// </summary>
    public static void SetDouble(bbDBCommander cmd, long ID_KONTROLA, string kod, double value)
    {
        var param = new bbKONTROLA_PAR();
        param.ID_KONTROLA = ID_KONTROLA;
        param.KOD = kod;
        param.HOD_CISLO = value;
        SetParam(cmd, param);
    }

    public static void SetString(bbDBCommander cmd, long ID_KONTROLA, string kod, string value)
    {
        var param = new bbKONTROLA_PAR();
        param.ID_KONTROLA = ID_KONTROLA;
        param.KOD = kod;
        param.HOD_ZNAKY = value;
        SetParam(cmd, param);
    }

    public static void SetDateTime(bbDBCommander cmd, long ID_KONTROLA, string kod, DateTime value)
    {
        var param = new bbKONTROLA_PAR();
        param.ID_KONTROLA = ID_KONTROLA;
        param.KOD = kod;
        param.HOD_DATUM = value;
        SetParam(cmd, param);
    }

    /// <summary>
    /// Encoding.Unicode stores the text as UTF-16 little-endian bytes without a byte order mark,
    /// two bytes per char, so "AB" becomes 4 bytes; GetBlobText decodes with the same encoding.
    /// </summary>
    public static void SetBlobText(bbDBCommander cmd, long ID_KONTROLA, string kod, string text)
    {
        var param = new bbKONTROLA_PAR();
        param.ID_KONTROLA = ID_KONTROLA;
        param.KOD = kod;
        param.HOD_BLOB = System.Text.Encoding.Unicode.GetBytes(text);
        SetParam(cmd, param);
    }

    /// <summary>
    /// nullValue is returned only when no row exists; a row written by another typed setter returns
    /// 0 here.
    /// </summary>
    public static double GetDouble(bbDBCommander cmd, long ID_KONTROLA, string kod, double nullValue)
    {
        bbKONTROLA_PAR param = LoadByKod(cmd, ID_KONTROLA, kod);
        if (param == null)
        {
            return nullValue;
        }

        return param.HOD_CISLO;
    }

    public static string GetString(bbDBCommander cmd, long ID_KONTROLA, string kod, string nullValue)
    {
        bbKONTROLA_PAR param = LoadByKod(cmd, ID_KONTROLA, kod);
        if (param == null)
        {
            return nullValue;
        }

        return param.HOD_ZNAKY;
    }

    public static DateTime GetDateTime(bbDBCommander cmd, long ID_KONTROLA, string kod, DateTime nullValue)
    {
        bbKONTROLA_PAR param = LoadByKod(cmd, ID_KONTROLA, kod);
        if (param == null)
        {
            return nullValue;
        }

        return param.HOD_DATUM;
    }

    /// <summary>
    /// Two cases fall back to nullValue: there is no row, or the row's blob is null.
    /// </summary>
    public static string GetBlobText(bbDBCommander cmd, long ID_KONTROLA, string kod, string nullValue)
    {
        bbKONTROLA_PAR param = LoadByKod(cmd, ID_KONTROLA, kod);
        if (param == null)
        {
            return nullValue;
        }

        return param.HOD_BLOB == null ? nullValue : System.Text.Encoding.Unicode.GetString(param.HOD_BLOB);
    }
}
