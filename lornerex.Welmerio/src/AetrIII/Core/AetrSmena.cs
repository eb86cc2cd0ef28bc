/*
 * Describes one shift boundary event: its time, type string, state and region. The Begin, End,
 * Card, Manually and Vehicle flags come from the prefix or suffix of Typ. StatAndType builds a
 * display string from Stat and MCVStr. Instances sort by Cas alone.
 */
using System;

namespace lornerex.Welmerio.AetrIII.Core
{
    public partial class AetrSmena:ICloneable,IComparable
    {
        public bool Begin { 
            // These flags call Typ.StartsWith and EndsWith directly, so Typ must not be null.
            get { return this.Typ.StartsWith(a.cz.능()); }
        }

        public bool End {
            get { return this.Typ.StartsWith(a.cz.늛()); }
        }

        public bool Card { 
            get { return this.Typ.EndsWith(a.cz.늘()); }
        }

        public bool Manually
        {
            get { return this.Typ.EndsWith(a.cz.늩닌()); }
        }

        public bool Vehicle
        {
            get { return this.Typ.EndsWith(a.cz.뉺뉫()); }
        }




        /// <summary>
        /// Checks Manually, then Card, then Vehicle, so when Typ could match more than one suffix,
        /// the earlier check decides.
        /// </summary>
        public string MCVStr { 
            get {
                if (this.Manually) return a.cz.닌늖();
                if (this.Card) return a.cz.늞();
                if (this.Vehicle) return a.cz.늚닞();

                return a.cz.늍();
            
            }
        }

        /// <summary>
        /// Card events show only Stat. Otherwise a Begin event puts Stat before the MCV string, and
        /// every other event puts the MCV string first.
        /// </summary>
        public string StatAndType { 
            get {
                if (this.Begin) {
                    if(this.Card) return this.Stat;
                    return this.Stat + a.cz.닉늦() + this.MCVStr;
                }else
                {
                    if (this.Card) return this.Stat;
                    return this.MCVStr + a.cz.닉늦() + this.Stat;
                }
            }
        }

        public DateTime Cas = DateTime.MinValue;
        public string Typ = a.cz.늍();
        public string Stat = a.cz.늌늋();
        public string Region = a.cz.늍();

        public AetrSmena(DateTime cas, string Typ, string Stat, string Region)
        {
            this.Cas = cas;
            this.Stat = Stat;
            this.Typ = Typ;
            this.Region = Region;
        }

        /// <summary>
        /// Shallow copy of all fields.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Compares start times only, so events at the same moment rank equal. obj must be an
        /// AetrSmena.
        /// </summary>
        public int CompareTo(object obj)
        {
            return Cas.CompareTo((obj as AetrSmena).Cas);
        }
    }
}
