/*
 * Pairs a card vehicle-usage record with the vehicle it was linked to. ToString shows the first
 * and last use times joined by the a.cz.늰뉥() text, or the default text when no record is set.
 */
namespace lornerex.Welmerio.Digitach
{
	public class bbDigitachVozidloNaKarte
	{
		public ValbevoCardVehicleRecord_G2 Data;

		public bbDigitachVozidlo Vozidlo;

		public override string ToString()
		{
			if (Data == null)
			{
				return base.ToString();
			}
			return Data.VehicleFirstUse.Value.ToString() + a.cz.늰뉥() + Data.VehicleLastUse.Value.ToString();
		}
	}
}
