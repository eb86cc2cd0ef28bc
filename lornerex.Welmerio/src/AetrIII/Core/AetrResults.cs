/*
 * Holds the per-rule results of one driver evaluation, plus their grouping by rule group. Build
 * clears everything and asks NormyRidice which rules to evaluate. It then builds a result for each
 * enabled rule and groups the results; each new group fetches its full-range rule changes. Other
 * methods scan all results for messages of a given type whose interval contains a time, or for the
 * result that owns a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrResults:List<AetrResult>
    {
        /// <summary>
        /// Linear search by exact group name; the first match wins, and null means no group of that
        /// name exists yet.
        /// </summary>
        public AetrResultGroup FindGroupResult(string groupName) {
            foreach (AetrResultGroup result in this.AetrResultGroups)
            {
                if (result.Group.Name == groupName) return result;
            }

            return null;
        }

        public AetrResultGroup FindGroupResult(AetrNormaGroup group) { 
            return FindGroupResult(group.Name); 
        }

        /// <summary>
        /// Rebuilt from scratch by each Build; a reference held across a Build sees the list
        /// cleared and refilled.
        /// </summary>
        public List<AetrResultGroup> AetrResultGroups = new List<AetrResultGroup>();

        /// <summary>
        /// Adds a result to its group and creates the group on that group's first result.
        /// ZmenyNorem is fetched with full set to true, so the group periods cover MIN_TIME to
        /// MAX_TIME rather than only the items' span.
        /// </summary>
        private void Vyhodnoceni(Aetr aetr1, AetrResult result)
        {
            AetrResultGroup gr = FindGroupResult(result.Norma.Group);
            if (gr == null)
            {
                gr = new AetrResultGroup();
                gr.Group = result.Norma.Group;
                gr.ZmenyNorem = aetr1.NormyRidice.ZmenyNorem(aetr1, result.Norma.Group.Name, true);
                this.AetrResultGroups.Add(gr);
            }
            gr.Results.Add(result);
        }

        private void BuildGroups(Aetr aetr1)
        {
            // Clearing first keeps groups from an earlier Build from piling up next to the new
            // ones.
            AetrResultGroups.Clear();
            foreach (AetrResult result in this)
            {
                Vyhodnoceni(aetr1, result);
            }

        }

        public void Build(Aetr aetr)
        {
            // Removes the previous results; groups are rebuilt at the end, so both stay in step.
            Clear();
            foreach (AetrNorma norma in aetr.NormyRidice.VyhodnocovaneNormy(aetr))
            {
                if (norma != null) {
                    // Rules marked BuildDisable are skipped, and a null result from norma.Build is
                    // not added, so there can be fewer results than rules.
                    if (norma.BuildDisable) continue;

                    AetrResult result = norma.Build(aetr);
                    if (result != null) this.Add(result);
                }
            }
            BuildGroups(aetr);
        }

        /// <summary>
        /// Collects Error-type messages whose Interval contains cas. The output follows result
        /// order, then message order within each result.
        /// </summary>
        public AetrMessage[] TouchError(DateTime cas)
        {
            List<AetrMessage> output = new List<AetrMessage>();
            foreach (AetrResult result in this)
            {
                foreach (AetrMessage msg in result.Messages)
                {
                    if (msg.Type == AetrMessage.AetrMessageType.Error)
                    {
                        if (msg.Interval.Inside(cas))
                        {
                            output.Add(msg);
                        }
                    }

                }
            }
            return output.ToArray();
        }

        /// <summary>
        /// Same scan as TouchError, but for UserError messages.
        /// </summary>
        public AetrMessage[] TouchUserError(DateTime cas)
        {
            List<AetrMessage> output = new List<AetrMessage>();
            foreach (AetrResult result in this)
            {
                foreach (AetrMessage msg in result.Messages)
                {
                    if (msg.Type == AetrMessage.AetrMessageType.UserError)
                    {
                        if (msg.Interval.Inside(cas))
                        {
                            output.Add(msg);
                        }
                    }

                }
            }
            return output.ToArray();
        }

        /// <summary>
        /// Returns the first result holding a message equal to msg under AetrMessage's == operator,
        /// or null.
        /// </summary>
        public AetrResult FindResultByMessage(AetrMessage msg) { 
            foreach(AetrResult result in this){

            foreach(AetrMessage m in result.Messages){
                if (m == msg) { 
                    return result;
                }
            }
            
            
            }
            
            return null;
        }
    }
}
