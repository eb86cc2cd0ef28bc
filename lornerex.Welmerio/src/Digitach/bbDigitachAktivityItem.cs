/*
 * Holds one timed entry: a type string, start time, three flags, a write sequence number, speed,
 * distance and duration. Entries sort by start time, and the write sequence breaks ties, so
 * entries that share a timestamp keep the order they were written.
 */
using System;

namespace lornerex.Welmerio.Digitach
{
    public partial class bbDigitachAktivityItem : IComparable<bbDigitachAktivityItem>
    {
        /// <summary>
        /// The constructor sets the first six fields. Rychlost, Km and Delka stay at their zero
        /// defaults until assigned.
        /// </summary>
        private string FTyp = dtTachoReaderLNG.strTypPrace;
        private DateTime FCas = DateTime.MinValue;
        private bool FOsadka = false;
        private bool FManual = false;
        private bool FNeznama = false;
        private long FWriteOrder = 0;
        private double FRychlost = 0;
        private double FKm = 0;
        private TimeSpan FDelka = TimeSpan.Zero;

        public string Typ { get { return FTyp; } set { FTyp = value; } }
        public DateTime Cas { get { return FCas; } set { FCas = value; } }
        /// <summary>
        /// End time is start plus duration: Cas 08:00 with Delka 1:30 gives 09:30.
        /// </summary>
        public DateTime CasDo { get { return Cas + Delka; } }
        public bool Osadka { get { return FOsadka; } set { FOsadka = value; } }
        public bool Manual { get { return FManual; } set { FManual = value; } }
        public bool Neznama { get { return FNeznama; } set { FNeznama = value; } }
        public long WriteOrder { get { return FWriteOrder; } set { FWriteOrder = value; } }
        public double Rychlost { get { return FRychlost; } set { FRychlost = value; } }
        public double Km { get { return FKm; } set { FKm = value; } }
        public TimeSpan Delka { get { return FDelka; } set { FDelka = value; } }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true for any shPrujezdHranice entry, and
        /// for shZacatek only when Osadka is set.
        /// </summary>
        public bool RozpocistKm { get { return (Typ == dtTachoReaderLNG.shPrujezdHranice || Typ == dtTachoReaderLNG.shZacatek && Osadka); } }

        public bbDigitachAktivityItem(string typ, DateTime cas, bool osadka, bool manual, bool neznama, long writeOrder)
        {
            FTyp = typ;
            FCas = cas;
            FOsadka = osadka;
            FManual = manual;
            FNeznama = neznama;
            FWriteOrder = writeOrder;
        }

        public int CompareTo(bbDigitachAktivityItem other)
        {
            int CasCompare = this.Cas.CompareTo(other.Cas);
            if (CasCompare != 0) { return CasCompare; }
            // Equal times fall back to WriteOrder, so entries with the same time are ordered by
            // their write sequence.
            return this.WriteOrder.CompareTo(other.WriteOrder);
        }

        public override string ToString()
        {
            // Produces one tab-separated line ending in CRLF, so concatenated items form a table.
            return Cas.ToString() + "\t" + Typ + "\t" + FDelka.ToString() + "\t" + FKm.ToString() + "\r\n";
        }
    }
}
