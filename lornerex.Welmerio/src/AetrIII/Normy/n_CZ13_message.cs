/*
 * Common base for n_CZ13 findings, supplying the §13 label and the norm name as law code, which
 * subclasses may override.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
	//////////////////////////////////////////////////////////////////////////////////
	public abstract class n_CZ13_message : AetrMessage
	{
		public override string Zakon => n_CZ13_LNG.norma;
		public override string ZakonKod => n_CZ13_Norma.NAZEV;
	}
}
