// Resource holder named by r034UNKAct (Img = Resources.R034); the first commit holds no resources:
// the template and the icons are missing, so each returns null.
namespace Resources
{
    internal static class R034
    {
        public static byte[] r034_unk_ => null;
        public static System.Drawing.Image Welmerio32 => null;
        public static System.Drawing.Image refresh_s => null;
        public static System.Drawing.Image print => null;
        public static System.Drawing.Image export => null;
        public static System.Drawing.Image add_large => null;
    }
}
