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
        public DateTime CAS_OD = DateTime.MaxValue;
        public DateTime CAS_DO = DateTime.MinValue;
        public DateTime CasStazeni = DateTime.MinValue;
        public bbIntervals ActivityIntervals = new bbIntervals();
        public DateTime PLATNOST_KARTY_OD = DateTime.MinValue;
        public DateTime PLATNOST_KARTY_DO = DateTime.MaxValue;

        /// <summary>
        /// Both bounds are inclusive. ExtendRange and AddActivityDay ignore any time outside them.
        /// </summary>
        public static bool CheckTime(DateTime time)
        {
            return ((time >= new DateTime(0x7d0, 1, 1)) && (time <= new DateTime(0x834, 1, 1)));
        }

        private void ExtendRange(DateTime i)
        {
            if (CheckTime(i))
            {
                if (CAS_OD > i)
                {
                    CAS_OD = i;
                }
                if (CAS_DO < i)
                {
                    CAS_DO = i;
                }
            }
        }

        /// <summary>
        /// Adds the whole calendar day, from 00:00 to the next 00:00, not just the instant.
        /// </summary>
        private void AddActivityDay(DateTime i)
        {
            if (CheckTime(i))
            {
                i = bbDateTime.StartOfTheDay(i);
                ActivityIntervals.AddInterval(new bbInterval(i, i.AddHours(24.0)));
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
            if (CAS_OD > new DateTime(0xbb7, 1, 1))
            {
                CAS_OD = new DateTime(0x7cf, 1, 1);
            }
            if (CAS_DO > new DateTime(0x834, 1, 1))
            {
                CAS_DO = new DateTime(0x7cf, 1, 1);
            }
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
            this.CasStazeni = data.CurrentDateTime();
            this.ExtendRange(data.CurrentDateTime());
            foreach (ValbevoDDP_030_VuActivities vu in data.VuActivities)
            {
                if (vu.TimeReal.IsValid)
                {
                    this.ExtendRange(vu.TimeReal.Value);
                    this.AddActivityDay(vu.TimeReal.Value);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2 vu2 in data.VuActivities_G2)
            {
                if (vu2.DateOfDayDownloadedRecordArray.First.IsValid)
                {
                    this.ExtendRange(vu2.DateOfDayDownloadedRecordArray.First.Value);
                    this.AddActivityDay(vu2.DateOfDayDownloadedRecordArray.First.Value);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2_2 gd3 in data.VuActivities_G2_2)
            {
                if (gd3.DateOfDayDownloadedRecordArray.First.IsValid)
                {
                    this.ExtendRange(gd3.DateOfDayDownloadedRecordArray.First.Value);
                    this.AddActivityDay(gd3.DateOfDayDownloadedRecordArray.First.Value);
                }
            }
            if (this.CasStazeni < this.CAS_DO)
            {
                this.CasStazeni = this.CAS_DO;
            }
            this.NormalizeRange();
        }

        /// <summary>
        /// G1 is read before G2, so when both carry valid values the G2 validity dates win.
        /// </summary>
        public void Load(bbDigitachImportII import, dtCardII_DriverCard card)
        {
            if (card.G1 != null)
            {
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
                foreach (ValbevoCardActivityDailyRecord daily2 in card.G1.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                {
                    if (CheckTime(daily2.ActivityRecordDate.Value))
                    {
                        if (daily == null)
                        {
                            daily = daily2;
                        }
                        else if (daily.ActivityRecordDate.Value < daily2.ActivityRecordDate.Value)
                        {
                            daily = daily2;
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
            if (card.G2 != null)
            {
                if (CheckTime(card.G2.EF_Identification.CardIdentification.CardValidityBegin.Value))
                {
                    PLATNOST_KARTY_OD = card.G2.EF_Identification.CardIdentification.CardValidityBegin.Value;
                }
                if (CheckTime(card.G2.EF_Identification.CardIdentification.CardExpiryDate.Value))
                {
                    PLATNOST_KARTY_DO = card.G2.EF_Identification.CardIdentification.CardExpiryDate.Value;
                }
                foreach (ValbevoCardVehicleRecord_G2 ed2 in card.G2.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
                {
                    if (((CheckTime(ed2.VehicleFirstUse.Value) && CheckTime(ed2.VehicleLastUse.Value)) && (ed2.VehicleFirstUse.Value < ed2.VehicleLastUse.Value)))
                    {
                        this.ExtendRange(ed2.VehicleFirstUse.Value);
                        this.ExtendRange(ed2.VehicleLastUse.Value);
                    }
                }
                ValbevoCardActivityDailyRecord record2 = null;
                foreach (ValbevoCardActivityDailyRecord record3 in card.G2.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                {
                    if (CheckTime(record3.ActivityRecordDate.Value))
                    {
                        if (record2 == null)
                        {
                            record2 = record3;
                        }
                        else if (record2.ActivityRecordDate.Value < record3.ActivityRecordDate.Value)
                        {
                            record2 = record3;
                        }
                    }
                }
                if (record2 != null)
                {
                    foreach (ValbevoActivityChangeInfo info2 in record2.ActivityChangeInfos)
                    {
                        this.ExtendRange(info2.Cas);
                    }
                }
            }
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
                if (CheckTime(card.G2.EF_Card_Download.LastCardDownload.Value) && (card.G2.EF_Card_Download.LastCardDownload.Value < DateTime.Now.AddDays(1.0)))
                {
                    if (this.CasStazeni < card.G2.EF_Card_Download.LastCardDownload.Value)
                    {
                        this.CasStazeni = card.G2.EF_Card_Download.LastCardDownload.Value;
                    }
                }
            }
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

        public bbDigitachVehicleDriverDataRange(bbDigitachImportII import, bbDigitachRidic ridic)
        {
            foreach (bbDigitachAktivityDatablock i in import.Aktivity.SlotRidice.Databloky)
            {
                if (i.Ridic == ridic)
                {
                    this.Extend(i.CAS_OD);
                    this.Extend(i.CAS_DO);
                }
            }
            foreach (bbDigitachAktivityDatablock b2 in import.Aktivity.SlotRidice.ManualniZaznamy)
            {
                if (b2.Ridic == ridic)
                {
                    this.Extend(b2.CAS_OD);
                    this.Extend(b2.CAS_DO);
                }
            }
            foreach (bbDigitachAktivityDatablock b3 in import.Aktivity.SlotOsadky.Databloky)
            {
                if (b3.Ridic == ridic)
                {
                    this.Extend(b3.CAS_OD);
                    this.Extend(b3.CAS_DO);
                }
            }
        }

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
            foreach (bbDigitachAktivityDatablock i in import.Aktivity.SlotRidice.Databloky)
            {
                if (i.Vozidlo == vozidlo)
                {
                    this.Extend(i.CAS_OD);
                    this.Extend(i.CAS_DO);
                }
            }
            foreach (bbDigitachAktivityDatablock b2 in import.Aktivity.SlotRidice.ManualniZaznamy)
            {
                if (b2.Vozidlo == vozidlo)
                {
                    this.Extend(b2.CAS_OD);
                    this.Extend(b2.CAS_DO);
                }
            }
            foreach (bbDigitachAktivityDatablock b3 in import.Aktivity.SlotOsadky.Databloky)
            {
                if (b3.Vozidlo == vozidlo)
                {
                    this.Extend(b3.CAS_OD);
                    this.Extend(b3.CAS_DO);
                }
            }
        }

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
