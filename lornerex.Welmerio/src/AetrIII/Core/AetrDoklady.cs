/*
 * A list of documents with overlap tests filtered by info-type string or by enum type. The ranges
 * are closed, so documents that only touch at an end still overlap.
 */
namespace lornerex.Welmerio.AetrIII.Core
{
	public class AetrDoklady : List<AetrDoklad>
	{		
		public bool Prekryv(DateTime CAS_OD, DateTime CAS_DO, string TYP)
		{
			foreach (AetrDoklad i in this)
				if (i.InfoType == TYP)
					if (!((CAS_OD > i.CAS_DO) || (CAS_DO < i.CAS_OD)))
						return true;

			return false;
		}
		public bool Prekryv(DateTime CAS_OD, DateTime CAS_DO, AetrDoklad.AetrDokladType TYP)
		{
			foreach (AetrDoklad i in this)
				if (i.TYPE == TYP)
					if (!((CAS_OD > i.CAS_DO) || (CAS_DO < i.CAS_OD)))
						return true;

			return false;
		}
	}
}
