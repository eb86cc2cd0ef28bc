/*
 * Holds one test document, made up of a type and a from/to time. It can copy itself and write or
 * read its fields as keys in a property stream, closed by END_DOKLAD.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using static lornerex.Welmerio.AetrIII.Core.AetrDoklad;
using static lornerex.Welmerio.Core.PCSCCards.AetrRecordConst01;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicTestDoklad
{
	private AetrDokladType _typ;
	public AetrDokladType TYP
	{
		get { return _typ; }
		set { _typ = value; } 
	}

	/// <summary>
	/// Both times default to DateTime.MinValue until they are set or loaded.
	/// </summary>
	private DateTime _casOd = DateTime.MinValue;
	public DateTime CAS_OD
	{
		get { return _casOd; }
		set { _casOd = value; } 
	}

	private DateTime _casDo = DateTime.MinValue;
	public DateTime CAS_DO
	{
		get { return _casDo; }
		set { _casDo = value; } 
	}

    public bbDataIVRidicTestDoklad()
    {
    }

    public bbDataIVRidicTestDoklad(AetrDokladType typ, DateTime cas_od, DateTime cas_do)
    {
        TYP = typ;
        CAS_OD = cas_od;
        CAS_DO = cas_do;
    }

    public bbDataIVRidicTestDoklad Copy()
    {
        return new bbDataIVRidicTestDoklad() { TYP = TYP, CAS_OD = CAS_OD, CAS_DO = CAS_DO };
    }

    public void Save(lornerex.IO.bbPropStreamFormatter fmt)
    {
        // The type is stored by its enum name, and Load parses it back by that name.
        fmt.WriteValue(DOKLAD_TYP, TYP.ToString());
        fmt.WriteValue(DOKLAD_CAS_OD, CAS_OD);
        fmt.WriteValue(DOKLAD_CAS_DO, CAS_DO);
        fmt.WriteValue(END_DOKLAD, null);
    }

    /// <summary>
    /// Keys are read in any order until END_DOKLAD, and unknown keys are ignored. Fields that are
    /// missing from the stream keep their current values. Eof before the end marker throws.
    /// </summary>
    public void Load(lornerex.IO.bbPropStreamFormatter fmt)
    {
        while (!fmt.Eof)
        {
            var scan = fmt.ReadKeyValue();
            if (scan.Key == DOKLAD_TYP)
                TYP = bbEnum.Parse<AetrDokladType>(scan.Value.AsString);
            if (scan.Key == DOKLAD_CAS_OD)
                CAS_OD = scan.Value.AsDateTime;
            if (scan.Key == DOKLAD_CAS_DO)
                CAS_DO = scan.Value.AsDateTime;
            if (scan.Key == END_DOKLAD)
                return;
        }

        throw new Exception("Neočekávaný konec souboru !!!");
    }
}
