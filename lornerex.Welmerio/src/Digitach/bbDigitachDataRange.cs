/*
 * Works out the time span a tachograph download covers, either from a vehicle-unit download or
 * from a driver card. It also builds per-driver and per-vehicle spans from parsed activity
 * datablocks. In bbDigitachDataRange, each time passing CheckTime widens CAS_OD and CAS_DO through
 * ExtendRange. AddActivityDay marks whole covered days in ActivityIntervals. Each Load ends with
 * NormalizeRange, so callers get an ordered range even when nothing was accepted. The two smaller
 * classes scan the driver-slot and crew-slot datablocks of an import. They keep the earliest and
 * latest bounds of those datablocks tied to one driver or one vehicle.
 */
using lornerex;
using lornerex.App;
using lornerex.Calc;
using lornerex.Classes;
using lornerex.Welmerio.Digitach.CardII;
using System;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// CAS_OD and CAS_DO start at MaxValue and MinValue so the first accepted time sets both.
    /// PLATNOST_KARTY_OD and PLATNOST_KARTY_DO stay at MinValue and MaxValue, meaning unbounded,
    /// when the card gives no valid date.
    /// </summary>
    public class bbDigitachDataRange
    {
        /// <summary>
        /// After either Load, NormalizeRange guarantees CAS_OD is not later than CAS_DO.
        /// </summary>
        public DateTime CAS_OD = DateTime.MaxValue;
        public DateTime CAS_DO = DateTime.MinValue;
        /// <summary>
        /// Both Loads leave this no earlier than CAS_DO as it stood just before NormalizeRange ran.
        /// </summary>
        public DateTime CasStazeni = DateTime.MinValue;
        /// <summary>
        /// Filled only by the vehicle-unit Load through AddActivityDay. The card Load leaves it
        /// empty.
        /// </summary>
        public bbIntervals ActivityIntervals = new bbIntervals();
        public DateTime PLATNOST_KARTY_OD = DateTime.MinValue;
        public DateTime PLATNOST_KARTY_DO = DateTime.MaxValue;

        /// <summary>
        /// Both bounds are inclusive. ExtendRange and AddActivityDay ignore any time outside them.
        /// </summary>
        public static bool CheckTime(DateTime time)
        {
            // A time lying exactly on either bound passes. The MinValue and MaxValue sentinels
            // both fail, so they are never accepted as data.
            return ((time >= new DateTime(0x7d0, 1, 1)) && (time <= new DateTime(0x834, 1, 1)));
        }

        private void ExtendRange(DateTime time)
        {
            // A time failing CheckTime is dropped silently, so one bad record cannot stretch the
            // range out to a sentinel.
            if (CheckTime(time))
            {
                if (CAS_OD > time)
                {
                    CAS_OD = time;
                }
                if (CAS_DO < time)
                {
                    CAS_DO = time;
                }
            }
        }

        /// <summary>
        /// Adds the whole calendar day, from 00:00 to the next 00:00, not just the instant.
        /// </summary>
        private void AddActivityDay(DateTime time)
        {
            if (CheckTime(time))
            {
                // CheckTime runs on the untruncated time. Truncating cannot push it below the
                // lower bound, because that bound is itself a day start.
                time = bbDateTime.StartOfTheDay(time);
                ActivityIntervals.AddInterval(new bbInterval(time, time.AddHours(24.0)));
            }
        }

        /// <summary>
        /// If no time was accepted, CAS_OD is still MaxValue and gets reset to the lower bound.
        /// CAS_DO, still at MinValue, is then raised to match, so an empty range collapses to a
        /// single instant.
        /// </summary>
        private void NormalizeRange()
        {
            if (CAS_OD < new DateTime(0x7cf, 1, 1))
            {
                CAS_OD = new DateTime(0x7cf, 1, 1);
            }
            // CAS_OD only ever holds an accepted time or MaxValue. This check therefore fires for
            // the untouched MaxValue sentinel.
            if (CAS_OD > new DateTime(0xbb7, 1, 1))
            {
                CAS_OD = new DateTime(0x7cf, 1, 1);
            }
            // A CAS_DO above the CheckTime upper bound is not clamped to that bound. It is set to
            // the low reset value, and the next step then lifts it to CAS_OD.
            if (CAS_DO > new DateTime(0x834, 1, 1))
            {
                CAS_DO = new DateTime(0x7cf, 1, 1);
            }
            // Collapses an inverted range onto CAS_OD, so afterwards CAS_DO is never earlier than
            // CAS_OD. Example: CAS_OD was reset from MaxValue and CAS_DO is still MinValue, so
            // both end up at the same instant.
            if (CAS_DO < CAS_OD)
            {
                CAS_DO = CAS_OD;
            }
            if (CAS_OD > CAS_DO)
            {
                CAS_OD = CAS_DO;
            }
        }

        /// <summary>
        /// CasStazeni starts at the download time and is raised to CAS_DO if the activity data runs
        /// later. It is set before NormalizeRange, which does not clamp it.
        /// </summary>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            // The download moment also goes through ExtendRange. The range therefore reaches it
            // whenever it passes CheckTime, even if there are no daily records.
            this.CasStazeni = data.CurrentDateTime();
            this.ExtendRange(data.CurrentDateTime());
            // Each daily record adds one time: TimeReal for G1, and the first downloaded date for
            // G2 and G2_2. Records whose time is flagged invalid are skipped.
            foreach (ValbevoDDP_030_VuActivities vu in data.VuActivities)
            {
                if (vu.TimeReal.IsValid)
                {
                    this.ExtendRange(vu.TimeReal.Value);
                    this.AddActivityDay(vu.TimeReal.Value);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2 vuG2 in data.VuActivities_G2)
            {
                if (vuG2.DateOfDayDownloadedRecordArray.First.IsValid)
                {
                    this.ExtendRange(vuG2.DateOfDayDownloadedRecordArray.First.Value);
                    this.AddActivityDay(vuG2.DateOfDayDownloadedRecordArray.First.Value);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2_2 vuG2_2 in data.VuActivities_G2_2)
            {
                if (vuG2_2.DateOfDayDownloadedRecordArray.First.IsValid)
                {
                    this.ExtendRange(vuG2_2.DateOfDayDownloadedRecordArray.First.Value);
                    this.AddActivityDay(vuG2_2.DateOfDayDownloadedRecordArray.First.Value);
                }
            }
            // If the daily dates run past the unit's own download time, CasStazeni moves up to the
            // latest of them.
            if (this.CasStazeni < this.CAS_DO)
            {
                this.CasStazeni = this.CAS_DO;
            }
            // Runs last, so any sentinels left by an empty download are replaced before callers
            // read CAS_OD and CAS_DO.
            this.NormalizeRange();
        }

        /// <summary>
        /// G1 is read before G2, so when both carry valid values the G2 validity dates win.
        /// </summary>
        public void Load(bbDigitachImportII import, dtCardII_DriverCard card)
        {
            // G1 and G2 go through the same steps. Each can only widen CAS_OD and CAS_DO, but each
            // overwrites the validity bounds.
            if (card.G1 != null)
            {
                // Validity dates only set PLATNOST_KARTY_OD and PLATNOST_KARTY_DO. They never
                // widen CAS_OD or CAS_DO.
                if (CheckTime(card.G1.EF_Identification.CardIdentification.CardValidityBegin.Value))
                {
                    PLATNOST_KARTY_OD = card.G1.EF_Identification.CardIdentification.CardValidityBegin.Value;
                }
                if (CheckTime(card.G1.EF_Identification.CardIdentification.CardExpiryDate.Value))
                {
                    PLATNOST_KARTY_DO = card.G1.EF_Identification.CardIdentification.CardExpiryDate.Value;
                }
                foreach (ValbevoCardVehicleRecord record in card.G1.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
                {
                    // A vehicle use counts only when both dates pass CheckTime and first use is
                    // strictly before last use.
                    if (((CheckTime(record.VehicleFirstUse.Value) && CheckTime(record.VehicleLastUse.Value)) && (record.VehicleFirstUse.Value < record.VehicleLastUse.Value)))
                    {
                        this.ExtendRange(record.VehicleFirstUse.Value);
                        this.ExtendRange(record.VehicleLastUse.Value);
                    }
                }
                // Only the activity changes of the latest valid daily record extend the range.
                // Earlier days contribute only through vehicle use dates.
                ValbevoCardActivityDailyRecord daily = null;
                // Picks the latest dated record among those passing CheckTime. Only a strictly
                // later date replaces the current pick, so on equal dates the first record in list
                // order is kept.
                foreach (ValbevoCardActivityDailyRecord candidate in card.G1.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                {
                    if (CheckTime(candidate.ActivityRecordDate.Value))
                    {
                        if (daily == null)
                        {
                            daily = candidate;
                        }
                        else if (daily.ActivityRecordDate.Value < candidate.ActivityRecordDate.Value)
                        {
                            daily = candidate;
                        }
                    }
                }
                if (daily != null)
                {
                    // The individual change times feed ExtendRange, not the record date, so each
                    // change time is filtered by CheckTime on its own.
                    foreach (ValbevoActivityChangeInfo information in daily.ActivityChangeInfos)
                    {
                        this.ExtendRange(information.Cas);
                    }
                }
            }
            if (card.G2 != null)
            {
                // A G2 validity date that fails CheckTime keeps whatever G1 set, or the unbounded
                // sentinel if G1 set nothing.
                if (CheckTime(card.G2.EF_Identification.CardIdentification.CardValidityBegin.Value))
                {
                    PLATNOST_KARTY_OD = card.G2.EF_Identification.CardIdentification.CardValidityBegin.Value;
                }
                if (CheckTime(card.G2.EF_Identification.CardIdentification.CardExpiryDate.Value))
                {
                    PLATNOST_KARTY_DO = card.G2.EF_Identification.CardIdentification.CardExpiryDate.Value;
                }
                foreach (ValbevoCardVehicleRecord_G2 record in card.G2.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
                {
                    if (((CheckTime(record.VehicleFirstUse.Value) && CheckTime(record.VehicleLastUse.Value)) && (record.VehicleFirstUse.Value < record.VehicleLastUse.Value)))
                    {
                        this.ExtendRange(record.VehicleFirstUse.Value);
                        this.ExtendRange(record.VehicleLastUse.Value);
                    }
                }
                ValbevoCardActivityDailyRecord daily = null;
                // Chosen independently of the G1 pick, so the latest day of each generation can
                // widen the range.
                foreach (ValbevoCardActivityDailyRecord candidate in card.G2.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                {
                    if (CheckTime(candidate.ActivityRecordDate.Value))
                    {
                        if (daily == null)
                        {
                            daily = candidate;
                        }
                        else if (daily.ActivityRecordDate.Value < candidate.ActivityRecordDate.Value)
                        {
                            daily = candidate;
                        }
                    }
                }
                if (daily != null)
                {
                    foreach (ValbevoActivityChangeInfo information in daily.ActivityChangeInfos)
                    {
                        this.ExtendRange(information.Cas);
                    }
                }
            }
            // Any earlier CasStazeni value is discarded here. On a card where no time was
            // accepted, CAS_DO is still MinValue, so CasStazeni becomes MinValue until a last card
            // download raises it.
            this.CasStazeni = this.CAS_DO;
            if (this.CasStazeni < this.CAS_DO)
            {
                this.CasStazeni = this.CAS_DO;
            }
            if (card.G1 != null)
            {
                // A last card download more than a day past the local clock is ignored. Otherwise
                // it can only raise CasStazeni.
                if (CheckTime(card.G1.EF_Card_Download.LastCardDownload.Value) && (card.G1.EF_Card_Download.LastCardDownload.Value < DateTime.Now.AddDays(1.0)))
                {
                    if (this.CasStazeni < card.G1.EF_Card_Download.LastCardDownload.Value)
                    {
                        this.CasStazeni = card.G1.EF_Card_Download.LastCardDownload.Value;
                    }
                }
            }
            if (card.G2 != null)
            {
                // Checked after G1, and it can only raise CasStazeni. The later of the two
                // acceptable last-download times therefore wins.
                if (CheckTime(card.G2.EF_Card_Download.LastCardDownload.Value) && (card.G2.EF_Card_Download.LastCardDownload.Value < DateTime.Now.AddDays(1.0)))
                {
                    if (this.CasStazeni < card.G2.EF_Card_Download.LastCardDownload.Value)
                    {
                        this.CasStazeni = card.G2.EF_Card_Download.LastCardDownload.Value;
                    }
                }
            }
            // Runs after CasStazeni is set, so CasStazeni keeps its value even when normalization
            // moves CAS_DO.
            this.NormalizeRange();
        }
    }

    /// <summary>
    /// Span of the driver-slot datablocks, driver-slot manual records and co-driver-slot datablocks
    /// tied to this exact bbDigitachRidic instance, matched by reference. No CheckTime filtering is
    /// done here.
    /// </summary>
    public class bbDigitachVehicleDriverDataRange
    {
        public DateTime CAS_OD = DateTime.MaxValue;
        public DateTime CAS_DO = DateTime.MinValue;

        /// <summary>
        /// Both ends of every matching datablock go through Extend. A reversed datablock, with
        /// CAS_DO before CAS_OD, still yields an ordered range because Extend is a plain min/max.
        /// </summary>
        public bbDigitachVehicleDriverDataRange(bbDigitachImportII import, bbDigitachRidic ridic)
        {
            foreach (bbDigitachAktivityDatablock datablock in import.Aktivity.SlotRidice.Databloky)
            {
                if (datablock.Ridic == ridic)
                {
                    this.Extend(datablock.CAS_OD);
                    this.Extend(datablock.CAS_DO);
                }
            }
            // Manual records are read only from the driver slot. The crew slot contributes its
            // datablocks alone.
            foreach (bbDigitachAktivityDatablock manualRecord in import.Aktivity.SlotRidice.ManualniZaznamy)
            {
                if (manualRecord.Ridic == ridic)
                {
                    this.Extend(manualRecord.CAS_OD);
                    this.Extend(manualRecord.CAS_DO);
                }
            }
            foreach (bbDigitachAktivityDatablock crewDatablock in import.Aktivity.SlotOsadky.Databloky)
            {
                if (crewDatablock.Ridic == ridic)
                {
                    this.Extend(crewDatablock.CAS_OD);
                    this.Extend(crewDatablock.CAS_DO);
                }
            }
        }

        /// <summary>
        /// Plain min/max update with no CheckTime, so datablock times of any value pass straight
        /// into the range.
        /// </summary>
        private void Extend(DateTime cas)
        {
            if (CAS_OD > cas)
            {
                CAS_OD = cas;
            }
            if (CAS_DO < cas)
            {
                CAS_DO = cas;
            }
        }

        /// <summary>
        /// False when no datablock matched and the sentinels are untouched.
        /// </summary>
        public bool Valid
        {
            // Only CAS_OD is tested. The first Extend call also sets CAS_DO, so once this is true
            // both bounds hold real times, unless a datablock time is itself MaxValue.
            get
            {
                if (CAS_OD == DateTime.MaxValue)
                {
                    return false;
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Works like bbDigitachVehicleDriverDataRange, but matches on the bbDigitachVozidlo instance.
    /// </summary>
    public class bbDigitachCardVehicleDataRange
    {
        public DateTime CAS_OD = DateTime.MaxValue;
        public DateTime CAS_DO = DateTime.MinValue;

        public bbDigitachCardVehicleDataRange(bbDigitachImportII import, bbDigitachVozidlo vozidlo)
        {
            foreach (bbDigitachAktivityDatablock datablock in import.Aktivity.SlotRidice.Databloky)
            {
                if (datablock.Vozidlo == vozidlo)
                {
                    this.Extend(datablock.CAS_OD);
                    this.Extend(datablock.CAS_DO);
                }
            }
            foreach (bbDigitachAktivityDatablock manualRecord in import.Aktivity.SlotRidice.ManualniZaznamy)
            {
                if (manualRecord.Vozidlo == vozidlo)
                {
                    this.Extend(manualRecord.CAS_OD);
                    this.Extend(manualRecord.CAS_DO);
                }
            }
            // Crew-slot datablocks count as well, so the vehicle span also covers datablocks
            // recorded in the co-driver slot.
            foreach (bbDigitachAktivityDatablock crewDatablock in import.Aktivity.SlotOsadky.Databloky)
            {
                if (crewDatablock.Vozidlo == vozidlo)
                {
                    this.Extend(crewDatablock.CAS_OD);
                    this.Extend(crewDatablock.CAS_DO);
                }
            }
        }

        /// <summary>
        /// Same test as in the driver range: true once any matching datablock has moved CAS_OD off
        /// MaxValue.
        /// </summary>
        public bool Valid
        {
            get
            {
                if (CAS_OD == DateTime.MaxValue)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Same min/max update as in the driver range, again without CheckTime filtering.
        /// </summary>
        private void Extend(DateTime cas)
        {
            if (CAS_OD > cas)
            {
                CAS_OD = cas;
            }
            if (CAS_DO < cas)
            {
                CAS_DO = cas;
            }
        }
    }
}
