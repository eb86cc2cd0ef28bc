// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.DBII
{
    public static class v
    {
        public static string 堭櫥 => nameof(堭櫥);

        public static class 堭鉈
        {
            public static string 堭櫬 => nameof(堭櫬);
        }
    }
}
