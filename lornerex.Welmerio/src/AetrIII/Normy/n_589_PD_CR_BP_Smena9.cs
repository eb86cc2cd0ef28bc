/*
 * Safety-break rules that the 589_2002 norm uses for shifts of up to 540 minutes: a 30-minute
 * total break, as one 30-minute gap or two 15-minute pieces. They plug into the same base walk as
 * the longer-shift rules. The work counting and the 360-minute limit are the same; only the break
 * credit and the trimming differ.
 */
using System;
using System.Linq;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;

namespace lornerex.Welmerio.AetrIII.Normy
{
    class n_589_PD_CR_BP_Smena9 : AetrBezpecnostniPrestavky
    {
        protected override bool JeToPrestavka(string TYP, bool OSADKA)
        {
            return TYP == AetrConsts.TR_BREAK || TYP == AetrConsts.HOUR_END || TYP == AetrConsts.BE_BREAK;
        }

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
        /// The last item always earns 30 and must close the block. A gap of 30+ minutes earns 30
        /// and may close the block. A gap of 15–29 earns 15 and may close it only when 15 is
        /// already collected, so two such gaps make 30. Gaps under 15 earn nothing.
        /// </summary>
        protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
        {
            if (lastItem)
            {
                muzeUzavritBlok = true;
                musiUzavritBlok = true;
                return 30;
            }

            if (minuteLenght >= 30)
            {
                muzeUzavritBlok = true;
                musiUzavritBlok = false;
                return 30;
            }
            else if (minuteLenght >= 15)
            {
                muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                musiUzavritBlok = false;
                return 15;
            }

            muzeUzavritBlok = false;
            musiUzavritBlok = false;
            return 0;
        }
        /// <summary>
        /// At least two breaks are present past the first check. If the first sorted break is 30 or
        /// more, only it is kept. Otherwise two are kept and the second is set to 15.
        /// </summary>
        protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
        {
            if (BePrestavky.Items.Count <= 1) return;

            BePrestavky.SortByCAS_OD(false);

            if (BePrestavky.Items[0].MinuteLength >= 30)
            {
                BePrestavky.PonechPouzePrvnich(1);
                return;
            }

            BePrestavky.PonechPouzePrvnich(2);
            BePrestavky.Items[1].MinuteLength = 15;
        }
        protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
        {
            // The message carries the work minutes summed so far and spans from the start of work
            // to the end of the last work item.
            norma.AddMessage(aetr, result, new n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
        }
    }
}
