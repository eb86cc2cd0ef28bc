/*
 * Common base for n_AUT_AZG findings, giving every one of them the norm's law label and the norm
 * name as law code.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
	//////////////////////////////////////////////////////////////////////////////////
	public abstract class n_AUT_AZG_message : AetrMessage
	{
		public override string Zakon => n_AUT_AZG_LNG.norma;
		public override string ZakonKod => n_AUT_AZG_Norma.NAZEV;
	}
}
