/*
 * Stores one timed entry with a type, state, region, vehicle, odometer reading, own type and note,
 * and orders entries by time. Every property is a plain setter with no checks. The parameterless
 * constructor leaves the strings null, the time at DateTime.MinValue and the odometer at zero
 * until they are assigned.
 */
using System;
using System.Linq;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// State or LanvData record for browsing.
    /// </summary>
    public class StatePD : IComparable<StatePD>
    {
        private DateTime time;
        // type - row from s_time or l_time
        private string type;
        private string state;
        private string region;
        private string car;
        private long odo;
        private string mytype;
        private string note;

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        public string Region
        {
            get { return region; }
            set { region = value; }
        }
        public string Car
        {
            get { return car; }
            set { car = value; }
        }
        public long Odo
        {
            get { return odo; }
            set { odo = value; }
        }
        public string MyType
        {
            get { return mytype; }
            set { mytype = value; }
        }
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        //constructor
        public StatePD() { }
        //constructor
        public StatePD(DateTime time, string type, string state,
                            string region, string car, long odo,
                            string mytype, string note)
        {
            // Each argument is stored as given through its property; none is validated, and a
            // negative or zero odometer is kept.
            Time = time;
            Type = type;
            State = state;
            Region = region;
            Car = car;
            Odo = odo;
            MyType = mytype;
            Note = note;
        }//eof StatePD constructor

        #region Compare
        /// <summary>
        /// IComparable member.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public int CompareTo(StatePD x)
        {
            // Only Time decides order, so two entries with the same time compare as 0. Their
            // relative order after List.Sort, which is not a stable sort, is therefore not fixed.
            // A null x throws.
            return (Time.CompareTo(x.Time));
        }//eof CompareTo
        #endregion Compare
    }//eof StatePD
}
