// Hidden-string holder: the texts of the DBR server configuration's messages. Each member returns
// only its own name.
namespace lornerex.DBR01.Server.API
{
    /// <summary>
    /// Every member is a getter built on nameof, so each call returns the same fixed text, and
    /// renaming a member changes its text with it. Nothing else is read or stored.
    /// </summary>
    internal static class Loc
    {
        public static string bbDBRServer_Config_ZadejtePlatnyNazev => nameof(bbDBRServer_Config_ZadejtePlatnyNazev);
        public static string bbDBRServer_Config_FiremJizExistujeDefinice => nameof(bbDBRServer_Config_FiremJizExistujeDefinice);
        public static string bbDBRServer_Config_FiremJizExistujeDefinice2 => nameof(bbDBRServer_Config_FiremJizExistujeDefinice2);
        public static string bbDBRServer_Config_NenalezenVolnyIndexVozidla => nameof(bbDBRServer_Config_NenalezenVolnyIndexVozidla);
        public static string bbDBRServer_Config_VozidloSTimtoIndexemJizExistuje => nameof(bbDBRServer_Config_VozidloSTimtoIndexemJizExistuje);
        public static string bbDBRServer_Config_NazevNesmiBytPrazdny => nameof(bbDBRServer_Config_NazevNesmiBytPrazdny);
        /// <summary>
        /// For example, reading bbDBRServer_Config_VozidloSIndexem yields exactly the text
        /// "bbDBRServer_Config_VozidloSIndexem".
        /// </summary>
        public static string bbDBRServer_Config_VozidloSIndexem => nameof(bbDBRServer_Config_VozidloSIndexem);
        public static string bbDBRServer_Config_JizExistujePriFirme => nameof(bbDBRServer_Config_JizExistujePriFirme);
    }
}
