/*
 * Holds replacement-time requests and places them into a shared list of free intervals. Each
 * AetrNahrada records when it arose, how many minutes it needs, a deadline and whether it may be
 * split. AetrNahrady.UmistiPozadavky walks the requests in list order, and each request takes what
 * it can from the free slots, so earlier requests get first pick. Placing a request cuts the used
 * part out of the free slot, and the leftover pieces are returned to VolnaMista after the loop.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrNahrada
    {
        public System.DateTime CAS = System.DateTime.MinValue;
        public string GROUP = a.cz.늍();
        /// <summary>
        /// Minutes this request needs in total; the derived properties below compare the placed
        /// minutes against it.
        /// </summary>
        public double NahraditMinut;
        public System.DateTime NahraditNejpozdejiDo = System.DateTime.MinValue;
        public bool Vcelku = true;
        public double MinimalniDelkaDeleneNahrady = 0;

        /// <summary>
        /// Pieces of free time assigned to this request; NahrazenoMinut sums their lengths.
        /// </summary>
        public System.Collections.Generic.List<AetrInterval> Umisteni = new System.Collections.Generic.List<lornerex.Welmerio.AetrIII.Libs.AetrInterval>();

        public System.DateTime CAS_DO
        {
            get
            {
                return CAS.AddMinutes(NahraditMinut);
            }
        }
        /// <summary>
        /// Latest start among the placed pieces, or DateTime.MinValue when nothing is placed yet.
        /// </summary>
        public System.DateTime UmistenoMax
        {
            get
            {
                System.DateTime rv = System.DateTime.MinValue;
                foreach (AetrInterval interval in Umisteni)
                {
                    if (rv<interval.CAS_OD) rv = interval.CAS_OD;
                }
                return rv;
            }
        }
        public double NahrazenoMinut
        {
            get
            {
                double minut = 0;
                foreach (AetrInterval interval in Umisteni)
                {
                    minut += interval.MinuteLength;
                }
                return minut;
            }
        }
        public bool NahrazenoVse
        {
            get
            {
                return NahrazenoMinut>=NahraditMinut;
            }
        }
        public double ZbyvaNahradit
        {
            get
            {
                return NahraditMinut - NahrazenoMinut;
            }
        }
        public AetrNahrada(DateTime casVzniku,int doKolikaTydnu, double minut,TimeZoneInfo timeZone )
        {
            CAS = casVzniku;
            // The deadline is the week start that AetrUtils.StartOfTheWeekLocal gives for CAS,
            // plus 7*(doKolikaTydnu+1) days; for doKolikaTydnu 2 that is 21 days after that week
            // start.
            NahraditNejpozdejiDo = lornerex.Welmerio.AetrIII.Libs.AetrUtils.StartOfTheWeekLocal(CAS, timeZone).AddDays(7*(doKolikaTydnu+1));
            NahraditMinut = minut;
        }
    }
    public class AetrNahrady
    {
        public System.Collections.Generic.List<AetrNahrada> Pozadavky = new System.Collections.Generic.List<AetrNahrada>();
        public AetrIntervals VolnaMista = new AetrIntervals();

        /// <summary>
        /// Tries to place the rest of request n into free slot i, shrinking i in place. Leftover
        /// pieces go to noveIntervaly instead of VolnaMista, because the caller is still
        /// enumerating VolnaMista.Items.
        /// </summary>
        public void UmistiNahraduVIntervalu(AetrNahrada n, AetrInterval i, System.Collections.Generic.List<AetrInterval> noveIntervaly)
        {
            if (i.Empty == true || n.ZbyvaNahradit <= 0)
            {
                return;
            }
            if (i.CAS_OD > n.NahraditNejpozdejiDo)
            {
                return;
            }
            if (i.CAS_DO < n.CAS)
            {
                return;
            }

            // A request that still has its initial GROUP value fits any slot; any other group must
            // match the slot's GROUP exactly.
            if (n.GROUP != a.cz.늍() && n.GROUP != i.GROUP)
            {
                return;
            }

            // Works on a copy bounded by the request's creation time and deadline, so i itself
            // changes only through OdectiInterval.
            AetrInterval tmp = i.Clone();
            tmp.SetBounds(n.CAS, n.NahraditNejpozdejiDo);
            if (tmp.Empty == true)
            {
                return;
            }
            // Takes the earliest ZbyvaNahradit minutes of the clipped window.
            if (tmp.MinuteLength>=n.ZbyvaNahradit)
            {
                // umisti kompletne nahradu
                tmp.SetNewLengthFromStart(n.ZbyvaNahradit);
                n.Umisteni.Add(tmp);
                AetrInterval zbytek = null;
                i.OdectiInterval(tmp, out zbytek);

                if (zbytek != null)
                {
                    noveIntervaly.Add(zbytek);
                }
                return;
            }
            else
            {
                // Partial placement: with 60 usable minutes, Vcelku false and a minimum of 30, all
                // 60 minutes are taken, and ZbyvaNahradit falls from 90 to 30.
                if (n.Vcelku==true)
                {
                    return; // nemohu nabidnout cast nahrady
                }
                if (tmp.MinuteLength < n.MinimalniDelkaDeleneNahrady)
                {
                    return; // nemohu nabidnout mala casto nahrady
                }
                // umisti druhou nejlepsi cast nahrady
                n.Umisteni.Add(tmp);
                AetrInterval zbytek = null;
                i.OdectiInterval(tmp, out zbytek);

                if (zbytek != null)
                {
                    noveIntervaly.Add(zbytek);
                }
                return;
            }
        }

        /// <summary>
        /// Slots are tried in the current order of VolnaMista.Items; the loop stops once the
        /// request is fully covered.
        /// </summary>
        public void UmistiNahradu(AetrNahrada n)
        {
            System.Collections.Generic.List<AetrInterval> noveIntervaly = new System.Collections.Generic.List<AetrInterval>();
            foreach (AetrInterval i in VolnaMista.Items)
            {
                UmistiNahraduVIntervalu(n, i, noveIntervaly);
                if (n.NahrazenoVse == true)
                {
                    break;
                }
            }
            foreach (AetrInterval i in noveIntervaly)
            {
                VolnaMista.AddInterval(i);
            }
            // Emptied slots are dropped and the list is re-sorted by start, so the next request
            // again sees the slots in time order.
            VolnaMista.RemoveEmptyIntervals();
            VolnaMista.SortByCAS_OD(true);
        }

        public void UmistiPozadavky()
        {
            foreach (AetrNahrada n in Pozadavky)
            {
                UmistiNahradu(n);
            }
        }

        /// <summary>
        /// Only placements lying wholly inside the range are removed, with both ends inclusive.
        /// Partly overlapping ones stay. The index advances only when nothing was removed, because
        /// RemoveAt shifts the later items down.
        /// </summary>
        public void OdstranUmisteniVItervalu(DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (AetrNahrada n in Pozadavky)
            {
                int i = 0;
                while (i < n.Umisteni.Count)
                {
                    AetrInterval interval = n.Umisteni[i];
                    if (interval.CAS_OD >= CAS_OD && interval.CAS_DO <= CAS_DO)
                    {
                        n.Umisteni.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same containment rule and index handling as OdstranUmisteniVItervalu, applied
        /// here to the free slots.
        /// </summary>
        public void OdstranVolnaMista(DateTime CAS_OD, DateTime CAS_DO)
        {
            int i = 0;
            while (i<VolnaMista.Items.Count)
            {
                AetrInterval interval = VolnaMista.Items[i];
                if (interval.CAS_OD >= CAS_OD && interval.CAS_DO <= CAS_DO)
                {
                    VolnaMista.Items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
        public void Clear()
        {
            Pozadavky.Clear();
            VolnaMista.Items.Clear();
        }
        /// <summary>
        /// Matches the exact creation time and returns the first such request, or null.
        /// </summary>
        public AetrNahrada Find(System.DateTime casVznikuPozadavku)
        {
            foreach (AetrNahrada n in Pozadavky)
            {
                if (n.CAS == casVznikuPozadavku)
                {
                    return n;
                }
            }
            return null;
        }
    }
}
