/*
 * Represents one rule group with three change timelines: main records, out records, and a merged
 * timeline built from both. After all records are loaded, Prepare must run. It prepares the main
 * and out lists, then Merge rebuilds the merged list from the main changes plus overlays from
 * RezimOut documents.
 */
namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrNormySkupina
    {
        public AetrNormaGroup Group;
        public AetrNormySkupinaZmeny NormyMerged;
        public AetrNormySkupinaZmeny NormyMain;
        public AetrNormySkupinaZmeny NormyOut;

        public AetrNormySkupina(AetrNormaGroup Group)
        {
            this.Group = Group;

            NormyMerged = new AetrNormySkupinaZmeny(Group);
            NormyMain = new AetrNormySkupinaZmeny(Group);
            NormyOut = new AetrNormySkupinaZmeny(Group);
        }

        /// <summary>
        /// The merged list starts as a copy of every main change; these are the same change
        /// objects, not copies. For each RezimOut document, the out change active at the document's
        /// start is laid over the document's interval, unless it is the group's empty rule. The
        /// overlay keeps that change's rule and time zone.
        /// </summary>
        void Merge(AetrDoklad[] doklady)
        {
            NormyMerged.Items.Clear();

            foreach (AetrNormySkupinaZmena zmena in NormyMain.Items)
            {
                NormyMerged.Items.Add(zmena);

            }
            if (doklady != null)
            {
                foreach (AetrDoklad doklad in doklady)
                {

                    if (doklad.TYPE == AetrDoklad.AetrDokladType.RezimOut)
                    {
                        AetrNormySkupinaZmena zmenaOut = NormyOut.AktivniZmena(doklad.CAS_OD);
                        if (zmenaOut.Norma != Group.EmptyNormaInfo)
                        {
                            AetrNormySkupinaZmena newZmena = new AetrNormySkupinaZmena();
                            newZmena.Cas = doklad.CAS_OD;
                            newZmena.TimeZoneID = zmenaOut.TimeZoneID;
                            newZmena.Norma = zmenaOut.Norma;
                            // Marks the caller's document in place, so the flag stays set after
                            // the merge.
                            doklad.ZmenaNormy = true;

                            NormyMerged.AddInterval(newZmena, doklad.CAS_DO);
                        }
                    }
                }
            }
            // Prepare runs last so the merged list sees both the copied changes and the added
            // intervals.
            NormyMerged.Prepare(false);

        }

        internal void Prepare(AetrDoklad[] doklady)
        {
            // Both source lists are prepared before Merge reads them, because Merge queries
            // NormyOut.AktivniZmena; main is prepared with true, the others with false.
            NormyMain.Prepare(true);
            NormyOut.Prepare(false);
            Merge(doklady);

        }
    }
}
