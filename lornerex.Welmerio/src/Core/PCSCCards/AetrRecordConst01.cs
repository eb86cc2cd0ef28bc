namespace lornerex.Welmerio.Core.PCSCCards
{
    /// <summary>
    /// Keys of the driver test-data records (bbDataIVRidicTest* Save/Load) and the card ID of a
    /// shift entered without a card. Each key is its own name, so what Save writes Load reads.
    /// </summary>
    public static class AetrRecordConst01
    {
        public const string NORMA_PRACE = nameof(NORMA_PRACE);
        public const string NORMA_PRACOVNI_DOBA = nameof(NORMA_PRACOVNI_DOBA);
        public const string CAS_ROW = nameof(CAS_ROW);
        public const string END_AETR_ROW = nameof(END_AETR_ROW);
        public const string CAS_DOKLADY = nameof(CAS_DOKLADY);
        public const string CAS_DOKLAD = nameof(CAS_DOKLAD);
        public const string CAS_DOKLADY_END = nameof(CAS_DOKLADY_END);
        public const string DOKLAD_TYP = nameof(DOKLAD_TYP);
        public const string DOKLAD_CAS_OD = nameof(DOKLAD_CAS_OD);
        public const string DOKLAD_CAS_DO = nameof(DOKLAD_CAS_DO);
        public const string END_DOKLAD = nameof(END_DOKLAD);
        public const string CAS_SMENY = nameof(CAS_SMENY);
        public const string CAS_SMENA = nameof(CAS_SMENA);
        public const string CAS_SMENY_END = nameof(CAS_SMENY_END);
        public const string SMENA_TYP = nameof(SMENA_TYP);
        public const string SMENA_CAS = nameof(SMENA_CAS);
        public const string SMENA_STAT = nameof(SMENA_STAT);
        public const string END_SMENA = nameof(END_SMENA);
        public const string STATECONTROL_VERSION_ID = nameof(STATECONTROL_VERSION_ID);
        public const string NULL_CARDID = "";
    }
}
