// Templates and logo of r703STRED and r704CENTR (the first commit holds no resources; a hidden resource returns null).
namespace lornerex.Welmerio.Reports
{
    public partial class r703STRED
    {
        static class R
        {
            internal static class Reports
            {
                public static byte[] r703STRED => null;
            }

            internal static class ResObjects
            {
                public static System.Drawing.Image logo => null;
            }
        }
    }

    public partial class r704CENTR
    {
        static class R
        {
            internal static class Reports
            {
                public static byte[] r704CENTR => null;
            }

            internal static class ResObjects
            {
                public static System.Drawing.Image logo => null;
            }
        }
    }
}
