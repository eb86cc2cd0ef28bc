// Hidden names r980DataLoadCar reads (the first commit holds none): each returns its own name.
namespace lornerex.Welmerio.Reports
{
    public partial class r980DataLoadCar
    {
        static class TidValueInfo
        {
            public static string Manual() => nameof(Manual);
        }
        static class LanguageDef
        {
            public static class CZECH_TRANS
            {
                public static string SystemName() => nameof(SystemName);
            }
        }
    }
}
