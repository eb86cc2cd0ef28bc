/*
 * Keeps one norm group's timed changes, where each change rules from its Cas until the next one.
 * Prepare sorts the list, drops redundant neighbours and may insert the group default at MIN_TIME.
 * PrevItem finds the change in force at a time. ZmenyNorem cuts a range into intervals, each under
 * one norm, and the AktivniNorma methods test a name at a moment or sum minutes over a range.
 * Before the first change, AktivniZmena, AktivniNorma and ZmenyNorem fall back to the group's
 * EmptyNormaInfo with zone "UTC".
 */
using lornerex.Welmerio.AetrIII.Libs;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Skupina normovch procedur
    /// </summary>
    public class AetrNormySkupinaZmeny
    {
        public AetrNormaGroup Group;
        /// <summary>
        /// PrevItem, NextItem and ZmenyNorem rely on this list being sorted by Cas, as Prepare
        /// leaves it.
        /// </summary>
        public List<AetrNormySkupinaZmena> Items = new List<AetrNormySkupinaZmena>();
        public AetrNormySkupinaZmeny(AetrNormaGroup Group)
        {
            this.Group = Group;
        }
        /// <summary>
        /// Removes a neighbour that shares the predecessor's Cas, or one that repeats the same
        /// Norma reference and zone id. After a removal i is not advanced, so the new neighbour is
        /// checked against the same predecessor.
        /// </summary>
        private void Optimize()
        {
            int i = 0;
            while (i < Items.Count - 2)
            {
                AetrNormySkupinaZmena prev = Items[i];
                AetrNormySkupinaZmena next = Items[i + 1];
                if (prev.Cas == next.Cas)
                {
                    Items.Remove(next);
                    continue;
                }
                // Norma is compared by reference here, not by name.
                if ((prev.Norma == next.Norma) && (prev.TimeZoneID == next.TimeZoneID))
                {
                    Items.Remove(next);
                    continue;
                }
                i++;
            }
        }
        public void Prepare(bool addDefault)
        {
            Items.Sort();
            Optimize();
            // The default is added only when asked, when no change sits at MIN_TIME, and when the
            // group defines a default. It uses the local zone and goes to the front of the list.
            if (addDefault && NoDefault && (Group.DefaultNormaInfo != null))
            {
                AetrNormySkupinaZmena zmena = new AetrNormySkupinaZmena();
                zmena.Cas = AetrNormyRidice.MIN_TIME;
                zmena.Norma = Group.DefaultNormaInfo;
                zmena.TimeZoneID = TimeZoneInfo.Local.Id;
                Items.Insert(0, zmena);
            }
        }
        public bool Empty
        {
            get
            {
                if (Items.Count == 0) return true;
                return false;
            }
        }
        public bool NoDefault
        {
            get
            {
                foreach (AetrNormySkupinaZmena Item in Items)
                {
                    // Only a change whose Cas is exactly MIN_TIME counts as a default; an empty
                    // list gives true.
                    if (Item.Cas == AetrNormyRidice.MIN_TIME) return false;
                }
                return true;
            }
        }
        public void AddInterval(AetrNormySkupinaZmena start, DateTime CAS_DO)
        {
            // The change active at CAS_DO is cloned before anything is removed, so the earlier
            // norm resumes at CAS_DO. Changes inside [start.Cas, CAS_DO] are removed. Example: A
            // at 8 and B at 12, then AddInterval(C at 10, 14), leaves A at 8, C at 10 and B at 14.
            // start and end are appended, so Prepare is needed to sort them.
            AetrNormySkupinaZmena end = AktivniZmena(CAS_DO).Clone();
            end.Cas = CAS_DO;
            int index = 0;
            while (index < Items.Count)
            {
                if ((Items[index].Cas >= start.Cas) && (Items[index].Cas <= CAS_DO))
                {
                    Items.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
            Items.Add(start);
            Items.Add(end);
        }

        public AetrNormySkupinaZmena PrevItem(DateTime CAS, bool including)
        {
            AetrNormySkupinaZmena Item = null;
            // Scans from the end for the latest change at or before CAS, or strictly before it
            // when including is false. The result is null when none exists.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (including)
                {
                    if (Items[i].Cas <= CAS)
                    {
                        Item = Items[i];
                        break;
                    }
                }
                else
                {
                    if (Items[i].Cas < CAS)
                    {
                        Item = Items[i];
                        break;
                    }
                }
            }
            return Item;
        }
        public AetrNormySkupinaZmena NextItem(DateTime CAS, bool including)
        {
            AetrNormySkupinaZmena Itm = null;
            // Scans from the start for the first change at or after CAS, or strictly after it when
            // including is false. The result is null when none exists.
            for (int i = 0; i < Items.Count; i++)
            {
                if (including)
                {
                    if (Items[i].Cas >= CAS)
                    {
                        Itm = Items[i];
                        break;
                    }
                }
                else
                {
                    if (Items[i].Cas > CAS)
                    {
                        Itm = Items[i];
                        break;
                    }
                }
            }
            return Itm;
        }
        public TimeZoneInfo TimeZone(DateTime time)
        {
            AetrNormySkupinaZmena Itm = PrevItem(time, true);
            if (Itm != null)
            {
                return Itm.TimeZone;
            }
            else
            {
                // Before the first change, the first change's zone is used; with no changes at
                // all, the local zone is used.
                if (Items.Count > 0) return Items[0].TimeZone;
            }
            return TimeZoneInfo.Local;
        }
        public AetrNormyZmenaInterval[] ZmenyNorem(DateTime CAS_OD, DateTime CAS_DO)
        {
            // The range is clamped to MIN_TIME and MAX_TIME.
            if (CAS_OD < AetrNormyRidice.MIN_TIME) CAS_OD = AetrNormyRidice.MIN_TIME;
            if (CAS_DO > AetrNormyRidice.MAX_TIME) CAS_DO = AetrNormyRidice.MAX_TIME;
            AetrNormySkupinaZmena Predchozi = PrevItem(CAS_OD, true);
            // Without a change in force at CAS_OD, the first interval carries EmptyNormaInfo in
            // UTC.
            AetrNormyZmenaInterval Aktivni = new AetrNormyZmenaInterval(CAS_OD, CAS_DO, this.Group.EmptyNormaInfo, "UTC");
            if (Predchozi != null)
            {
                Aktivni = new AetrNormyZmenaInterval(Predchozi, CAS_DO);
                Aktivni.CAS_OD = CAS_OD;
            }
            List<AetrNormyZmenaInterval> Zmeny = new List<AetrNormyZmenaInterval>();
            foreach (AetrNormySkupinaZmena Item in Items)
            {
                // Only changes strictly after the current interval's start and before CAS_DO split
                // it. Example: changes A at 6, B at 10 and C at 14, with range 8 to 12, give A
                // from 8 to 10 and B from 10 to 12. At least one interval is always returned.
                if ((Item.Cas > Aktivni.CAS_OD) && (Item.Cas < CAS_DO))
                {
                    Aktivni.CAS_DO = Item.Cas;
                    Zmeny.Add(Aktivni);
                    Aktivni = new AetrNormyZmenaInterval(Item, CAS_DO);
                }
            }
            Zmeny.Add(Aktivni);
            return Zmeny.ToArray();
        }
        /// <summary>
        /// Returns base names in time order: first the norm in force at CAS_OD, then names from
        /// changes in [CAS_OD, CAS_DO) without repeats. Changes with a null norm are skipped.
        /// </summary>
        public string[] SeznamNorem(DateTime CAS_OD, DateTime CAS_DO)
        {
            List<string> Seznam = new List<string>();
            AetrNormySkupinaZmena Predchozi = PrevItem(CAS_OD, true);
            if ((Predchozi != null) && (Predchozi.Norma != null))
            {
                Seznam.Add(Predchozi.Norma.NameWithoutAttribute);
            }
            foreach (AetrNormySkupinaZmena Item in Items)
            {
                if ((Item.Cas >= CAS_OD) && (Item.Cas < CAS_DO) && (Item.Norma != null))
                {
                    string Norma = Item.Norma.NameWithoutAttribute;
                    if (Seznam.IndexOf(Norma) == -1)
                    {
                        Seznam.Add(Norma);
                    }
                }
            }
            return Seznam.ToArray();
        }
        public AetrNormySkupinaZmena AktivniZmena(DateTime cas)
        {
            AetrNormySkupinaZmena norma = PrevItem(cas, true);
            if (norma == null)
            {
                // With nothing in force, a fresh change with EmptyNormaInfo and "UTC" is returned;
                // it is not added to Items.
                norma = new AetrNormySkupinaZmena();
                norma.Norma = Group.EmptyNormaInfo;
                norma.TimeZoneID = "UTC";
            }
            return norma;
        }
        public AetrNormaInfo AktivniNorma(DateTime cas)
        {
            AetrNormySkupinaZmena norma = PrevItem(cas, true);
            if (norma == null) return Group.EmptyNormaInfo;
            // The result can be null when the change in force has no norm.
            return norma.Norma;
        }
        public bool AktivniNorma(string NormaName, DateTime Cas)
        {
            return AktivniNorma(Cas).Name == NormaName;
        }
        public bool AktivniNormaWithoutAttribute(string NormaNameWithoutAttribute, DateTime Cas)
        {
            return AktivniNorma(Cas).NameWithoutAttribute == NormaNameWithoutAttribute;
        }
        /// <summary>
        /// Adds the lengths of the intervals whose norm Name matches exactly. In the 8 to 12
        /// example above, "B" gives 120 minutes.
        /// </summary>
        public double AktivniNorma(string JmenoNormy, DateTime CAS_OD, DateTime CAS_DO)
        {
            double norma = 0;
            AetrNormyZmenaInterval[] zmeny = ZmenyNorem(CAS_OD, CAS_DO);
            foreach (AetrNormyZmenaInterval zmena in zmeny)
            {
                if ((zmena.Norma != null) && (zmena.Norma.Name == JmenoNormy))
                {
                    norma = norma + zmena.MinuteLenght;
                }
            }
            return norma;
        }
        /// <summary>
        /// The same sum, but matched on the name without attribute, so every attribute variant
        /// counts.
        /// </summary>
        public double AktivniNormaWithoutAttribute(string JmenoNormy, DateTime CAS_OD, DateTime CAS_DO)
        {
            double norma = 0;
            AetrNormyZmenaInterval[] zmeny = ZmenyNorem(CAS_OD, CAS_DO);
            foreach (AetrNormyZmenaInterval zmena in zmeny)
            {
                if ((zmena.Norma != null) && (zmena.Norma.NameWithoutAttribute == JmenoNormy))
                {
                    norma = norma + zmena.MinuteLenght;
                }
            }
            return norma;
        }
    }
}
