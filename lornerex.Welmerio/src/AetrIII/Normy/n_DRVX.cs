/*
 * Declares a norm in the AGPrace group whose build is switched off. It finds no days and its
 * replacement-search hooks do nothing, so it adds no days or replacements of its own.
 */
using System;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
namespace lornerex.Welmerio.AetrIII.Normy
{
	#region Language files
	/// <summary>
	/// LNG objekt
	/// </summary>
	public static class n_DRVX_LNG
	{
		public static bbL norma = new bbL(a.cz.닉늏(), a.cz.늍());
	}
	#endregion
	public class n_DRVX : AetrNorma
	{
		public override String Name { get { return a.cz.늣늛(); } }
		public override String LocCode { get { return a.cz.늂뉿(); } }
		public override String Description { get { return n_DRVX_LNG.norma; } }
		/// <summary>
		/// A new AGPrace is made on each read, so callers recognise it by type, as n_PD_HUN does
		/// with 'is AGPrace'.
		/// </summary>
		public override AetrNormaGroup Group { get { return new AGPrace(); } }
		public override bool BuildDisable { get { return true; } }

		#region Build
		public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
		{
			return null;
		}
		public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
		{
		}
		public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
		{
		}
		public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
		{
		}
		#endregion
	}
}
