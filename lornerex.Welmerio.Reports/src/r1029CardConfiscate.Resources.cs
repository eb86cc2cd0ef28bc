// Hidden resources r1029CardConfiscate reads (the first commit holds none): a hidden template or image returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r1029CardConfiscate
    {
        static class ver
        {
            public static class sw
            {
                public static class REPIMG
                {
                    public static System.Drawing.Image rel => null;
                }
            }
        }
    }
}
