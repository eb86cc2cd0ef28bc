/*
 * Safety-break rules that the 589_2002 norm uses for shifts longer than 540 minutes: a 45-minute
 * total break, reached as one 45-minute gap, 30 + 15, or 15-minute pieces. The base
 * AetrBezpecnostniPrestavky walks the items. These overrides decide which items count as breaks,
 * how much work an item adds, how much break credit a gap earns, and how the breaks found are
 * trimmed.
 */
using System;
using System.Linq;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;

namespace lornerex.Welmerio.AetrIII.Normy
{
    class n_589_PD_CR_BP_Smena4_5 : AetrBezpecnostniPrestavky
    {
        /// <summary>
        /// OSADKA is ignored; only the item type decides whether an item is a break.
        /// </summary>
        protected override bool JeToPrestavka(string TYP, bool OSADKA)
        {
            return TYP == AetrConsts.TR_BREAK || TYP == AetrConsts.HOUR_END || TYP == AetrConsts.BE_BREAK;
        }

        /// <summary>
        /// Only HOUR_START adds work. The norm counts as broken once the running sum plus this item
        /// passes 360 minutes, for example 300 + 90 = 390. Other items add 0 and flag a breach only
        /// if the sum is already above 360.
        /// </summary>
        protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
        {
            if (item.Typ == AetrConsts.HOUR_START)
            {
                double item_delka = item.MinuteLength;
                porusenaNorma = state.SumPrace + item_delka > 6 * 60;
                return item.MinuteLength;
            }
            else
            {
                porusenaNorma = state.SumPrace > 6 * 60;
                return 0;
            }
        }
        /// <summary>
        /// The last item always earns 45 minutes and must close the block. Otherwise a gap of 45+
        /// minutes earns 45 and may close the block. A gap of 30–44 earns 30 and may close it only
        /// if 15 is already collected; 15–29 earns 15 and may close it only with 30 already
        /// collected; under 15 earns nothing.
        /// </summary>
        protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
        {
            if (lastItem)
            {
                muzeUzavritBlok = true;
                musiUzavritBlok = true;
                return 45;
            }

            if (minuteLenght >= 45)
            {
                muzeUzavritBlok = true;
                musiUzavritBlok = false;
                return 45;
            }
            else if (minuteLenght >= 30)
            {
                muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                musiUzavritBlok = false;
                return 30;
            }
            else if (minuteLenght >= 15)
            {
                muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 30;
                musiUzavritBlok = false;
                return 15;
            }

            muzeUzavritBlok = false;
            musiUzavritBlok = false;
            return 0;
        }
        /// <summary>
        /// After sorting: if the first break is 45 minutes or more, only it is kept. If the first
        /// two add up to 45 or more, two are kept, and the second is cut to 15 when the first alone
        /// is at least 30. Otherwise up to three are kept at 15 each; for example, 20 + 20 = 40
        /// keeps three.
        /// </summary>
        protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
        {
            if (BePrestavky.Items.Count <= 1) return;

            BePrestavky.SortByCAS_OD(false);

            if (BePrestavky.Items[0].MinuteLength >= 45)
            {
                BePrestavky.PonechPouzePrvnich(1);
            }
            else if (BePrestavky.Items[0].MinuteLength + BePrestavky.Items[1].MinuteLength >= 45)
            {
                BePrestavky.PonechPouzePrvnich(2);

                if (BePrestavky.Items[0].MinuteLength >= 30)
                {
                    BePrestavky.Items[1].MinuteLength = 15;
                }
            }
            else
            {
                BePrestavky.PonechPouzePrvnich(3);
                BePrestavky.Items[0].MinuteLength = 15;
                BePrestavky.Items[1].MinuteLength = 15;
                if (BePrestavky.Items.Count > 2)
                    BePrestavky.Items[2].MinuteLength = 15;
            }
        }
        protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
        {
            // The message spans from the start of work to the end of the last work item and
            // carries the work minutes summed so far.
            norma.AddMessage(aetr, result, new n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
        }
    }
}
