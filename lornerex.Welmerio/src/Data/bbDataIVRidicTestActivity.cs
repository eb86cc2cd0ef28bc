/*
 * Holds one time-stamped activity with a type and a crew flag; it sorts by time, copies field by
 * field, and saves and loads itself as key-value pairs. A record ends at the cz.Chyba key.
 */
using lornerex.IO;
using lornerex.Welmerio.Digitach;
using System;

namespace lornerex.Welmerio.Data
{
    public class bbDataIVRidicTestActivity : IComparable<bbDataIVRidicTestActivity>
    {
        public DateTime CAS = DateTime.MinValue;
        public string TYP = bbDigitachAktivityItem.strTypActivityNaN;
        public bool OSADKA = false;

        public int CompareTo(bbDataIVRidicTestActivity other)
        {
            return CAS.CompareTo(other.CAS);
        }

        public bbDataIVRidicTestActivity Copy()
        {
            bbDataIVRidicTestActivity res = new bbDataIVRidicTestActivity();

            res.CAS = this.CAS;
            res.TYP = this.TYP;
            res.OSADKA = this.OSADKA;

            return res;
        }

        public void Save(lornerex.IO.bbPropStreamFormatter fmt)
        {
            fmt.WriteValue(cz.CAS, CAS);
            fmt.WriteValue(cz.TYP, TYP);
            fmt.WriteValue(cz.OSADKA, OSADKA);

            // A null value under cz.Chyba ends the record; Load returns when it reads this key.
            fmt.WriteValue(cz.Chyba, null);
        }

        /// <summary>
        /// Keys it does not recognize are skipped, and fields without a key keep their defaults.
        /// Reaching the end of the stream before the closing key throws, even when some fields were
        /// already read.
        /// </summary>
        public void Load(lornerex.IO.bbPropStreamFormatter fmt)
        {
            while (!fmt.Eof)
            {
                bbPropStreamFormatterKeyValue val = fmt.ReadKeyValue();

                if (val.Key == cz.CAS)
                {
                    CAS = val.Value.AsDateTime;
                }

                if (val.Key == cz.TYP)
                {
                    TYP = val.Value.AsString ;
                }

                if (val.Key == cz.OSADKA)
                {
                    OSADKA = val.Value.AsBool;
                }

                if (val.Key == cz.Chyba)
                {
                    return;
                }
            }

            throw new Exception(cz.ChybaNacteniAktivity);
        }
    }
}
