/*
 * Lists release-note entries as public static bbVersionText fields, each built from a date string
 * and a note text. When the process is started with a version-info request, Main passes this type
 * together with Program to bbVersion.
 */
using lornerex.App;
using WELMERIO.NET;
using System.Windows.Forms;

namespace WELMERIO.NET
{
    public class VersionInfo
    {
        /// <summary>
        /// Field suffixes run from v000 up to v008, with the highest suffix at the top. Unlike the
        /// bbVersionRelease entries in Program, these carry no build number, only a date string and
        /// text, and their order here is by suffix alone.
        /// </summary>
        public static bbVersionText v008 = new bbVersionText("2026-11-22", "WELMERIO - Program běží na platformě Microsoft .NET 10 (podpora do listopadu 2028) místo .NET 8, jehož podpora skončila. Nahrazeny nepodporované knihovny pro export do PDF a pro skenování kotoučků.");

        public static bbVersionText v007 = new bbVersionText("2020-02-24", "Nové online licence");

        public static bbVersionText v006 = new bbVersionText("2020-09-06", "Převod knihoven NET Standard");

        public static bbVersionText v005 = new bbVersionText("2020-08-14", "Doplněna podpora OpenGL");

        public static bbVersionText v004 = new bbVersionText("2020-01-31", "Doplněny elektronické podpisy");

        public static bbVersionText v003 = new bbVersionText("2020-01-30", "Aktualizace windows instalátoru na v.16.7");

        public static bbVersionText v002 = new bbVersionText("2020-01-10", "Upraveno zobrazení informací o licenci.");

        public static bbVersionText v001 = new bbVersionText("2019-06-05", "Do instalátoru přidány asociace souborů DDD pro automatické otvírání programu při poklepání na soubor.");

        public static bbVersionText v000 = new bbVersionText("2018-08-31", "Doplněna nová verze programu WELMERIO TRUCKER");

    }

}
