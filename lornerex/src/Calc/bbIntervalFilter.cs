/*
 * Averages values over a sliding time window by bucketing them into a ring of time slots, each
 * lasting the window length divided by the slot count, in UtcNow time. AddValue writes into the
 * current slot until it expires, then moves one slot on and reuses it. GetAverage combines the
 * slots whose end time falls within the last window. For angles, each slot accumulates sines and
 * cosines so that the mean direction is taken as a vector.
 */
using System;
namespace lornerex.Calc
{	public class bbIntervalFilter
    {	public int IntervalLengthMilliSeconds
        {	get
            {	return intervalLength;
            }
        }
        public int SamplesPerInterval
        {	get
            {	return samplesPerInterval;
            }
        }
        public bool ContainsAnglesInDegrees
        {	get
            {	return containsAngles;
            }
        }
        readonly int intervalLength;
        readonly int samplesPerInterval;
        readonly bool containsAngles;
        /// <summary>
        /// Integer division, so 1000 ms over 3 slots gives 333 ms. A slot count of zero throws
        /// here, and a window shorter than the slot count gives zero, which AddValue later divides
        /// by.
        /// </summary>
        readonly int sampleLength;
        int currentIndex;
		readonly Sample[] samples;
		/// <summary>
		/// sum and quantity hold the running total and count, or for angles the sine and cosine
		/// sums. isNew marks a slot whose totals are stale and must be reset on its next Add.
		/// </summary>
		private struct Sample
		{	public bool isNew;
            public double sum;
            public double quantity;
            public DateTime validUntil;
            /// <summary>
            /// Because Sample is a struct, Add must be called on the array element itself for the
            /// change to stick.
            /// </summary>
            public void Add(double newValue, bool isAngle = false)
            {   if (isNew)
                {   sum = 0.0;
                    quantity = 0.0;
                }
                if (!isAngle)
                {   sum += newValue;
                    quantity ++;
                }
                else
                {   sum += Math.Sin(bbMath.degrees_TO_radians(newValue));
                    quantity += Math.Cos(bbMath.degrees_TO_radians(newValue));
                }
                isNew = false;
            }
        }
        public bbIntervalFilter(int intervalLengthMilliseconds, int samplesPerInterval, bool containsAnglesInDegrees = false)
        {   intervalLength = intervalLengthMilliseconds;
            this.samplesPerInterval = samplesPerInterval;
            containsAngles = containsAnglesInDegrees;
            sampleLength = intervalLengthMilliseconds / samplesPerInterval;
            samples = new Sample[samplesPerInterval];
            for (int i = 0; i < samplesPerInterval; i++) samples[i].isNew = true;
        }
        public void AddValue(double value)
        {   DateTime now = DateTime.UtcNow;
            // A fresh slot's lifetime begins with the first value it receives.
            if (samples[currentIndex].isNew)
            {   samples[currentIndex].validUntil = now.AddMilliseconds(sampleLength);
                samples[currentIndex].Add(value, ContainsAnglesInDegrees);
            }
            else if (samples[currentIndex].validUntil > now)
            {   samples[currentIndex].Add(value, ContainsAnglesInDegrees);
            }
            else
            {   int mini = (int)(now - samples[currentIndex].validUntil).TotalMilliseconds / sampleLength + 1;
                DateTime datmin = samples[currentIndex].validUntil.AddMilliseconds(mini * sampleLength);
                currentIndex ++;
                if (currentIndex >= SamplesPerInterval) currentIndex = 0;
                samples[currentIndex].validUntil = datmin;
                samples[currentIndex].isNew = true;
                samples[currentIndex].Add(value, ContainsAnglesInDegrees);
            }
        }
        /// <summary>
        /// Returns defaultValue when no slot is current.
        /// </summary>
        public double GetAverage(double defaultValue = 0.0)
        {   DateTime dat = DateTime.UtcNow;
            DateTime datmin = dat.AddMilliseconds(-IntervalLengthMilliSeconds);
            if (!ContainsAnglesInDegrees)
            {   double count = 0;
                double ret = 0.0;
                foreach (Sample o in samples)
                {   if (o.validUntil < datmin || o.isNew) continue;
                    count ++;
                    // Each slot's mean has equal weight, whatever its count. Example: one slot
                    // holding 1 and 3 and another holding 8 average to 5, not 4.
                    ret += (o.sum / o.quantity);
                }
                if (count > 0) return ret / count;
                else return defaultValue;
            }
            else
            {   double ret1 = 0.0;
                double ret2 = 0.0;
                foreach (Sample o in samples)
                {   if (o.validUntil < datmin || o.isNew) continue;
                    ret1 += o.sum;
                    ret2 += o.quantity;
                
                }
                // Both sums are zero when there is no current slot or the vectors cancel.
                // Otherwise atan2 of the totals gives a mean direction between -180 and 180.
                // Example: 350 and 10 degrees give about 0, not 180.
                if (ret1 == 0.0 && ret2 == 0.0) return defaultValue;
                else return bbMath.radians_TO_degrees(Math.Atan2(ret1, ret2));
            }
        }
    }
}
