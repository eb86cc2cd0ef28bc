/*
 * Defines the data objects that DietConst fills from XML and reads when it picks a diet rate.
 * DietStateConfig ties a code and lng_code to three optional parts: a Gen_diet, day intervals with
 * two rates each, and home day intervals with a value and an optional dated list. DietsByState
 * holds one state's flat min, currency and dated list, and DietByYear is the dated amount used in
 * all of these lists. Only some constructors create empty lists; the others leave list null or
 * store the reference the caller passes in.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Built by DietConst.ParseStateConfig through the one-argument constructor. Its parts stay
    /// null when the XML lacks them.
    /// </summary>
    public class DietStateConfig
    {

        private String _code;
        /// <summary>
        /// Must equal a group key exactly, character for character, for LoadDietsByStates to find
        /// any state entries.
        /// </summary>
        private String _lng_code;
        private Double _amount;
        private DietDayIntervals _fintervals;
        private HomeDietDayIntervals _hintervals;
        private Gen_diet _gen_diet;

        /// <summary>
        /// Created only by the one-argument constructor. The other constructors leave it null.
        /// </summary>
        private List<DietByYear> _list;

        public String code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        public String lng_code
        {
            get
            {
                return _lng_code;
            }
            set
            {
                _lng_code = value;
            }
        }

        public Double amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
            }
        }

        public DietDayIntervals fintervals
        {
            get
            {
                return _fintervals;
            }
            set
            {
                _fintervals = value;
            }
        }

        public HomeDietDayIntervals hintervals
        {
            get
            {
                return _hintervals;
            }
            set
            {
                _hintervals = value;
            }
        }

        public Gen_diet gen_diet
        {
            get
            {
                return _gen_diet;
            }
            set
            {
                _gen_diet = value;
            }
        }

        public List<DietByYear> list
        {
            get
            {
                return _list;

            }
            set
            {
                _list = value;
            }
        }

        /// <summary>
        /// Leaves every reference null and amount at 0.
        /// </summary>
        public DietStateConfig()
        {

        }

        public DietStateConfig(String Code)
        {
            code = Code;
            list = new List<DietByYear>();
        }

        /// <summary>
        /// Does not create list, unlike the one-argument constructor, so list stays null.
        /// </summary>
        public DietStateConfig(String Code, DietDayIntervals FIntervals)
        {
            code = Code;
            fintervals = FIntervals;
        }

        /// <summary>
        /// Stores the interval containers the caller passes in as they are, without creating list.
        /// </summary>
        public DietStateConfig(String Code, DietDayIntervals FIntervals, HomeDietDayIntervals HIntervals)
        {
            code = Code;
            fintervals = FIntervals;
            hintervals = HIntervals;
        }
    }

    /// <summary>
    /// Holds a single value, a dated list, or both. Each constructor sets at most one of them,
    /// leaving value at 0 or list null.
    /// </summary>
    public class Gen_diet
    {
        private Double _value;
        private List<DietByYear> _list;

        public Double value
        {
            get
            {
                return _value;
            }
            set 
            { 
                _value = value;
            }
        }

        /// <summary>
        /// DietConst assigns the list it shares with the rest of one config parse, so it is not a
        /// private copy.
        /// </summary>
        public List<DietByYear> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        public Gen_diet()
        {

        }

        public Gen_diet(Double Value)
        {
            value = Value;
        }

        /// <summary>
        /// Stores the caller's list reference, so later changes to that list show through here.
        /// </summary>
        public Gen_diet(List<DietByYear> List)
        {
            list = List;
        }
    }


    /// <summary>
    /// Groups day intervals under one currency string. The list is null until it is assigned.
    /// </summary>
    public class DietDayIntervals
    {
        private String _currency;
        private List<DietDayInterval> _list;

        public String currency
        {
            get
            {
                return _currency;
            }
            set
            {
                _currency = value;
            }
        }

        public List<DietDayInterval> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        public DietDayIntervals()
        {

        }

        public DietDayIntervals(String currency, List<DietDayInterval> list)
        {
            this.currency = currency;
            this.list = list;
        }
    }

    /// <summary>
    /// A time-of-day range with two separate rates. min and max are built as whole hours, and both
    /// rates are 0 until set.
    /// </summary>
    public class DietDayInterval
    {
        private TimeSpan _min;
        private TimeSpan _max;
        private Double _rate_n;
        private Double _rate_d;

        public TimeSpan min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        public TimeSpan max
        {
            get
            {
                return _max;
            }
            set
            { 
                _max = value; 
            }
        }

        public Double rate_n
        {
            get
            {
                return _rate_n;
            }
            set
            {
                _rate_n = value;
            }
        }

        public Double rate_d
        {
            get
            {
                return _rate_d;
            }
            set
            {
                _rate_d = value;
            }
        }

        public DietDayInterval()
        {

        }

        /// <summary>
        /// Sets all four values as given, with no check that Min is below Max.
        /// </summary>
        public DietDayInterval(TimeSpan Min, TimeSpan Max, Double Rate_n, Double Rate_d)
        {
            min = Min;
            max = Max;
            rate_n = Rate_n;
            rate_d = Rate_d;
        }
    }

    /// <summary>
    /// Groups home intervals under one currency string. The list is null until it is assigned.
    /// </summary>
    public class HomeDietDayIntervals
    {
        private String _currency;
        private List<HomeDietDayInterval> _list;

        public String currency
        {
            get
            {
                return _currency;
            }
            set
            {
                _currency = value;
            }
        }

        public List<HomeDietDayInterval> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        public HomeDietDayIntervals()
        {

        }

        public HomeDietDayIntervals(String currency, List<HomeDietDayInterval> list)
        {
            this.currency = currency;
            this.list = list;
        }
    }

    /// <summary>
    /// In GetHomeDietRate, an interval covers times from min up to but not including max.
    /// </summary>
    public class HomeDietDayInterval
    {
        private TimeSpan _min;
        private TimeSpan _max;
        /// <summary>
        /// When positive, this takes priority over the dated list in GetHomeDietRate and
        /// GetYearRate.
        /// </summary>
        private Double _value;
        private List<DietByYear> _list;

        public TimeSpan min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        public TimeSpan max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        public Double value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public List<DietByYear> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        /// <summary>
        /// Only this constructor creates list, and DietConst's parser adds year entries to it
        /// straight away.
        /// </summary>
        public HomeDietDayInterval()
        {
            list = new List<DietByYear>();
        }

        /// <summary>
        /// Leaves list null, so this entry must have a positive value to give a rate without
        /// reading list.
        /// </summary>
        public HomeDietDayInterval(TimeSpan Min, TimeSpan Max, Double Value)
        {
            min = Min;
            max = Max;
            value = Value;
        }
    }

    /// <summary>
    /// One state's entry. A positive min acts as a flat rate that overrides list in GetDietRate,
    /// and 0 means the dated list is used.
    /// </summary>
    public class DietsByState
    {
        private String _state_code;
        /// <summary>
        /// Stored as Single, so a parsed amount is kept at single precision even when read back as
        /// Double.
        /// </summary>
        private Single _min;
        private String _currency;
        private List<DietByYear> _list;

        public String state_code
        {
            get
            {
                return _state_code;
            }
            set
            { 
                _state_code = value;
            }
        }

        public Single min
        {
            get
            {
                return _min;

            }
            set
            {
                _min = value;
            }
        }

        public String currency
        {
            get
            {
                return _currency;
            }
            set
            {
                _currency = value;
            }
        }

        public List<DietByYear> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        public DietsByState()
        {
            list = new List<DietByYear>();
        }

        /// <summary>
        /// A Min that cannot be parsed, null included, is caught and becomes 0, so the entry falls
        /// back to its dated list.
        /// </summary>
        public DietsByState(String State_code, String Min, String Currency)
        {
            state_code = State_code;
            try
            {
                min = Single.Parse(Min);
            }
            catch
            {
                min = 0;
            }
            currency = Currency;
            list = new List<DietByYear>();
        }

        /// <summary>
        /// Stores the caller's list reference and leaves min at 0.
        /// </summary>
        public DietsByState(String State_code, String Currency, List<DietByYear> List)
        {
            state_code = State_code;
            list = List;
            currency = Currency;
        }
    }

    /// <summary>
    /// A date with the amount that applies from it (GetDietRate) or up to it (GetYearRate),
    /// depending on which lookup reads the list.
    /// </summary>
    public class DietByYear
    {
        private DateTime _date;
        private Single _min;

        public DateTime date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        public Single min
        {
            get
            {
                return _min;
            }
            set
            { 
                _min = value;
            }
        }

        public DietByYear()
        {

        }

        /// <summary>
        /// Year becomes January 1 of that year. A non-numeric or out-of-range year falls back to a
        /// fixed default date, and an unparsable Min becomes 0.
        /// </summary>
        public DietByYear(String Year, String Min)
        {
            try
            {
                date = new DateTime(Int32.Parse(Year), 1, 1);
            }
            catch
            {
                date = new DateTime(2022, 1, 1);
            }

            try
            {
                min = Single.Parse(Min);
            }
            catch
            {
                min = 0;
            }
        }
    }
}
