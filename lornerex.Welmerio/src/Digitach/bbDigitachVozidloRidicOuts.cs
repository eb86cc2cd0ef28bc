/*
 * Holds one driver id together with the set of intervals collected for that driver.
 */
namespace lornerex.Welmerio.Digitach
{
	public class bbDigitachVozidloRidicOuts
	{
		public long ID_RIDICI;

		public bbDigitachIntervals Outs = new bbDigitachIntervals();
	}
}
