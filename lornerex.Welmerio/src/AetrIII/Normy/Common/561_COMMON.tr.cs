/*
 * Static helpers that modify the item timeline of an AetrResult in place. JinaPraceZaSymbolZeme
 * inserts a one-minute item at each card shift record marked as a begin or end, when the enclosing
 * item matches. The two PrepareTrajekt variants locate the first item of a given type near CAS_OD
 * and flag the short non-matching items around it as IgnorujTrajekt. The time they flag is capped
 * at 60 minutes. Because the flags persist on the items, later calls see the results of earlier
 * ones.
 */
using System;
using System.Windows.Forms;

using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;


namespace lornerex.Welmerio.AetrIII.Normy.Common
{
    public static class Aetr561Common
    {


        public static void JinaPraceZaSymbolZeme(Aetr aetr, AetrResult result)
        {

            foreach (AetrSmena s in aetr.Smeny)
            {

                // Only shift records with Card set are considered, and only those flagged as Begin
                // or End.
                if ((s.Card == true))
                {
                    if ((s.Begin == true) || (s.End == true))
                    {
                        // Truncates the time to the whole minute, keeping its Kind.
                        DateTime vk = new DateTime(s.Cas.Year, s.Cas.Month, s.Cas.Day, s.Cas.Hour, s.Cas.Minute, 0, s.Cas.Kind);
                        // At a begin, the window is the minute starting at the truncated time; at
                        // an end, it is the minute before it. For example, an end at 14:37:20
                        // gives a window from 14:36 to 14:37.
                        DateTime od = (s.Begin == true) ? vk : vk.AddMinutes(-1);
                        DateTime @do = od.AddMinutes(1);


                        AetrItem prev = result.Items.PrevItem(od, true);

                        // An item is added only if the item found for the window has the matching
                        // type, has a successor, and reaches at least to the end of the window. It
                        // carries over that item's OrderTime and Osadka.
                        if (prev != null && prev.Typ == a.cz.닌닇() && prev.Next != null && prev.TimeEnd >= @do)
                        {
                            result.Items.Add(od, prev.OrderTime, a.cz.닌늀(), prev.Osadka, false, false, 0, 1, a.cz.닌닇());
                        }

                    }
                }

            }

        }


        public static void PrepareTrajekt561Aetr_ver_00(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            // The anchor is the item from PrevItem at CAS_OD, or from NextItem when there is none.
            // The method returns if neither exists, or if the anchor lies 24 hours or more after
            // CAS_OD.
            var prvniProDen = result.Items.PrevItem(CAS_OD, true);
            if (prvniProDen == null)
                prvniProDen = result.Items.NextItem(CAS_OD, true);
            if (prvniProDen == null)
                return;
            if ((prvniProDen.Time - CAS_OD).TotalHours >= 24)
                return;

            DateTime pointMin1h = (CAS_OD.AddHours(-1));
            // Walks backwards from the anchor while items are not already flagged and do not end
            // before CAS_OD minus one hour. The first matching-type item found becomes the start
            // of the forward walk.
            for (var curItem = prvniProDen.Prev; curItem != null && !(curItem.IgnorujTrajekt || curItem.TimeEnd < pointMin1h); curItem = curItem.Prev)
            {
                if (curItem.Typ == a.cz.닌닇())
                {
                    prvniProDen = curItem;
                    break;
                }
            }

            // tmp is never reset, so the 60-minute cap covers every item flagged in one call, not
            // each gap separately.
            Double tmp = 0;
            double realPause = 0;
            var isPauseRsetOnMinor = false;
            bool hasWork = false;
            for (var curItem = prvniProDen; curItem != null; curItem = curItem.Next)
            {
                if (curItem.Typ == a.cz.닌닇())
                {
                    hasWork = true;
                    // realPause counts returns to the matching type after a run of other items.
                    // The walk stops at the second such return, so at most two runs of other items
                    // are flagged.
                    if (isPauseRsetOnMinor)
                        realPause++;
                    if (realPause >= 2)
                        break;
                    isPauseRsetOnMinor = false;
                }
                if (hasWork == true && curItem.Typ != a.cz.닌닇())
                {
                    // Items are flagged only while the running total stays within 60. For example,
                    // items of 20 and 30 minutes are flagged (total 50), but a following 15-minute
                    // item would make 65, so the walk stops.
                    if (tmp + curItem.MinuteLength <= 60)
                    {
                        tmp += curItem.MinuteLength;
                        curItem.IgnorujTrajekt = true;
                    }
                    else
                        break;
                    isPauseRsetOnMinor = true;
                }
            }

        }

        public static void PrepareTrajekt561Aetr_ver_01(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            var prvniProDen = result.Items.PrevItem(CAS_OD, true);
            if (prvniProDen == null)
                prvniProDen = result.Items.NextItem(CAS_OD, true);
            if (prvniProDen == null)
                return;

            // When the anchor is not of the matching type, the method moves to the next item that
            // is. It gives up if there is none, or if that item starts more than one hour after
            // CAS_OD.
            if (prvniProDen.Typ != a.cz.닌닇())
            {
                DateTime dtSeconCheck = CAS_OD.AddHours(1);
                prvniProDen = prvniProDen.NextType(a.cz.닌닇());
                if (prvniProDen == null)
                    return;
                if (prvniProDen.Time > dtSeconCheck)
                    return;
            }
            if (prvniProDen.Typ != a.cz.닌닇())
                return;


            // An already-flagged anchor means this day was handled before, so nothing is changed.
            if (prvniProDen.IgnorujTrajekt)
                return;

            DateTime minCheckTime = prvniProDen.Time.AddHours(-1);
            DateTime maxCheckTime = prvniProDen.Time.AddHours(24);

            AetrItem beforeWorkItem = prvniProDen.Prev;
            var trajechtBegin = prvniProDen;
            double buffer = 0;

            // Extends the range backwards over non-matching items. If an item starts more than one
            // hour before the anchor, or the accumulated minutes exceed 60, the backward extension
            // is discarded and buffer is reset to 0.
            while (true)
            {
                if (beforeWorkItem == null)
                    break;
                if (beforeWorkItem.IgnorujTrajekt)
                    break;
                if (beforeWorkItem.Typ == a.cz.닌닇())
                    break;
                if (beforeWorkItem.Time < minCheckTime)
                {
                    trajechtBegin = prvniProDen;
                    buffer = 0;
                    break;
                }
                buffer += beforeWorkItem.MinuteLength;
                if (buffer > 60)
                {
                    trajechtBegin = prvniProDen;
                    buffer = 0;
                    break;
                }
                trajechtBegin = beforeWorkItem;
                beforeWorkItem = beforeWorkItem.Prev;
            }


            var afterWorkItem = prvniProDen.Next;
            AetrItem trajechtEnd = prvniProDen;
            // Extends the range forwards to the next matching item. buffer still holds any minutes
            // kept from the backward walk, so both directions share one 60-minute budget. For
            // example, 20 minutes before plus a 45-minute item after gives 65, which collapses the
            // end back to the anchor.
            while (true)
            {

                if (afterWorkItem == null)
                    break;
                if (afterWorkItem.Time > maxCheckTime)
                {
                    trajechtEnd = prvniProDen;
                    break;
                }
                if (afterWorkItem.Typ == a.cz.닌닇())
                    break;
                buffer += afterWorkItem.MinuteLength;
                if (buffer > 60)
                {
                    trajechtEnd = prvniProDen;
                    break;
                }
                trajechtEnd = afterWorkItem;
                afterWorkItem = afterWorkItem.Next;
            }


            if (trajechtBegin == null || trajechtEnd == null)
                return;

            // Everything between the two indices is processed, including the anchor. Matching-type
            // items in that range are left untouched.
            int indexBegin = result.Items.IndexOf(trajechtBegin);
            int indexEnd = result.Items.IndexOf(trajechtEnd);
            for (int i = indexBegin; i <= indexEnd; i++)
            {
                if (result.Items[i].Typ != a.cz.닌닇())
                {
                    AetrItem aI = result.Items[i];
                    // Items for which the Prekryv check on aetr.늍() reports an overlap are left
                    // unflagged.
                    if (aetr.늍().Prekryv(aI.Time, aI.TimeEnd, a.cz.늿늮()))
                        continue;
                    aI.IgnorujTrajekt = true;
                    // The suffix is appended only when it is not already present, so repeated
                    // calls do not add it twice.
                    if (!aI.Typ.EndsWith(a.cz.닉뉮()))
                    {
                        aI.Typ = aI.Typ + a.cz.닉뉮();
                    }
                }
            }



        }


        #region GUI

        public static void RemoveUnusedTODS(Aetr aetr, AetrResult result)
        {
        }


        #endregion


        public static bbVersionText v001 = new bbVersionText(a.cz.닝닊(), a.cz.닉늷());

    }

}
