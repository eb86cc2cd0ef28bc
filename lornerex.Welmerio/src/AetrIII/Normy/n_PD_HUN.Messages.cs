/*
 * Defines the error messages of the n_PD_HUN norm. A shared base gives them the same law text and
 * law code. Three messages carry a measured minute count, format it as hours and minutes into a
 * localized template and derive their severity from it. The fourth takes its severity from outside
 * and keeps the message that caused it as a detail.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
	/// <summary>
	/// Base for this norm's messages. Zakon comes from n_PD_HUN_LNG.normaZakonikPrace, so changing
	/// that text changes every derived message.
	/// </summary>
	public abstract class n_PD_HUN_message : AetrMessage
	{
		public override String Zakon { get {return n_PD_HUN_LNG.normaZakonikPrace; } }
		public override String ZakonKod { get {return a.cz.늂뉬(); } }
	}

	public class n_PD_HUN_msg_PracDobaVTydnuViceNez60Hodin : n_PD_HUN_message
	{
		public override AetrMessageClass ErrorClass { get {return AetrMessageClass.PracovniDobaTydenni; } }
		
		double minut;
		public double MinutPracovniDoby { get { return minut; } set { minut = value; } }
		public n_PD_HUN_msg_PracDobaVTydnuViceNez60Hodin() { }
		public n_PD_HUN_msg_PracDobaVTydnuViceNez60Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutPracovniDoby = MinutPracovniDoby;
		}
		public override String Text { get { return AetrUtils.PrepareParams(n_PD_HUN_LNG.n_PD_HUN_msg_PracDobaVTydnuViceNez60Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby)); } }
		/// <summary>
		/// Bands on weekly minutes: under 3660 is Mirne, under 4200 is Zavazne, and anything higher
		/// is VelmiZavazne. For example, 3700 minutes, just over the 3600 that TestKalendWeek
		/// checks, gives Zavazne.
		/// </summary>
		public override AetrMessageZavaznost Zavaznost { get { if (MinutPracovniDoby < 60*61) return AetrMessageZavaznost.Mirne; else if (MinutPracovniDoby < 60*70) return AetrMessageZavaznost.Zavazne; else return AetrMessageZavaznost.VelmiZavazne; } }
		public override AetrMessageType Type { get { return AetrMessageType.Error; } }
		/*Zakon */
		public override String Clanek { get { return a.cz.뉮늳(); } }
		public override String Odstavec { get { return a.cz.늩다(); } }
	}

	public class n_PD_HUN_msg_DelkaSmenyPrekracuje12Hodin : n_PD_HUN_message
	{
		public override AetrMessageClass ErrorClass { get {return AetrMessageClass.DelkaSmeny;} }
		double minut;
		public double MinutDelkySmeny { get { return minut; } set { minut = value; } }
		public n_PD_HUN_msg_DelkaSmenyPrekracuje12Hodin() { }
		public n_PD_HUN_msg_DelkaSmenyPrekracuje12Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutDelkySmeny = MinutDelkySmeny;
		}
		public override String Text { get { return AetrUtils.PrepareParams(n_PD_HUN_LNG.n_PD_HUN_msg_DelkaSmenyPrekracuje12Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }
		/// <summary>
		/// Under 780 minutes is Mirne, under 840 is Zavazne, and anything higher is VelmiZavazne.
		/// TestDay raises this message above 720, so 750 minutes gives Mirne.
		/// </summary>
		public override AetrMessageZavaznost Zavaznost { get { if (MinutDelkySmeny < 13*60) return AetrMessageZavaznost.Mirne; else if (MinutDelkySmeny < 14*60) return AetrMessageZavaznost.Zavazne; else return AetrMessageZavaznost.VelmiZavazne; } }
		public override AetrMessageType Type { get { return AetrMessageType.Error; } }
		/*Zakon */
		public override String Clanek { get { return a.cz.뉮늂(); } }
		public override String Odstavec { get { return a.cz.늩늞(); } }
	}

	public class n_PD_HUN_msg_DelkaNocniSmenyPrekracuje10Hodin : n_PD_HUN_message
	{
		public override AetrMessageClass ErrorClass { get {return AetrMessageClass.DelkaSmenyVNoci;} }
		double minut;
		public double MinutDelkySmeny { get { return minut; } set { minut = value; } }
		public n_PD_HUN_msg_DelkaNocniSmenyPrekracuje10Hodin() { }
		public n_PD_HUN_msg_DelkaNocniSmenyPrekracuje10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutDelkySmeny = MinutDelkySmeny;
		}
		public override String Text { get { return AetrUtils.PrepareParams(n_PD_HUN_LNG.n_PD_HUN_msg_DelkaNocniSmenyPrekracuje10Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }
		/// <summary>
		/// Under 630 minutes is Mirne, under 660 is Zavazne, and anything higher is VelmiZavazne.
		/// TestDay raises this message above 600, so a 640-minute day gives Zavazne.
		/// </summary>
		public override AetrMessageZavaznost Zavaznost { get { if (MinutDelkySmeny < 10.5*60) return AetrMessageZavaznost.Mirne; else if (MinutDelkySmeny < 11*60) return AetrMessageZavaznost.Zavazne; else return AetrMessageZavaznost.VelmiZavazne; } }
		public override AetrMessageType Type { get { return AetrMessageType.Error; } }
		/*Zakon */
		public override String Clanek { get { return a.cz.뉮늳(); } }
		public override String Odstavec { get { return a.cz.닃(); } }
	}

	public class n_PD_HUN_msg_NeposkytnutiOdpocinkuMeziSmenami : n_PD_HUN_message
	{
		public override AetrMessageClass ErrorClass { get { return AetrMessageClass.DobaOdpocinkuDenni; } }
		/// <summary>
		/// Severity is fixed at construction rather than computed, and the parameterless
		/// constructor leaves it at Mirne.
		/// </summary>
		AetrMessageZavaznost zavaznost = AetrMessageZavaznost.Mirne;

		public n_PD_HUN_msg_NeposkytnutiOdpocinkuMeziSmenami() {}
		/// <summary>
		/// Used by n_PD_HUN.Test to re-issue a rest message from another norm. Its time span and
		/// severity are copied and the source message is kept in DetailMessages.
		/// </summary>
		public n_PD_HUN_msg_NeposkytnutiOdpocinkuMeziSmenami(DateTime CAS_OD, DateTime CAS_DO, AetrMessageZavaznost zavaznost, AetrMessage detailMessage)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.zavaznost = zavaznost;
			DetailMessages.Add(detailMessage);
		}
		/// <summary>
		/// The template is filled with null parameters, because this message carries no minute
		/// count.
		/// </summary>
		public override String Text { get { return AetrUtils.PrepareParams(n_PD_HUN_LNG.n_PD_HUN_msg_NeposkytnutiOdpocinkuMeziSmenami, null); } }
		public override AetrMessageZavaznost Zavaznost { get { return zavaznost; } }
		public override AetrMessageType Type { get { return AetrMessageType.Error; } }
		/*Zakon */
		public override String Clanek { get { return a.cz.뉮닌(); } }
		public override String Odstavec { get { return a.cz.늍(); } }
	}
}
