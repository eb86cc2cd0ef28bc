using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Services.Import
{
    /// <summary>
    /// Duration held as whole seconds. It is read from and written as space-separated parts, each a
    /// number followed by a unit suffix.
    /// </summary>
    public class SecondSpan
    {
        /// <summary>
        /// Nastaví nebo získá počet sekund v rozsahu.
        /// </summary>
        public int Seconds
        {
            get
            {
                return _seconds;
            }
            set
            {
                _seconds = value;
            }
        }

        /// <summary>
        /// Inicializuje novou instanci třídy <see cref="SecondSpan"/> s nulovým rozsahem.
        /// </summary>
        public SecondSpan()
        {
            Seconds = 0;
        }

        /// <summary>
        /// Inicializuje novou instanci třídy <see cref="SecondSpan"/>.
        /// </summary>
        /// <param name="seconds">Počáteční délka v sekundách.</param>
        public SecondSpan(int seconds)
        {
            Seconds = seconds;
        }

        /// <summary>
        /// Načte hodnotu typu <see cref="SecondSpan"/> z textového řetězce v lidsky čitelném formátu.
        /// </summary>
        /// <param name="text">Text, který má být parsován.</param>
        /// <param name="defaultValue">Výchozí hodnota v sekundách, která bude použita, pokud parsování selže.</param>
        public void Parse(string text, int defaultValue = 0)
        {
            // Null, empty or whitespace text gives defaultValue. Parts that match no suffix or
            // whose number doesn't parse are skipped, so text with no valid part yields 0, not
            // defaultValue.
            if (string.IsNullOrWhiteSpace(text))
            {
                Seconds = defaultValue;
                return;
            }

            try
            {
                int result = 0;
                // Text is lower-cased and split on spaces, with empty entries dropped, so repeated
                // spaces do no harm.
                var parts = text.ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var part in parts)
                {
                    int val;
                    // The multipliers show the order tested: day, hour, minute, second. Repeated
                    // units add up; a day part of 2 and a minute part of 30 give 2*86400 + 30*60 =
                    // 174600.
                    if (part.EndsWith(a.cz.늬()) && int.TryParse(part.Substring(0, part.Length - 1), out val))
                    {
                        result += val * 24 * 3600;
                    }
                    else if (part.EndsWith(a.cz.닌뉰()) && int.TryParse(part.Substring(0, part.Length - 1), out val))
                    {
                        result += val * 3600;
                    }
                    else if (part.EndsWith(a.cz.닌늖()) && int.TryParse(part.Substring(0, part.Length - 1), out val))
                    {
                        result += val * 60;
                    }
                    else if (part.EndsWith(a.cz.닌늄()) && int.TryParse(part.Substring(0, part.Length - 1), out val))
                    {
                        result += val;
                    }
                }
                Seconds = result;
            }
            catch
            {
                Seconds = defaultValue;
            }
        }

        /// <summary>
        /// Vrátí lidsky čitelný textový zápis délky rozsahu.
        /// </summary>
        /// <returns>Formátovaný řetězec reprezentující naměřený časový interval.</returns>
        public override string ToString()
        {
            // Zero has its own fixed text.
            if (Seconds == 0) return a.cz.닌닆();

            // Largest unit first, and each unit appears only when nonzero: 90061 seconds gives
            // day, hour, minute and second parts of 1 each, and 3600 gives only an hour part.
            int rem = Seconds;
            var parts = new System.Collections.Generic.List<string>();

            int days = rem / (24 * 3600);
            if (days > 0)
            {
                parts.Add($"{days}{a.cz.늬()}");
                rem -= days * 24 * 3600;
            }

            int hours = rem / 3600;
            if (hours > 0)
            {
                parts.Add($"{hours}{a.cz.닌뉰()}");
                rem -= hours * 3600;
            }

            int mins = rem / 60;
            if (mins > 0)
            {
                parts.Add($"{mins}{a.cz.닌늖()}");
                rem -= mins * 60;
            }

            // Seconds are added when some remain, or when no other part was added. A negative
            // value therefore gives no day, hour or minute part and ends up as a single seconds
            // part.
            if (rem > 0 || parts.Count == 0)
            {
                parts.Add($"{rem}{a.cz.닌늄()}");
            }

            return string.Join(a.cz.닌늣(), parts);
        }

        private int _seconds;
    }

    /// <summary>
    /// Racionalizuje poskytování numeric combo values ve formě Enum => value.
    /// </summary>
    public class bbDMImportTypeCombo : bbDMComboValuesAttribute
    {
        /// <summary>
        /// Supplies one choice per bbImportType, each with its display text, for properties marked
        /// with this attribute.
        /// </summary>
        public override void GetComboValues(List<bbDMComboValue> Values) 
        {
            Values.Add(new bbDMComboValue(bbImportType.FileSystem, (string)strFileSystem));
            Values.Add(new bbDMComboValue(bbImportType.SFTP, (string)strSFTP));
            Values.Add(new bbDMComboValue(bbImportType.Sherlog, (string)strSherlog));
        }

		public static bbL strFileSystem = new bbL("(DIR) File System", bbString.Empty);

		public static bbL strSFTP = new bbL("(FTP) SFTP", bbString.Empty);

		public static bbL strSherlog = new bbL("(128) Sherlog Kamera", bbString.Empty);
    }


}
