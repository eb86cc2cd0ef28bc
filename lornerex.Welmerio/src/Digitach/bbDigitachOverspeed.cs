/*
 * Plain record of one overspeeding event as filled from vehicle unit data: driver and vehicle,
 * event type and record purpose, begin and end time, maximum and average speed, and the number of
 * similar events.
 */
using System;

namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachOverspeed
    {
        public bbDigitachRidic Ridic;
        public bbDigitachVozidlo Vozidlo;

        public ValbevoEventFaultType Typ;
        public ValbevoEventFaultRecordPurpose Pricina;

        public DateTime CasVzniku = DateTime.MinValue;
        public DateTime CasKonce = DateTime.MinValue;

        public int MaximalniRychlost;
        public int PrumernaRychlost;
        public int StejnychZaznamu;

    }
}
