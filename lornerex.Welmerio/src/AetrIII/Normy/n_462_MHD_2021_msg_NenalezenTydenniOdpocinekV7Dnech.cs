/*
 * Carries a weekly-rest finding with the minutes measured between TOD points (MinutMeziTOD). Text
 * shows that value as hours and minutes, and Zavaznost grades it against whole-day multiples, so
 * longer gaps rate as more severe.
 */
using lornerex.Welmerio.AetrIII.Core;
namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_2021_msg_NenalezenTydenniOdpocinekV7Dnech : n_462_MHD_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni;
            }
        }


        private double _MinutMeziTOD;
        public double MinutMeziTOD
        {
            get
            {
                return _MinutMeziTOD;
            }
            set
            {
                _MinutMeziTOD = value;
            }
        }

        public n_462_MHD_2021_msg_NenalezenTydenniOdpocinekV7Dnech()
        {
        }
        public n_462_MHD_2021_msg_NenalezenTydenniOdpocinekV7Dnech(System.DateTime CAS_OD, System.DateTime CAS_DO, double minutMeziTOD)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // Writes the backing field directly; the property setter does the same, so either path
            // gives the same value.
            this._MinutMeziTOD = minutMeziTOD;
        }

        /// <summary>
        /// Reports 1440 minutes (24 * 60) as the break requirement for this finding.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get { return 24 * 60; }
        }

        public override string Text
        {
            get
            {
                return Libs.AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_NenalezenTydenniOdpocinekV7Dnech, Libs.AetrUtils.MinToHHMMStr(MinutMeziTOD));
            }
        }


        /// <summary>
        /// 10080 minutes is 7 * 24 * 60 and 11520 is 8 * 24 * 60. Below 10080 gives Mirne, from
        /// 10080 up to but not including 11520 gives Zavazne, and 11520 or more gives VelmiZavazne,
        /// so a gap of exactly 8 days is already VelmiZavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutMeziTOD < 10080)
                    return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutMeziTOD < 11520)
                    return AetrMessage.AetrMessageZavaznost.Zavazne;

                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }

        public override string Clanek
        {
            get
            {
                return "81";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "3";
            }
        }
    }
}
