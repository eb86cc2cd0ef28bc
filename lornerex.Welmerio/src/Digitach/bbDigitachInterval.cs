using System;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// A time span from CAS_OD to CAS_DO. The default covers the whole DateTime range. It counts as
    /// empty when the start is not before the end.
    /// </summary>
    public class bbDigitachInterval
    {
        public DateTime CAS_OD = DateTime.MinValue;
        public DateTime CAS_DO = DateTime.MaxValue;

        public bbDigitachInterval()
        {
        }

        public bbDigitachInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public bbDigitachInterval(DateTime CAS_OD, double minuteLength)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_OD.AddMinutes(minuteLength);
        }

        /// <summary>
        /// Říká zda časový okamžit patří do intervalu
        /// </summary>
        public bool Inside(DateTime cas)
        {
            // Start-exclusive, end-inclusive. For 08:00–09:00, 09:00 is inside and 08:00 is not.
            return cas > CAS_OD && cas <= CAS_DO;
        }

        /// <summary>
        /// Vrací délku rozpětí v minutách
        /// </summary>
        public double MinuteLength
        {
            get
            {
                // Absolute value, so a reversed interval reports a positive length: 10:00→09:30
                // gives 30.
                return this.Length(this.CAS_OD, this.CAS_DO);
            }
            set
            {
                // Keeps the start and moves the end.
                this.CAS_DO = this.CAS_OD.AddMinutes(value);
            }
        }

        /// <summary>
        /// Nastaví délku od konce v minutách
        /// </summary>
        public double MinuteLengthFromEnd
        {
            get
            {
                return this.Length(this.CAS_OD, this.CAS_DO);
            }
            set
            {
                // Keeps the end and moves the start back by the given minutes.
                this.CAS_OD = this.CAS_DO.AddMinutes(-value);
            }
        }

        /// <summary>
        /// spočte délku rozmezí
        /// </summary>
        private double Length(TimeSpan i)
        {
            return Math.Abs(i.TotalMinutes);
        }

        private double Length(DateTime CAS_OD, DateTime CAS_DO)
        {
            return Length(CAS_DO.Subtract(CAS_OD));
        }

        /// <summary>
        /// Říká zda interval je prázdný
        /// </summary>
        public bool Empty
        {
            get
            {
                // Zero-length intervals count as empty.
                return this.CAS_OD >= this.CAS_DO;
            }
        }

        /// <summary>
        /// Zda interval protíná interval jiný
        /// </summary>
        public bool Intersects(DateTime CAS_OD, DateTime CAS_DO)
        {
            //celý interval obsahuje náš počátek
            if (this.CAS_OD >= CAS_OD && this.CAS_OD < CAS_DO)
            {
                return true;
            }

            //celý interval obsahuje náš konec
            if (this.CAS_DO > CAS_OD && this.CAS_DO <= CAS_DO)
            {
                return true;
            }

            //Počátek intervalu obsahuje náš počátek
            if (CAS_OD >= this.CAS_OD && CAS_OD < this.CAS_DO)
            {
                return true;
            }

            //konec intervalu obsahuje náš konec
            if (CAS_DO > this.CAS_OD && CAS_DO <= this.CAS_DO)
            {
                return true;
            }

            // Intervals that only touch do not intersect: 08:00–09:00 and 09:00–10:00 return
            // false.
            return false;
        }

        /// <summary>
        /// Zda interval protíná interval jiný
        /// </summary>
        public bool Intersects(bbDigitachInterval i)
        {
            return Intersects(i.CAS_OD, i.CAS_DO);
        }

        /// <summary>
        /// Zúží rozsah platnosti nikoliv rozšiřuje
        /// </summary>
        public void SetBounds(DateTime CAS_OD, DateTime CAS_DO)
        {
            // Can only narrow. Bounds that do not overlap leave an empty interval: 08:00–09:00
            // bounded to 10:00–11:00 becomes 10:00–09:00.
            if (this.CAS_OD < CAS_OD)
            {
                this.CAS_OD = CAS_OD;
            }
            if (this.CAS_DO > CAS_DO)
            {
                this.CAS_DO = CAS_DO;
            }
        }

        /// <summary>
        /// Nastaví prázný
        /// </summary>
        public void SetEmpty()
        {
            // Both ends equal, so Empty is true.
            this.CAS_OD = DateTime.MinValue;
            this.CAS_DO = DateTime.MinValue;
        }

        public void SetNewLengthFromStart(double minuteLength)
        {
            this.CAS_DO = this.CAS_OD.AddMinutes(minuteLength);
        }

        /// <summary>
        /// Odečte interval i od aktuálního intervalu
        /// </summary>
        public void OdectiInterval(bbDigitachInterval i, out bbDigitachInterval secInterval)
        {
            // secInterval is non-null only when i lies strictly inside this interval. This
            // instance then keeps the left part and secInterval the right. Example: 08:00–12:00
            // minus 09:00–10:00 leaves 08:00–09:00 here and 10:00–12:00 in secInterval.
            secInterval = null;

            if (i.Empty)
            {
                return;
            }
            if (this.Empty)
            {
                return;
            }
            // Disjoint or merely touching intervals leave this one unchanged.
            if (i.CAS_OD >= this.CAS_DO)
            {
                return;
            }
            if (i.CAS_DO <= this.CAS_OD)
            {
                return;
            }

            //odebrání celého našeho intervalu
            if (this.CAS_OD >= i.CAS_OD && this.CAS_DO <= i.CAS_DO)
            {
                SetEmpty();
                return;
            }

            //V intervalu je vnitřní pozice intervalu
            if (i.CAS_OD >= this.CAS_OD && i.CAS_DO <= this.CAS_DO)
            {
                if (i.CAS_OD > this.CAS_OD)
                {
                    if (i.CAS_DO < this.CAS_DO)
                    {
                        secInterval = new bbDigitachInterval(i.CAS_DO, this.CAS_DO);
                    }

                    this.CAS_DO = i.CAS_OD;
                }
                else
                {
                    // i shares our start, so only the part after i remains.
                    this.CAS_OD = i.CAS_DO;
                }
                return;
            }

            // interval obsahuje počátek našeho intervalu
            if (i.CAS_DO > this.CAS_OD && i.CAS_DO <= this.CAS_DO)
            {
                this.CAS_OD = i.CAS_DO;
                return;
            }

            // interval obsahuje konec intervalu
            if (i.CAS_OD > this.CAS_OD && i.CAS_OD < this.CAS_DO)
            {
                this.CAS_DO = i.CAS_OD;
                return;
            }

        }

        /// <summary>
        /// Klonuje interval
        /// </summary>
        public virtual bbDigitachInterval Clone()
        {
            // Virtual so that derived types can return their own type. The list subtraction clones
            // an item to split it.
            return new bbDigitachInterval(CAS_OD, CAS_DO);
        }

    }
}
