/*
 * Describes one record with a time span, a bbDigitachRidic and a bbDigitachDokladTyp.
 */
using lornerex;
using lornerex.App;
using lornerex.Calc;
using System;
namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachDoklad
    {
        public DateTime CAS_OD = DateTime.MinValue;
        public DateTime CAS_DO = DateTime.MaxValue;
        public double MinuteLength
        {
            get
            {
                // Length of the span in minutes; with the default bounds this covers the whole
                // DateTime range.
                return (CAS_DO - CAS_OD).TotalMinutes;
            }
        }
        public bbDigitachRidic Ridic;
        public bbDigitachDokladTyp Typ;
    }
}
