/*
 * Collects the results of all rules in one rule group and combines them into one group-level
 * result. ZmenyNorem must be set before NormaPlatna, BuildGroupResult or GroupResult runs, since
 * all three iterate it. The combined result takes from each rule only the items and interval
 * pieces that fall in periods when ZmenyNorem shows that rule as the active one.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrResultGroup
    {
        /// <summary>
        /// Backing field of Group; despite its name it holds the rule group, not a rule.
        /// </summary>
        private AetrNormaGroup norma;
        public AetrNormaGroup Group { get { return norma; } set { norma = value; } }

        private List<AetrResult> results = new List<AetrResult>();
        public List<AetrResult> Results { 
            get { return results; }
            set { results = value; }
        }

        private AetrNormyZmenaInterval[] zmenyNorem;
        public AetrNormyZmenaInterval[] ZmenyNorem{
            get{ return zmenyNorem; }
            set{ zmenyNorem = value; }
        }

        /// <summary>
        /// True when cas lies in a half-open period whose rule name without attribute equals
        /// JmenoBezAtributu. A period from 8:00 to 10:00 contains 8:00 but not 10:00, so adjacent
        /// periods never both match. Periods with no rule are skipped.
        /// </summary>
        public bool NormaPlatna(DateTime cas, string JmenoBezAtributu) { 
            foreach (AetrNormyZmenaInterval zmenaNormy in zmenyNorem) {

                if ((cas >= zmenaNormy.CAS_OD) 
                    && (cas < zmenaNormy.CAS_DO)
                    && (zmenaNormy.Norma != null)
                    && (zmenaNormy.Norma.NameWithoutAttribute == JmenoBezAtributu))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first result whose rule name without attribute matches, or null; variants
        /// that differ only in attribute map to the same result.
        /// </summary>
        public AetrResult ResultByNorma(string JmenoBezAtributu) { 
            foreach (AetrResult result in results) {
                if (result.Norma.NameWithoutAttribute == JmenoBezAtributu) return result;
            }

            return null;
        }

        private AetrResult groupResult;
        /// <summary>
        /// Built on first read and cached. Later changes to Results or ZmenyNorem do not reset it,
        /// so both must be final before the first read.
        /// </summary>
        public AetrResult GroupResult { 
            get {
                if (groupResult == null) groupResult = BuildGroupResult();
                return groupResult;
            }
        }


       /// <summary>
       /// Creates a result for an n_GRP rule of this group. Each item is cloned into it when the
       /// item's time falls in a period of its own rule. Then, for each period with a rule, that
       /// rule's NocniSmeny and BePrestavky are cut to the period and added. A period whose rule
       /// has no result adds nothing.
       /// </summary>
       public AetrResult BuildGroupResult() {
            AetrResult groupresult = new AetrResult(new lornerex.Welmerio.AetrIII.Normy.n_GRP(this.norma));

            foreach (AetrResult result in results)
            {
                foreach (AetrItem item in result.Items)
                {                        
                    if (NormaPlatna(item.Time, result.Norma.NameWithoutAttribute)) {
                        // The clone is made for the group's item collection rather than shared
                        // with the rule's result.
                        groupresult.Items.Add(item.Clone(groupresult.Items));
                    }

                }
            }

            foreach (AetrNormyZmenaInterval zmenaNormy in zmenyNorem) {
                if (zmenaNormy.Norma != null) {

                    AetrResult normaResult = ResultByNorma(zmenaNormy.Norma.NameWithoutAttribute);
                    if (normaResult != null)
                    {
                        AetrIntervals ivs1 = normaResult.NocniSmeny.VyrizniInterval(
                            zmenaNormy.CAS_OD, zmenaNormy.CAS_DO);
                        groupresult.NocniSmeny.AddIntervals(ivs1);

                        AetrIntervals ivs2 = normaResult.BePrestavky.VyrizniInterval(
                            zmenaNormy.CAS_OD, zmenaNormy.CAS_DO);
                        groupresult.BePrestavky.AddIntervals(ivs2);
                    }
                }
            }

            return groupresult;
        }

    }
}
