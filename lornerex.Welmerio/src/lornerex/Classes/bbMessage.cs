/*
 * Represents a message with a type, a time span and text; only Type can change after construction.
 * Content equality compares all four values and drives duplicate detection in bbMessages and
 * bbMessages_ths.
 */
using System;

namespace lornerex.Classes
{
    public class bbMessage
    {
        private enType type;
        public enType Type { get { return type; } set { type = value; } }

        private DateTime time = DateTime.UtcNow;
        public DateTime Time { get { return time; } }

        private DateTime timeEnd = DateTime.UtcNow;
        public DateTime TimeEnd { get { return timeEnd; } }

        private string text = a.cz.늍();
        public string Text { get { return text; } }

        public enum enType { information, warning, error }

        public bbMessage(enType type, DateTime time, DateTime timeEnd, string text)
        {
            this.type = type;
            this.time = time;
            this.timeEnd = timeEnd;
            this.text = text;
        }

        /// <summary>
        /// An overload rather than an override of object.Equals, so GetHashCode is unchanged; other
        /// must be non-null. Text is compared ordinally with ==.
        /// </summary>
        public virtual bool Equals(bbMessage other)
        {
            if (this.Type != other.Type) return false;
            if (this.Time != other.Time) return false;
            if (this.TimeEnd != other.TimeEnd) return false;
            if (this.Text != other.Text) return false;
            return true;
        }
    }
}
