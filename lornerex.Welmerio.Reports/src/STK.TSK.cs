/*
 * Reports whether a vehicle check holds any non-empty parameter under one of two key families,
 * each key being a prefix from bm followed by an index from 0 to 10.
 */
using lornerex.Welmerio.Objects;

using a;

namespace lornerex.Welmerio.Reports
{
    public partial class STK
    {
        public static bool GetTSKDone(string repid, bbKONTROLAVOZIDLA selectcar)
        {
            // Stops at the first non-empty value; finding none among all eleven keys yields false.
            for (int index = 0; index < 11; index++)
            {
                if (selectcar.Params.GetString(bm.췑춵() + index.ToString()) != string.Empty)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetTSKBad(string repid, bbKONTROLAVOZIDLA selectcar)
        {
            for (int index = 0; index < 11; index++)
            {
                // Same scan as GetTSKDone, but with a different prefix.
                if (selectcar.Params.GetString(bm.춿췐() + index.ToString()) != string.Empty)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
