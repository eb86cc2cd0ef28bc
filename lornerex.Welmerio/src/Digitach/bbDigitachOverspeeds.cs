/*
 * Collects overspeeding events from vehicle unit data into one list. Load reads up to three
 * event-and-fault sections of the data, each only when present, and turns every record into a
 * bbDigitachOverspeed. The driver is resolved from the card number of the slot at event begin, and
 * the vehicle is taken from the import.
 */
using lornerex.Welmerio.Digitach.CardII;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachOverspeeds
    {

        /// <summary>
        /// Items keep source order: all records of the first section, then the second, then the
        /// third, with no deduplication.
        /// </summary>
        public List<bbDigitachOverspeed> Items = new List<bbDigitachOverspeed>();

        /// <summary>
        /// Must run after the import's vehicles and drivers are loaded, and only for vehicle data,
        /// because import.Vozidlo throws for any other source and otherwise returns the first
        /// loaded vehicle.
        /// </summary>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            if (data.VuEventsAndFaults != null)
            {
                foreach (ValbevoVuOverSpeedingEventRecord sp in data.VuEventsAndFaults.VuOverSpeedingEventData.VuOverSpeedingEventRecords)
                {
                    bbDigitachOverspeed r = new bbDigitachOverspeed();

                    r.Ridic = import.Ridici.LoadRidic(sp.CardNumberDriverSlotBegin, false);
                    r.Vozidlo = import.Vozidlo;
                    r.Typ = sp.EventType;
                    r.Pricina = sp.EventRecordPurpose;
                    r.CasVzniku = sp.EventBeginTime.Value;
                    r.CasKonce = sp.EventEndTime.Value;
                    r.MaximalniRychlost = sp.MaxSpeedValue.Value;
                    r.PrumernaRychlost = sp.AverageSpeedValue.Value;
                    r.StejnychZaznamu = sp.SimilarEventsNumber.Value;

                    this.Items.Add(r);
                }
            }

            if (data.VuEventsAndFaults_G2 != null)
            {
                foreach (ValbevoVuOverSpeedingEventRecord_G2 sp in data.VuEventsAndFaults_G2.VuOverspeedingEventRecordArray.Records)
                {
                    bbDigitachOverspeed r = new bbDigitachOverspeed();

                    // The two later sections name the driver through FullCardNumber of the
                    // combined card number and generation field; the rest of the mapping matches
                    // the first section.
                    r.Ridic = import.Ridici.LoadRidic(sp.CardNumberAndGenDriverSlotBegin.FullCardNumber, false);
                    r.Vozidlo = import.Vozidlo;
                    r.Typ = sp.EventType;
                    r.Pricina = sp.EventRecordPurpose;
                    r.CasVzniku = sp.EventBeginTime.Value;
                    r.CasKonce = sp.EventEndTime.Value;
                    r.MaximalniRychlost = sp.MaxSpeedValue.Value;
                    r.PrumernaRychlost = sp.AverageSpeedValue.Value;
                    r.StejnychZaznamu = sp.SimilarEventsNumber.Value;

                    this.Items.Add(r);
                }
            }

            if (data.VuEventsAndFaults_G2_2 != null)
            {
                foreach (ValbevoVuOverSpeedingEventRecord_G2 sp in data.VuEventsAndFaults_G2_2.VuOverspeedingEventRecordArray.Records)
                {
                    bbDigitachOverspeed r = new bbDigitachOverspeed();

                    r.Ridic = import.Ridici.LoadRidic(sp.CardNumberAndGenDriverSlotBegin.FullCardNumber, false);
                    r.Vozidlo = import.Vozidlo;
                    r.Typ = sp.EventType;
                    r.Pricina = sp.EventRecordPurpose;
                    r.CasVzniku = sp.EventBeginTime.Value;
                    r.CasKonce = sp.EventEndTime.Value;
                    r.MaximalniRychlost = sp.MaxSpeedValue.Value;
                    r.PrumernaRychlost = sp.AverageSpeedValue.Value;
                    r.StejnychZaznamu = sp.SimilarEventsNumber.Value;

                    this.Items.Add(r);
                }
            }
        }
    }
}
