/*
 * Builds the list of daily work period begin and end entries, with time, type, country, region,
 * odometer value and, where present, GNSS position. Vehicle unit downloads go through the first
 * Load overload for three data generations, registering each card's driver as hidden through
 * import.Ridici.LoadRidic. Driver card places go through PridejMisto, which assigns the card's own
 * driver and merges entries already present. Typ_STR turns the entry type into display text.
 */
using lornerex.App;
using lornerex.Welmerio.Digitach.CardII;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// One work period begin or end entry, as recorded by the vehicle unit or the card.
    /// </summary>
    public class bbDigitachSmena
    {
        public bbDigitachRidic Ridic;
        public System.DateTime Cas = System.DateTime.MinValue;
        public ValbevoEntryTypeDailyWorkPeriod Typ;
        /// <summary>
        /// Display text for the entry type. It throws when Typ is missing or holds a value not
        /// covered by the switch.
        /// </summary>
        public string Typ_STR
        {
            get
            {
                if (this.Typ == null)
                {
                    throw new System.Exception(a.cz.늴늁());
                }
                switch (this.Typ.Value)
                {
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginManually:
                        return a.cz.늪뉭();
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndManually:
                        return a.cz.늪는();
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByVU:
                        return a.cz.늪닔();
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByVU:
                        return a.cz.늪닁();
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginCard:
                        return a.cz.늪닖();
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndCard:
                        return a.cz.늪늬();
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByGNSS:
                        return a.cz.늌님();
                    case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByGNSS:
                        return a.cz.늜늰();
                    default:
                        throw new System.Exception(a.cz.늴뉧() + this.Typ.Value);
                }
            }
        }
        public ValbevoNationNumeric Stat;
        public ValbevoRegionNumeric Region;
        public int Tachometr;
        /// <summary>
        /// Position of the entry; null for first-generation vehicle unit data, which carries no
        /// GNSS record.
        /// </summary>
        public ValbevoGNSSPlaceAuthRecord_G2_2 GPS;
    }


    public class bbDigitachSmeny
    {
        public static bbVersionText v001 = new bbVersionText(a.cz.늴닍(), a.cz.늴뉵());
        public static bbVersionText v002 = new bbVersionText(a.cz.닝닊(), a.cz.늴뉦());
        public List<bbDigitachSmena> Items = new List<bbDigitachSmena>();

        /// <summary>
        /// Appends entries from every generation present in the download, without merging them
        /// against existing items. The first generation gets no GPS. The second converts its GNSS
        /// record to the newer form, and the newest generation's authenticated record is used
        /// directly.
        /// </summary>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            foreach (ValbevoDDP_030_VuActivities item in data.VuActivities)
            {
                foreach (ValbevoVuPlaceDailyWorkPeriodRecord dwp in item.VuPlaceDailyWorkPeriodData.VuPlaceDailyWorkPeriodRecords)
                {
                    bbDigitachSmena ds = new bbDigitachSmena();
                    ds.Ridic = import.Ridici.LoadRidic(dwp.FullCardNumber, false);
                    ds.Cas = dwp.PlaceRecord.EntryTime.Value;
                    ds.Typ = dwp.PlaceRecord.EntryTypeDailyWorkPeriod;
                    ds.Stat = dwp.PlaceRecord.DailyWorkPeriodCountry;
                    ds.Region = dwp.PlaceRecord.DailyWorkPeriodRegion;
                    // The odometer reading is cast to int for Tachometr.
                    ds.Tachometr = (int)dwp.PlaceRecord.VehicleOdometerValue.Value;
                    ds.GPS = null;
                    this.Items.Add(ds);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2 g2 in data.VuActivities_G2)
            {
                foreach (ValbevoVuPlaceDailyWorkPeriodRecord_G2 dwp in g2.VuPlaceDailyWorkPeriodRecordArray.Records)
                {
                    bbDigitachSmena ds = new bbDigitachSmena();
                    ds.Ridic = import.Ridici.LoadRidic(dwp.FullCardNumberAndGeneration.FullCardNumber, false);
                    ds.Cas = dwp.PlaceRecord.EntryTime.Value;
                    ds.Typ = dwp.PlaceRecord.EntryTypeDailyWorkPeriod;
                    ds.Stat = dwp.PlaceRecord.DailyWorkPeriodCountry;
                    ds.Region = dwp.PlaceRecord.DailyWorkPeriodRegion;
                    ds.Tachometr = (int)dwp.PlaceRecord.VehicleOdometerValue.Value;
                    ds.GPS = ValbevoGNSSPlaceAuthRecord_G2_2.FromValbevoGNSSPlaceRecord_G2(dwp.PlaceRecord.EntryGNSSPlaceRecord);
                    this.Items.Add(ds);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2_2 g2 in data.VuActivities_G2_2)
            {
                foreach (ValbevoVuPlaceDailyWorkPeriodRecord_G2_2 dwp in g2.VuPlaceDailyWorkPeriodRecordArray.Records)
                {
                    bbDigitachSmena ds = new bbDigitachSmena();
                    ds.Ridic = import.Ridici.LoadRidic(dwp.FullCardNumberAndGeneration.FullCardNumber, false);
                    ds.Cas = dwp.PlaceAuthRecord.EntryTime.Value;
                    ds.Typ = dwp.PlaceAuthRecord.EntryTypeDailyWorkPeriod;
                    ds.Stat = dwp.PlaceAuthRecord.DailyWorkPeriodCountry;
                    ds.Region = dwp.PlaceAuthRecord.DailyWorkPeriodRegion;
                    ds.Tachometr = (int)dwp.PlaceAuthRecord.VehicleOdometerValue.Value;
                    ds.GPS = dwp.PlaceAuthRecord.EntryGNSSPlaceAuthRecord;
                    this.Items.Add(ds);
                }
            }
        }

        /// <summary>
        /// Adds one card place entry, ignoring entries timed before a fixed cutoff date. An entry
        /// equal to an existing one in driver (same object), time, type, country, region and
        /// odometer is not duplicated. Instead, the existing entry takes the new GPS value.
        /// </summary>
        void PridejMisto(bbDigitachImportII import, ValbevoPlaceRecord_G2 place)
        {
            if (place.EntryTime.Value < new System.DateTime(2000, 1, 1))
            {
                return;
            }
            bbDigitachSmena ds = new bbDigitachSmena();
            ds.Ridic = import.Ridic;
            ds.Cas = place.EntryTime.Value;
            ds.Typ = place.EntryTypeDailyWorkPeriod;
            ds.Stat = place.DailyWorkPeriodCountry;
            ds.Region = place.DailyWorkPeriodRegion;
            ds.Tachometr = (int)place.VehicleOdometerValue.Value;
            ds.GPS = ValbevoGNSSPlaceAuthRecord_G2_2.FromValbevoGNSSPlaceRecord_G2(place.EntryGNSSPlaceRecord);
            // Because Load processes first-generation places before second-generation ones, a
            // matching second-generation entry replaces the GPS of its first-generation twin.
            foreach (bbDigitachSmena i in Items)
            {
                if (i.Ridic == ds.Ridic)
                {
                    if (i.Cas == ds.Cas)
                    {
                        if (i.Typ.Value == ds.Typ.Value)
                        {
                            if (i.Stat.Value == ds.Stat.Value)
                            {
                                if (i.Region.Value == ds.Region.Value)
                                {
                                    if (i.Tachometr == ds.Tachometr)
                                    {
                                        i.GPS = ds.GPS;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Items.Add(ds);
        }

        /// <summary>
        /// Card places are converted to the second-generation form and passed one by one to
        /// PridejMisto, which also merges matching entries.
        /// </summary>
        public void Load(bbDigitachImportII import, dtCardII_DriverCard card)
        {
            if (card.G1 != null)
            {
                foreach (ValbevoPlaceRecord G1 in card.G1.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                {
                    this.PridejMisto(import, ValbevoPlaceRecord_G2.From_G1(G1));
                }
            }
            if (card.G2 != null)
            {
                foreach (ValbevoPlaceRecord_G2 G2 in card.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                {
                    this.PridejMisto(import, G2);
                }
            }
        }

    }
}
