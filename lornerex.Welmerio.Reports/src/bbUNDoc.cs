/*
 * Language helpers for UN document reports: one picks a culture for formatting and the other maps
 * a culture name to the application's bbLng language code.
 */
using System.Globalization;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    class bbUNDoc : bbReport
    {
        private static CultureInfo getCulture(string Language)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            // bbLng.fr00 keeps the current culture; any other name goes to
            // CultureInfo.CreateSpecificCulture, which throws for names it does not recognise.
            if (Language != bbLng.fr00) ci = CultureInfo.CreateSpecificCulture(Language);
            return ci;
        }

        #region bbLng support

        /// <summary>
        /// converts ISO culture name to bbLng language code
        /// </summary>
        /// <param name="Language"></param>
        /// <returns></returns>
        public static string getLanguage(string Language)
        {
            switch (Language)
            {
                case bbLng.czcz: return bbLng.LNG_CS ;
                 case bbLng.skSK:return bbLng.LNG_SK;
                case bbLng.deDE: return bbLng.LNG_DE;
                case bbLng.enEN: return bbLng.LNG_EN;
                case bbLng.huHU: return bbLng.LNG_HU;
                case bbLng.plPL: return bbLng.LNG_PL;
                case bbLng.ruRU: return bbLng.LNG_RU;
                // Names not listed fall back to the same code as czcz.
                default: return bbLng.LNG_CS ;
            }
        }

        #endregion
    }
}
