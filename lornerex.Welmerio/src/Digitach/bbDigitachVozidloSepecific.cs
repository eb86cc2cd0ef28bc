/*
 * Gathers vehicle-level specific-condition records and intervals, plus one interval set per driver
 * id in Outs. Add finds the driver's entry by a linear search and creates it on first use. It then
 * hands the new interval to bbDigitachIntervals.AddInterval, which decides how the interval is
 * stored.
 */
using System;
using System.Collections.Generic;
using lornerex.App;

namespace lornerex.Welmerio.Digitach
{
	public class bbDigitachVozidloSepecific
	{
		public List<ValbevoSpecificConditionRecord> VozidloOutItems = new List<ValbevoSpecificConditionRecord>();

		public List<bbDigitachInterval> VozidloOuts = new List<bbDigitachInterval>();

		public List<ValbevoSpecificConditionRecord> VozidloTrajekty = new List<ValbevoSpecificConditionRecord>();

		public List<bbDigitachVozidloRidicOuts> Outs = new List<bbDigitachVozidloRidicOuts>();

		/// <summary>
		/// Returns the first entry with this driver id, or null. Because Add always looks up before
		/// creating, each id appears at most once when entries are only added through Add.
		/// </summary>
		public bbDigitachVozidloRidicOuts FindByID_RIDICI(long ID_RIDICI)
		{
			for (int i = 0; i < Outs.Count; i++)
			{
				bbDigitachVozidloRidicOuts bbDigitachVozidloRidicOuts = Outs[i];
				if (bbDigitachVozidloRidicOuts.ID_RIDICI == ID_RIDICI)
				{
					return bbDigitachVozidloRidicOuts;
				}
			}
			return null;
		}

		public void Add(long ID_RIDICI, DateTime CAS_OD, DateTime CAS_DO)
		{
			bbDigitachVozidloRidicOuts bbDigitachVozidloRidicOuts = FindByID_RIDICI(ID_RIDICI);
			if (bbDigitachVozidloRidicOuts == null)
			{
				bbDigitachVozidloRidicOuts = new bbDigitachVozidloRidicOuts();
				bbDigitachVozidloRidicOuts.ID_RIDICI = ID_RIDICI;
				Outs.Add(bbDigitachVozidloRidicOuts);
			}
			// The interval is built from CAS_OD and CAS_DO exactly as passed, with no range or
			// order check at this point.
			bbDigitachVozidloRidicOuts.Outs.AddInterval(new bbDigitachInterval(CAS_OD, CAS_DO));
		}
	}
}
