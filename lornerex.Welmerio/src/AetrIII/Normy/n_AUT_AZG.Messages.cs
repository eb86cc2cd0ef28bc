/*
 * Defines the four findings that the n_AUT_AZG norm reports: a day over 13 hours, a day over 15
 * hours, a calendar week over 60 hours, and a week with more than three extended periods. Each
 * finding stores its interval in CAS_OD and CAS_DO and one measured quantity. The quantity sets
 * the displayed text, as HH:MM for minutes or a plain count, and picks one of three severity
 * grades from fixed limits. The parameterless constructors leave the quantity at zero, which falls
 * into the mildest grade.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_AUT_AZG_msg_DelkaVykonuPrekracuje13Hodin : n_AUT_AZG_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.DelkaSmeny;

		private double _minutDelkySmeny;
        public double MinutDelkySmeny { get => _minutDelkySmeny; set => _minutDelkySmeny = value; }

        public n_AUT_AZG_msg_DelkaVykonuPrekracuje13Hodin() { }

        public n_AUT_AZG_msg_DelkaVykonuPrekracuje13Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }
        public override string Text => AetrUtils.PrepareParams(n_AUT_AZG_LNG.n_AUT_AZG_msg_DelkaVykonuPrekracuje13Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny));
        /// <summary>
        /// The grade bands start above the 780-minute trigger used by the norm's TestDay: under 840
        /// minutes (14h) is Mirne, under 900 is Zavazne, and 900 or more is VelmiZavazne, so 870
        /// minutes gives Zavazne.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost { get { { if (MinutDelkySmeny < 840) { return AetrMessageZavaznost.Mirne; }; if (MinutDelkySmeny < 900) { return AetrMessageZavaznost.Zavazne; }; return AetrMessageZavaznost.VelmiZavazne; } } }
        /// <summary>
        /// This finding is only a warning, while the 15-hour finding and the weekly findings are
        /// errors.
        /// </summary>
        public override AetrMessageType Type => AetrMessageType.Warning;
        public override string Clanek => n_AUT_AZG_HtmlText.ODSTAVEC_4;
        public override string Odstavec => n_AUT_AZG_HtmlText.ZAKAZ_PREKROCENI_DOBY_SMENY;
    }

    //////////////////////////////////////////////////////////////////////////////////
    public class n_AUT_AZG_msg_DelkaVykonuPrekracuje15Hodin : n_AUT_AZG_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.DelkaSmeny;

		private double _minutDelkySmeny;
        public double MinutDelkySmeny { get => _minutDelkySmeny; set => _minutDelkySmeny = value; }

        public n_AUT_AZG_msg_DelkaVykonuPrekracuje15Hodin() { }

        public n_AUT_AZG_msg_DelkaVykonuPrekracuje15Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }
        /// <summary>
        /// A day longer than 900 minutes also raises the 13-hour finding, so one such day yields
        /// both messages.
        /// </summary>
        public override string Text => AetrUtils.PrepareParams(n_AUT_AZG_LNG.n_AUT_AZG_msg_DelkaVykonuPrekracuje15Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny));
        /// <summary>
        /// This is created only above 900 minutes; under 960 (16h) is Mirne, under 1020 (17h) is
        /// Zavazne, beyond that VelmiZavazne, so 990 minutes gives Zavazne.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost { get { { if (MinutDelkySmeny < 960) { return AetrMessageZavaznost.Mirne; }; if (MinutDelkySmeny < 1020) { return AetrMessageZavaznost.Zavazne; }; return AetrMessageZavaznost.VelmiZavazne; } } }
        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => n_AUT_AZG_HtmlText.ODSTAVEC_4;
        public override string Odstavec => n_AUT_AZG_HtmlText.ZAKAZ_PREKROCENI_DOBY_SMENY;
    }

    //////////////////////////////////////////////////////////////////////////////////
    public class n_AUT_AZG_msg_PracDobaVTydnuViceNez60Hodin : n_AUT_AZG_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.PracovniDobaTydenni;

		private double _minutPracovniDoby;
        public double MinutPracovniDoby { get => _minutPracovniDoby; set => _minutPracovniDoby = value; }

        public n_AUT_AZG_msg_PracDobaVTydnuViceNez60Hodin() { }

        public n_AUT_AZG_msg_PracDobaVTydnuViceNez60Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }
        public override string Text => AetrUtils.PrepareParams(n_AUT_AZG_LNG.n_AUT_AZG_msg_PracDobaVTydnuViceNez60Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby));
        /// <summary>
        /// This is raised above 3600 minutes; under 3660 (61h) is Mirne, under 4200 (70h) is
        /// Zavazne, otherwise VelmiZavazne, so a 3900-minute week gives Zavazne.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost { get { { if (MinutPracovniDoby < 3660) { return AetrMessageZavaznost.Mirne; }; if (MinutPracovniDoby < 4200) { return AetrMessageZavaznost.Zavazne; }; return AetrMessageZavaznost.VelmiZavazne; } } }
        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => n_AUT_AZG_HtmlText.ODSTAVEC_6;
        public override string Odstavec => n_AUT_AZG_HtmlText.ZAKAZ_PREKROCENI_DOBY_SMENY;
    }

    //////////////////////////////////////////////////////////////////////////////////
    public class n_AUT_AZG_msg_ViceNez3ProdlouzeneDobyVykonu : n_AUT_AZG_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.PracovniDobaTydenni;

		private double _kolikrat;

        public double Kolikrat { get => _kolikrat; set => _kolikrat = value; }

        public n_AUT_AZG_msg_ViceNez3ProdlouzeneDobyVykonu() { }

        public n_AUT_AZG_msg_ViceNez3ProdlouzeneDobyVykonu(DateTime CAS_OD, DateTime CAS_DO, AetrMessages msgs)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // The count comes from the supplied list, and the list itself is kept in
            // DetailMessages so each extended period stays visible under this summary.
            this.Kolikrat = msgs.Count;
			DetailMessages.AddRange(msgs);
		}

		/// <summary>
		/// Kolikrat is a double, so it is formatted with the current culture; whole counts print
		/// without decimals.
		/// </summary>
		public override string Text => AetrUtils.PrepareParams(n_AUT_AZG_LNG.n_AUT_AZG_msg_ViceNez3ProdlouzeneDobyVykonu, Kolikrat.ToString());
        /// <summary>
        /// The norm creates this only for four or more periods, so 4 is Mirne, 5 is Zavazne, and 6
        /// or more is VelmiZavazne.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost { get { { if (Kolikrat < 5) { return AetrMessageZavaznost.Mirne; }; if (Kolikrat < 6) { return AetrMessageZavaznost.Zavazne; }; return AetrMessageZavaznost.VelmiZavazne; } } }
        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => n_AUT_AZG_HtmlText.ODSTAVEC_4;
        public override string Odstavec => n_AUT_AZG_HtmlText.ZAKAZ_PREKROCENI_DOBY_SMENY;
    }
}
