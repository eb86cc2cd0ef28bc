/*
 * Declares a summary norm that stands for a whole norm group. Its name and description are built
 * from localized text plus the wrapped group's own name and description, while its build is
 * switched off and each build hook does nothing.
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
	public static class n_GRP_LNG
	{
		public static bbL norma = new bbL(a.cz.닉닑(), a.cz.늍());
	}
	#endregion
	public class n_GRP : AetrNorma
	{
		/// <summary>
		/// The wrapped group is used only for Name and Description, and stays AGSouhrny when the
		/// parameterless constructor is used.
		/// </summary>
		AetrNormaGroup normaGroup = new AGSouhrny();
		public n_GRP()
		{
		}
		public n_GRP(AetrNormaGroup parentGroup)
		{
			normaGroup = parentGroup;
		}
		public override String Name { get { return a.cz.늂뉼() + normaGroup.Name; } }
		public override String LocCode { get { return a.cz.늂뉿(); } }
		public override String Description { get { return n_GRP_LNG.norma + a.cz.늰뉥() + normaGroup.Description; } }
		/// <summary>
		/// Always reports AGSouhrny as its group, whatever group was passed to the constructor.
		/// </summary>
		public override AetrNormaGroup Group { get { return new AGSouhrny(); } }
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
