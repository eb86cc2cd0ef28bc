/*
 * Defines the n_462 message kinds that a caller builds from a time span and, for some kinds, a
 * measured minute count. Each class turns that input into a severity, a message type, an error
 * class and localized text. The text comes from AetrUtils.PrepareParams filling an n_462_LNG
 * template, and minutes are rendered by AetrUtils.MinToHHMMStr. Two kinds grade severity from
 * weekly working minutes and two from shift length. The two rest kinds take their severity and a
 * detail message straight from the caller. The span is stored in the inherited CAS_OD and CAS_DO,
 * and the getters read the fields each time they are called.
 */
using System;

using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
	/// <summary>
	/// Typed as a Warning with ErrorClass None, whereas n_462_msg_PracDobaVTydnuViceNez60Hodin is
	/// an Error in PracovniDobaTydenni.
	/// </summary>
	public class n_462_msg_PracDobaVTydnuViceNez48Hodin : n_462_message
	{
		/// <summary>
		/// Working minutes for the flagged span; both Text and Zavaznost read only this value.
		/// </summary>
		double minut_prac_doby;

		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.None;

		public double MinutPracovniDoby { get => minut_prac_doby; set => minut_prac_doby = value; }

		/// <summary>
		/// The parameterless form leaves the minute count at 0, which Zavaznost grades as Mirne,
		/// and leaves the times at the base class defaults.
		/// </summary>
		public n_462_msg_PracDobaVTydnuViceNez48Hodin()
		{			
		}

		public n_462_msg_PracDobaVTydnuViceNez48Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutPracovniDoby = MinutPracovniDoby;
		}

		public override string Text
		{
			get
			{
				// The minute count is the single template argument, formatted by MinToHHMMStr at
				// each read.
				return AetrUtils.PrepareParams(n_462_LNG.n_462_msg_PracDobaVTydnuViceNez48Hodin, new string[] { AetrUtils.MinToHHMMStr(MinutPracovniDoby) });
			}
		}

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				// Bands in minutes: below 3000 (50 h) is Mirne, from 3000 to below 3300 (55 h) is
				// Zavazne, and from 3300 it is VelmiZavazne. For example, 3120 minutes falls in
				// the middle band.
				if (MinutPracovniDoby < 3000)
				{
					return Core.AetrMessage.AetrMessageZavaznost.Mirne;
				}
				else if (MinutPracovniDoby < 3300)
				{
					return Core.AetrMessage.AetrMessageZavaznost.Zavazne;
				}
				else
				{
					return Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
				}
			}
		}

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.Warning;
			}
		}

		public override string Clanek
		{
			get
			{
				// The Clanek string is shared with the 60-hour class and both shift classes, and
				// this Odstavec is shared only with the 60-hour class.
				return a.cz.닒늈();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.닒늷();
			}
		}
	}


	public class n_462_msg_PracDobaVTydnuViceNez60Hodin : n_462_message
	{
		double minut_prac_doby;

		/// <summary>
		/// This kind is classed as PracovniDobaTydenni, unlike the 48-hour class, which reports
		/// ErrorClass None.
		/// </summary>
		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.PracovniDobaTydenni;

		public double MinutPracovniDoby { get => minut_prac_doby; set => minut_prac_doby = value; }

		public n_462_msg_PracDobaVTydnuViceNez60Hodin()
		{			
		}

		public n_462_msg_PracDobaVTydnuViceNez60Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutPracovniDoby = MinutPracovniDoby;
		}

		public override string Text
		{
			get
			{
				return AetrUtils.PrepareParams(n_462_LNG.n_462_msg_PracDobaVTydnuViceNez60Hodin, new string[] { AetrUtils.MinToHHMMStr(MinutPracovniDoby) });
			}
		}

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				// Bands: below 3660 (61 h) is Mirne, below 4200 (70 h) is Zavazne, and everything
				// else is VelmiZavazne. For example, exactly 4200 is already VelmiZavazne.
				if (MinutPracovniDoby < 3660)
				{
					return Core.AetrMessage.AetrMessageZavaznost.Mirne;
				}
				else if (MinutPracovniDoby < 4200)
				{
					return Core.AetrMessage.AetrMessageZavaznost.Zavazne;
				}
				else
				{
					return Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
				}
			}
		}

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.Error;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒늈();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.닒늷();
			}
		}
	}

	public class n_462_msg_NeposkytnutiOdpocinkuMeziSmenami : n_462_message
	{
		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;

		/// <summary>
		/// Severity used when the parameterless constructor runs; the four-argument constructor
		/// overwrites it, and Zavaznost returns it unchanged.
		/// </summary>
		Core.AetrMessage.AetrMessageZavaznost zavaznost = Core.AetrMessage.AetrMessageZavaznost.Mirne;

		public n_462_msg_NeposkytnutiOdpocinkuMeziSmenami()
		{			
		}

		public n_462_msg_NeposkytnutiOdpocinkuMeziSmenami(DateTime CAS_OD, DateTime CAS_DO, Core.AetrMessage.AetrMessageZavaznost zavaznost, Core.AetrMessage detailMessage)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.zavaznost = zavaznost;
			// Relies on the base class having created DetailMessages, since this constructor only
			// adds to it.
			this.DetailMessages.Add(detailMessage);
		}

		public override string Text
		{
			get
			{
				// Passes null as the argument array, so this kind's text depends on no field of
				// the object.
				return AetrUtils.PrepareParams(n_462_LNG.n_462_msg_NeposkytnutiOdpocinkuMeziSmenami, null);
			}
		}

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				return zavaznost;
			}
		}

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.Error;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒뉾();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩늞();
			}
		}
	}

	/// <summary>
	/// Same shape as n_462_msg_NeposkytnutiOdpocinkuMeziSmenami, with the same Clanek and Odstavec
	/// calls. It differs only in ErrorClass DobaOdpocinkuTydenni and in its text template.
	/// </summary>
	public class n_462_msg_NeposkytnutiOdpocinkuVTydnu : n_462_message
	{
		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni;

		Core.AetrMessage.AetrMessageZavaznost zavaznost = Core.AetrMessage.AetrMessageZavaznost.Mirne;

		public n_462_msg_NeposkytnutiOdpocinkuVTydnu()
		{			
		}

		public n_462_msg_NeposkytnutiOdpocinkuVTydnu(DateTime CAS_OD, DateTime CAS_DO, Core.AetrMessage.AetrMessageZavaznost zavaznost, Core.AetrMessage detailMessage)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.zavaznost = zavaznost;
			this.DetailMessages.Add(detailMessage);
		}

		public override string Text
		{
			get
			{
				return AetrUtils.PrepareParams(n_462_LNG.n_462_msg_NeposkytnutiOdpocinkuVTydnu, null);
			}
		}

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				return zavaznost;
			}
		}

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.Error;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒뉾();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩늞();
			}
		}
	}


	/// <summary>
	/// This class and n_462_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin share ErrorClass
	/// PrestavkyVPraci, Clanek, Odstavec and severity bands. Only their text templates differ.
	/// </summary>
	public class n_462_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin : n_462_message
	{
		double minut_delky_smeny;

		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.PrestavkyVPraci;

		public double MinutDelkySmeny { get => minut_delky_smeny; set => minut_delky_smeny = value; }

		public n_462_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin()
		{			
		}

		public n_462_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutDelkySmeny = MinutDelkySmeny;
		}

		public override string Text
		{
			get
			{
				return AetrUtils.PrepareParams(n_462_LNG.n_462_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin, new string[] { AetrUtils.MinToHHMMStr(MinutDelkySmeny) });
			}
		}

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				// 390 minutes (6 h 30) and 420 minutes (7 h) split the bands. For example, a
				// 400-minute shift is Zavazne, and 420 or more is VelmiZavazne.
				if (MinutDelkySmeny < (60 * 6 + 30))
				{
					return Core.AetrMessage.AetrMessageZavaznost.Mirne;
				}
				else if (MinutDelkySmeny < (60 * 7))
				{
					return Core.AetrMessage.AetrMessageZavaznost.Zavazne;
				}
				else
				{
					return Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
				}
			}
		}

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.Error;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒늈();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.닒늓();
			}
		}
	}

	public class n_462_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin : n_462_message
	{
		double minut_delky_smeny;

		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.PrestavkyVPraci;

		public double MinutDelkySmeny { get => minut_delky_smeny; set => minut_delky_smeny = value; }

		public n_462_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin()
		{			
		}

		public n_462_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutDelkySmeny = MinutDelkySmeny;
		}

		public override string Text
		{
			get
			{
				return AetrUtils.PrepareParams(n_462_LNG.n_462_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin, new string[] { AetrUtils.MinToHHMMStr(MinutDelkySmeny) });
			}
		}

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				// Same 390 and 420 bands as the class above; for example, a 380-minute shift gives
				// Mirne.
				if (MinutDelkySmeny < (60 * 6 + 30))
				{
					return Core.AetrMessage.AetrMessageZavaznost.Mirne;
				}
				else if (MinutDelkySmeny < (60 * 7))
				{
					return Core.AetrMessage.AetrMessageZavaznost.Zavazne;
				}
				else
				{
					return Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
				}
			}
		}

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.Error;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒늈();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.닒늓();
			}
		}
	}


}
