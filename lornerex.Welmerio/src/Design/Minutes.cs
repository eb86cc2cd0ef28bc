using System;

namespace lornerex.Welmerio.Design
{
    /// <summary>
    /// Class Minutes describes number of minutes. This class makes table report sorting works correctly.
    /// </summary>
    public class Minutes : IComparable
    {
        public double minutes;

        public Minutes(double minutes)
        {
            this.minutes = minutes;
        }

        /// <summary>
        /// obj must be a non-null Minutes, otherwise this throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            return minutes.CompareTo((obj as Minutes).minutes);
        }

        public override string ToString()
        {
            // Fractional minutes are dropped.
            return Text.DateTimeToHHMMString(minutes);
        }
    }
}
