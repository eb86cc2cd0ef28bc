/*
 * Defines the §13 labels and a work-group norm that splits activity into days at the daily rest.
 * It then checks each day for safety breaks. FindDay delegates to FindDay13, which anchors a day
 * at FindDDRStart and ends it at the item after the rest chosen by Zpracuj. TestDay runs a fresh
 * nested break checker per day. The checker's overrides act as hooks: they count only VYKON_PRACE
 * time, and they require 45 minutes of breaks, built from pieces of at least 15 minutes, once work
 * passes 270 minutes.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_CZ13_LNG
    {
        public static bbL norma = new bbL("§13", n_CZ13_PD.NAZEV);
        public static bbL norma478 = new bbL("§478", n_CZ13_PD.NAZEV);
        public static bbL n_CZ13_msg_NedodrzeniPrestavkyVRizeni = new bbL("$13 Neposk.pøest.v za·.", n_CZ13_PD.NAZEV);
    }

    //////////////////////////////////////////////////////////////////////////////////
    public class n_CZ13 : AetrNorma
	{
		public override string Name => n_CZ13_Norma.NAZEV;
		public override string LocCode => n_CZ13_Norma.KOD;
		public override string Description => n_CZ13_LNG.norma;
		public override AetrNormaGroup Group => new AGPrace();

		/// <summary>
		/// First tries a search with a 24 argument and an 8-hour minimum. If that finds a rest of
		/// at least 480 minutes, only the longest one is kept. Otherwise it repeats the search with
		/// the 8-hour value alone. nextItem is set only when a rest exists, so for an empty result
		/// it stays as passed in.
		/// </summary>
		private void Zpracuj(Aetr aetr, AetrResult result,AetrDay day, AetrItem dayStart, ref AetrItem nextItem)
		{
			AetrDayDODs day13 = new AetrDayDODs(dayStart, 24, 8.0 * 60);
			if (day13.NejdelsiCas >= 8*60)
			{
				// najdu zda je nejaky podlouzeny den
				day13.PouzeNejdelsi(1);
				day.NastavDOD(day13);
				nextItem = day13.PosledniPodleCasu.Next;
			}
			else
			{
				day13 = new AetrDayDODs(dayStart,  8 * 60);
				day.NastavDOD(day13);
				if (!day13.Empty)
					nextItem = day13.PosledniPodleCasu.Next;
			}
		}

		public AetrDay FindDay13(Aetr aetr, AetrResult result,DateTime daystart)
		{
			// kalendarni ZAC zapocitej protoze je to potreba pro vypocet ddr i kdyby tam nebylo DDR a CAS_OD je ZAC nadefinujeme ho jako jeden den (meli by tam byt alespon dva)
			AetrItem dayStart = FindDDRStart(aetr, result,daystart);
			// Without a day-start item no day exists, and callers receive null.
			if (dayStart == null) return null;
			AetrDay day = new AetrDay(result, dayStart.Time);
			day.Osadka = false; // can be true if within den.ddr is Osadka
			AetrItem nextItem = null;
			Zpracuj(aetr, result, day, dayStart, ref nextItem);
			// The day runs until the item after its last rest; with no such item, it runs to the
			// end of all items.
			if (nextItem != null)
				day.AetrEnd = nextItem.Time;
			else
				day.AetrEnd = result.Items.CAS_DO;
			return day;
		}

		public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
		{
			return FindDay13(aetr, result, daystart);
		}

		public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
		{
			// A new checker per day keeps the running sums from leaking between days.
			n_CZ13_BePrestavky state = new n_CZ13_BePrestavky();
			state.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);
		}
		public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
		{
		}


		public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
		{
		}

		private class n_CZ13_BePrestavky : AetrBezpecnostniPrestavky
		{
			/// <summary>
			/// Rest, independent or leading work, and the substitute end marker all interrupt work;
			/// the OSADKA flag plays no part.
			/// </summary>
			protected override bool JeToPrestavka(string TYP, bool OSADKA)
			{
				if (TYP == AXT_CAST.ODPOCINEK.Cast())
					return true;
				if (TYP == AXT_CAST.SAMOSTATNE_NEBO_VEDOUCI_PRACE.Cast())
					return true;
				if (TYP == AXT_CAST.KONEC_KALEND_NAHRADA.Cast())
					return true;
				return false;
			}

			/// <summary>
			/// Only VYKON_PRACE minutes count as work. The limit is crossed when the running sum
			/// plus this item exceeds 270, so 240 + 40 = 280 is a breach. Other items add nothing,
			/// but they still report a breach if the sum is already over 270.
			/// </summary>
			protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
			{
				if (item.Typ == AXT_CAST.VYKON_PRACE.Cast())
				{
					double curlen = item.MinuteLength;
					{
						porusenaNorma = (state.SumPrace + curlen) > 270.0; // 4h30m
						return item.MinuteLength;
					}
				}
				else
				{
					porusenaNorma = state.SumPrace > 270.0; // 4h30m
					return 0.0;
				}
			}
			protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
			{
				// The final block counts as a full 45-minute break and forces the block closed.
				if (lastItem) // je to posledni blok
				{
					muzeUzavritBlok = true;
					musiUzavritBlok = true;
					return 45.0;
				}

				// A pause of 15 minutes or more counts in full, and it may close the block once
				// the breaks total 45. For example, 30 already taken plus 15 reaches 45. Shorter
				// pauses count as zero.
				if (minuteLenght >= 15.0)
				{
					muzeUzavritBlok = (state.BezpecnostniPrestavky.MinuteLength + minuteLenght) >= 45.0;
					musiUzavritBlok = false;
					return minuteLenght;
				}

				muzeUzavritBlok = false;
				musiUzavritBlok = false;
				return 0.0;
			}

			/// <summary>
			/// Keeps the earliest breaks in time order until they reach 45 minutes and drops the
			/// rest. It then trims the surplus over 45 from the front, cutting no piece below 15.
			/// For example, 20, 20, 20 gives a surplus of 15: the first piece drops to 15 (10 still
			/// to remove), the second to 15 (5 still to remove), and the third to 15.
			/// </summary>
			protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
			{
				double sum = 0.0;
				// zbytecne poslednich krat mensi nez 15
				BePrestavky.SortByCAS_OD();
				for (int i = 0; i < BePrestavky.Items.Count; i++)
				{
					AetrInterval ival = BePrestavky.Items[i];
					sum += ival.MinuteLength;
					if (sum >= 45.0)
					{
						while (BePrestavky.Items.Count > (i + 1))
						{
							BePrestavky.Items.RemoveAt(BePrestavky.Items.Count - 1);
						}
						break;
					}
				}
				// vsechny intervaly krat 15 
				double toRemove = BePrestavky.MinuteLength - 45.0;
				for (int i = 0; i < BePrestavky.Items.Count; i++)
				{
					AetrInterval ival = BePrestavky.Items[i];

					if (ival.MinuteLength - toRemove >= 15.0)
					{
						ival.MinuteLength -= toRemove;
						toRemove = 0.0;
					}
					else
					{
						toRemove -= (ival.MinuteLength - 15.0);
						ival.MinuteLength = 15.0;
					}
					if (toRemove <= 0.0)
						break;
				}
			}

			protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
			{
				// The finding spans from the first work item to the end of the last one and
				// carries the work and break minutes counted so far.
				norma.AddMessage(aetr, result, new n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength));
			}
		}
	}
}
