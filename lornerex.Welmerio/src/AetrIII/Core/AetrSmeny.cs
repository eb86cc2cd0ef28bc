/*
 * Holds a list of shift events and finds the one nearest in time to a given moment.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrSmeny:List<AetrSmena>
    {

        public static lornerex.App.bbVersionText v001 = new lornerex.App.bbVersionText(a.cz.늴닍(), a.cz.닉닖());

        /// <summary>
        /// Returns the event nearest to time that is strictly less than maxMinutes away, in either
        /// direction, or null. For ties, the earlier entry in the list wins. With maxMinutes 60 and
        /// events 50 and 70 minutes away, the 50-minute one is returned; one exactly 60 away is
        /// not.
        /// </summary>
        public AetrSmena Closest(DateTime time, int maxMinutes)
        {
            double min = maxMinutes;
            AetrSmena sm = null;
            foreach (AetrSmena smena in this) {
                double delta = Math.Abs((time - smena.Cas).TotalMinutes);
                if (delta < min) {
                    min = delta;
                    sm = smena;
                }
            }
            return sm;
        }
    }
}
