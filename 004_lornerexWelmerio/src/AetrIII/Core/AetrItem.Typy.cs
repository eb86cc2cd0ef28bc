namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Item type codes: driving is the code the daily-rest search (AetrDayDODs) takes for driving,
    /// work the AetrAnalyzer code; PRESTAVKA is the blank that
    /// ends the items and fills intervals without a norm (Res.KOD_PRACDOBA); the others mark the
    /// parts the norms write into their results, each code being its own name.
    /// </summary>
    public partial class AetrItem
    {
        public static readonly string JIZ = a.cz.TYP_JR();
        public static readonly string PRA = AetrAnalyzer.TYP_PRA;
        public static readonly string PRESTAVKA = Properties.Res.KOD_PRACDOBA;
        public static readonly string TRAJEKT = nameof(TRAJEKT);
        public static readonly string TypINT = nameof(TypINT);
        public static readonly string TypPDP = nameof(TypPDP);
        public static readonly string TypZAC = nameof(TypZAC);
        public static readonly string TypVNT = nameof(TypVNT);
        public static readonly string TypBEP = nameof(TypBEP);
        public static readonly string TypVNP = nameof(TypVNP);
        public static readonly string TypKON = nameof(TypKON);
    }
}
