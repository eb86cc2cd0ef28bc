/*
 * Progress kept between planning steps; LastClosedDayEnd stays DateTime.MinValue until it is set.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrNormaPlanState
    {
        public AetrItem LastPreparedItem;
        public System.DateTime LastClosedDayEnd = System.DateTime.MinValue;

        public AetrNormaPlanState()
        {
        }
    }
}
