/*
 * Holds one test shift event: begin or end, a time and a state code. It streams these as keys
 * closed by END_SMENA and orders events by time.
 */
using System;
using lornerex.Welmerio.Core.PCSCCards;
using static lornerex.Welmerio.Core.PCSCCards.AetrRecordConst01;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicTestSmena: IComparable<bbDataIVRidicTestSmena>
{
    public enum TypSmeny { begin, end };
    private TypSmeny _typ;
	public TypSmeny Typ 
	{
		get { return _typ; }
		set { _typ = value; } 
	}
    private DateTime _cas;
	public DateTime Cas 
	{
		get { return _cas; }
		set { _cas = value; } 
	}

    private string _stat = bbDataString.Empty;
	public string Stat 
	{
		get { return _stat; }
		set { _stat = value; } 
	}

    public bbDataIVRidicTestSmena Copy()
    {
        return new bbDataIVRidicTestSmena() { Typ = Typ, Cas = Cas, Stat = Stat };
    }

    public void Save(lornerex.IO.bbPropStreamFormatter fmt)
    {
        // Typ is written by its enum name, "begin" or "end", and Load parses that name back.
        fmt.WriteValue(SMENA_TYP, Typ.ToString());
        fmt.WriteValue(SMENA_CAS, Cas);
        fmt.WriteValue(SMENA_STAT, Stat);
        fmt.WriteValue(END_SMENA, null);
    }

    /// <summary>
    /// Fields are filled in the order their keys arrive, and unknown keys are skipped. Eof before
    /// END_SMENA throws.
    /// </summary>
    public void Load(lornerex.IO.bbPropStreamFormatter fmt)
    {
        while (!fmt.Eof)
        {
            var scan = fmt.ReadKeyValue();
            if (scan.Key == SMENA_TYP)
                Typ = bbEnum.Parse<bbDataIVRidicTestSmena.TypSmeny>(scan.Value.AsString);
            if (scan.Key == SMENA_CAS)
                Cas = scan.Value.AsDateTime;
            if (scan.Key == SMENA_STAT)
                Stat = scan.Value.AsString;
            if (scan.Key == END_SMENA)
                return;
        }


        throw new Exception("Neočekávaný konec souboru !!!");
    }

    /// <summary>
    /// Only the time is compared. A begin and an end at the same time compare equal, whatever their
    /// type or state.
    /// </summary>
    public int CompareTo(bbDataIVRidicTestSmena other)
    {
        return Cas.CompareTo(other.Cas);
    }
}
