using System;
using System.Collections.Generic;
using lornerex.Welmerio.Digitach.CardII;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>Where an activity block comes from.</summary>
    public enum bbDigitachAktivityDatablockZdroj
    {
        Nezname,
        Karta,
        Vozidlo,
        Kotoucek
    }

    /// <summary>Slot of an activity block: the driver's or the co-driver's (crew).</summary>
    public enum bbDigitachAktivityDatablockSlot
    {
        Ridic,
        Osadka
    }

    /// <summary>Result of pairing an activity block with its card and vehicle records.</summary>
    public enum bbDigitachActivityDatablockState
    {
        Ok,
        EmptyTracho,
        ErrorTachoState,
        ErrorCardRecordNotFound,
        ErrorVehicleRecordNotFound
    }

    /// <summary>Kind of document taken from the specific conditions of the data.</summary>
    public enum bbDigitachDokladTyp
    {
        _WrongData,
        Aktivita,
        RezimVyjet,
        Trajekt
    }

    /// <summary>Which record gave a vehicle position.</summary>
    public enum bbDigitachPolohaVozidlaSource
    {
        CardBegin,
        CardEnd,
        ManualBegin,
        ManualEnd,
        VUBegin,
        VUEnd,
        GNSSBegin,
        GNSSEnd,
        Driving,
        Border,
        Load,
        Unload,
        UnloadLoad
    }

    /// <summary>What an import was read from: the type and the data of the card or vehicle-unit file.</summary>
    public class bbDigitachImportIIZdroj
    {
        public enum TypZdroje
        {
            Neurceno,
            Karta,
            Vozidlo,
            KontrolniKarta,
            KARTAv1,
            KARTA = Karta,
            VOZIDLO = Vozidlo
        }

        public TypZdroje Typ = TypZdroje.Neurceno;
        public dtCardII DataKarty;
        public ValbevoDDPData DataVozidla;
        public string FileNameInfo = string.Empty;

        /// <summary>Identifies the data: the card number of a card, the vehicle identification of a vehicle unit.</summary>
        public string GetDSID()
        {
            if (Typ == TypZdroje.Vozidlo && DataVozidla != null)
                return DataVozidla.GetVIN();
            if (DataKarty != null)
                return DataKarty.GetFullCardNumber();
            return string.Empty;
        }
    }

    /// <summary>One event from a card or a vehicle unit.</summary>
    public class bbDigitachEvent
    {
        /// <summary>Driver and co-driver cards in the slots at the begin and the end (a card's own
        /// record: its holder as driver, the co-driver unknown).</summary>
        public bbDigitachRidic RidicVzniku, RidicKonce, SpolujezdecVzniku, SpolujezdecKonce;
        public bbDigitachVozidlo Vozidlo;
        public ValbevoEventFaultType Typ;
        public ValbevoEventFaultRecordPurpose Pricina;
        public DateTime CasVzniku = DateTime.MinValue;
        public DateTime CasKonce = DateTime.MinValue;
        /// <summary>Count of similar events, as reported in the vehicle-unit record.</summary>
        public int StejnychZaznamu;
    }

    /// <summary>One fault from a card or a vehicle unit.</summary>
    public class bbDigitachFault
    {
        /// <summary>Driver and co-driver cards in the slots at the begin and the end (a card's own
        /// record: its holder as driver, the co-driver unknown).</summary>
        public bbDigitachRidic RidicVzniku, RidicKonce, SpolujezdecVzniku, SpolujezdecKonce;
        public bbDigitachVozidlo Vozidlo;
        public ValbevoEventFaultType Typ;
        public ValbevoEventFaultRecordPurpose Pricina;
        public DateTime CasVzniku = DateTime.MinValue;
        public DateTime CasKonce = DateTime.MinValue;
    }

    public class bbDigitachEvents
    {
        public List<bbDigitachEvent> Items = new List<bbDigitachEvent>();

        private void Add(bbDigitachImportII import, ValbevoFullCardNumber rOd, ValbevoFullCardNumber sOd, ValbevoFullCardNumber rDo, ValbevoFullCardNumber sDo, ValbevoEventFaultType typ, ValbevoEventFaultRecordPurpose pricina, DateTime od, DateTime @do, byte stejnych)
        {
            Items.Add(new bbDigitachEvent
            {
                RidicVzniku = import.Ridici.LoadRidic(rOd, false), SpolujezdecVzniku = import.Ridici.LoadRidic(sOd, false),
                RidicKonce = import.Ridici.LoadRidic(rDo, false), SpolujezdecKonce = import.Ridici.LoadRidic(sDo, false),
                Vozidlo = import.Vozidlo, Typ = typ, Pricina = pricina, CasVzniku = od, CasKonce = @do, StejnychZaznamu = stejnych
            });
        }

        private void Add(bbDigitachImportII import, ValbevoCardEventRecord e)
        {
            // An empty slot has no valid time.
            if (!bbDigitachDataRange.CheckTime(e.EventBeginTime.Value)) return;
            Items.Add(new bbDigitachEvent
            {
                RidicVzniku = import.Ridic, RidicKonce = import.Ridic, SpolujezdecVzniku = bbDigitachRidic.Unknown, SpolujezdecKonce = bbDigitachRidic.Unknown,
                Vozidlo = import.Vozidla.LoadVozidlo(e.EventVehicleRegistration, false), Typ = e.EventType, CasVzniku = e.EventBeginTime.Value, CasKonce = e.EventEndTime.Value
            });
        }

        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            if (data.VuEventsAndFaults != null)
                foreach (ValbevoVuEventRecord e in data.VuEventsAndFaults.VuEventData.VuEventRecords)
                    Add(import, e.CardNumberDriverSlotBegin, e.CardNumberCodriverSlotBegin, e.CardNumberDriverSlotEnd, e.CardNumberCodriverSlotEnd, e.EventType, e.EventRecordPurpose, e.EventBeginTime.Value, e.EventEndTime.Value, e.SimilarEventsNumber.Value);
            if (data.VuEventsAndFaults_G2 != null)
                foreach (ValbevoVuEventRecord_G2 e in data.VuEventsAndFaults_G2.VuEventRecordArray.Records)
                    Add(import, e.CardNumberAndGenDriverSlotBegin.FullCardNumber, e.CardNumberAndGenCodriverSlotBegin.FullCardNumber, e.CardNumberAndGenDriverSlotEnd.FullCardNumber, e.CardNumberAndGenCodriverSlotEnd.FullCardNumber, e.EventType, e.EventRecordPurpose, e.EventBeginTime.Value, e.EventEndTime.Value, e.SimilarEventsNumber.Value);
            if (data.VuEventsAndFaults_G2_2 != null)
                foreach (ValbevoVuEventRecord_G2 e in data.VuEventsAndFaults_G2_2.VuEventRecordArray.Records)
                    Add(import, e.CardNumberAndGenDriverSlotBegin.FullCardNumber, e.CardNumberAndGenCodriverSlotBegin.FullCardNumber, e.CardNumberAndGenDriverSlotEnd.FullCardNumber, e.CardNumberAndGenCodriverSlotEnd.FullCardNumber, e.EventType, e.EventRecordPurpose, e.EventBeginTime.Value, e.EventEndTime.Value, e.SimilarEventsNumber.Value);
        }

        /// <summary>The card holds no purpose: it stays empty.</summary>
        public void Load(bbDigitachImportII import, dtCardII_DriverCard card)
        {
            if (card.G1 != null)
                foreach (ValbevoCardEventRecord e in card.G1.EF_Events_Data.CardEventData)
                    Add(import, e);
            if (card.G2 != null)
                foreach (ValbevoCardEventRecord e in card.G2.EF_Events_Data.CardEventData)
                    Add(import, e);
        }
    }

    public class bbDigitachFaults
    {
        public List<bbDigitachFault> Items = new List<bbDigitachFault>();

        private void Add(bbDigitachImportII import, ValbevoFullCardNumber rOd, ValbevoFullCardNumber sOd, ValbevoFullCardNumber rDo, ValbevoFullCardNumber sDo, ValbevoEventFaultType typ, ValbevoEventFaultRecordPurpose pricina, DateTime od, DateTime @do)
        {
            Items.Add(new bbDigitachFault
            {
                RidicVzniku = import.Ridici.LoadRidic(rOd, false), SpolujezdecVzniku = import.Ridici.LoadRidic(sOd, false),
                RidicKonce = import.Ridici.LoadRidic(rDo, false), SpolujezdecKonce = import.Ridici.LoadRidic(sDo, false),
                Vozidlo = import.Vozidlo, Typ = typ, Pricina = pricina, CasVzniku = od, CasKonce = @do
            });
        }

        private void Add(bbDigitachImportII import, ValbevoCardFaultRecord f)
        {
            // An empty slot has no valid time.
            if (!bbDigitachDataRange.CheckTime(f.FaultBeginTime.Value)) return;
            Items.Add(new bbDigitachFault
            {
                RidicVzniku = import.Ridic, RidicKonce = import.Ridic, SpolujezdecVzniku = bbDigitachRidic.Unknown, SpolujezdecKonce = bbDigitachRidic.Unknown,
                Vozidlo = import.Vozidla.LoadVozidlo(f.FaultVehicleRegistration, false), Typ = f.FaultType, CasVzniku = f.FaultBeginTime.Value, CasKonce = f.FaultEndTime.Value
            });
        }

        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            if (data.VuEventsAndFaults != null)
                foreach (ValbevoVuFaultRecord f in data.VuEventsAndFaults.VuFaultData.VuFaultRecords)
                    Add(import, f.CardNumberDriverSlotBegin, f.CardNumberCodriverSlotBegin, f.CardNumberDriverSlotEnd, f.CardNumberCodriverSlotEnd, f.FaultType, f.FaultRecordPurpose, f.FaultBeginTime.Value, f.FaultEndTime.Value);
            if (data.VuEventsAndFaults_G2 != null)
                foreach (ValbevoVuFaultRecord_G2 f in data.VuEventsAndFaults_G2.VuFaultRecordArray.Records)
                    Add(import, f.CardNumberAndGenDriverSlotBegin.FullCardNumber, f.CardNumberAndGenCodriverSlotBegin.FullCardNumber, f.CardNumberAndGenDriverSlotEnd.FullCardNumber, f.CardNumberAndGenCodriverSlotEnd.FullCardNumber, f.FaultType, f.FaultRecordPurpose, f.FaultBeginTime.Value, f.FaultEndTime.Value);
            if (data.VuEventsAndFaults_G2_2 != null)
                foreach (ValbevoVuFaultRecord_G2 f in data.VuEventsAndFaults_G2_2.VuFaultRecordArray.Records)
                    Add(import, f.CardNumberAndGenDriverSlotBegin.FullCardNumber, f.CardNumberAndGenCodriverSlotBegin.FullCardNumber, f.CardNumberAndGenDriverSlotEnd.FullCardNumber, f.CardNumberAndGenCodriverSlotEnd.FullCardNumber, f.FaultType, f.FaultRecordPurpose, f.FaultBeginTime.Value, f.FaultEndTime.Value);
        }

        public void Load(bbDigitachImportII import, dtCardII_DriverCard card)
        {
            if (card.G1 != null)
                foreach (ValbevoCardFaultRecord f in card.G1.EF_Faults_Data.CardFaultData)
                    Add(import, f);
            if (card.G2 != null)
                foreach (ValbevoCardFaultRecord f in card.G2.EF_Faults_Data.CardFaultData)
                    Add(import, f);
        }
    }

    /// <summary>
    /// Documents made from the specific conditions: an out-of-scope begin..end gives RezimVyjet, a
    /// ferry/train crossing begin..end gives Trajekt. Each ferry record starts its own document
    /// and ends one still open (first-generation data record no ferry end); a begin without its
    /// end runs to the end of the imported data (DataRange.CAS_DO).
    /// </summary>
    public class bbDigitachDoklady
    {
        public List<bbDigitachDoklad> Items = new List<bbDigitachDoklad>();

        private void Load(bbDigitachRidic ridic, IEnumerable<ValbevoSpecificConditionRecord> records, DateTime konec)
        {
            var sorted = new List<ValbevoSpecificConditionRecord>(records);
            sorted.Sort((a, b) => a.EntryTime.Value.CompareTo(b.EntryTime.Value));
            bbDigitachDoklad rezim = null, trajekt = null;
            foreach (var r in sorted)
            {
                DateTime cas = r.EntryTime.Value;
                switch (r.SpecificConditionType)
                {
                    case ValbevoSpecificConditionType.dtstNevyzadujeSeBegin:
                        if (rezim == null)
                        {
                            rezim = new bbDigitachDoklad { CAS_OD = cas, Ridic = ridic, Typ = bbDigitachDokladTyp.RezimVyjet };
                            Items.Add(rezim);
                        }
                        break;
                    case ValbevoSpecificConditionType.dtstNevyzadujeSeEnd:
                        if (rezim != null) { rezim.CAS_DO = cas; rezim = null; }
                        break;
                    case ValbevoSpecificConditionType.dtstLodVlak:
                        if (trajekt != null) trajekt.CAS_DO = cas;
                        trajekt = new bbDigitachDoklad { CAS_OD = cas, Ridic = ridic, Typ = bbDigitachDokladTyp.Trajekt };
                        Items.Add(trajekt);
                        break;
                    case ValbevoSpecificConditionType.dtstLodVlakEnd:
                        if (trajekt != null) { trajekt.CAS_DO = cas; trajekt = null; }
                        break;
                }
            }
            foreach (var d in new[] { rezim, trajekt })
                if (d != null) d.CAS_DO = konec < d.CAS_OD ? d.CAS_OD : konec;
        }

        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            foreach (var a in data.VuActivities)
                Load(null, a.VuSpecificConditionData.SpecificConditionRecords, import.DataRange.CAS_DO);
            foreach (var a in data.VuActivities_G2)
                Load(null, a.VuSpecificConditionRecordArray.Records, import.DataRange.CAS_DO);
            foreach (var a in data.VuActivities_G2_2)
                Load(null, a.VuSpecificConditionRecordArray.Records, import.DataRange.CAS_DO);
        }

        public void Load(bbDigitachImportII import, dtCardII_DriverCard card)
        {
            if (card.G1 != null)
                Load(import.Ridic, card.G1.EF_Specific_Conditions.CardSpecificConditionData.SpecificConditionRecords, import.DataRange.CAS_DO);
            if (card.G2 != null)
                Load(import.Ridic, card.G2.EF_Specific_Conditions.SpecificConditions.SpecificConditionRecords, import.DataRange.CAS_DO);
        }
    }
}

namespace lornerex.Welmerio.Digitach
{
    // Activity codes that are no card activity: an unknown (unrecorded) activity and a withdrawn
    // card. Each is its own name.
    public partial class bbDigitachAktivityItem
    {
        public static readonly string strTypActivityNaN = nameof(strTypActivityNaN);
        public static readonly string VyjmutaKarta = nameof(VyjmutaKarta);
    }

    /// <summary>Activity codes of the imported items (bbDigitachAktivityItem.Typ) the statistics test for.</summary>
    public static class bbDigitachItemType
    {
        /// <summary>Driving: the code ValbevoActivityChangeInfo.CinnostrKOD gives for dtacRizeni.</summary>
        public static readonly string RIZENI = _.Trojka;
    }

    /// <summary>The file being imported is already stored; carries the type of its source.</summary>
    public class bbDigitachImportIIAllreadyExistsException : Exception
    {
        public bbDigitachImportIIZdroj.TypZdroje Typ { get; }

        public bbDigitachImportIIAllreadyExistsException(string message, bbDigitachImportIIZdroj.TypZdroje typ) : base(message)
        {
            Typ = typ;
        }
    }
}
