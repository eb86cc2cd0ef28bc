namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Activity, crew and weekly-rest codes of the records and corrections (TYP_p*/TOD_p* are the
    /// keys of their captions). Driving, work, availability and rest are four codes, those that
    /// bbAETRFIX captions as typ_JIZ, typ_PRA, typ_SLU and typ_PAU; the producers of the records
    /// (card import, disc editor, manual input, norms test) write them. Every other code is its own
    /// name.
    /// </summary>
    public static class AetrAnalyzer
    {
        public static readonly string TYP_JIZ = a.cz.닌늢();
        public static readonly string TYP_PRA = a.cz.닌늀();
        public static readonly string TYP_PAU = a.cz.닌닇();
        public static readonly string TYP_SLU = a.cz.닌닣();
        public static readonly string TYP_X = nameof(TYP_X);
        public static readonly string OSADKA_ANO = nameof(OSADKA_ANO);
        public static readonly string OSADKA_NE = nameof(OSADKA_NE);
        public static readonly string TOD_NE = nameof(TOD_NE);
        public static readonly string TOD_POM = nameof(TOD_POM);
        public static readonly string TOD_TYD = nameof(TOD_TYD);
        public static readonly string TOD_STO = nameof(TOD_STO);
        public static readonly string TOD_CTY = nameof(TOD_CTY);
        public static readonly string TOD_X = nameof(TOD_X);
        public static readonly string TYP_pANO = nameof(TYP_pANO);
        public static readonly string TYP_pJIZ = nameof(TYP_pJIZ);
        public static readonly string TYP_pNE = nameof(TYP_pNE);
        public static readonly string TYP_pPAU = nameof(TYP_pPAU);
        public static readonly string TYP_pPRA = nameof(TYP_pPRA);
        public static readonly string TYP_pSLU = nameof(TYP_pSLU);
        public static readonly string TYP_pX = nameof(TYP_pX);
        public static readonly string TOD_pNE = nameof(TOD_pNE);
        public static readonly string TOD_pPOM = nameof(TOD_pPOM);
        public static readonly string TOD_pTYD = nameof(TOD_pTYD);
        public static readonly string TOD_pSTO = nameof(TOD_pSTO);
        public static readonly string TOD_pCTY = nameof(TOD_pCTY);
    }
}
