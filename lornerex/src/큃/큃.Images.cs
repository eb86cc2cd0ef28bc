// Hidden resource holders: only the members the code calls; a hidden image is null, a hidden text
// returns its own name.
using System.Drawing;

namespace 큃
{
    internal static class 퀾
    {
        public static Image ahr() => null;
        public static Image 쿵() => null;
        public static Image 퀛() => null;
        public static Image 퀪() => null;
        public static Image 퀯() => null;
        public static Image 큤() => null;
    }

    internal static class 퀑
    {
        public static Image 큏() => null;
        public static Image 퀄() => null;
        public static string 쿵() => nameof(쿵);
        public static string 퀾() => nameof(퀾);
    }
}
