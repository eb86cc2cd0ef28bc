/*
 * Holds one activity record: a type string, a timestamp, three flags and a distance. Records order
 * by timestamp so lists of them can be sorted, and Clone gives a copy.
 */
using lornerex.Welmerio.Digitach;
using System;
using lornerex.Welmerio.Objects;
using lornerex.App;

namespace lornerex.Welmerio.Data
{
    public class bbDataIVDatablockIIActivity : IComparable<bbDataIVDatablockIIActivity>
    {
        public string TYP { get => typ; set => typ = value; }
        private string typ = "";

        public DateTime CAS { get => cas; set => cas = value; }
        public bool Osadka { get => osadka; set => osadka = value; }
        public bool Manual { get => manual; set => manual = value; }
        public bool Neznama { get => neznama; set => neznama = value; }
        public double Km { get => km; set => km = value; }

        private DateTime cas = DateTime.MinValue;
        private bool osadka = false;
        private bool manual = false;
        private bool neznama = false;
        private double km = 0;

        /// <summary>
        /// Orders by CAS only, so two records with the same CAS compare as equal whatever their
        /// other fields hold.
        /// </summary>
        public int CompareTo(bbDataIVDatablockIIActivity other)
        {
            return CAS.CompareTo(other.CAS);
        }
        /// <summary>
        /// Every field is a string or a value type, so the MemberwiseClone copy shares nothing
        /// mutable with the original.
        /// </summary>
        public bbDataIVDatablockIIActivity Clone()
        {
            return this.MemberwiseClone() as bbDataIVDatablockIIActivity;
        }
    }
}
