using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// An inspector's decision on a period of unknown activity of a checked driver (r1018UNK,
    /// r934UNKAct, r970POL): its bounds, the decision type and a text. The decisions are kept with
    /// the checked driver's parameters, one line per decision.
    /// </summary>
    public class bbUNKact
    {
        public DateTime Casod;
        public DateTime Casdo;
        public string Typ;
        public string Text;

        public bbUNKact(DateTime casod, DateTime casdo, string typ, string text = "")
        {
            this.Casod = casod;
            this.Casdo = casdo;
            this.Typ = typ;
            this.Text = text;
        }

        private const char FieldSeparator = '\t';
        private static string Key(long id_ridici) => nameof(bbUNKact) + id_ridici.ToString(CultureInfo.InvariantCulture);

        /// <summary>The stored decisions of the driver (none stored: an empty list).</summary>
        public static List<bbUNKact> Load(bbKONTROLARIDICI ridic, long id_ridici)
        {
            var result = new List<bbUNKact>();
            foreach (string line in ridic.Params.GetString(Key(id_ridici)).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = line.Split(FieldSeparator);
                if (f.Length < 3)
                    continue;
                result.Add(new bbUNKact(new DateTime(long.Parse(f[0], CultureInfo.InvariantCulture)), new DateTime(long.Parse(f[1], CultureInfo.InvariantCulture)),
                    f[2], f.Length > 3 ? f[3] : string.Empty));
            }
            return result;
        }

        /// <summary>The decisions the user stored (the same list Load gives).</summary>
        public static List<bbUNKact> LoadUData(bbKONTROLARIDICI ridic, long id_ridici) => Load(ridic, id_ridici);

        /// <summary>Replaces the driver's stored decisions by the list (the parameters are saved with the driver).</summary>
        public static void Save(bbKONTROLARIDICI ridic, List<bbUNKact> list, long id_ridici)
        {
            ridic.Params.SetString(Key(id_ridici), string.Join("\n", list.Select(u => string.Join(FieldSeparator.ToString(),
                u.Casod.Ticks.ToString(CultureInfo.InvariantCulture), u.Casdo.Ticks.ToString(CultureInfo.InvariantCulture),
                Clean(u.Typ), Clean(u.Text))).ToArray()));
        }

        private static string Clean(string s) => (s ?? string.Empty).Replace(FieldSeparator, ' ').Replace('\n', ' ');

        /// <summary>The texts of the driver's stored decisions, joined; empty without any.</summary>
        public static string LoadErr(bbKONTROLARIDICI ridic)
        {
            return string.Join(", ", Load(ridic, ridic.ID_RIDICI).Select(u => u.Text).Where(t => t != string.Empty).ToArray());
        }

        /// <summary>The document with exactly the bounds of the interval, or null.</summary>
        public static bbDOKLAD FindD(AetrInterval interval, object[] doklady)
        {
            foreach (bbDOKLAD d in (doklady ?? new object[0]).OfType<bbDOKLAD>())
                if (d.CAS_OD == interval.CAS_OD && d.CAS_DO == interval.CAS_DO)
                    return d;
            return null;
        }
    }
}
