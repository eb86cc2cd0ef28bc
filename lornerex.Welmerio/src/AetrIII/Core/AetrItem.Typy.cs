namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Item type codes: driving and work are the AetrAnalyzer codes; PRESTAVKA is the blank that
    /// ends the items and fills intervals without a norm (Res.KOD_PRACDOBA); the others mark the
    /// parts the norms write into their results, each code being its own name.
    /// </summary>
    public partial class AetrItem
    {
        public static readonly string JIZ = AetrAnalyzer.TYP_JIZ;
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
