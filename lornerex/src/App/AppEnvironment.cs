using System.Globalization;

namespace lornerex.App
{
    /// <summary>
    /// Environment of the running process as bbLng reads it: the language code of the current UI
    /// culture, reduced like bbLng.LocCodeFromCultureInfo ("cs-CZ" gives "cs").
    /// </summary>
    internal static class AppEnvironment
    {
        internal static class GG
        {
            internal static class Culture
            {
                public static string LoCode => bbLng.LocCodeFromCultureInfo(CultureInfo.CurrentUICulture);
            }
        }
    }
}
