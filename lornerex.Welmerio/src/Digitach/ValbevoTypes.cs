namespace lornerex.Welmerio.Digitach
{
    // Value types of the card and vehicle-unit records. Where the data holds a code, the values are
    // the codes of the tachograph regulation (Annex IC, Appendix 1); other names of the same meaning
    // share its value, names of other meanings get values of their own.

    /// <summary>RecordType byte heading every record array of the vehicle-unit data.</summary>
    public enum ValbevoRecordType : byte
    {
        ActivityChangeInfo = 0x01,
        CardSlotsStatus = 0x02,
        CurrentDateTime = 0x03,
        MemberStateCertificate = 0x04,
        OdometerValueMidnight = 0x05,
        DateOfDayDownloaded = 0x06,
        Signature = 0x08,
        SpecificConditionRecord = 0x09,
        VehicleIdentificationNumber = 0x0A,
        VehicleRegistrationNumber = 0x0B,
        VuCalibrationRecord = 0x0C,
        VuCardIWRecord = 0x0D,
        VuCardRecord = 0x0E,
        VuCertificate = 0x0F,
        VuCompanyLocksRecord = 0x10,
        VuControlActivityRecord = 0x11,
        VuDetailedSpeedBlock = 0x12,
        VuDownloadablePeriod = 0x13,
        VuDownloadActivityData = 0x14,
        VuEventRecord = 0x15,
        VuGNSSADRecord = 0x16,
        VuITSConsentRecord = 0x17,
        VuFaultRecord = 0x18,
        VuIdentification = 0x19,
        VuOverSpeedingControlData = 0x1A,
        VuOverSpeedingEventRecord = 0x1B,
        VuPlaceDailyWorkPeriodRecord = 0x1C,
        VuTimeAdjustmentGNSSRecord = 0x1D,
        VuTimeAdjustmentRecord = 0x1E,
        VuPowerSupplyInterruptionRecord = 0x1F,
        SensorPairedRecord = 0x20,
        SensorExternalGNSSCoupledRecord = 0x21,
        VuBorderCrossingRecord = 0x22,
        VuLoadUnloadRecord = 0x23,
        VehicleRegistrationIdentification = 0x24,
    }

    /// <summary>EquipmentType byte.</summary>
    public enum ValbevoEquipmentTypeValue : byte
    {
        dtetReserved = 0,
        dtetDriverCard = 1,
        dtetWorkshopCard = 2,
        dtetControlCard = 3,
        dtetCompanyCard = 4,
        dtetManufactoringCard = 5,
        dtetVehicleUnit = 6,
        dtetMotionSensor = 7,
        dtetGNSSFacility = 8,
        dtetRemoteCommunicationModule = 9,
        dtetITSInterfaceModule = 10,
        dtetPlaque = 11,
        dtetM1N1Adapter = 12,
        dtetEuropeanRootCA = 13,
        dtetMemberStateCA = 14,
        dtetExternalGNSSConnection = 15,
        dtetUnused = 16,
        dtetDriverCardSign = 17,
        dtetWorkshopCardSign = 18,
        dtetVehicleUnitSign = 19,
        dtetRFU = 255,
    }

    /// <summary>Kind of card in a slot (one nibble of CardSlotsStatus).</summary>
    public enum ValbevoCardSlotsStatusValue : byte
    {
        dtcsNone = 0,
        dtcsKartaRidice = 1,
        dtcsDilenskaKarta = 2,
        dtcsKontrolniKarta = 3,
        dtcsPodnikovaKarta = 4,
    }

    /// <summary>CardSlotNumber: 0 driver slot, 1 co-driver slot.</summary>
    public enum ValbevoCardSlotNumberValue : byte
    {
        dtsnDriverSlot = 0,
        dtsnCoDriverSlot = 1,
        DriverSlot = dtsnDriverSlot,
        CoDriverSlot = dtsnCoDriverSlot,
        DriversSlotNumber = dtsnDriverSlot,
        Co_DriversSlotNumber = dtsnCoDriverSlot,
        CardSlot0 = dtsnDriverSlot,
        VALBEVO_CSN_DRIVER_SLOT = dtsnDriverSlot,
        VALBEVO_CSN_CODRIVER_SLOT = dtsnCoDriverSlot,
    }

    public enum ValbevoSignatureState
    {
        NotTested,
        EmptyData,
        SignatureNotAvailable,
        OK,
        Failed,
        STATE_OK = OK,
    }

    /// <summary>Activity (aa bits of ActivityChangeInfo): break/rest, availability, work, driving.</summary>
    public enum ValbevoActivityChangeInfoCinnost
    {
        dtacPrestavka = 0,
        dtacPohotovost = 1,
        dtacPrace = 2,
        dtacRizeni = 3,
        dtacNeznamo = 4,
        dtacOdpocinek = dtacPrestavka,
        Pohotovost = dtacPohotovost,
        Driving = dtacRizeni,
    }

    /// <summary>Crew state of an activity change.</summary>
    public enum ValbevoActivityChangeInfoStav
    {
        dtasSamotnyRidic = 0,
        dtasOsadka = 1,
        dtasNeznamy = 2,
        dtasManualne = 3,
        Oddych = 4,
        Sluzba = 5,
        Prace = 6,
        Rizeni = 7,
    }

    /// <summary>Slot of an activity change (s bit).</summary>
    public enum ValbevoActivityChangeInfoSlot
    {
        dtasSlotRidic = 0,
        dtasSlotDruhyRidic = 1,
        dtaRidic = dtasSlotRidic,
        dtaslotDriver = dtasSlotRidic,
        Driver = dtasSlotRidic,
        Slot1 = dtasSlotRidic,
    }

    /// <summary>SpecificConditionType byte.</summary>
    public enum ValbevoSpecificConditionType : byte
    {
        dtstNevyzadujeSeBegin = 1,
        dtstNevyzadujeSeEnd = 2,
        dtstLodVlak = 3,
        dtstLodVlakEnd = 4,
        OUT_OF_SCOPE = dtstNevyzadujeSeBegin,
        FERRY_TRAIN = dtstLodVlak,
        FERRY_TRAIN_END = dtstLodVlakEnd,
        TUNNEL = 5,
        EntryOrExit = 6,
        TimeOldManual = 7,
    }

    /// <summary>ManualInputFlag: 0 no entries, 1 manual entries.</summary>
    public enum ValbevoManualInputFlagValue : byte
    {
        dtmiNoEnty = 0,
        dtmiManualEntries = 1,
    }

    /// <summary>EntryTypeDailyWorkPeriod byte.</summary>
    public enum ValbevoEntryTypeDailyWorkPeriodValue : byte
    {
        dtdwBeginCard = 0,
        dtdwEndCard = 1,
        dtdwBeginManually = 2,
        dtdwEndManually = 3,
        dtdwBeginByVU = 4,
        dtdwEndByVU = 5,
        dtdwBeginByGNSS = 6,
        dtdwEndByGNSS = 7,
        BeginWorkPeriod = 8,
        EndWorkPeriod = 9,
        BorderCrossing = 10,
        Ferry = 11,
        LoadUnload = 12,
        MiscellaneousEntry = 13,
    }

    /// <summary>What a tachograph file holds.</summary>
    public enum dtTachoFileType
    {
        Unknown,
        Card,
        Vehicle,
        CARD = Card,
        VEHICLE = Vehicle,
    }
}

namespace lornerex.Welmerio.Digitach.CardII
{
    public enum dtenCardIIGeneration
    {
        G1,
        G2,
        Gen2 = G2,
    }

    /// <summary>Type byte of a file header in a card download: data or signature, per generation.</summary>
    public enum dtenCardIIFileType : byte
    {
        DATA_G1 = 0,
        SIGNATURE_G1 = 1,
        DATA_G2 = 2,
        SIGNATURE_G2 = 3,
    }

    /// <summary>Card type: the equipment type byte that opens the application identification file.</summary>
    public enum dtenCardIIType : byte
    {
        Driver = 1,
        WorkShop = 2,
        ControlCard = 3,
        FirmCard = 4,
        DriverCard = Driver,
        dtcitDriverCard = Driver,
        WorkshopCard = WorkShop,
    }
}
