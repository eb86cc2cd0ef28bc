/*
 * Holds all parameters of one KONTROLA row in memory, loaded at construction through
 * bbKONTROLA_PAR.Load. The typed getters and setters work on the list through GetParam, which adds
 * an entry for any unknown code. Save writes every entry back under the given ID_KONTROLA through
 * SetParam's update-or-insert.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.Drawing;

namespace lornerex.Welmerio.Objects;

public class bbKONTROLA_PARS : List<bbKONTROLA_PAR>
{

    public bbKONTROLA_PARS(bbDBCommander cmd, long ID_KONTROLA)
    {
        AddRange(bbKONTROLA_PAR.Load(cmd, ID_KONTROLA));
    }

    public void Save(bbDBCommander cmd, long ID_KONTROLA)
    {
        // Each item is stamped with ID_KONTROLA first, so entries created by GetParam, which leave
        // it at 0, are stored under the right row. Entries added only by reading are saved as
        // well.
        foreach (var item in this)
        {
            item.ID_KONTROLA = ID_KONTROLA;
            bbKONTROLA_PAR.SetParam(cmd, item);
        };
    }

    /// <summary>
    /// Linear search using ordinal, case-sensitive string equality; returns the first match or
    /// null.
    /// </summary>
    public bbKONTROLA_PAR FindByName(string name)
    {
        foreach (bbKONTROLA_PAR item in this)
        {
            if (item.KOD == name)
            {
                return item;
            }
        }

        return null;
    }

    public bbKONTROLA_PAR GetParam(string name)
    {
        bbKONTROLA_PAR result = FindByName(name);
        if (result == null)
        {
            result = new bbKONTROLA_PAR();
            result.KOD = name;
            Add(result);
        }

        return result;
    }

    public void SetDouble(string kod, double value)
    {
        var param = GetParam(kod);
        param.HOD_CISLO = value;
    }

    /// <summary>
    /// Reading a missing code adds an empty entry to the list and returns 0.
    /// </summary>
    public double GetDouble(string kod)
    {
        var param = GetParam(kod);
        return param.HOD_CISLO;
    }

    public void SetString(string kod, string value)
    {
        var param = GetParam(kod);
        param.HOD_ZNAKY = value;
    }

    public string GetString(string kod)
    {
        var param = GetParam(kod);
        return param.HOD_ZNAKY;
    }

    public void SetDateTime(string kod, DateTime value)
    {
        var param = GetParam(kod);
        param.HOD_DATUM = value;
    }

    public DateTime GetDateTime(string kod)
    {
        var param = GetParam(kod);
        return param.HOD_DATUM;
    }

    public void SetBlobText(string kod, string text)
    {
        var param = GetParam(kod);
        param.HOD_BLOB = System.Text.Encoding.Unicode.GetBytes(text);
    }

    /// <summary>
    /// A missing or null blob makes Encoding.GetString throw, and the catch turns that into an
    /// empty string.
    /// </summary>
    public string GetBlobText(string kod)
    {
        try
        {
            var param = GetParam(kod);
            return System.Text.Encoding.Unicode.GetString(param.HOD_BLOB);
        }
        catch
        {
            return string.Empty;
        }
    }


    /// <summary>
    /// Returns null when the blob is null or cannot be read as an image.
    /// </summary>
    public Image GetBlobImage(string kod)
    {
        try
        {
            var param = GetParam(kod);
            // The stream must stay open for the lifetime of the image.
            var ms = new MemoryStream(param.HOD_BLOB);
            return Image.FromStream(ms);
        }
        catch
        {
            return null;
        }
    }
}
