/*
 * Turns tacho activity names and durations into display strings, taking each label and the hour
 * and minute suffixes from bbDesignLNG entries cast to string.
 */
using System;

namespace lornerex.Welmerio.Design
{
    /// <summary>
    /// Class Text converts tacho strings to display strings.
    /// </summary>
    public class Text
    {
        /// <summary>
        /// Uses the same exact-match chain of names as Colors.ActivityToColor but returns a
        /// localized label instead of a color.
        /// </summary>
        public static string ActivityToString(string act)
        {
            if (act == "dtenRest")
                return (string)bbDesignLNG.strPrestavka;
            if (act == "dtenBreak")
                return (string)bbDesignLNG.strDenniOdpocinek;
            if (act == "dtenWeekRest")
                return (string)bbDesignLNG.strTydenniOdpocinek;
            if (act == "dtenAvailability2")
                return (string)bbDesignLNG.strPohotovost;
            if (act == "dtenBusy")
                return (string)bbDesignLNG.strJinaPrace;
            if (act == "dtenDrive2")
                return (string)bbDesignLNG.strRizeni;
            if (act == "dtenFerryTrainCrossing2")
                return (string)bbDesignLNG.strPohotovostTrajekt;
            if (act == "dtenFerryTrainCrossing3")
                return (string)bbDesignLNG.strJinaPraceTrajekt;
            if (act == "dtenFerryTrainCrossing1")
                return (string)bbDesignLNG.strRizeniTrajekt;
            if (act == "dtenBeBreak")
                return (string)bbDesignLNG.strBePrestavka;
            if (act == "dtenDriveBreak")
                return (string)bbDesignLNG.strPreruseniSouvislehoRizeni;
            if (act == "dtenDrive")
                return (string)bbDesignLNG.strPreruseniSouvislePrace;

            // Unlisted names, including "dtenAvailability", come back as a fixed prefix, the name
            // and a period. A null name gives only the prefix and the period, because
            // concatenation treats null as empty.
            return "Неизвестный:" + act + ".";
        }

        /// <summary>
        /// Converts a time span to hours and minutes.
        /// </summary>
        public static string DateTimeToHHMMString(TimeSpan span)
        {
            // Hours are the floor of TotalHours, so whole days are folded into the hour count.
            // Minutes is only the 0-59 remainder and is not zero-padded: 1505 minutes gives 25,
            // strHod, a space, 5, strMin.
            return Math.Floor(span.TotalHours).ToString() + (string)bbDesignLNG.strHod + " " + span.Minutes.ToString() + (string)bbDesignLNG.strMin;
        }

        /// <summary>
        /// Converts minutes to hours and minutes.
        /// </summary>
        public static string DateTimeToHHMMString(double minutes)
        {
            // The cast truncates fractional minutes, so 90.9 becomes 90 and prints as 1 hour 30.
            // Minutes.ToString reaches the TimeSpan overload through this method.
            return DateTimeToHHMMString(new TimeSpan(0, 0, (int)minutes, 0, 0));
        }
    }
}
