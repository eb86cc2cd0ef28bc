/*
 * Data holder pairing a vehicle with a time, which defaults to DateTime.MinValue, and an integer
 * value.
 */
using System;

namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachTachometrItem
    {
        public bbDigitachVozidlo Vozidlo;
        public DateTime Cas = DateTime.MinValue;
        public int StavTachometru;
    }
}
