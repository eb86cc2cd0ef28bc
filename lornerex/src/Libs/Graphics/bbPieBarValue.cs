/*
 * Holds one segment of a bbPieBar: its value, measured against the bar's Max, and its fill colour.
 */
using System.Drawing;

//*************************************************************************
namespace lornerex.Libs.Graphics
    //*************************************************************************
{
    public class bbPieBarValue
    {
        public float Value = 0;
        public Color Color = Color.Red;

        public bbPieBarValue(float value, Color color)
        {
            Value = value;
            Color = color;
        }
    }
}
