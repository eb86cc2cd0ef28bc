/*
 * Describes an error for a night shift that ran too long, holding the shift's time span and its
 * length in minutes. The text puts that length, formatted as hours and minutes, into a localized
 * template, and the severity rises with the length.
 */
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
	public class n_CZ13_PD_msg_DelkaNocniSmenyDelsiNez10Hodin : n_CZ13_PD_message
	{
		public override AetrIII.Core.AetrMessage.AetrMessageClass ErrorClass { get { return Core.AetrMessage.AetrMessageClass.DelkaSmenyVNoci; } }
		double min;
		public double MinutSmeny { get { return min; } set { min = value; } }
		public n_CZ13_PD_msg_DelkaNocniSmenyDelsiNez10Hodin() { }
		public n_CZ13_PD_msg_DelkaNocniSmenyDelsiNez10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutSmeny)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutSmeny = MinutSmeny;
		}
		public override String Text { get { return AetrIII.Libs.AetrUtils.PrepareParams(n_CZ13_PD_LNG.n_CZ13_PD_msg_DelkaNocniSmenyDelsiNez10Hodin, AetrIII.Libs.AetrUtils.MinToHHMMStr(MinutSmeny)); } }
		/// <summary>
		/// Severity bands by minutes: under 660 is Mirne, 660 to under 720 is Zavazne, and 720 or
		/// more is VelmiZavazne. A 690-minute shift therefore reads as Zavazne.
		/// </summary>
		public override AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost { get { if (MinutSmeny < 11*60) return AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne; else if (MinutSmeny < 12*60) return AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; else return AetrIII.Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne; } }
		public override AetrIII.Core.AetrMessage.AetrMessageType Type { get { return Core.AetrMessage.AetrMessageType.Error; } }
		/*Zakon */
		public override String Clanek { get { return a.cz.뉮늷(); } }
		public override String Odstavec { get { return a.cz.늩다(); } }
	}
}
