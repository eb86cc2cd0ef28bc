/*
 * Checks the safety breaks inside the work blocks of one day and writes the breaks it accepts to
 * an AetrBePrestavky target. Subclasses decide which item types count as breaks, how many work and
 * break minutes an item gives, and how a violation is reported. TestDayBePrestavky walks cloned
 * day items with a BePreState, adding work minutes and break intervals. Wherever a block may
 * close, it saves a snapshot; when a violation appears, it backtracks to a saved snapshot and
 * closes the block there. Closed blocks collect in BePreStates, and at the end their breaks are
 * compacted and written out.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using static a.cz;

namespace lornerex.Welmerio.AetrIII.Normy.Common
{
    public abstract class AetrBezpecnostniPrestavky
    {
        protected abstract bool JeToPrestavka(string TYP, bool OSADKA);

        /// <summary>
        /// Running state of the walk: the item position, the current block's work minutes, its
        /// first and last work items and its breaks, and the last pair of close flags.
        /// </summary>
        protected class BePreState
        {
            public int WorkIndex { get; set; }
            public bool Osadka { get; set; }
            public bool Nepravidelna { get; set; }
            public double MinutRizeniVNoci { get; set; }
            public double SumPrace { get; set; }
            public bool MuzeUzavritBlok { get; set; }
            public bool MusiUzavritBlok { get; set; }
            public AetrItem ZacatekPrace { get; set; }
            public AetrItem KonecPrace { get; set; }
            public AetrIntervals BezpecnostniPrestavky { get; set; } = new AetrIntervals();

            /// <summary>
            /// Copies the breaks deeply, so later steps do not change a snapshot. MinutRizeniVNoci
            /// is not copied and is 0 in the copy.
            /// </summary>
            public BePreState Clone()
            {
                BePreState s = new BePreState();
                s.WorkIndex = this.WorkIndex;
                s.Osadka = Osadka;
                s.Nepravidelna = Nepravidelna;
                s.SumPrace = SumPrace;
                s.ZacatekPrace = ZacatekPrace;
                s.KonecPrace = KonecPrace;
                s.MuzeUzavritBlok = MuzeUzavritBlok;
                s.MusiUzavritBlok = MusiUzavritBlok;
                foreach (AetrBePrestavka i in BezpecnostniPrestavky.Items)
                    s.BezpecnostniPrestavky.AddInterval(new AetrBePrestavka(i.CAS_OD, i.MinuteLength, i.DOD));
                return s;
            }
        }

        /// <summary>
        /// items holds snapshots in push order. vyhrazeneWorkIndexy holds positions already used
        /// for backtracking, so PopNewState does not resume from the same position twice.
        /// uzavreneBlokyStavy holds closed blocks in the order they were recorded.
        /// </summary>
        protected class BePreStates
        {
            private List<BePreState> items                  = new List<BePreState>();
            private List<int>        vyhrazeneWorkIndexy     = new List<int>();
            private List<BePreState> uzavreneBlokyStavy      = new List<BePreState>();

            public void PushState(BePreState state)
            {
                items.Add(state.Clone());
            }

            private bool IsInVyhrazene(BePreState s)
            {
                return (vyhrazeneWorkIndexy.IndexOf(s.WorkIndex) != -1);
            }

            public bool CanPopNewState
            {
                get
                {
                    for (int i = items.Count - 1; i >= 0; i--)
                    {
                        BePreState state = items[i];
                        if (!IsInVyhrazene(state))
                            return true;
                    }
                    return false;
                }
            }
            
            /// <summary>
            /// Takes the newest snapshot whose position is not reserved and reserves it. It drops
            /// that snapshot and every newer one, and forgets closed blocks at or after its
            /// position, because the walk will redo them. For example, snapshots at 3, 7 and 9 with
            /// 9 reserved return 7 and leave only 3.
            /// </summary>
            public BePreState PopNewState()
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    BePreState state = items[i];
                    if (!IsInVyhrazene(state))
                    {
                        vyhrazeneWorkIndexy.Add(state.WorkIndex);                        
                        items.RemoveRange(i, items.Count - i);
                        OdstranStejneNeboPozdejsiUzavreniBloku(state);
                        return state.Clone();
                    }
                }
                throw new Exception(CAN_NOT_POP_NEW_STATE());
            }

            public bool CanPopAnyState
            {
                get
                {
                    return items.Count > 0;
                }
            }

            /// <summary>
            /// Falls back to the oldest snapshot, then clears all snapshots and reservations; the
            /// snapshot itself is returned, not a copy.
            /// </summary>
            public BePreState PopAnyState()
            {
                if (items.Count == 0)
                    throw new Exception(CAN_NOT_POP_ANY_STATE());
                BePreState s = items[0];
                OdstranStejneNeboPozdejsiUzavreniBloku(s);
                Reset();
                return s;
            }

            public void Reset()
            {
                items.Clear();
                vyhrazeneWorkIndexy.Clear();
            }

            /// <summary>
            /// Removes entries in place and advances the index only when nothing was removed.
            /// </summary>
            public void OdstranStejneNeboPozdejsiUzavreniBloku(BePreState state)
            {
                int index = 0;
                while (index < uzavreneBlokyStavy.Count)
                {
                    BePreState s = uzavreneBlokyStavy[index];
                    if (s.WorkIndex >= state.WorkIndex)
                        uzavreneBlokyStavy.RemoveAt(index);
                    else
                        index++;
                }
            }

            /// <summary>
            /// A later record at the same position replaces the earlier one. A copy is stored
            /// because UzavriBlok clears the state right after.
            /// </summary>
            public void ZaznamenejUzavreniBloku(BePreState state)
            {
                OdstranStejneNeboPozdejsiUzavreniBloku(state);
                uzavreneBlokyStavy.Add(state.Clone());
            }

            public void OptimalizujAZapisPrestavky
                (AetrBezpecnostniPrestavky beprestavky,
                AetrResult result,
                AetrBePrestavky target)
            {
                // Breaks of blocks whose saved MuzeUzavritBlok flag is set are compacted first;
                // the other blocks are written unchanged.
                foreach (BePreState s in uzavreneBlokyStavy)
                {
                    if (s.MuzeUzavritBlok)
                    {
                        beprestavky.OptimalizacePrestavek(s.BezpecnostniPrestavky);
                    }

                    target.AddIntervals(s.BezpecnostniPrestavky);
                }
            }
        }

        protected abstract double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma);
        protected abstract double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem,
                                                 out bool muzeUzavritBlok, out bool musiUzavritBlok);
        protected abstract void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state);

        /// <summary>
        /// Shares celkovyCas minutes between two breaks by moving their ends, and gives
        /// firstInterval at least minimalniCasFirst where possible. For example, first 20 and last
        /// 40 become 15 and 30, and first 35 and last 20 become 25 and 20.
        /// </summary>
        public static void RozdelCasMeziIntervaly(AetrInterval firstInterval, AetrInterval lastInterval,
            double celkovyCas = 45, double minimalniCasFirst = 15, bool canRemoveFirst = true)
        {
            double firstIntervalLengthOrignal       = firstInterval.MinuteLength;
            double lastIntervalLengthOrignal        = lastInterval.MinuteLength;

            // A long enough last interval takes the whole total and zeroes the first: last 60
            // gives first 0 and last 45.
            if (canRemoveFirst && lastInterval.MinuteLength >= celkovyCas)
            {
                firstInterval.MinuteLength = 0;
                lastInterval.MinuteLength = celkovyCas;
                return;
            }

            // When the two together are shorter than the total, both stay as they are.
            if (firstIntervalLengthOrignal + lastIntervalLengthOrignal < celkovyCas)
            {
                return;
            }

            // Starts first at minimalniCasFirst and leaves the rest of the total for last.
            double firstIntervalLengthNew           = Math.Max(minimalniCasFirst, Math.Min(minimalniCasFirst, firstIntervalLengthOrignal));
            double lastIntervalLengthNew            = celkovyCas - firstIntervalLengthNew;

            // Last cannot grow, so it keeps its length and first takes the remainder; that is
            // clamped again if it is more than first had or less than the minimum.
            if (lastIntervalLengthNew > lastIntervalLengthOrignal)
            {
                lastIntervalLengthNew               = lastIntervalLengthOrignal;
                firstIntervalLengthNew              = celkovyCas - lastIntervalLengthNew;

                if (firstIntervalLengthNew > firstIntervalLengthOrignal || firstIntervalLengthNew < minimalniCasFirst)
                {
                    firstIntervalLengthNew          = Math.Max(minimalniCasFirst, Math.Min(celkovyCas - lastIntervalLengthOrignal, firstIntervalLengthOrignal));
                    lastIntervalLengthNew           = Math.Min(lastIntervalLengthOrignal, celkovyCas - firstIntervalLengthNew);
                }
            }

            firstInterval.MinuteLength              = firstIntervalLengthNew;
            lastInterval.MinuteLength               = lastIntervalLengthNew;
        }

        /// <summary>
        /// Compacts a block's breaks to at most two. A single break is only capped at maxMinutes.
        /// Otherwise firstInterval (first after SortByCAS_OD) and the longest remaining break are
        /// kept and every other break is dropped. RozdelCasMeziIntervaly then splits its default 45
        /// minutes between them, with firstInterval in its last role, whatever maxMinutes is.
        /// </summary>
        protected void OptimalizacePrestavek(AetrIntervals BePrestavky, int maxMinutes = 45)
        {
            if (BePrestavky.Items.Count == 0)
                return;

            BePrestavky.SortByCAS_OD(false);
            AetrInterval firstInterval = BePrestavky.Items[0];

            if (BePrestavky.Items.Count == 1)
            {
                if (firstInterval.MinuteLength > maxMinutes)
                    firstInterval.MinuteLength = maxMinutes;
                return;
            }

            // Zrušit první z interval
            BePrestavky.Items.Remove(firstInterval);
            // Urči nejdelší interval
            BePrestavky.SortByLength(false);
            AetrInterval maxInterval = BePrestavky.Items[0];
            // Přidej na nejdelší interval čas z toho druhého
            BePrestavky.Items.Clear();            
            RozdelCasMeziIntervaly(maxInterval, firstInterval);
            
            // The longest break is dropped when the split zeroed it.
            if (maxInterval.MinuteLength > 0)
                BePrestavky.Items.Add(maxInterval);
            BePrestavky.Items.Add(firstInterval);
        }

        protected virtual void OptimalizacePrestavek(AetrIntervals BePrestavky)
        {
            OptimalizacePrestavek(BePrestavky, 45);
        }

        /// <summary>
        /// A block with no work minutes stays open and is not recorded. Otherwise any violation is
        /// reported, a copy is recorded, and the block fields are cleared, so the same state object
        /// starts the next block.
        /// </summary>
        protected void UzavriBlok(Aetr aetr, AetrNorma norma, AetrResult result, BePreStates states, BePreState state, bool porusenaNorma)
        {
            if (state.SumPrace <= 0)
                return;

            if (porusenaNorma)
            {
                VyhlasPoruseni(aetr, norma, result, state);
            }

            states.ZaznamenejUzavreniBloku(state);
            state.BezpecnostniPrestavky.Clear();
            state.ZacatekPrace = null;
            state.SumPrace = 0;
            state.KonecPrace = null;
            state.MinutRizeniVNoci = 0;
        }

        /// <summary>
        /// Clones result items from the one PrevItem gives for day.AetrStart through the one it
        /// gives for day.AetrDODStart, inclusive; there are no items if either is missing.
        /// TYP_DNODP items are flagged DenniOdpocinek, and break types that JeToPrestavka accepts
        /// are rewritten to TYP_PR before Prepare, so the walk tests only TYP_PR.
        /// </summary>
        protected AetrItems PrepareItems(AetrResult result, AetrDay day)
        {
            AetrItems items = new AetrItems();
            AetrItem ai0 = result.Items.PrevItem(day.AetrStart, true);
            AetrItem ai1 = result.Items.PrevItem(day.AetrDODStart, true);
            if (ai0 == null || ai1 == null)
                return items;

            int index0 = result.Items.IndexOf(ai0);
            int index1 = result.Items.IndexOf(ai1);

            for (int i = index0; i <= index1; i++)
            {
                AetrItem ai = result.Items[i].Clone(items);
                ai.DenniOdpocinek = ai.Typ == TYP_DNODP();
                if (JeToPrestavka(ai.Typ, ai.Osadka))
                {
                    ai.Typ = TYP_PR();
                }
                items.Add(ai);
            }
            items.Prepare(true, true, false, 0, TYP_PR());
            return items;
        }

        /// <summary>
        /// state can be swapped for a popped snapshot mid-loop; the increment at the end then
        /// continues from the item after that snapshot's position.
        /// </summary>
        public void TestDayBePrestavky(Aetr aetr, AetrNorma norma, AetrResult result, AetrBePrestavky target, AetrDay day, bool nepravidelna)
        {
            AetrItems items = PrepareItems(result, day);
            
            BePreStates states = new BePreStates();
            BePreState state = new BePreState();
            state.Osadka = day.Osadka;
            state.Nepravidelna = nepravidelna;

            state.WorkIndex = 0;
            while (state.WorkIndex < items.Count)
            {
                AetrItem item = items[state.WorkIndex];

                bool porusenaNorma;
                // porusenaNorma is set for every item and decides below whether a close is
                // accepted.
                double pracMin = MinutPrace(result, state, item, out porusenaNorma);
                if (pracMin > 0)
                {
                    state.SumPrace += pracMin;
                    if (state.ZacatekPrace == null)
                        state.ZacatekPrace = item;
                    state.KonecPrace = item;
                }


                bool muzeUzavritBlok = false;
                bool musiUzavritBlok = false;
                // Break minutes count only on TYP_PR items after some work, or on the day's last
                // item.
                if ((item.Typ == TYP_PR() && state.SumPrace > 0) || item.Last)
                {
                    double prest = MinutPrestavky(state, item.MinuteLength, item.Last, out muzeUzavritBlok, out musiUzavritBlok);
                    if (prest > 0)
                        state.BezpecnostniPrestavky.AddInterval(new AetrBePrestavka(item.Time, prest, item.DenniOdpocinek));
                }

                // The last item always forces a close, so the final block gets recorded.
                if (item.Last)
                    musiUzavritBlok = true;

                state.MuzeUzavritBlok = muzeUzavritBlok;
                state.MusiUzavritBlok = musiUzavritBlok;
                
                if (muzeUzavritBlok | musiUzavritBlok)
                {
                    if (musiUzavritBlok)
                    {
                        // On a violation at a forced close, the walk backs up to the newest unused
                        // snapshot, or else the oldest one, and closes the block there without a
                        // report. With no snapshot, the current block closes and the violation is
                        // reported.
                        if (porusenaNorma)
                        {
                            if (states.CanPopNewState)
                            {
                                state = states.PopNewState();
                                UzavriBlok(aetr, norma, result, states, state, false);
                            }
                            else if (states.CanPopAnyState)
                            {
                                state = states.PopAnyState();
                                UzavriBlok(aetr, norma, result, states, state, false);
                            }
                            else
                            {
                                UzavriBlok(aetr, norma, result, states, state, true);
                            }
                        }
                        else
                        {
                            // With no violation, the earlier snapshots are dropped and the block
                            // closes here.
                            states.Reset();
                            UzavriBlok(aetr, norma, result, states, state, false);
                        }
                    }
                    else //muzeUzavritBlok == true
                    {
                        // An optional close without a violation is only saved as a snapshot, and
                        // the block goes on.
                        if (!porusenaNorma)
                        {
                            states.PushState(state);
                        }
                        else
                        {
                            // The same backtracking as for a forced close.
                            if (states.CanPopNewState)
                            {
                                state = states.PopNewState();
                                UzavriBlok(aetr, norma, result, states, state, false);
                            }
                            else if (states.CanPopAnyState)
                            {
                                state = states.PopAnyState();
                                UzavriBlok(aetr, norma, result, states, state, false);
                            }
                            else
                            {
                                UzavriBlok(aetr, norma, result, states, state, true);
                            }
                        }
                    }
                }

                state.WorkIndex++;
            }
            // Runs after the whole day is walked, since backtracking can withdraw recorded
            // closures until then.
            states.OptimalizujAZapisPrestavky(this, result, target);
        }
    }
}
