/*
 * Holds one chart coordinate as a double. DateTime input is converted through
 * bbZoomView2D.TimeToDoubleStat, and the value remembers that it came from a date so DateTimeValue
 * can convert it back.
 */
using lornerex.Libs.Utils;

namespace lornerex.Libs.Graphics;

    public class GraphValue
    {
        private object m_value;
        private bool m_datetime = false;

        public object Value
        {
            get { return m_value; }
            set
            {
                if ((value is DateTime))
                {
                    m_datetime = true;
                    m_value = (bbZoomView2D.TimeToDoubleStat((DateTime)value));
                }
                else
                    m_value = Convert.ToDouble(value);
            }
        }

        public bool IsDateTime
        {
            get { return m_datetime; }
        }

        public double DoubleValue
        {
            get { return (double)m_value; }
        }

        public DateTime DateTimeValue
        {
            get 
            {
                // Only values that came from a date convert back; numeric values throw.
                if (IsDateTime)
                    return bbZoomView2D.DoubleToTimeStat((double)m_value);
                throw new Exception(StringLib.Instance.StringGraphnApiGraphValueExcep1);
            }
        }

        public GraphValue(object value)
        {
            if (value == null)
                throw new Exception(StringLib.Instance.STR_mess31);
            this.Value = value;
        }
    }
