/*
 * The finding for a missing safety break. It holds the minutes worked and the break minutes taken.
 * Its severity rises at 300 and 360 worked minutes. It also exposes plan corrections: how far work
 * must shrink toward 270 minutes, and how much break is still owed against the 45-minute need.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
	public class n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni : n_CZ13_message
	{
		public override AetrMessageClass ErrorClass => AetrMessageClass.BezpecnostniPrestavky;

		private double _minutRizeni;
		public double MinutRizeni { get => _minutRizeni; set => _minutRizeni = value; }

		private double _prestavka;
		public double Prestavka { get => _prestavka; set => _prestavka = value; }

		public n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni() { }

		public n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
		{
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
			this.MinutRizeni = MinutRizeni;
			this.Prestavka = Prestavka;
		}

		public override double PlanKorekceRizeni
        {
            get
            {
				// The correction is negative, showing how much work to remove; 310 minutes gives
				// -40.
				if (_minutRizeni > 270.0)
					return 270.0 - _minutRizeni;

				return base.PlanKorekceRizeni;
			}
        }

		public override double PlanPozadavekPrestavky 
        {
			get
            {
				// The missing part of the 45-minute break; 30 minutes taken leaves 15, and none
				// taken leaves 45.
				if (Prestavka == 0.0)
					return 45.0;
				
				return 45.0-Prestavka;
			}
		}

		public override string Text => AetrUtils.PrepareParams(n_CZ13_LNG.n_CZ13_msg_NedodrzeniPrestavkyVRizeni, AetrUtils.MinToHHMMStr(MinutRizeni));

		public override AetrMessageZavaznost Zavaznost { get { { if (MinutRizeni < 300) { return AetrMessageZavaznost.Mirne; }; if (MinutRizeni < 360) { return AetrMessageZavaznost.Zavazne; }; return AetrMessageZavaznost.VelmiZavazne; } } }
		public override AetrMessageType Type => AetrMessageType.Error;
		/// <summary>
		/// Overrides the base's law label with the §478 label.
		/// </summary>
		public override string Zakon => n_CZ13_LNG.norma478;
		public override string Clanek => n_CZ13_HtmlText.ODSTAVEC_2;
		public override string Odstavec => n_CZ13_HtmlText.PRESTAVKA_V_PRACI_SMI_NAHRADIT_DOBU_ODPOCINKU_SMENY;
	}
}
