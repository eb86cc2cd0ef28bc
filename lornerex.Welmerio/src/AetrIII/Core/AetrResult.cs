/*
 * Holds everything computed for one rule: the rule it was built for, its items, and the
 * collections Days, Weeks, TODS, Nahrady, Messages and several interval sets, BePrestavky and
 * NocniSmeny among them. Every collection gets its own empty instance when the object is created,
 * so readers find empty sets rather than null unless a setter later assigns null. AetrResultGroup
 * combines these per-rule results into a group result, and AetrResults builds and groups them.
 */
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrResult
    {
        /// <summary>
        /// AetrResults and AetrResultGroup read Norma.Group and Norma.NameWithoutAttribute without
        /// a null check, so a result is expected to carry a rule.
        /// </summary>
        private AetrNorma norma;
        public AetrNorma Norma
        {
            get { return norma; }
            set { norma = value; }
        }

        /// <summary>
        /// Items holds the rule's records; AetrResultGroup walks them and TOD helpers query them
        /// with PrevItem.
        /// </summary>
        private AetrItems items = new AetrItems();
        public AetrItems Items
        {
            get { return items; }
            set { items = value; }
        }

        private AetrBePrestavky bePrestavky = new AetrBePrestavky();
        public AetrBePrestavky BePrestavky
        {
            get { return bePrestavky; }
            set { bePrestavky = value; }
        }

        private AetrNocniSmeny nocniSmeny = new AetrNocniSmeny();
        public AetrNocniSmeny NocniSmeny
        {
            get { return nocniSmeny; }
            set { nocniSmeny = value; }
        }

        private AetrIntervals preruseniSouvislehoRizeni = new AetrIntervals();
        public AetrIntervals PreruseniSouvislehoRizeni
        {
            get { return preruseniSouvislehoRizeni; }
            set { preruseniSouvislehoRizeni = value; }
        }

        private AetrIntervals dojezdyPotvrzene = new AetrIntervals();
        public AetrIntervals DojezdyPotvrzene
        {
            get { return dojezdyPotvrzene; }
            set { dojezdyPotvrzene = value; }
        }

        private AetrIntervals dojezdyNepotvrzene = new AetrIntervals();
        public AetrIntervals DojezdyNepotvrzene
        {
            get { return dojezdyNepotvrzene; }
            set { dojezdyNepotvrzene = value; }
        }

        /// <summary>
        /// Unlike the other collections, this one is readonly with no setter. The same instance
        /// stays for the object's whole life and can only be filled in place.
        /// </summary>
        private readonly AetrIntervals nepravidelnaDoprava6x24 = new AetrIntervals();
        public AetrIntervals NepravidelnaDoprava6x24
        {
            get { return nepravidelnaDoprava6x24; }
        }

        private AetrDays days = new AetrDays();
        public AetrDays Days
        {
            get { return days; }
            set { days = value; }
        }


        private AetrWeeks weeks = new AetrWeeks();
        public AetrWeeks Weeks
        {
            get { return weeks; }
            set { weeks = value; }
        }



        /// <summary>
        /// Walked by AetrTOD.Next and Prev, which read it in list order.
        /// </summary>
        private AetrTODs todS = new AetrTODs();
        public AetrTODs TODS
        {
            get { return todS; }
            set { todS = value; }
        }

        private AetrNahrady nahrady = new AetrNahrady();
        public AetrNahrady Nahrady
        {
            get { return nahrady; }
            set { nahrady = value; }
        }

        /// <summary>
        /// AetrResults scans these for Error and UserError messages whose interval contains a given
        /// time.
        /// </summary>
        private AetrMessages messages = new AetrMessages();
        public AetrMessages Messages
        {
            get { return messages; }
            set { messages = value; }
        }

        /// <summary>
        /// Only the rule is set here; all collections start as fresh instances, never shared
        /// between results.
        /// </summary>
        public AetrResult(AetrNorma norma)
        {
            this.norma = norma;
        }
    }
}
