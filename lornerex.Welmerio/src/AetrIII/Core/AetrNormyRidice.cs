/*
 * Keeps a driver's rule assignments sorted by rule group and answers which rules apply at a given
 * time. LoadBegin creates one empty group for each group in AetrManager.Groups. Each LoadItem call
 * files one loaded record into a group's main list or out list, chosen by its source id. LoadEnd
 * then makes every group prepare its lists and build a merged timeline. So LoadBegin, the LoadItem
 * calls and one LoadEnd must run before any query. The query methods look up a group by name and
 * hand the work to its merged timeline. They return an empty array, the local time zone, false or
 * 0 when the name matches no group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lornerex.Welmerio.AetrIII.Core
{
    public partial class AetrNormyRidice
    {
        /// <summary>
        /// Every LoadBegin assigns a new list here, so a reference taken before a reload still
        /// points to the old groups.
        /// </summary>
        public List<AetrNormySkupina> Groups = new List<AetrNormySkupina>();

        public AetrNormyRidice() { }
        public static lornerex.App.bbVersionText v00 = new lornerex.App.bbVersionText(a.cz.닉늇(), a.cz.닉뉹());

        /// <summary>
        /// Linear search by exact, case-sensitive name. If names repeat, the first match wins; with
        /// no match the result is null.
        /// </summary>
        public AetrNormySkupina FindByGroupName(string group)
        {
            foreach (AetrNormySkupina skupina in Groups)
            {
                if (skupina.Group.Name == group) return skupina;
            }
            return null;
        }

        public void LoadBegin()
        {
            // A new list drops all groups and records from any earlier load, so loading twice does
            // not duplicate them.
            Groups = new List<AetrNormySkupina>();

            foreach (AetrNormaGroup group in AetrManager.Groups)
            {
                Groups.Add(new AetrNormySkupina(group));
            }


        }

        public void LoadItem(long externID, DateTime cas, string zdrojID, string normaID, string timeZoneID)
        {
            // An unknown rule name falls back to the default rule of the main group; where that
            // default is not found either, the record adds no rule (as Prepare adds no default).
            AetrNormaInfo ni = AetrManager.NormaInfoByName(normaID);
            if (ni == null) ni = AetrManager.NormaInfoByName(a.cz.늪늷());
            if (ni == null) return;

            // A rule whose group was not created by LoadBegin gets a new group here. The group
            // list can therefore hold more entries than AetrManager.Groups.
            AetrNormySkupina sk = FindByGroupName(ni.Group.Name);
            if (sk == null)
            {
                sk = new AetrNormySkupina(ni.Group);
                Groups.Add(sk);
            }

            // The change record carries the external id, start time, rule and time zone id; its
            // end comes from the timeline it lands in.
            AetrNormySkupinaZmena z = new AetrNormySkupinaZmena();
            z.ExternID = externID;
            z.Cas = cas;
            z.Norma = ni;
            z.TimeZoneID = timeZoneID;

            // A source id matching neither value drops the record, though a group may already have
            // been added above for it.
            if (zdrojID == a.cz.뉸뉾()) sk.NormyMain.Items.Add(z);
            else if (zdrojID == a.cz.늿늨()) sk.NormyOut.Items.Add(z);

        }

        /// <summary>
        /// LoadEnd with documents lets each group lay RezimOut documents over its merged timeline;
        /// the overload below passes null and merges only main records.
        /// </summary>
        public void LoadEnd(AetrDoklad[] doklady)
        {
            foreach (AetrNormySkupina sk in Groups)
            {
                sk.Prepare(doklady);
            }
        }

        /// <summary>
        /// Without documents each merged timeline is a copy of the main changes only.
        /// </summary>
        public void LoadEnd()
        {
            foreach (AetrNormySkupina sk in Groups)
            {
                sk.Prepare(null);
            }
        }

        /// <summary>
        /// For each group, takes the rule names active over the span of the driver's items, or over
        /// 1990 to 2099 when there are no items. Each name is resolved through
        /// AetrManager.NormaByName and unknown names are skipped. Nothing removes a rule listed by
        /// two groups. The sort uses AetrNorma's own comparison.
        /// </summary>
        public AetrNorma[] VyhodnocovaneNormy(Aetr aetr)
        {
            List<AetrNorma> normy = new List<AetrNorma>();

            foreach (AetrNormySkupina group in Groups)
            {
                string[] names;

                if (aetr.Items.Count > 0)
                {
                    names = group.NormyMerged.SeznamNorem(aetr.Items.CAS_OD, aetr.Items.CAS_DO);
                }
                else
                {
                    names = group.NormyMerged.SeznamNorem(new DateTime(1990, 1, 1), new DateTime(2099, 1, 1));
                }

                foreach (string name in names)
                {
                    AetrNorma norma = AetrManager.NormaByName(name);
                    if (norma != null)
                    {
                        normy.Add(norma);
                    }
                }
            }
            normy.Sort();
            return normy.ToArray();
        }




        /// <summary>
        /// These bounds set the span used when ZmenyNorem is called with full set to true.
        /// </summary>
        static public DateTime MIN_TIME = new DateTime(2000, 1, 1);
        static public DateTime MAX_TIME = new DateTime(2030, 1, 1);

        /// <summary>
        /// Returns the group's merged changes between CAS_OD and CAS_DO, or an empty array when no
        /// group has that name.
        /// </summary>
        public AetrNormyZmenaInterval[] ZmenyNorem(Aetr aetr, string GroupName, DateTime CAS_OD, DateTime CAS_DO)
        {
            AetrNormySkupina group = this.FindByGroupName(GroupName);
            if (group == null) return new AetrNormyZmenaInterval[0];
            return group.NormyMerged.ZmenyNorem(CAS_OD, CAS_DO);
        }


        /// <summary>
        /// With full false, the span is the driver's items from CAS_OD to CAS_DO; with full true it
        /// is MIN_TIME to MAX_TIME, so the result does not depend on the items.
        /// </summary>
        public AetrNormyZmenaInterval[] ZmenyNorem(Aetr aetr, string GroupName, bool full)
        {
            if (!full) return ZmenyNorem(aetr, GroupName, aetr.Items.CAS_OD, aetr.Items.CAS_DO);
            return ZmenyNorem(aetr, GroupName, MIN_TIME, MAX_TIME);
        }

        /// <summary>
        /// An unknown group falls back to the machine's local time zone, not to a rule's zone.
        /// </summary>
        public TimeZoneInfo TimeZone(string GroupName, DateTime time)
        {
            AetrNormySkupina group = this.FindByGroupName(GroupName);
            if (group == null) return TimeZoneInfo.Local;
            return group.NormyMerged.TimeZone(time);
        }



        /// <summary>
        /// The two bool checks answer false for an unknown group. The WithoutAttribute variant
        /// matches rule names without their attribute part.
        /// </summary>
        public bool AktivniNorma(string GroupName, string NormaName, DateTime Cas)
        {
            AetrNormySkupina group = this.FindByGroupName(GroupName);
            if (group == null) return false;
            return group.NormyMerged.AktivniNorma(NormaName, Cas);
        }
        public bool AktivniNormaWithoutAttribute(string GroupName, string NormaNameWithoutAttribute, DateTime Cas)
        {
            AetrNormySkupina group = this.FindByGroupName(GroupName);
            if (group == null) return false;
            return group.NormyMerged.AktivniNormaWithoutAttribute(NormaNameWithoutAttribute, Cas);
        }


        /// <summary>
        /// The interval variants return the merged timeline's number for the span, and 0 when the
        /// group is unknown.
        /// </summary>
        public double AktivniNorma(string GroupName, string NormaName, DateTime CAS_OD, DateTime CAS_DO)
        {
            AetrNormySkupina group = this.FindByGroupName(GroupName);
            if (group == null) return 0;
            return group.NormyMerged.AktivniNorma(NormaName, CAS_OD, CAS_DO);
        }

        public double AktivniNormaWithoutAttribute(string GroupName, string NormaName, DateTime CAS_OD, DateTime CAS_DO)
        {
            AetrNormySkupina group = this.FindByGroupName(GroupName);
            if (group == null) return 0;
            return group.NormyMerged.AktivniNormaWithoutAttribute(NormaName, CAS_OD, CAS_DO);
        }


    }
}
