/*
 * Keeps activity changes in insertion order, flagging any record timed before its predecessor and
 * also marking it when that time is exactly midnight.
 */
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
  public class ValbevoActivityChangeInfos : List<ValbevoActivityChangeInfo>
  {
    public void Add(ValbevoActivityChangeInfo o)
    {
      if ((this.Count > 0) && (this[this.Count - 1].Cas > o.Cas))
      {
        o.OrderError = true;
        if ((o.Cas.Hour == 0) && (o.Cas.Minute == 0))
          o.OrderMidnightError = true;
      }
      base.Add(o);
    }
  }
}
