// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App
{
    public static class LocMsg
    {
        public static string M14 => nameof(M14);
        public static string M15 => nameof(M15);
        public static string M16 => nameof(M16);
        public static string M17 => nameof(M17);
        public static string M2 => nameof(M2);
        public static string M3 => nameof(M3);
        public static string M4 => nameof(M4);
        public static string M5 => nameof(M5);
        public static string M6 => nameof(M6);
        public static string M7 => nameof(M7);
    }
}
