/*
 * Chart point with GraphValue coordinates; CompareTo orders points by ascending X alone, ignoring
 * Y.
 */
namespace lornerex.Libs.Graphics;

    public class GraphPoint : IComparable
    {
        public GraphValue X;
        public GraphValue Y;

        public GraphPoint(object x, object y)
        {
            X = new GraphValue(x);
            Y = new GraphValue(y);
        }

        public int CompareTo(object obj)
        {
            return this.X.DoubleValue.CompareTo((obj as GraphPoint).X.DoubleValue);
        }
    }
