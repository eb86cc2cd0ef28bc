// Resource holder named by r036UseCarD (Img = Resources.R036); the first commit holds no resources:
// the template and the icons are missing, so each returns null.
namespace Resources
{
    internal static class R036
    {
        public static byte[] r036_distance_ => null;
        public static System.Drawing.Image select_res => null;
        public static System.Drawing.Image print => null;
    }
}
