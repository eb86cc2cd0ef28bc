// Hidden resources r940POL reads (the first commit holds none): a hidden template or image returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r940POL
    {
        static class objects
        {
            public static class Reports
            {
                public static class _900
                {
                    public static byte[] report => null;
                }
            }
            public static class Ikony
            {
                public static System.Drawing.Image bbsign_edit => null;
            }
        }
    }
}
