/*
 * Holds a driver's documents (bbDOKLAD) with no two sharing type, start and end. Adding a
 * CinnostNepodlehajiciNormam or TrajektStorno document removes generated RezimOut or Trajekt
 * documents lying inside its range, and such covered generated documents are not added later.
 * Skupiny groups the documents' intervals by type for Sum and is rebuilt lazily.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Core;
using lornerex.Calc;
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Data
{
    public class bbDataIVRidicDoklady
    {
        public List<bbDOKLAD> Items = new List<bbDOKLAD>();
        public List<bbDataIVRidicDokladySkupina> Skupiny = new List<bbDataIVRidicDokladySkupina>();

        /// <summary>
        /// Exact match on type, start and end; it is used to skip duplicates.
        /// </summary>
        public bbDOKLAD Find(string Typ, DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (var item in Items)
            {
                if (item.TYP == Typ && item.CAS_OD == CAS_OD && item.CAS_DO == CAS_DO) return item;
            }
            return null;
        }
        public bbDataIVRidicDokladySkupina FindGroup(string TYP)
        {
            foreach (var item in Skupiny)
            {
                if (item.TYP == TYP) return item;
            }
            return null;
        }

        /// <summary>
        /// Appends the document's range to the interval set of its type, creating the group the
        /// first time that type appears.
        /// </summary>
        private void GroupAdd(bbDOKLAD doklad)
        {
            bbDataIVRidicDokladySkupina group = FindGroup(doklad.TYP);
            if (group == null)
            {
                group = new bbDataIVRidicDokladySkupina();
                group.TYP = doklad.TYP;
                Skupiny.Add(group);
            }
            group.Intervals.AddInterval(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(
                doklad.CAS_OD, doklad.CAS_DO));
        }

        /// <summary>
        /// Skupiny is rebuilt when Items.Count differs from the last rebuild or after an imported
        /// item was removed. A direct change to Items that keeps the count leaves the groups as they were.
        /// </summary>
        private int countLast = 0;
        private void GroupUpdate()
        {
            if (countLast != Items.Count)
            {
                Skupiny.Clear();
                foreach (var item in Items)
                    GroupAdd(item);
                countLast = Items.Count;
            }
        }

        /// <summary>
        /// True when the given range lies wholly inside one document of TYP. For example,
        /// 10:00–12:00 is inside an 08:00–14:00 document, but 07:00–12:00 is not.
        /// </summary>
        private bool HasDoklad(DateTime CAS_OD, DateTime CAS_DO, string TYP)
        {
            foreach (bbDOKLAD item in Items)
            {
                if (item.TYP==TYP && (CAS_OD >= item.CAS_OD && CAS_DO <=item.CAS_DO)) return true;
            }
            return false;
        }

        /// <summary>
        /// Removes only documents marked with strExporter, which Add(bbDigitachDoklad) creates,
        /// whose type matches and whose range lies inside CAS_OD..CAS_DO.
        /// </summary>
        private void DeleteDokladTrajektCondition(DateTime CAS_OD, DateTime CAS_DO, string TYP)
        {
            int i = 0;
            while(i< Items.Count)
            {
                bbDOKLAD item = Items[i];
                // The index advances only when nothing is removed, so the item that shifts into
                // slot i is still checked.
                if (item.SYS_EXPORT==bbDataIVLNG.strExporter && item.TYP == TYP && item.CAS_OD >= CAS_OD && item.CAS_DO <= CAS_DO) { Items.Remove(item); countLast = -1; }
                else i++;
            }
        }

        /// <summary>
        /// Converts a tachograph record into a generated document. Only RezimVyjet and Trajekt
        /// records are kept; other types leave the type at adDigital and return.
        /// </summary>
        public void Add(bbDigitachDoklad doklad)
        {
            string type = bbDataIVLNG.adDigital;
            if(doklad.Typ== bbDigitachDokladTyp.RezimVyjet)type= bbDataIVLNG.adRezimOut;
            if (doklad.Typ == bbDigitachDokladTyp.Trajekt) type = bbDataIVLNG.adTrajekt;
            if (type == bbDataIVLNG.adDigital) return;
            if (Find(type, doklad.CAS_OD, doklad.CAS_DO) != null) return;
            // A generated document is not added when a CinnostNepodlehajiciNormam or TrajektStorno
            // document already covers its whole range.
            if (type == bbDataIVLNG.adRezimOut && HasDoklad(doklad.CAS_OD, doklad.CAS_DO, bbDataIVLNG.adCinnostNepodlehajiciNormam)) return;
            if (type == bbDataIVLNG.adTrajekt && HasDoklad(doklad.CAS_OD, doklad.CAS_DO, bbDataIVLNG.adTrajektStorno)) return;

            bbDOKLAD add = new bbDOKLAD();
            add.CAS_OD = doklad.CAS_OD;
            add.CAS_DO = doklad.CAS_DO;
            add.TYP = type;
            add.SYS_EXPORT = bbDataIVLNG.strExporter;
            if (Find(add.TYP, add.CAS_OD, add.CAS_DO) == null)
                Items.Add(add);
        }
        /// <summary>
        /// The removals run before the insert, so a newly added document takes precedence over
        /// generated ones inside its range.
        /// </summary>
        public void Add(bbDOKLAD doklad)
        {
            if (doklad.TYP == bbDataIVLNG.adCinnostNepodlehajiciNormam)
            {
                DeleteDokladTrajektCondition(doklad.CAS_OD, doklad.CAS_DO, bbDataIVLNG.adRezimOut);
            }
            if (doklad.TYP == bbDataIVLNG.adTrajektStorno)
            {
                DeleteDokladTrajektCondition(doklad.CAS_OD, doklad.CAS_DO, bbDataIVLNG.adTrajekt);
            }
            if (Find(doklad.TYP, doklad.CAS_OD, doklad.CAS_DO) == null)
                Items.Add(doklad);
        }

        /// <summary>
        /// Returns 0 when no document of TYP exists; otherwise the type's interval set computes the
        /// sum within CAS_OD..CAS_DO.
        /// </summary>
        public double Sum(string TYP, DateTime CAS_OD, DateTime CAS_DO)
        {
            GroupUpdate();
            bbDataIVRidicDokladySkupina group = FindGroup(TYP);
            if (group == null) return 0;
            else return group.Intervals.Sum(CAS_OD, CAS_DO);
        }
    }
}
