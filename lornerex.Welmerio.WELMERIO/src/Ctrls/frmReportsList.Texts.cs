// Holder of the texts that frmReportsList and wdImports hide: each member returns only its own name.
namespace lornerex.Welmerio.WELMERIO.Ctrls
{
    internal static class Initializer
    {
        internal static string ls009 => nameof(ls009);
        internal static string ls012 => nameof(ls012);
        internal static string ls013 => nameof(ls013);
    }

    internal static class bbs
    {
        internal static class Dlg
        {
            internal static string Ok => nameof(Ok);
        }
    }
}
