using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Bussiness
{
    /// <summary>
    /// Definice sloupce v combo (gridu).
    /// </summary>
    public class bbFRMComboColumn
    {
        /// <summary>
        /// Both this field and the constructor default to "default size", so a column keeps that
        /// width value unless a caller passes another.
        /// </summary>
        string measureValue = "default size";

        /// <summary>
        /// Vlastnost (nazev) v datasource.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Hlavicka v combo (v gridu) bunka je nadpis sloupce.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Vlastnost Width v gridu - vahova velicina sloupce - napr. 0.5
        /// </summary>
        public string MeasureValue { get { return measureValue; } set { measureValue = value; } }

        /// <summary>
        /// Velikost sloupce - prirozena, neni zavisla na velikosti okna.
        /// </summary>
        public bool Autosize { get; set; }

        /// <summary>
        /// Pouziti filtru pri zobrazeni.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="caption"></param>
        /// <param name="measureValue"></param>
        public bbFRMComboColumn(string propertyName, string caption, string measureValue = "default size", bool autosize = false, string filter = null)
        {
            PropertyName = propertyName;
            Caption = caption;
            // Writes the backing field directly. The property setter has no extra logic, so the
            // result is the same.
            this.measureValue = measureValue;
            Autosize = autosize;
            Filter = filter;
        }
    }
}
