/*
 * Event-related record items and their arrays. Each item's LoadFromStream reads its fields back to
 * back in a fixed order, with no tags, and ignores the length argument. Each array class binds an
 * item type to its record-type code. ValbevoRecordArray then checks that every item consumed
 * exactly the declared record size, so field order and sizes here must match the data.
 */
namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Reads, in order: event type, record purpose, begin and end times, card numbers for both
    /// slots at begin and end, and a similar-events count.
    /// </summary>
    public class ValbevoVuPowerSupplyInterruptionRecord : ValbevoRecordArrayItem
    {
        [UI.bbTreezProperty]
        public ValbevoEventFaultType eventType = new ValbevoEventFaultType();
        [UI.bbTreezProperty]
        public ValbevoEventFaultRecordPurpose eventRecordPurpose = new ValbevoEventFaultRecordPurpose();
        [UI.bbTreezProperty]
        public ValbevoTimeReal eventBeginTime = new ValbevoTimeReal();
        [UI.bbTreezProperty]
        public ValbevoTimeReal eventEndTime = new ValbevoTimeReal();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenDriverSlotBegin = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenDriverSlotEnd = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenCodriverSlotBegin = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenCoriverSlotEnd = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezProperty]
        public ValbevoSimilarEventsNumber similarEventsNumber = new ValbevoSimilarEventsNumber();

        public override void LoadFromStream(System.IO.Stream stream, int expectedLength)
        {
            eventType.LoadFromStream(stream);
            eventRecordPurpose.LoadFromStream(stream);
            // The times are read with 4 passed as the size, matching the other time fields in
            // these records.
            eventBeginTime.LoadFromStream(stream, 4);
            eventEndTime.LoadFromStream(stream, 4);
            // Four card numbers are read in this order: driver slot at begin, driver slot at end,
            // codriver slot at begin, and codriver slot at end.
            cardNumberAndGenDriverSlotBegin.LoadFromStream(stream);
            cardNumberAndGenDriverSlotEnd.LoadFromStream(stream);
            cardNumberAndGenCodriverSlotBegin.LoadFromStream(stream);
            cardNumberAndGenCoriverSlotEnd.LoadFromStream(stream);
            similarEventsNumber.LoadFromStream(stream);
        }

        /// <summary>
        /// Returns a fixed label used when the record is displayed.
        /// </summary>
        public override string ToString()
        {
            return "Power Supply Interruption Record";
        }
    }

    public class ValbevoVuPowerSupplyInterruptionRecordArray : ValbevoRecordArray<ValbevoVuPowerSupplyInterruptionRecord>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuPowerSupplyInterruptionRecord;
        }
    }

    public class ValbevoVuITSConsentRecord : ValbevoRecordArrayItem
    {
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGen = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezProperty]
        public bool consent;

        /// <summary>
        /// Reads a card number followed by a single flag byte.
        /// </summary>
        public override void LoadFromStream(System.IO.Stream stream, int expectedLength = 0)
        {
            cardNumberAndGen.LoadFromStream(stream);
            byte cons;
            dtDigitachUtils.dtReadByte(stream, out cons);
            // Any non-zero byte counts as consent, and only 0 gives false.
            consent = cons > 0;
        }

        public override string ToString()
        {
            return "Vu ITS CosentRecord";
        }
    }

    public class ValbevoVuITSConsentRecordArray : ValbevoRecordArray<ValbevoVuITSConsentRecord>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuITSConsentRecord;
        }
    }

    /// <summary>
    /// Reads the full card number, the extended serial number, the structure version and the card
    /// number, in that order.
    /// </summary>
    public class ValbevoVuCardRecord : ValbevoRecordArrayItem
    {
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenerationInformation = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoExtendedSerialNumber_G2 cardExtendedSerialNumber = new ValbevoExtendedSerialNumber_G2();
        [UI.bbTreezProperty]
        public ValbevoCardStructureVersion cardStructureVersion = new ValbevoCardStructureVersion();
        [UI.bbTreezProperty]
        public ValbevoCardNumber cardNumber = new ValbevoCardNumber();

        public override void LoadFromStream(System.IO.Stream stream, int expectedLength = 0)
        {
            cardNumberAndGenerationInformation.LoadFromStream(stream);
            cardExtendedSerialNumber.LoadFromStream(stream);
            cardStructureVersion.LoadFromStream(stream);
            cardNumber.LoadFromStream(stream);
        }

        public override string ToString()
        {
            return "Vu CardRecord";
        }
    }

    public class ValbevoVuCardRecordArray : ValbevoRecordArray<ValbevoVuCardRecord>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuCardRecord;
        }
    }

    /// <summary>
    /// Reuses ValbevoSpecificConditionRecord as the item type, with the record type
    /// SpecificConditionRecord.
    /// </summary>
    public class ValbevoVuSpecificConditionRecordArray : ValbevoRecordArray<ValbevoSpecificConditionRecord>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.SpecificConditionRecord;
        }
    }
}
