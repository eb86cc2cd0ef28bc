/*
 * Builds time-ordered GNSS position histories from tachograph data. One history is per vehicle,
 * built from the import's vehicle-unit activity blocks of both record generations; the other is
 * per driver, built from the G2 sections of a driver card. Each history's Load turns every source
 * record into a position object (time, accuracy, coordinates, odometer, country, source kind, and
 * either the people in the slots or the vehicle plate) and passes it to Add, which drops it when
 * Find already holds a matching entry. When all records are in, Load sorts the list through the
 * position classes' CompareTo, which orders by Cas alone. Driver names come from RidicInfo, which
 * reads import.Ridici, and plates come from FindVozidlo, which reads import.Aktivity, so the
 * import must already hold those before Load runs.
 */
using lornerex.Welmerio.Digitach;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Poloha vozidla
    /// </summary>
    public class bbDigitachPolohaVozidla : IComparable<bbDigitachPolohaVozidla>
    {
        /// <summary>
        /// Every field is backed by a plain get/set property with no checks, so any value,
        /// including null for the strings, can be stored.
        /// </summary>
        private DateTime dtCas;
        private bbDigitachPolohaVozidlaSource nSource;
        private byte nAccuracy;
        private double dLAT;
        private double dLON;
        private UInt32 nTacho;
        /// <summary>
        /// The text fields start from a.cz.ЁЄa() rather than null, so a source that never sets them
        /// still leaves a value that Find can compare with == against other records.
        /// </summary>
        private string strRidic = a.cz.ЁЄa();
        private string strSpolujezdec = a.cz.ЁЄa();
        private string strStat = a.cz.ЁЄa();
        private string strPredchoziStat = a.cz.ЁЄa();

        /// <summary>
        /// Cas zaznamu
        /// </summary>
        public DateTime Cas
        {
            get
            {
                return dtCas;
            }
            set
            {
                dtCas = value;
            }
        }

        /// <summary>
        /// Zdroj zaznamu
        /// </summary>
        public bbDigitachPolohaVozidlaSource Source
        {
            get
            {
                return nSource;
            }
            set
            {
                nSource = value;
            }
        }

        /// <summary>
        /// Presnost nameary v metrech
        /// </summary>
        public byte Accuracy
        {
            get
            {
                return nAccuracy;
            }
            set
            {
                nAccuracy = value;
            }
        }

        /// <summary>
        /// GPS souradnice
        /// </summary>
        public double LAT
        {
            get
            {
                return dLAT;
            }
            set
            {
                dLAT = value;
            }
        }

        /// <summary>
        /// Longitude, paired with LAT and filled from the same geoCoordinates source in every Load
        /// branch.
        /// </summary>
        public double LON
        {
            get
            {
                return dLON;
            }
            set
            {
                dLON = value;
            }
        }

        /// <summary>
        /// Stav tachometr
        /// </summary>
        public UInt32 Tacho
        {
            get
            {
                return nTacho;
            }
            set
            {
                nTacho = value;
            }
        }

        /// <summary>
        /// Ridic
        /// </summary>
        public string Ridic
        {
            get
            {
                return strRidic;
            }
            set
            {
                strRidic = value;
            }
        }

        /// <summary>
        /// Spolujezdec
        /// </summary>
        public string Spolujezdec
        {
            get
            {
                return strSpolujezdec;
            }
            set
            {
                strSpolujezdec = value;
            }
        }

        /// <summary>
        /// Stat, kdyz vozidlo prave prekroci hranici
        /// </summary>
        public string Stat
        {
            get
            {
                return strStat;
            }
            set
            {
                strStat = value;
            }
        }

        /// <summary>
        /// Stat predchozi, kdyz vozidlo prave prekroci hranici
        /// </summary>
        public string PredchoziStat
        {
            get
            {
                return strPredchoziStat;
            }
            set
            {
                strPredchoziStat = value;
            }
        }

        /// <summary>
        /// Orders by Cas only, so records with equal times compare as 0 and List.Sort keeps no
        /// fixed order among them; a null other throws when other.Cas is read.
        /// </summary>
        public int CompareTo(bbDigitachPolohaVozidla other)
        {
            return (this.Cas.CompareTo(other.Cas));
        }
    }

    /// <summary>
    /// Historie polohy vozidla
    /// </summary>
    public class bbDigitachPolohyVozidla
    {
        /// <summary>
        /// The list is exposed through Items, so code that adds through Items instead of Add skips
        /// the duplicate check.
        /// </summary>
        private List<bbDigitachPolohaVozidla> items = new List<bbDigitachPolohaVozidla>();

        public List<bbDigitachPolohaVozidla> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Nalezeni polohy v historii
        /// </summary>
        /// <param name="p">Poloha vozidla, jejize parametry se hledaji v poloze vozidla v historii</param>
        /// <returns>Polohu vozidla v historii, kdyz se nenajde, vraci null</returns>
        public bbDigitachPolohaVozidla Find(bbDigitachPolohaVozidla p)
        {
            // Linear scan comparing Cas, LON, LAT, Ridic, Spolujezdec and Source; Accuracy, Tacho,
            // Stat and PredchoziStat are not compared, so two records that differ only in those
            // count as the same and the first one added is kept; coordinates use exact double
            // equality.
            foreach (bbDigitachPolohaVozidla c in items)
            {
                if (c.Cas == p.Cas && c.LON == p.LON && c.LAT == p.LAT && c.Ridic == p.Ridic && c.Spolujezdec == p.Spolujezdec && c.Source == p.Source)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Pridani poloho
        /// </summary>
        /// <param name="p">Poloha vozidla</param>
        public void Add(bbDigitachPolohaVozidla p)
        {
            // Each Add scans every item held so far, so a Load of n records makes up to n*(n-1)/2
            // comparisons.
            if (Find(p) != null)
            {
                return;
            }
            items.Add(p);
        }

        /// <summary>
        /// Resolves a card slot to text for Ridic or Spolujezdec: an empty card number gives an
        /// empty result, a card found in import.Ridici by DriverIdentification gives that driver's
        /// STR_RIDIC, and any other card gives the card number text.
        /// </summary>
        public string RidicInfo(bbDigitachImportII import, ValbevoFullCardNumberAndGeneration fcn)
        {
            // Aktivity bez karty
            string strRidic = "";

            // The test uses the card number's ToString, so an empty slot returns before
            // import.Ridici is searched.
            if (fcn.FullCardNumber.CardNumber.ToString() == "")
            {
                return strRidic;
            }

            bbDigitachRidic r = import.Ridici.FindByIdent(fcn.FullCardNumber.CardNumber.DriverIdentification);
            if (r != null)
            {
                return r.DBRidic.STR_RIDIC;
            }

            // Unknown cards fall back to the raw card number, so Ridic can hold either a driver
            // name or a card number.
            return fcn.FullCardNumber.CardNumber.ToString();
        }

        /// <summary>
        /// Walks every G2 activity block and then every G2_2 block; within each it adds place
        /// records and GNSS driving records, and for G2_2 also load/unload and border-crossing
        /// records; the single Sort at the end puts the merged list in time order.
        /// </summary>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            foreach (ValbevoDDP_030_VuActivities_G2 vu in data.VuActivities_G2)
            {
                foreach (ValbevoVuPlaceDailyWorkPeriodRecord_G2 v in vu.VuPlaceDailyWorkPeriodRecordArray.Records)
                {
                    bbDigitachPolohaVozidla p = new bbDigitachPolohaVozidla();
                    // Driving is the fallback: the eight checks below each compare the same value
                    // against a different entry type, so at most one matches, their order does not
                    // matter, and an entry type not listed leaves Driving.
                    p.Source = bbDigitachPolohaVozidlaSource.Driving;
                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByVU)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.VUBegin;
                    }

                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByVU)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.VUEnd;
                    }

                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginCard)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.CardBegin;
                    }

                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndCard)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.CardEnd;
                    }

                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginManually)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.ManualBegin;
                    }

                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndManually)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.ManualEnd;
                    }

                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByGNSS)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.GNSSBegin;
                    }

                    if (v.PlaceRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByGNSS)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.GNSSEnd;
                    }

                    // Time, accuracy and coordinates come from the GNSS place record inside the
                    // place record; the odometer comes from the place record itself.
                    p.Cas = v.PlaceRecord.EntryGNSSPlaceRecord.timeStamp.Value;
                    p.Accuracy = v.PlaceRecord.EntryGNSSPlaceRecord.gnssAccuracy.Value;
                    p.LAT = v.PlaceRecord.EntryGNSSPlaceRecord.geoCoordinates.Latitude;
                    p.LON = v.PlaceRecord.EntryGNSSPlaceRecord.geoCoordinates.Longitude;
                    p.Tacho = v.PlaceRecord.VehicleOdometerValue.Value;
                    // Stat holds the country code; when the region code differs from a.cz.ЁЄa(),
                    // it is appended between a.cz.ЁЄb() and a.cz.ЁЄc().
                    p.Stat = v.PlaceRecord.DailyWorkPeriodCountry.ToStateCode();
                    string reg = v.PlaceRecord.DailyWorkPeriodRegion.ToRegionCode();
                    if (reg != a.cz.ЁЄa())
                    {
                        p.Stat += a.cz.ЁЄb() + reg + a.cz.ЁЄc();
                    }
                    // Place records carry one card, so only Ridic is filled and Spolujezdec keeps
                    // its initial value.
                    p.Ridic = RidicInfo(import, v.FullCardNumberAndGeneration);
                    Add(p);
                }

                // GNSS driving records set no country, so Stat keeps its initial value; both
                // driver and codriver slots are resolved through RidicInfo.
                foreach (ValbevoVuGNSSADRecord r in vu.VuGNSSADRecordArray.Records)
                {
                    bbDigitachPolohaVozidla p = new bbDigitachPolohaVozidla();
                    p.Source = bbDigitachPolohaVozidlaSource.Driving;
                    p.Cas = r.gnssPlaceRecord.timeStamp.Value;
                    p.Accuracy = r.gnssPlaceRecord.gnssAccuracy.Value;
                    p.LAT = r.gnssPlaceRecord.geoCoordinates.Latitude;
                    p.LON = r.gnssPlaceRecord.geoCoordinates.Longitude;
                    p.Tacho = r.vehicleOdometerValue.Value;
                    p.Ridic = RidicInfo(import, r.cardNumberAndGenDriverSlot);
                    p.Spolujezdec = RidicInfo(import, r.cardNumberAndGenCodriverSlot);
                    Add(p);
                }
            }

            // Same mapping as the G2 loop above, reading the PlaceAuthRecord and
            // EntryGNSSPlaceAuthRecord members of the G2_2 types.
            foreach (ValbevoDDP_030_VuActivities_G2_2 vu in data.VuActivities_G2_2)
            {
                foreach (ValbevoVuPlaceDailyWorkPeriodRecord_G2_2 v in vu.VuPlaceDailyWorkPeriodRecordArray.Records)
                {
                    bbDigitachPolohaVozidla p = new bbDigitachPolohaVozidla();
                    p.Source = bbDigitachPolohaVozidlaSource.Driving;
                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByVU)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.VUBegin;
                    }

                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByVU)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.VUEnd;
                    }

                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginCard)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.CardBegin;
                    }

                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndCard)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.CardEnd;
                    }

                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginManually)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.ManualBegin;
                    }

                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndManually)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.ManualEnd;
                    }

                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByGNSS)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.GNSSBegin;
                    }

                    if (v.PlaceAuthRecord.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByGNSS)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.GNSSEnd;
                    }

                    p.Cas = v.PlaceAuthRecord.EntryGNSSPlaceAuthRecord.timeStamp.Value;
                    p.Accuracy = v.PlaceAuthRecord.EntryGNSSPlaceAuthRecord.gnssAccuracy.Value;
                    p.LAT = v.PlaceAuthRecord.EntryGNSSPlaceAuthRecord.geoCoordinates.Latitude;
                    p.LON = v.PlaceAuthRecord.EntryGNSSPlaceAuthRecord.geoCoordinates.Longitude;
                    p.Tacho = v.PlaceAuthRecord.VehicleOdometerValue.Value;
                    p.Stat = v.PlaceAuthRecord.DailyWorkPeriodCountry.ToStateCode();
                    string reg = v.PlaceAuthRecord.DailyWorkPeriodRegion.ToRegionCode();
                    if (reg != a.cz.ЁЄa())
                    {
                        p.Stat += a.cz.ЁЄb() + reg + a.cz.ЁЄc();
                    }
                    p.Ridic = RidicInfo(import, v.FullCardNumberAndGeneration);
                    Add(p);
                }

                // G2_2 GNSS driving records are mapped like the G2 ones, from gnssPlaceAuthRecord.
                foreach (ValbevoVuGNSSADRecord_G2_2 r in vu.VuGNSSADRecordArray.Records)
                {
                    bbDigitachPolohaVozidla p = new bbDigitachPolohaVozidla();
                    p.Source = bbDigitachPolohaVozidlaSource.Driving;
                    p.Cas = r.gnssPlaceAuthRecord.timeStamp.Value;
                    p.Accuracy = r.gnssPlaceAuthRecord.gnssAccuracy.Value;
                    p.LAT = r.gnssPlaceAuthRecord.geoCoordinates.Latitude;
                    p.LON = r.gnssPlaceAuthRecord.geoCoordinates.Longitude;
                    p.Tacho = r.vehicleOdometerValue.Value;
                    p.Ridic = RidicInfo(import, r.cardNumberAndGenDriverSlot);
                    p.Spolujezdec = RidicInfo(import, r.cardNumberAndGenCodriverSlot);
                    Add(p);
                }

                foreach (ValbevoVuLoadUnloadRecord_G2_2 r in vu.VuLoadUnloadRecordArray.Records)
                {
                    // Driving stays the source unless the operation type is one of the three
                    // mapped here: nakladka to Load, vykladka to Unload, navykladka to UnloadLoad.
                    bbDigitachPolohaVozidla p = new bbDigitachPolohaVozidla();
                    p.Source = bbDigitachPolohaVozidlaSource.Driving;
                    if (r.operationType.ValueEnum == ValbevoOperationType_G2_2.enValues.nakladka)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.Load;
                    }

                    if (r.operationType.ValueEnum == ValbevoOperationType_G2_2.enValues.vykladka)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.Unload;
                    }

                    if (r.operationType.ValueEnum == ValbevoOperationType_G2_2.enValues.navykladka)
                    {
                        p.Source = bbDigitachPolohaVozidlaSource.UnloadLoad;
                    }
                    p.Cas = r.gnssPlaceAuthRecord.timeStamp.Value;
                    p.Accuracy = r.gnssPlaceAuthRecord.gnssAccuracy.Value;
                    p.LAT = r.gnssPlaceAuthRecord.geoCoordinates.Latitude;
                    p.LON = r.gnssPlaceAuthRecord.geoCoordinates.Longitude;
                    p.Tacho = r.vehicleOdometerValue.Value;
                    p.Ridic = RidicInfo(import, r.cardNumberAndGenDriverSlot);
                    p.Spolujezdec = RidicInfo(import, r.cardNumberAndGenCodriverSlot);
                    Add(p);
                }

                // A border crossing sets Stat to the country entered and PredchoziStat to the
                // country left; Find does not compare these, so two crossings with the same time,
                // position, people and source collapse into one.
                foreach (ValbevoVuBorderCrossingRecord_G2_2 r in vu.VuBorderCrossingRecordArray.Records)
                {
                    bbDigitachPolohaVozidla p = new bbDigitachPolohaVozidla();
                    p.Source = bbDigitachPolohaVozidlaSource.Border;
                    p.Cas = r.gnssPlaceAuthRecord.timeStamp.Value;
                    p.Accuracy = r.gnssPlaceAuthRecord.gnssAccuracy.Value;
                    p.LAT = r.gnssPlaceAuthRecord.geoCoordinates.Latitude;
                    p.LON = r.gnssPlaceAuthRecord.geoCoordinates.Longitude;
                    p.Stat = r.countryEntered.ToStateCode();
                    p.PredchoziStat = r.countryLeft.ToStateCode();
                    p.Tacho = r.vehicleOdometerValue.Value;
                    p.Ridic = RidicInfo(import, r.cardNumberAndGenDriverSlot);
                    p.Spolujezdec = RidicInfo(import, r.cardNumberAndGenCodriverSlot);
                    Add(p);
                }
            }

            // Sorting by Cas through CompareTo, done once after all Add calls, so Find and Add
            // work on the unsorted list during loading.
            items.Sort();
        }
    }

    /// <summary>
    /// Poloha ridice
    /// </summary>
    public class bbDigitachPolohaRidice : IComparable<bbDigitachPolohaRidice>
    {
        /// <summary>
        /// The driver position holds the vehicle plate in place of driver and codriver names; the
        /// string fields start from a.cz.ЁЄa(), nSource has no initialiser.
        /// </summary>
        private DateTime dtCas;                       // Cas zaznamu
        private byte nAccuracy;                    // Presnost v metrech
        private double dLAT;                          // GPS souradnice
        private double dLON;
        private bbDigitachPolohaVozidlaSource nSource;    // Zdroj zaznamu
        private UInt32 nTacho;                     // Tachometr
        private string strVozidlo = a.cz.ЁЄa();
        private string strStat = a.cz.ЁЄa();
        private string strPredchoziStat = a.cz.ЁЄa();

        /// <summary>
        /// Cas zaznamu
        /// </summary>
        public DateTime Cas
        {
            get
            {
                return dtCas;
            }
            set
            {
                dtCas = value;
            }
        }

        /// <summary>
        /// Presnost namerenych dat
        /// </summary>
        public byte Accuracy
        {
            get
            {
                return nAccuracy;
            }
            set
            {
                nAccuracy = value;
            }
        }

        /// <summary>
        /// GPS souradnice
        /// </summary>
        public double LAT
        {
            get
            {
                return dLAT;
            }
            set
            {
                dLAT = value;
            }
        }

        public double LON
        {
            get
            {
                return dLON;
            }
            set
            {
                dLON = value;
            }
        }

        /// <summary>
        /// Zdroj zaznamu
        /// </summary>
        public bbDigitachPolohaVozidlaSource Source
        {
            get
            {
                return nSource;
            }
            set
            {
                nSource = value;
            }
        }

        /// <summary>
        /// Tachometr
        /// </summary>
        public UInt32 Tacho
        {
            get
            {
                return nTacho;
            }
            set
            {
                nTacho = value;
            }
        }      

        /// <summary>
        /// Vozidlo
        /// </summary>
        public string Vozidlo
        {
            get
            {
                return strVozidlo;
            }
            set
            {
                strVozidlo = value;
            }
        }

        /// <summary>
        /// Stat, kdyz vozidlo prave prekroci hranici
        /// </summary>
        public string Stat
        {
            get
            {
                return strStat;
            }
            set
            {
                strStat = value;
            }
        }

        /// <summary>
        /// Stat predchozi, kdyz vozidlo prave prekroci hranici
        /// </summary>
        public string PredchoziStat
        {
            get
            {
                return strPredchoziStat;
            }
            set
            {
                strPredchoziStat = value;
            }
        }

        /// <summary>
        /// Time-only ordering as in the vehicle position; equal times compare as 0.
        /// </summary>
        public int CompareTo(bbDigitachPolohaRidice other)
        {
            return (this.Cas.CompareTo(other.Cas));
        }
    }

    /// <summary>
    /// Historie polohy ridice
    /// </summary>
    public class bbDigitachPolohyRidice
    {
        /// <summary>
        /// readonly fixes only the reference; the list content can still be changed through Items.
        /// </summary>
        private readonly List<bbDigitachPolohaRidice> items = new List<bbDigitachPolohaRidice>();

        public List<bbDigitachPolohaRidice> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Nalezeni polohy v historii
        /// </summary>
        /// <param name="p">Poloha vozidla, jejize parametry se hledaji v poloze vozidla v historii</param>
        /// <returns>Polohu vozidla v historii, kdyz se nenajde, vraci null</returns>
        public bbDigitachPolohaRidice Find(bbDigitachPolohaRidice p)
        {
            // Same linear match as the vehicle history, on Cas, LON, LAT, Vozidlo and Source;
            // Accuracy, Tacho, Stat and PredchoziStat are ignored, and the first record added
            // wins.
            foreach (bbDigitachPolohaRidice c in Items)
            {
                if (c.Cas == p.Cas && c.LON == p.LON && c.LAT == p.LAT && c.Vozidlo == p.Vozidlo && c.Source == p.Source)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Pridani poloho
        /// </summary>
        /// <param name="p">Poloha vozidla</param>
        public void Add(bbDigitachPolohaRidice p)
        {
            // The check runs before every insert, so each Load record costs a scan of all records
            // held so far.
            if (Find(p) != null)
            {
                return;
            }
            Items.Add(p);
        }

        /// <summary>
        /// Nalezeni SPZ
        /// </summary>
        /// <param name="cas">Cas</param>
        /// <param name="endcard">Zda se jedna o operace s casem 0/0, typu dtdwEndCard, dtdwEndManually, dtdwEndByVU, dtdwEndByGNSS, kdy je nutne hledat do o minutu mene</param>
        /// <returns>SPZ</returns>
        public string FindVozidlo(bbDigitachImportII import, DateTime cas, bool endcard = false)
        {
            // ceo is the extra minutes added to each block end: 0 normally, 1 for end entries. A
            // block from 08:00 to 10:00 with cas 10:00 fails 10:00 < 10:00 when endcard is false,
            // but passes 10:00 < 10:01 when true and returns that block's plate.
            double ceo = 0;
            if (endcard)
                ceo = 1;
            // SPZ Vozidla
            foreach (bbDigitachAktivityDatablock db in import.Aktivity.SlotRidice.Databloky)
            {
                // Driver-slot blocks are searched first and the first block with CAS_OD <= cas <
                // CAS_DO + ceo wins, so codriver-slot blocks are consulted only when no
                // driver-slot block matches.
                if (cas >= db.CAS_OD)
                {
                    if (cas < db.CAS_DO.AddMinutes(ceo))
                    {
                        return db.Vozidlo.DBVozidlo.SPZ;
                    }
                }
            }

            foreach (bbDigitachAktivityDatablock db in import.Aktivity.SlotOsadky.Databloky)
            {
                if (cas >= db.CAS_OD)
                {
                    if (cas < db.CAS_DO.AddMinutes(ceo))
                    {
                        return db.Vozidlo.DBVozidlo.SPZ;
                    }
                }
            }
            // With no matching block in either slot, the plate is the value from a.cz.ЂёІ().
            return a.cz.ЂёІ();
        }

        /// <summary>
        /// Reads only the G2 part of the card; each section is skipped when card.G2 or that section
        /// is null, and records whose time is not valid are skipped, so a card without G2 data
        /// leaves the history unchanged apart from the final Sort.
        /// </summary>
        public void Load(bbDigitachImportII import, CardII.dtCardII_DriverCard card)
        {
            if (card.G2 != null && card.G2.EF_Places != null)
            {
                foreach (ValbevoPlaceRecord_G2 p in card.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
                {
                    if (p.EntryTime.IsValid)
                    {
                        bbDigitachPolohaRidice z = new bbDigitachPolohaRidice();
                        z.Cas = p.EntryTime.Value;
                        z.Accuracy = p.EntryGNSSPlaceRecord.gnssAccuracy.Value;
                        z.LON = p.EntryGNSSPlaceRecord.geoCoordinates.Longitude;
                        z.LAT = p.EntryGNSSPlaceRecord.geoCoordinates.Latitude;

                        z.Stat = p.DailyWorkPeriodCountry.ToStateCode();
                        // The region is appended only when its raw Value is not 0, joined to the
                        // country with a.cz.ЀІЁ(); this differs from the vehicle history, which
                        // tests the region code text and wraps it.
                        if (p.DailyWorkPeriodRegion.Value != 0)
                        {
                            z.Stat += a.cz.ЀІЁ() + p.DailyWorkPeriodRegion.ToRegionCode();
                        }

                        // No source is set before these checks, so an entry type outside the eight
                        // listed leaves Source at the enum's default value; each check compares
                        // against a different type, so at most one applies.
                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginCard)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.CardBegin;
                        }

                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginManually)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.ManualBegin;
                        }

                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByGNSS)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.GNSSBegin;
                        }

                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByVU)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.VUBegin;
                        }

                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndCard)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.CardEnd;
                        }

                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndManually)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.ManualEnd;
                        }

                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByGNSS)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.GNSSEnd;
                        }

                        if (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByVU)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.VUEnd;
                        }

                        z.Tacho = p.VehicleOdometerValue.Value;

                        // The four end entry types pass endcard as true, so FindVozidlo accepts a
                        // block that ended up to one minute before CAS_DO + 1, matching an end
                        // entry stamped at the block's end time.
                        z.Vozidlo = FindVozidlo(import, z.Cas, (p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByGNSS || p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByVU || p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndCard || p.EntryTypeDailyWorkPeriod.Value == ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndManually));
                        Add(z);
                    }
                }
            }

            if (card.G2 != null && card.G2.EF_GNSS_Places != null)
            {
                // GNSS driving records always get the Driving source and a plate looked up without
                // the end-of-block minute.
                foreach (ValbevoGNSSAccumulatedDrivingRecord_G2 p in card.G2.EF_GNSS_Places.GNSSAccumulatedDriving.GNSSContinuousDrivingRecords)
                {
                    if (p.TimeStamp.IsValid)
                    {
                        bbDigitachPolohaRidice z = new bbDigitachPolohaRidice();
                        z.Cas = p.TimeStamp.Value;
                        z.Accuracy = p.GNSSPlaceRecord.gnssAccuracy.Value;
                        z.LON = p.GNSSPlaceRecord.geoCoordinates.Longitude;
                        z.LAT = p.GNSSPlaceRecord.geoCoordinates.Latitude;
                        z.Source = bbDigitachPolohaVozidlaSource.Driving;
                        z.Tacho = p.VehicleOdometerValue.Value;
                        z.Vozidlo = FindVozidlo(import, z.Cas);
                        Add(z);
                    }
                }
            }

            if (card.G2 != null && card.G2.EF_Load_Unload_Operations != null)
            {
                foreach (ValbevoCardLoadUnloadRecord_G2 p in card.G2.EF_Load_Unload_Operations.CardLoadUnloadOperations)
                {
                    if (p.timeStamp.IsValid)
                    {
                        bbDigitachPolohaRidice z = new bbDigitachPolohaRidice();
                        z.Cas = p.timeStamp.Value;
                        z.Accuracy = p.gnssPlaceAuthRecord.gnssAccuracy.Value;
                        z.LON = p.gnssPlaceAuthRecord.geoCoordinates.Longitude;
                        z.LAT = p.gnssPlaceAuthRecord.geoCoordinates.Latitude;
                        // UnloadLoad is the fallback here: vykladka maps to Unload, nakladka to
                        // Load, and any other value, navykladka included, stays UnloadLoad.
                        z.Source = bbDigitachPolohaVozidlaSource.UnloadLoad;
                        if (p.operationType.ValueEnum == ValbevoOperationType_G2_2.enValues.vykladka)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.Unload;
                        }

                        if (p.operationType.ValueEnum == ValbevoOperationType_G2_2.enValues.nakladka)
                        {
                            z.Source = bbDigitachPolohaVozidlaSource.Load;
                        }
                        z.Tacho = p.vehicleOdometerValue.Value;
                        z.Vozidlo = FindVozidlo(import, z.Cas);
                        Add(z);
                    }
                }
            }

            if (card.G2 != null && card.G2.EF_Border_Crossings != null)
            {
                foreach (ValbevoCardBorderCrossingRecord_G2 p in card.G2.EF_Border_Crossings.CardBorderCrossings)
                {
                    // Validity is checked on the timestamp inside gnssPlaceAuthRecord, which is
                    // also the time stored in Cas.
                    if (p.gnssPlaceAuthRecord.timeStamp.IsValid)
                    {
                        bbDigitachPolohaRidice z = new bbDigitachPolohaRidice();
                        z.Cas = p.gnssPlaceAuthRecord.timeStamp.Value;
                        z.Accuracy = p.gnssPlaceAuthRecord.gnssAccuracy.Value;
                        z.LON = p.gnssPlaceAuthRecord.geoCoordinates.Longitude;
                        z.LAT = p.gnssPlaceAuthRecord.geoCoordinates.Latitude;
                        // As in the vehicle history, the entered country goes to Stat and the left
                        // country to PredchoziStat, neither of which Find compares.
                        z.Stat = p.countryEntered.ToStateCode();
                        z.PredchoziStat = p.countryLeft.ToStateCode();
                        z.Source = bbDigitachPolohaVozidlaSource.Border;
                        z.Tacho = p.vehicleOdometerValue.Value;
                        z.Vozidlo = FindVozidlo(import, z.Cas);
                        Add(z);                        
                    }
                }
            }

            // One sort by Cas after all sections are added, giving the caller a time-ordered Items
            // list.
            items.Sort();
        }
    }
}
