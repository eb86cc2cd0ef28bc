/*
 * Holds one record as plain get/set properties over backing fields: two type strings, a TimeSpan,
 * a double and an Empty string, with no checks.
 */
namespace lornerex.Welmerio.WELMERIO
{
    using System;

    public class SUM_ITEM
    {
        /// <summary>
        /// Starts as an empty string, while typ and typStr stay null until set.
        /// </summary>
        private string? emptyValue = string.Empty;

        public string Empty
        {
            get { return emptyValue; }
            set { emptyValue = value; }
        }

        private string? typ;

        public string TYP
        {
            get { return typ; }
            set { typ = value; }
        }

        private string? typStr;

        public string TYP_STR
        {
            get { return typStr; }
            set { typStr = value; }
        }

        /// <summary>
        /// Defaults to TimeSpan.Zero, as km defaults to 0.
        /// </summary>
        private TimeSpan delka;

        public TimeSpan Delka
        {
            get { return delka; }
            set { delka = value; }
        }
        private double km;

        public double KM
        {
            get { return km; }
            set { km = value; }
        }
    }       
}
