/*
 * Holds a country record (two-letter code, EU flag, tachograph code and a short name) and a
 * built-in static table of such records. The short name is not read from the stored field but
 * translated via bbApp.Lng with the country code as key, and the stored value is used only when
 * translation throws. The static helpers all work on the shared staty table: Load filters it by EU
 * flag, KOD2toKOD3 maps a tachograph code back to its country code, and STR_STAT turns user input
 * of either kind into a translated name. Lookups scan the table in order, so the first matching
 * entry wins.
 */
using System.Linq;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
    public partial class bbSTAT
    {
        /// <summary>
        /// Country code; every entry in staty uses a two-letter code here, and both lookups and
        /// translation key on it.
        /// </summary>
        private string kod = string.Empty;
        private string zkratka = string.Empty;
        /// <summary>
        /// EU flag: "+" for the first block of staty, "-" for the rest.
        /// </summary>
        private string eu = string.Empty;
        /// <summary>
        /// Defaults to "-", which is what every rest-of-world entry keeps because the two-argument
        /// constructor call leaves it unset.
        /// </summary>
        private string kod_tacho = "-";

        public bbSTAT() { }

        /// <summary>
        /// Leaves zkratka empty, so entries built here get their name from translation alone and
        /// fall back to an empty name if it throws.
        /// </summary>
        public bbSTAT(string kod, string eu, string kod_tacho = "-")
        {
            this.kod = kod;
            this.eu = eu;
            this.kod_tacho = kod_tacho;
        }

        /// <summary>
        /// KOD is what KOD2toKOD3 returns and what STR_STAT passes to the translator.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Kód")]
        [bbDMMeasureValue("MMM")]
        [bbDMValueSizeAttibute(3)]
        [bbDMEnableNull(false)]
        public string KOD { get => kod; set => kod = value; }
        [bbDBFieldValue(30, bbDBStringType.STRING, true)]
        [bbDMCaption("Zkrácený název")]
        [bbDMMeasureValue("Pardubická slavná republika")]
        [bbDMValueSizeAttibute(30)]
        [bbDMEnableNull(false)]
        public string ZKRATKA
        {
            // The translation is keyed by kod, not by zkratka, so setting ZKRATKA has no visible
            // effect as long as translation succeeds.
            get
            {
                try
                {
                    return bbApp.Lng.TranslateKey(typeof(bbSTATY_LNG), kod);
                }
                catch
                {
                    // Any exception from the translator, not just a missing key, ends up here and
                    // yields the stored value.
                    return zkratka;
                }
            }
            set { zkratka = value; }
        }

        [bbDBFieldValue(1, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("EU")]
        [bbDMMeasureValue("M")]
        [bbDMValueSizeAttibute(1)]
        public string EU { get => eu; set => eu = value; }
        /// <summary>
        /// Unlike the other properties it carries no field attributes; KOD2toKOD3 and STR_STAT
        /// match input against it.
        /// </summary>
        public string KOD_TACHO { get => kod_tacho; set => kod_tacho = value; }

        public static bbVersionText v002 = new bbVersionText("2022-08-25", "Added Tacho KOD");
        public static bbVersionText v001 = new bbVersionText("2022-04-16", "First version");

        /// <summary>
        /// Ordered table: the first block has EU flag "+" and a tachograph code, the rest have "-"
        /// and the default tachograph code. Several codes, such as ES, SK or MT, also appear in the
        /// second block, so the full array holds two entries for them, and the "+" entry, coming
        /// first, is the one a linear scan finds.
        /// </summary>
        public static bbSTAT[] staty = new bbSTAT[]{
                // EU
                new bbSTAT("AD", "+", "AND"),
                new bbSTAT("AT", "+", "A"),
                new bbSTAT("BE", "+", "B"),
                new bbSTAT("BG", "+", "BG"),
                new bbSTAT("CH", "+", "CH"),
                new bbSTAT("CY", "+", "CY"),
                new bbSTAT("CZ", "+", "CZ"),
                new bbSTAT("DE", "+", "D"),
                new bbSTAT("DK", "+", "DK"),
                new bbSTAT("EE", "+", "EST"),
                new bbSTAT("ES", "+", "E"),
                new bbSTAT("FI", "+", "FIN"),
                new bbSTAT("FR", "+", "F"),
                new bbSTAT("GB", "+", "GB"),
                new bbSTAT("GR", "+", "GR"),
                new bbSTAT("HR", "+", "HR"),
                new bbSTAT("HU", "+", "H"),
                new bbSTAT("IE", "+", "IRL"),
                new bbSTAT("IS", "+", "IS"),
                new bbSTAT("IT", "+", "I"),
                new bbSTAT("LI", "+", "FL"),
                new bbSTAT("LT", "+", "LT"),
                new bbSTAT("LU", "+", "L"),
                new bbSTAT("LV", "+", "LV"),
                new bbSTAT("MC", "+", "MC"),
                new bbSTAT("MT", "+", "M"),
                new bbSTAT("NL", "+", "NL"),
                new bbSTAT("NO", "+", "N"),
                new bbSTAT("PL", "+", "PL"),
                new bbSTAT("PT", "+", "P"),
                new bbSTAT("RO", "+", "RO"),
                new bbSTAT("RS", "+", "RS"),
                new bbSTAT("SE", "+", "S"),
                new bbSTAT("SI", "+", "SLO"),
                new bbSTAT("SK", "+", "SK"),                

                // Rest of World
                new bbSTAT( "AE","-"), new bbSTAT( "AF","-"), new bbSTAT( "AG","-"), new bbSTAT( "AI","-"), new bbSTAT( "AL","-"),
                new bbSTAT( "AM","-"), new bbSTAT( "AN","-"), new bbSTAT( "AO","-"), new bbSTAT( "AQ","-"), new bbSTAT( "AR","-"),
                new bbSTAT( "AS","-"), new bbSTAT( "AU","-"), new bbSTAT( "AW","-"), new bbSTAT( "AZ","-"), new bbSTAT( "BA","-"),
                new bbSTAT( "BB","-"), new bbSTAT( "BD","-"), new bbSTAT( "BF","-"), new bbSTAT( "BH","-"), new bbSTAT( "BI","-"),
                new bbSTAT( "BJ","-"), new bbSTAT( "BM","-"), new bbSTAT( "BN","-"), new bbSTAT( "BO","-"), new bbSTAT( "BR","-"),
                new bbSTAT( "BS","-"), new bbSTAT( "BT","-"), new bbSTAT( "BW","-"), new bbSTAT( "BY","-"), new bbSTAT( "BZ","-"),

                new bbSTAT( "CA","-"), new bbSTAT( "CD","-"), new bbSTAT( "CF","-"), new bbSTAT( "CG","-"), 
                new bbSTAT( "CI","-"), new bbSTAT( "CK","-"), new bbSTAT( "CL","-"), new bbSTAT( "CM","-"), new bbSTAT( "CN","-"), 
                new bbSTAT( "CO","-"), new bbSTAT( "CR","-"), new bbSTAT( "CU","-"), new bbSTAT( "CV","-"), new bbSTAT( "CX","-"), 
                new bbSTAT( "DJ","-"), new bbSTAT( "DM","-"), new bbSTAT( "DO","-"), new bbSTAT( "DY","-"), new bbSTAT( "DZ","-"), 
                new bbSTAT( "EC","-"), new bbSTAT( "EG","-"), new bbSTAT( "EH","-"), new bbSTAT( "EM","-"),new bbSTAT( "EN","-"),
                new bbSTAT( "ES","-"), new bbSTAT( "ET","-"), new bbSTAT( "FI","-"), new bbSTAT( "FJ","-"), 
                new bbSTAT( "FK","-"), new bbSTAT( "FM","-"), new bbSTAT( "FO","-"), new bbSTAT( "FQ","-"), new bbSTAT( "FR","-"),
                new bbSTAT( "GA","-"), new bbSTAT( "GB","-"), new bbSTAT( "GD","-"), new bbSTAT( "GE","-"), new bbSTAT( "GF","-"), 
                new bbSTAT( "GH","-"), new bbSTAT( "GN","-"), new bbSTAT( "GP","-"), new bbSTAT( "GR","-"), new bbSTAT( "GT","-"), 
                new bbSTAT( "GU","-"), new bbSTAT( "GW","-"), new bbSTAT( "GY","-"), new bbSTAT( "HK","-"), new bbSTAT( "HN","-"), 
                new bbSTAT( "HR","-"), new bbSTAT( "HT","-"), new bbSTAT( "HU","-"), new bbSTAT( "ID","-"), new bbSTAT( "IE","-"), 
                new bbSTAT( "IL","-"), new bbSTAT( "IN","-"), new bbSTAT( "IQ","-"), new bbSTAT( "IR","-"), new bbSTAT( "IT","-"), 
                new bbSTAT( "JM","-"), new bbSTAT( "JO","-"), new bbSTAT( "JP","-"), new bbSTAT( "KE","-"), 
                new bbSTAT( "KG","-"), new bbSTAT( "KH","-"), new bbSTAT( "KI","-"), new bbSTAT( "KM","-"), new bbSTAT( "KN","-"), 
                new bbSTAT( "KP","-"), new bbSTAT( "KR","-"), new bbSTAT( "KW","-"), new bbSTAT( "KY","-"), new bbSTAT( "KZ","-"), 
                new bbSTAT( "LA","-"), new bbSTAT( "LB","-"), new bbSTAT( "LC","-"), new bbSTAT( "LK","-"), new bbSTAT( "LR","-"), 
                new bbSTAT( "LS","-"), new bbSTAT( "LY","-"), new bbSTAT( "MA","-"),new bbSTAT( "MD","-"), new bbSTAT( "MG","-"), 
                new bbSTAT( "MH","-"), new bbSTAT( "MK","-"), new bbSTAT( "ML","-"),new bbSTAT( "MM","-"), new bbSTAT( "MN","-"), 
                new bbSTAT( "MO","-"), new bbSTAT( "MP","-"), new bbSTAT( "MQ","-"), new bbSTAT( "MR","-"), new bbSTAT( "MS","-"), 
                new bbSTAT( "MT","-"), new bbSTAT( "MU","-"), new bbSTAT( "MV","-"), new bbSTAT( "MW","-"), new bbSTAT( "MX","-"), 
                new bbSTAT( "MY","-"), new bbSTAT( "MZ","-"), new bbSTAT( "NA","-"), new bbSTAT( "NC","-"), new bbSTAT( "NE","-"), 
                new bbSTAT( "NG","-"), new bbSTAT( "NI","-"), new bbSTAT( "NK","-"), new bbSTAT( "NL","-"), new bbSTAT( "NO","-"), 
                new bbSTAT( "NP","-"), new bbSTAT( "NR","-"), new bbSTAT( "NT","-"),new bbSTAT( "NU","-"), new bbSTAT( "NZ","-"), 
                new bbSTAT( "OA","-"), new bbSTAT( "OM","-"), new bbSTAT( "PA","-"), new bbSTAT( "PE","-"), new bbSTAT( "PF","-"), 
                new bbSTAT( "PG","-"), new bbSTAT( "PH","-"), new bbSTAT( "PK","-"), new bbSTAT( "PL","-"), new bbSTAT( "PT","-"), 
                new bbSTAT( "PW","-"), new bbSTAT( "PY","-"), new bbSTAT( "QA","-"), new bbSTAT( "RB","-"), new bbSTAT( "RC","-"), 
                new bbSTAT( "RE","-"), new bbSTAT( "RH","-"), new bbSTAT( "RI","-"), new bbSTAT( "RM","-"),
                new bbSTAT( "RP","-"), new bbSTAT( "RS","-"), new bbSTAT( "RU","-"), new bbSTAT( "RW","-"), 
                new bbSTAT( "SA","-"), new bbSTAT( "SB","-"), new bbSTAT( "SC","-"), new bbSTAT( "SD","-"), new bbSTAT( "SE","-"), 
                new bbSTAT( "SF","-"), new bbSTAT( "SG","-"), new bbSTAT( "SH","-"), new bbSTAT( "SI","-"), new bbSTAT( "SJ","-"), 
                new bbSTAT( "SK","-"), new bbSTAT( "SL","-"), new bbSTAT( "SM","-"), new bbSTAT( "SN","-"), new bbSTAT( "SO","-"), 
                new bbSTAT( "SP","-"), new bbSTAT( "SR","-"), new bbSTAT( "ST","-"), new bbSTAT( "SV","-"), new bbSTAT( "SY","-"), 
                new bbSTAT( "SZ","-"), new bbSTAT( "TC","-"), new bbSTAT( "TD","-"), new bbSTAT( "TG","-"), new bbSTAT( "TH","-"), 
                new bbSTAT( "TJ","-"), new bbSTAT( "TK","-"), new bbSTAT( "TL","-"), new bbSTAT( "TM","-"), new bbSTAT( "TN","-"), new bbSTAT( "TO","-"),
                new bbSTAT( "TR","-"), new bbSTAT( "TT","-"), new bbSTAT( "TU","-"), new bbSTAT( "TV","-"), new bbSTAT( "TW","-"), 
                new bbSTAT( "TZ","-"), new bbSTAT( "UA","-"), new bbSTAT( "UG","-"), new bbSTAT( "US","-"), new bbSTAT( "UY","-"), 
                new bbSTAT( "UZ","-"), new bbSTAT( "VA","-"), new bbSTAT( "VC","-"), new bbSTAT( "VE","-"), new bbSTAT( "VG","-"), 
                new bbSTAT( "VI","-"), new bbSTAT( "VN","-"), new bbSTAT( "VU","-"), new bbSTAT( "WL","-"), new bbSTAT( "WQ","-"), 
                new bbSTAT( "WF","-"), new bbSTAT( "WK","-"), new bbSTAT( "WS","-"), new bbSTAT( "XX","-"), new bbSTAT( "YD","-"), 
                new bbSTAT( "YU","-"), new bbSTAT( "ZA","-"), new bbSTAT( "ZM","-"), new bbSTAT( "ZR","-"), new bbSTAT( "ZW", "-"),
            };

        /// <summary>
        /// Returns the shared static array itself when no filter applies, so a caller that changes
        /// an element or slot changes the table for everyone; the filtered result is a new array
        /// but still holds the same bbSTAT objects.
        /// </summary>
        public static bbSTAT[] Load(bbDBCommander cmd, string? eu)
        {
            // Each of the four values "+", "-", "B" and "D" gives only the "+" entries, so even
            // "-" yields the EU block; null or any other value, for example "X", gives the whole
            // table.
            if ( eu == "+" || eu == "-" || eu == "B" || eu == "D")
                return staty.Where(b => b.EU == "+").ToArray();
            return staty; 
        }

        /// <summary>
        /// Despite the name it maps a tachograph code to a country code, for example "D" to "DE" or
        /// "SLO" to "SI", and a code that is already the same in both columns, such as "CZ", maps
        /// to itself.
        /// </summary>
        public static string KOD2toKOD3(string kod)
        {
            // Linear scan in table order, so the EU block is checked first. Input "-" matches the
            // first rest-of-world entry and returns "AE"; STR_STAT returns early for "-" before it
            // could get here.
            foreach( var s in staty)
                if (s.KOD_TACHO == kod)
                    return s.KOD;

            // "---" signals no match and is distinct from the "-" placeholder used elsewhere.
            return "---";
        }

        /// <summary>
        /// Turns either a country code or a tachograph code into a translated country name; input
        /// that resolves to nothing is handed on unchanged or, on failure, returned as trimmed.
        /// </summary>
        public static string STR_STAT(string? kod)
        {
            try
            {
                // null in gives null out, before Trim could throw.
                if (kod == null)
                    return null;

                // Trimming first lets input such as " DE " match table entries.
                kod = kod.Trim();
                // Checked before the lookup below, because "-" is the tachograph code of every
                // rest-of-world entry and would otherwise be mapped to "AE".
                if(kod == "-")
                    return "-";

                // A country code such as "DE" is kept as it is. Any other input that matches a
                // tachograph code, such as "D", "FL" or "EST", is mapped to its country code before
                // translation. Unknown input goes to the translator unmapped.
                if (!staty.Any(s => s.KOD == kod) && staty.Any(s => s.KOD_TACHO == kod))
                    kod = KOD2toKOD3(kod);
                
                // Uses the same key table as the ZKRATKA getter, so a table entry's ZKRATKA and
                // STR_STAT of its KOD give the same result when translation succeeds.
                return bbApp.Lng.TranslateKey(typeof(bbSTATY_LNG), kod );
            }
            catch 
            {
                // Returns the value as it stands after trimming and mapping, so " D " gives "DE"
                // when the translator throws.
                return kod;
            }
        }
    }    
}
