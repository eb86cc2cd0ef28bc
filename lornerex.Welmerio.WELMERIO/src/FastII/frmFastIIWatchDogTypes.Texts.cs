// Holders of the texts that frmFastIIWatchDogTypes and frmFastIIRidiciPlan hide: each member returns only its own name (nothing is decoded).
namespace lornerex.Welmerio.WELMERIO.FastII
{
    internal static class ToolTips
    {
        internal static string Active_PropertyName_0723 => nameof(Active_PropertyName_0723);
    }

    internal static class milaBexLng
    {
        internal static string RidiciPlan_UAktivniRidici => nameof(RidiciPlan_UAktivniRidici);
    }
}
