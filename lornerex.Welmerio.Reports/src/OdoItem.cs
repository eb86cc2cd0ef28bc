using System;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Odometer record for timelines.
    /// </summary>
    public class OdoItem : IComparable<OdoItem>
    {
        /// <summary>
        /// Odo is stored as given, without the 16000000 cap applied to interval records.
        /// </summary>
        private long odo;
        private string car;
        private DateTime time;
        private string source;
        private string type;

        /// <summary>
        /// Odometer reading
        /// </summary>
        public long Odo
        {
            get { return odo; }
            set { odo = value; }
        }
        /// <summary>
        /// Vehicle registration plate
        /// </summary>
        public string Car
        {
            get { return car; }
            set { car = value; }
        }
        /// <summary>
        /// Time of measurement
        /// </summary>
        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
        /// <summary>
        /// File source
        /// </summary>
        public string Source
        {
            get { return source; }
            set { source = value; }
        }
        /// <summary>
        /// Reading type (card, manual etc.)
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public OdoItem() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="odo">Odometer reading</param>
        /// <param name="car">Vehicle registration plate</param>
        /// <param name="time">Reading time</param>
        /// <param name="source">File source</param>
        /// <param name="type">Reading class</param>
        public OdoItem(long odo, string car, DateTime time,
                            string source, string type)
        {
            // The parameterless constructor leaves strings null and Time at DateTime.MinValue,
            // which sorts before any set time.
            Odo = odo;
            Car = car;
            Time = time;
            Source = source;
            Type = type;
        }//eof OdoItem constructor
        #region Compare
        /// <summary>
        /// IComparable member.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public int CompareTo(OdoItem x)
        {
            // Orders by reading time only. Two readings at the same moment compare as equal
            // whatever their vehicle or odometer, so readings of several vehicles interleave by
            // time.
            return (Time.CompareTo(x.Time));
        }//eof CompareTo
        #endregion Compare
    }//ef odoItem
}
