// Hidden template r1009TSK reads (the first commit holds none): a hidden template returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r1009TSK
    {
        static class Reports
        {
            public static byte[] r1009TSK => null;
        }
    }
}
