// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.Calc
{
    public static class dd
    {
        public static class de
        {
            public static string cw => nameof(cw);
            public static string db => nameof(db);
        }
    }

    public static class dc
    {
        public static string da => nameof(da);
    }
}
