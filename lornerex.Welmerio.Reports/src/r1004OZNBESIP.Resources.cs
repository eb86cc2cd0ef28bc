// Hidden resources r1004OZNBESIP reads (the first commit holds none): a hidden template or image returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r1004OZNBESIP
    {
        static class _1004OZNBESIP
        {
            public static class Properties
            {
                public static class Resources
                {
                    public static byte[] _1004OZNBESIP => null;
                    public static System.Drawing.Image ESIP => null;
                }
            }
        }
    }
}
