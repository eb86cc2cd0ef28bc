// The two country lists frmFastIIStaty loads: bbSTAT.Load gives the whole list for any other value
// and only the entries flagged "+" for "+".
namespace lornerex.Welmerio.WELMERIO.FastII
{
    internal static class bbQuery
    {
        internal const string bbSTAT = null;
        internal const string bbSTAT_Val = "+";
    }
}
