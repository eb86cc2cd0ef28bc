/*
 * Defines the message types that the AETR checks produce. Each is a subclass of n_AETR_message
 * that fixes its ID, error class, severity, type and localized text. The first four are computed
 * findings. Their constructor takes the checked interval plus either a measured value in minutes
 * or a collection of underlying messages. The overridden properties then derive the severity grade
 * and the parameterized text from that stored value on every read. The classes in the
 * inspection-findings region carry the AetrManualMessage attribute, hold no data of their own and
 * return a fixed text, severity and UserError type.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Finding for total driving over the 5400-minute (90-hour) limit across two weeks. Rizeni
    /// holds the driving minutes, and the correction amount, the severity grade and the text are
    /// all derived from it.
    /// </summary>
    public class n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin : n_AETR_message
    {
		public override string ID => "n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin";
		/// <summary>
		/// Driving time in minutes. Zavaznost reads this directly, so setting Rizeni after
		/// construction changes the grade and the text, but not the value already passed to
		/// VypoctiProcenta.
		/// </summary>
		private double _Rizeni;
		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.DobaRizeniDvouTydenni;

		public double Rizeni { get => _Rizeni; set => _Rizeni = value; }
		/// <summary>
		/// The 5400-minute limit minus the actual driving. For any excess it is negative: Rizeni
		/// 6000 gives -600.
		/// </summary>
		public override double PlanKorekceRizeni => 5400-_Rizeni;
		/// <summary>
		/// Returns the end of the checked interval as the value of this override.
		/// </summary>
		public override DateTime PlanPozadavekKoncePrestavky => CAS_DO;

		public n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin() { }
        /// <summary>
        /// Sets the interval and the driving minutes first, then calls VypoctiProcenta with the
        /// limit 5400 and the same driving value. The parameterless overload skips that call and
        /// leaves every value at its default.
        /// </summary>
        public n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni) { 
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			Rizeni = rizeni;
			VypoctiProcenta(5400, rizeni);
        }
        /// <summary>
        /// MinToHHMMStr formats the driving minutes as hours and minutes, and PrepareParams inserts
        /// the result into the localized template.
        /// </summary>
        public override string Text => AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin, AetrUtils.MinToHHMMStr(Rizeni));

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				// Grades by driving minutes. Below 6000 (100 h) is Mirne, above 6750 (112.5 h) is
				// VelmiZavazne, and 6000 through 6750 inclusive is Zavazne. For example, 5999
				// gives Mirne, 6000 gives Zavazne and 6751 gives VelmiZavazne.
				if (_Rizeni < 6000)
					return Core.AetrMessage.AetrMessageZavaznost.Mirne;
				else if (_Rizeni > 6750)
					return Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
				else
					return Core.AetrMessage.AetrMessageZavaznost.Zavazne;
			}
		}
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.Error;
		public override string Clanek => a.cz.닒늓();
		public override string Odstavec => a.cz.늩닄();
	}
	/// <summary>
	/// Finding for repeated short daily rests. It is built from the individual occurrence messages,
	/// and its grade depends only on how many there are.
	/// </summary>
	public class n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x : n_AETR_message
	{
		public override string ID => "n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x";
		private double _Kolikrat;
		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;

		public double Kolikrat { get => _Kolikrat; set => _Kolikrat = value; }


		public n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x() { }
		/// <summary>
		/// The count and the details come from the same collection: Kolikrat takes msgs.Count and
		/// every message in msgs is appended to DetailMessages. A null msgs throws at the Count
		/// access before anything is appended.
		/// </summary>
		public n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x(DateTime CAS_OD, DateTime CAS_DO, Core.AetrMessages msgs)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			Kolikrat = msgs.Count;
			DetailMessages.AddRange(msgs);
		}
		/// <summary>
		/// Kolikrat is a double, so it is cast to int before formatting; the text shows a whole
		/// count such as 5, not 5.0.
		/// </summary>
		public override string Text => AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x, ((int)Kolikrat).ToString());

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				// Up to 4 occurrences is Mirne, exactly 5 is Zavazne, and 6 or more is
				// VelmiZavazne. An empty collection gives 0, which is still Mirne.
				if (_Kolikrat <= 4)
					return Core.AetrMessage.AetrMessageZavaznost.Mirne;
				else if (_Kolikrat <= 5)
					return Core.AetrMessage.AetrMessageZavaznost.Zavazne;
				else
					return Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
			}
		}
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.Error;
		public override string Clanek => a.cz.닒닁();
		public override string Odstavec => a.cz.닒늷();
	}
	/// <summary>
	/// Finding for extended daily driving used too often in a week. Like the short-rest finding, it
	/// counts the supplied occurrence messages and keeps them as details, but its grade thresholds
	/// sit one lower.
	/// </summary>
	public class n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu : n_AETR_message
	{
		public override string ID => "n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu";
		private double _Kolikrat;
		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.DobaRizeniDenni;

		public double Kolikrat { get => _Kolikrat; set => _Kolikrat = value; }


		public n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu() { }
		/// <summary>
		/// Same flow as the short-rest finding: the interval is set, Kolikrat becomes msgs.Count,
		/// and all of msgs is appended to DetailMessages.
		/// </summary>
		public n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu(DateTime CAS_OD, DateTime CAS_DO, Core.AetrMessages msgs)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			Kolikrat = msgs.Count;
			DetailMessages.AddRange(msgs);
		}
		public override string Text => AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu, ((int)Kolikrat).ToString());

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost
		{
			get
			{
				// Up to 3 occurrences is Mirne, exactly 4 is Zavazne, and 5 or more is
				// VelmiZavazne. For example, a collection of 4 messages gives Zavazne.
				if (_Kolikrat <= 3)
					return Core.AetrMessage.AetrMessageZavaznost.Mirne;
				else if (_Kolikrat <= 4)
					return Core.AetrMessage.AetrMessageZavaznost.Zavazne;
				else
					return Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
			}
		}
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.Error;
		public override string Clanek => a.cz.닒늓();
		public override string Odstavec => a.cz.늩다();
	}
	/// <summary>
	/// Finding that no compensation for a reduced weekly rest was found. It carries only a number
	/// of minutes, which appears in the text, and its severity does not depend on that number.
	/// </summary>
	public class n_AETR_msg_NenalezenaNahradaOdpocinku : n_AETR_message
	{
		public override string ID => "n_AETR_msg_NenalezenaNahradaOdpocinku";
		private double _Minut;
		public override Core.AetrMessage.AetrMessageClass ErrorClass => Core.AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni;

		public double Minut { get => _Minut; set => _Minut = value; }


		public n_AETR_msg_NenalezenaNahradaOdpocinku() { }
		/// <summary>
		/// Unlike the two-week driving finding, this constructor makes no VypoctiProcenta call; it
		/// only sets the interval and the minutes.
		/// </summary>
		public n_AETR_msg_NenalezenaNahradaOdpocinku(DateTime CAS_OD, DateTime CAS_DO, double minut)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			Minut = minut;
		}
		/// <summary>
		/// Minut is formatted as hours and minutes, the same way driving minutes are shown in the
		/// two-week finding.
		/// </summary>
		public override string Text => AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_NenalezenaNahradaOdpocinku, AetrUtils.MinToHHMMStr(Minut));

		/// <summary>
		/// Always Zavazne, whatever the value of Minut.
		/// </summary>
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.Error;
		public override string Clanek => a.cz.닒닁();
		public override string Odstavec => a.cz.닒늓();
	}
	#region // Nálezy u kontroly

	/// <summary>
	/// Manual findings. Each class here carries the AetrManualMessage attribute and has only a
	/// parameterless constructor, so no interval or measured value is set. Each returns a localized
	/// text without parameters and reports UserError.
	/// </summary>
	[Core.AetrManualMessage]
	public class n_AETR_msg_NepredlozenSpravnyPocetListyVytisku : n_AETR_message
	{
		public n_AETR_msg_NepredlozenSpravnyPocetListyVytisku() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NepredlozenSpravnyPocetListyVytisku;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		/// <summary>
		/// UserError distinguishes these findings from the four computed ones above, which report
		/// Error.
		/// </summary>
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.뉮닎();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_NevyhotoveniVytisku : n_AETR_message
	{
		public n_AETR_msg_NevyhotoveniVytisku() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NevyhotoveniVytisku;
		/// <summary>
		/// One of two manual findings graded Zavazne instead of VelmiZavazne; the other is
		/// n_AETR_msg_OsadkaNespravnyList.
		/// </summary>
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒뉭();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_NespravnyDruhCinnosti : n_AETR_message
	{
		public n_AETR_msg_NespravnyDruhCinnosti() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NespravnyDruhCinnosti;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩닄();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_OsadkaNespravnyList : n_AETR_message
	{
		public n_AETR_msg_OsadkaNespravnyList() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_OsadkaNespravnyList;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.뉮늏();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_DruhyRidicChybneVlozeni : n_AETR_message
	{
		public n_AETR_msg_DruhyRidicChybneVlozeni() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_DruhyRidicChybneVlozeni;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_NedoplnilZaznamyNaKartu : n_AETR_message
	{
		public n_AETR_msg_NedoplnilZaznamyNaKartu() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NedoplnilZaznamyNaKartu;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.뉮닑();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_PouzitiPoskozenychZaznamovychListu : n_AETR_message
	{
		public n_AETR_msg_PouzitiPoskozenychZaznamovychListu() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_PouzitiPoskozenychZaznamovychListu;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩다();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_PouzitiZnecistenePoskozeneKarty : n_AETR_message
	{
		public n_AETR_msg_PouzitiZnecistenePoskozeneKarty() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_PouzitiZnecistenePoskozeneKarty;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩다();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_ListPouzivanDeleJak24 : n_AETR_message
	{
		public n_AETR_msg_ListPouzivanDeleJak24() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_ListPouzivanDeleJak24;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_NepouzityZaznamovyList : n_AETR_message
	{
		public n_AETR_msg_NepouzityZaznamovyList() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NepouzityZaznamovyList;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_NeopravneneVyjmutiKarty : n_AETR_message
	{
		public n_AETR_msg_NeopravneneVyjmutiKarty() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NeopravneneVyjmutiKarty;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_RizeniBezKartyRidice : n_AETR_message
	{
		public n_AETR_msg_RizeniBezKartyRidice() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_RizeniBezKartyRidice;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_VytiskyVeSpatnemStavu : n_AETR_message
	{
		public n_AETR_msg_VytiskyVeSpatnemStavu() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_VytiskyVeSpatnemStavu;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.뉮닉();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_PouzitiNeschvalenehoVzoru : n_AETR_message
	{
		public n_AETR_msg_PouzitiNeschvalenehoVzoru() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_PouzitiNeschvalenehoVzoru;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.뉮닉();
		public override string Odstavec => a.cz.늩늞();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_NeopravnenePouzitiKarty : n_AETR_message
	{
		public n_AETR_msg_NeopravnenePouzitiKarty() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NeopravnenePouzitiKarty;
		/// <summary>
		/// The only message in this file graded Nejzavaznejsi; every other manual finding uses
		/// VelmiZavazne or Zavazne.
		/// </summary>
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Nejzavaznejsi;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.뉮닉();
		public override string Odstavec => a.cz.닒늃();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_RidicMaViceKaret : n_AETR_message
	{
		public n_AETR_msg_RidicMaViceKaret() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_RidicMaViceKaret;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.뉮닉();
		public override string Odstavec => a.cz.닒늃();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_NepredlozenaKartaRidiceDigi : n_AETR_message
	{
		public n_AETR_msg_NepredlozenaKartaRidiceDigi() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_NepredlozenaKartaRidiceDigi;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.닒늖();
		public override string Odstavec => a.cz.뉮뉪();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_RidicNezajistilFungovaniAPouziti : n_AETR_message
	{
		public n_AETR_msg_RidicNezajistilFungovaniAPouziti() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_RidicNezajistilFungovaniAPouziti;
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.뉮늍();
		public override string Odstavec => a.cz.늍();
	}
	[Core.AetrManualMessage]
	public class n_AETR_msg_DopravceNepredlozilPozadovaneZaznamy : n_AETR_message
	{
		public n_AETR_msg_DopravceNepredlozilPozadovaneZaznamy() { }

		public override string Text => n_AETR_LNG.n_AETR_msg_DopravceNepredlozilPozadovaneZaznamy;
		/// <summary>
		/// Follows the same pattern as the other manual findings: a fixed VelmiZavazne grade and
		/// UserError type, with article and paragraph values returned by the Clanek and Odstavec
		/// overrides.
		/// </summary>
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
		public override Core.AetrMessage.AetrMessageType Type => Core.AetrMessage.AetrMessageType.UserError;
		public override string Clanek => a.cz.뉮닉();
		public override string Odstavec => a.cz.늩늞();
    }
    #endregion
}
