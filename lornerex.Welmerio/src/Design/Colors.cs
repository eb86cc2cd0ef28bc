/*
 * Maps tacho activity names to fixed display colors by exact, case-sensitive string comparisons
 * tested top to bottom, with dark blue for any name not listed.
 */
namespace lornerex.Welmerio.Design
{
    /// <summary>
    /// Converts a single activity name to its color.
    /// </summary>
    public class Colors
    {
        /// <summary>
        /// Assigns color to tacho act.
        /// </summary>
        /// <param name="act">Activity as string.</param>
        /// <returns>Color assigned to the activity.</returns>
        public static System.Drawing.Color ActivityToColor(string act)
        {
            // The first match wins; for example "dtenDrive2" passes the ten earlier tests and
            // returns RGB 255,128,128. "dtenAvailability" gets Gray here, although
            // Text.ActivityToString has no label for it.
            if (act == "dtenAvailability")
                return System.Drawing.Color.Gray;
            if (act == "dtenRest")
                return System.Drawing.Color.White;
            if (act == "dtenBreak")
                return System.Drawing.Color.Silver;
            if (act == "dtenWeekRest")
                return System.Drawing.Color.Blue;
            if (act == "dtenBeBreak")
                return System.Drawing.Color.Green;
            if (act == "dtenDriveBreak")
                return System.Drawing.Color.Maroon;
            if (act == "dtenDrive")
                return System.Drawing.Color.RosyBrown;
            if (act == "dtenAvailability2")
                return System.Drawing.Color.FromArgb(247, 220, 164);
            if (act == "dtenBusy")
                return System.Drawing.Color.FromArgb(236, 188, 136);
            if (act == "dtenDrive2")
                return System.Drawing.Color.FromArgb(255, 128, 128);
            if (act == "dtenFerryTrainCrossing2")
                return System.Drawing.Color.FromArgb(189, 167, 125);
            if (act == "dtenFerryTrainCrossing3")
                return System.Drawing.Color.FromArgb(176, 139, 100);
            if (act == "dtenFerryTrainCrossing1")
                return System.Drawing.Color.FromArgb(173, 90, 90);
            // Any other name falls through to DarkBlue, including null, because == then compares
            // false. No listed name maps to DarkBlue, so this color marks an unknown activity.
            return System.Drawing.Color.DarkBlue;
        }
    }
}
