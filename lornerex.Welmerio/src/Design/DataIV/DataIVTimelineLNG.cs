/*
 * Supplies the two-language text pairs that the timeline tooltip and group buttons read. Each
 * field is a static bbL built once from a Czech and an English string. The same instance is
 * therefore shared by every caller. TouchObject casts fields to string, WriteLine reads .L, and
 * ButtonClicked compares .ID.
 */
using lornerex.App;

namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// Bilingual texts: Czech first, English second. The ID of strKarty and strVozidla doubles as a
    /// button identifier in DataIVTimeLineGroup.ButtonClicked, so these two fields must stay the
    /// same instances that the buttons were created with.
    /// </summary>
    public static partial class DataIVTimelineLNG
    {
        /// <summary>
        /// Shown in Lime when the cursor is in the band from no_top + 20 to no_top + 24 and inside
        /// a BePrestavky interval.
        /// </summary>
        public static bbL strBezpecnostniPrestavka = new bbL($"Bezpečnostní pøestávka!", $"Saftey break");
        /// <summary>
        /// Added in Orange below the activity caption when the item under the cursor has Unknown
        /// set.
        /// </summary>
        public static bbL strDobaNeznama = new bbL($"Doba s neznámou èinností", $"Time of unknown activity");
        public static bbL strDoklad = new bbL($"Druh dokladu", $"Document type");
        public static bbL strGrafRychlosti = new bbL($"Zobrazit grafy rychlostí", $"Show speed graphs");
        /// <summary>
        /// Shown in LightBlue for a night shift interval in the band from no_top + 24 to no_top +
        /// 26. That band is checked before the other bands that share y = no_top + 24.
        /// </summary>
        public static bbL strIntervalNocniSmeny = new bbL($"Noèní smìna", $"Night shift");
        public static bbL strKarta = new bbL($"Karta øidièe:", $"Driver's card:");
        /// <summary>
        /// Added in Silver when the item under the cursor has Manual set.
        /// </summary>
        public static bbL strManualniZaznam = new bbL($"Manuální úsek", $"Manual section");
        public static bbL strNeupravenaData = new bbL($"Neupravená data", $"Unmodified data");
        public static bbL strNeznamaCinnost = new bbL($"Neznámá èinnost", $"Unknown activity");
        /// <summary>
        /// Also the reference text whose measured height sets the tooltip row height in
        /// DataIVTimelineInfoWindow.Paint.
        /// </summary>
        public static bbL strFiltry = new bbL($"Filtry zobrazení", $"Visulal filters");
        /// <summary>
        /// Fragments joined by DataIVTimelineInfoWindow.WriteLine in the order: start time,
        /// strOpravenoNa, end time, strOpravil, duration, strOsadkaNa. The leading spaces and
        /// closing parenthesis belong to that joined line, so edit the four strings together.
        /// </summary>
        public static bbL strOpravenoNa = new bbL($" (opraveno na ", $" (corrected to ");
        /// <summary>
        /// Sits between the end time and the duration. WriteLine formats the duration as HH:MM, and
        /// WriteLineSec reuses this same fragment with HH:MM:SS.
        /// </summary>
        public static bbL strOpravil = new bbL($" , opravil: ", $"; corrected by: ");
        /// <summary>
        /// Added in LightSkyBlue when the item under the cursor has Osadka set.
        /// </summary>
        public static bbL strOsadka = new bbL($"Akt. doby s vozidlem i bez vozidla", $"Activ. time with vehicle incl. without vehicle");
        /// <summary>
        /// Closes every WriteLine and WriteLineSec line. It also ends each per-week line for an
        /// AetrTOD561 rest in TouchObject, so a change here shows in both places.
        /// </summary>
        public static bbL strOsadkaNa = new bbL($" akt. obsah doby s vozidlem v tahuZkraèeno doby bez vozidla)", $") activ. time with vehicle includes time without vehicle)");
        /// <summary>
        /// Chosen over the next text when the request's NahrazenoVse is true.
        /// </summary>
        public static bbL strPozadavekNaNahradu = new bbL($"Načtený požadavek na náhradu", $"Loaded compensation request");
        public static bbL strPozadavekNaNahraduNeuspokojeny = new bbL($"Načtený požadavek na náhradu - neuspokojený", $"Loaded compensation request - unsatisfied");
        /// <summary>
        /// Shown in Maroon for the band from no_top + 22 to no_top + 24.
        /// </summary>
        public static bbL strPreruseniSouvislehoRizeni = new bbL($"Pøeružení souvislého øízení", $"Break in continuous driving ceased");
        public static bbL strRidic = new bbL($"Øidič", $"Driver");
        public static bbL strRizeniBezKarty = new bbL($"Øízení bez þádné karty", $"Driving without any card");
        public static bbL strRucniOpravaAktivity = new bbL($"Závada nebo manuální oprava", $"Fault or manual correction");
        public static bbL strRychlost = new bbL($"Rychlost rozličná", $"Speed inconsistent");
        public static bbL strZrychleni = new bbL($"Zrychlení rozliène", $"Acceleration inconsistent");
        public static bbL strSlotOsadky = new bbL($"Nutno zasunout kartu", $"Insert a driver's card");
        public static bbL strSlotRidice = new bbL($"Nutno zasunout kartu do pozice øidièe", $"Insert a driver's card in the driver's position");
        /// <summary>
        /// Used when IsWeekTOD is true, and the next field is used otherwise.
        /// </summary>
        public static bbL strTydenniOdpocinek = new bbL($"Týdenní pøidružený odpoèinek", $"Weekly associated rest");
        public static bbL strTydenniOdpocinekPomocny = new bbL($"Týdenní odpoèinek (POMOCNÝ)", $"Weekly rest (AUXILIARY)");
        /// <summary>
        /// Labels a placement, which then replaces its request as the DataObject.
        /// </summary>
        public static bbL strUmisteniPozadavkuNaNahradu = new bbL($"Umístìní požadavku na náhradu", $"Placing the compensation request");
        public static bbL strVozidlo = new bbL($"Vozidlo:", $"Vehicle:");
        public static bbL strGrafZrychleni = new bbL($"Zobrazit grafy zrychlení", $"Show acceleration graphs");
        public static bbL strBezpecnostniPrestavkaOpt = new bbL($"Zobrazit bezpeènostní pøestávky", $"Display safety breaks");
        /// <summary>
        /// Added in Orange when the item under the cursor has IgnorujTrajekt set.
        /// </summary>
        public static bbL strTrajekt = new bbL($"Ignorovat pøeplav", $"Ignore the crossing");
        public static bbL strAnalyza = new bbL($"Analýza", $"Analysis");
        public static bbL strRezimOUT = new bbL($"Revize – Režim OUT", $"Revision - Out mode");
        public static bbL strZdrojeDat = new bbL($"Zdroje dat", $"Data sources");
        public static bbL strKarty = new bbL($"Karty", $"Cards");
        public static bbL strVozidla = new bbL($"Vozidla", $"Vehicles");
        public static bbL strKotoucky = new bbL($"Kotouèky", $"Reels");
        /// <summary>
        /// This text (Green) and the next (Aqua) both label intervals in the band from no_top to
        /// no_top + 12. Neither sets DataObject, so the activity band below also adds its lines to
        /// the same tooltip.
        /// </summary>
        public static bbL strProdlouzeniRizeniPotvrzene = new bbL($"Bezpeènì prodloužené øízení doèasných cest øidièem s perif. tachografem", $"Safely extended driving of temporary roads by driver with peripheral tachograph");
        public static bbL strProdlouzeniRizeniNepotvrzene = new bbL($"Bezpeènì prodloužené øízení doèasných cest øidièem s perif. tachografem (bez výstrahy)", $"Safely extended driving of temporary roads by driver with peripheral tachograph");
    }
}
