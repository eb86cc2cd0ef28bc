/*
 * Tick entry for a GraphAxis: a GraphValue built from a number or a DateTime, plus its label text.
 * Entries are ordered by DoubleValue so that an axis can be sorted.
 */
namespace lornerex.Libs.Graphics;

    public class GraphAxisValue : IComparable
    {
        private GraphValue m_value;

        public GraphValue Value
        {
            get { return m_value; }
        }

        public string Text = string.Empty;

        public GraphAxisValue(object value, string text)
        {
            m_value = new GraphValue(value);
            this.Text = text;
        }

        public int CompareTo(object obj)
        {
            return this.Value.DoubleValue.CompareTo((obj as GraphAxisValue).Value.DoubleValue);
        }
    }
