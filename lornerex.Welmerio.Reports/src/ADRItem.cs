/*
 * Holds one item as four plain values, with no checks: UN and amount as integers, and obalsk and
 * unit as strings. Each property reads and writes its backing field directly, so the parameterless
 * constructor leaves both strings null and both integers 0.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class ADRItem
    {
        private Int32 _un;
        private String _obalsk;
        private Int32 _amount;
        private String _unit;

        public Int32 UN
        {
            get
            {
                return _un;
            }
            set
            {
                _un = value;
            }
        }

        public String obalsk
        {
            get
            {
                return _obalsk;
            }
            set
            {
                _obalsk = value;
            }
        }

        public Int32 amount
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

        public String unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }

        public ADRItem()
        {

        }

        /// <summary>
        /// Assigns through the properties, so the result is the same as setting the four properties
        /// one by one after using the empty constructor.
        /// </summary>
        public ADRItem(Int32 un, String obalsk, Int32 amount, String unit)
        {
            UN = un;
            this.obalsk = obalsk;
            this.amount = amount;
            this.unit = unit;
        }
    }
}
