// Hidden-string holder: only the members the code calls, each returning its own name.
namespace d
{
    public static class päidé
    {
        public static string q̗dôǕîôÇǓ => nameof(q̗dôǕîôÇǓ);

        public static class q̗dôîính
        {
            public static string ēĘļĥ => nameof(ēĘļĥ);
            public static string ĪĶĲĳ => nameof(ĪĶĲĳ);
            public static string ĪĶĲȁ => nameof(ĪĶĲȁ);
            public static string īĳĥ => nameof(īĳĥ);
            public static string ōóñíġ => nameof(ōóñíġ);
        }
    }
}
