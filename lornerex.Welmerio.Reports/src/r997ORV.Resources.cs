// Hidden image r997ORV reads (the first commit holds none): a hidden resource returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r997ORV
    {
        static class R
        {
            public static System.Drawing.Image rep_CONTROLAPODEPSANI => null;
        }
    }
}
