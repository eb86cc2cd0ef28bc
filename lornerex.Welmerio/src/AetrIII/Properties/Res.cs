// Code strings of the activity records (the resource file is not in the first commit): driving is
// the AetrAnalyzer code; each other returns its own name.
namespace lornerex.Welmerio.AetrIII.Properties
{
    internal static class Res
    {
        internal static string KOD_JIZDA => Core.AetrAnalyzer.TYP_JIZ;
        internal static string KOD_PRACDOBA => nameof(KOD_PRACDOBA);
        internal static string KOD_JINE_JC_PRED => nameof(KOD_JINE_JC_PRED);
        internal static string KOD_JINE_JC_NASTUP => nameof(KOD_JINE_JC_NASTUP);
        internal static string KOD_SVETLA_JEDNA => nameof(KOD_SVETLA_JEDNA);
        internal static string KOD_PRAZDNO => nameof(KOD_PRAZDNO);
        internal static string KOD_PROCENT => nameof(KOD_PROCENT);
    }
}
