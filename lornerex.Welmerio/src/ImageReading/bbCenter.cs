/*
 * Result record for one detected center: its pixel coordinates and its angle.
 */
namespace lornerex.Welmerio.ImageReading
{
    public class bbCenter
    {
        public int X;
        public int Y;
        public double MindightAngle;
    }
}
