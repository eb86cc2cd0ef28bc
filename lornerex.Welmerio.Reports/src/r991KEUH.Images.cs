// Image holders r991KEUH reads its icon and a button image from; the first commit holds no
// resources, so each returns null.
namespace lornerex.Welmerio.Reports
{
    internal static class r002_1_Res_OK
    {
        public static System.Drawing.Image GetOK() => null;
    }

    internal static class r031_Save2_img
    {
        public static System.Drawing.Image Get8() => null;
    }
}
