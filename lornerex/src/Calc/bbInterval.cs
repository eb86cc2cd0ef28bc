/*
 * Represents a DateTime span from CAS_OD to CAS_DO that starts unbounded (MinValue to MaxValue).
 * It also carries a group label, a flag saying whether the span counts in sums, and a margin for
 * widened bounds. Length can be read and set in minutes, anchored either at the start or at the
 * end. Intersects tests for overlap with touching ends excluded, and OdectiInterval subtracts
 * another span in place, handing back the right-hand remainder when that span lies strictly
 * inside.
 */
using System;
namespace lornerex.Calc
{	public class bbInterval
    {	private DateTime casOd = DateTime.MinValue;
        public DateTime CAS_OD
        {	get
            {	return this.casOd;
            }
            set
            {	this.casOd = value;
            }
        }
        /// <summary>
        /// Start widened by Margin. The tick check keeps the result from going below
        /// DateTime.MinValue, which would throw, so near the minimum the unwidened start is
        /// returned.
        /// </summary>
        public DateTime CAS_OD_MARGIN
        {	get
            {	if (this.casOd.Ticks > margin.Ticks) return this.casOd - margin;
                else return this.casOd;
            }
        }
        private DateTime casDo = DateTime.MaxValue;
        public DateTime CAS_DO
        {	get
            {	return casDo;
            }
            set
            {	casDo = value;
            }
        }
        /// <summary>
        /// End widened by Margin and capped at DateTime.MaxValue for the same reason, so the
        /// default unbounded end stays MaxValue.
        /// </summary>
        public DateTime CAS_DO_MARGIN
        {	get
            {	if (casDo < DateTime.MaxValue - margin)
                    return casDo + margin;
                else
                    return DateTime.MaxValue;
            }
        }
        private TimeSpan margin;
        public TimeSpan Margin
        {	get
            {	return margin;
            }
            set
            {	margin = value;
            }
        }
        private string group = d.dp.퀣();
        public string GROUP
        {	get
            {	return group;
            }
            set
            {	group = value;
            }
        }
        private bool isSumable = true;
        public bool IsSumable
        {	get
            {	return isSumable;
            }
            set
            {	isSumable = value;
            }
        }
        /// <summary>
        /// True when the start is not before the end, which includes the state left by SetEmpty.
        /// </summary>
        public bool Empty
        {	get
            {	return this.casOd >= casDo;
            }
        }
        public double MinuteLength
        {	get
            {	return bbDateTime.MinuteSpan(this.casOd, casDo);
            }
            // Keeps the start and moves the end.
            set
            {	casDo = this.casOd.AddMinutes(value);
            }
        }
        public double MinuteLengthFromEnd
        {	get
            {	return bbDateTime.MinuteSpan(this.casOd, casDo);
            }
            // Keeps the end and moves the start. Example: setting 30 on 10:00-11:00 gives
            // 10:30-11:00.
            set
            {	this.casOd = casDo.AddMinutes(-value);
            }
        }
        public bbInterval()
        {   
        }
        public bbInterval(DateTime CAS_OD, DateTime CAS_DO)
        {	this.casOd = CAS_OD;
            this.casDo = CAS_DO;
        }
		public bbInterval(DateTime CAS_OD, double minuteLength)
		{	this.casOd = CAS_OD;
			this.casDo = CAS_OD.AddMinutes(minuteLength);
		}
		public bbInterval(DateTime CAS_OD, DateTime CAS_DO, string GROUP)
        {	this.casOd = CAS_OD;
            this.casDo = CAS_DO;
            this.group = GROUP;
        }
        /// <summary>
        /// Open at the start and closed at the end: a time equal to CAS_OD is outside, and a time
        /// equal to CAS_DO is inside.
        /// </summary>
        public bool Inside(DateTime cas)
        {	return cas > this.casOd && cas <= casDo;
        }
        public override string ToString()
        {	return this.casOd.ToString() + d.dp.퀸() + this.casDo.ToString();
        }
        /// <summary>
        /// Checks whether either span has an endpoint inside the other. Touching spans do not
        /// intersect: 8:00-10:00 and 10:00-12:00 fail all four tests.
        /// </summary>
        public bool Intersects(DateTime CAS_OD, DateTime CAS_DO)
        {	if (this.casOd >= CAS_OD && this.casOd < CAS_DO) return true;
            if (this.casDo > CAS_OD && this.casDo <= CAS_DO) return true;
            if (CAS_OD >= this.casOd && CAS_OD < this.casDo) return true;
            if (CAS_DO > this.casOd && CAS_DO <= this.casDo) return true;
            return false;
        }
        public bool Intersects(bbInterval i)
        {	return this.Intersects(i.casOd, i.casDo);
        }
        /// <summary>
        /// Only ever narrows the span, so the result is its intersection with the given bounds.
        /// </summary>
        public void SetBounds(DateTime CAS_OD, DateTime CAS_DO)
        {	if (this.casOd < CAS_OD) this.casOd = CAS_OD;
            if (this.casDo > CAS_DO) this.casDo = CAS_DO;
        }
        public void SetEmpty()
        {	this.casOd = DateTime.MinValue;
            this.casDo = DateTime.MinValue;
        }
        public void SetNewLengthFromStart(double minuteLength)
        {
            this.casDo = this.casOd.AddMinutes(minuteLength);
        }
        /// <summary>
        /// Subtracts i from this span in place. secInterval is set only when i lies strictly
        /// inside. Example: 8:00-12:00 minus 9:00-10:00 leaves 8:00-9:00 here and returns
        /// 10:00-12:00 with the same group. Empty or non-overlapping inputs change nothing.
        /// </summary>
        public void OdectiInterval(bbInterval i, out bbInterval secInterval)
        {	secInterval = null;
            if (i.Empty) return;
            if (this.Empty) return;
            if (i.casOd >= this.casDo) return;
            if (i.casDo <= this.casOd) return;
            // When fully covered, this span is made empty rather than being removed anywhere.
            if (this.casOd >= i.casOd && this.casDo <= i.casDo)
            {	this.SetEmpty();
            }
            else if (i.casOd >= this.casOd && i.casDo <= this.casDo)
            {	if (i.casOd > this.casOd)
                {   if (i.casDo < this.casDo)
                    {   secInterval = new bbInterval(i.casDo, this.casDo, group);
                    }
                    // Keeps the left part; when i ends exactly at casDo there is no right part to
                    // return.
                    this.casDo = i.casOd;
                }
                else
                {	this.casOd = i.casDo;
                }
            }
            else if (i.casDo > this.casOd && i.casDo <= this.casDo)
            {	this.casOd = i.casDo;
            }
            else if (i.casOd > this.casOd && i.casOd < this.casDo)
            {	this.casDo = i.casOd;
            }
            return;
        }

        /// <summary>
        /// Copies the bounds and the group only, so Margin and IsSumable take their defaults in the
        /// copy.
        /// </summary>
        public virtual bbInterval Clone()
        {   return new bbInterval(this.casOd, this.casDo, group);
        }
    }
}
