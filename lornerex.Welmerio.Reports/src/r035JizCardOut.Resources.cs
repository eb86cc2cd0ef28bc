// Resource holder named by r035JizCardOut (Img = Resources.R035); the first commit holds no resources:
// the template and the icon are missing, so each returns null.
namespace Resources
{
    internal static class R035
    {
        public static byte[] r035_out_ => null;
        public static System.Drawing.Image print => null;
    }
}
